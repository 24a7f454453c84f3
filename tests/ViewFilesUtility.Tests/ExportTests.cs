/*
 * Runs ExportInfo's export handlers against the shared test server's sample store and reads back
 * the .dat files they write into iLoader's save folder. Each test lists the files already present
 * and fills the dialog's private controls by reflection. It then presses OK while TestUtil answers
 * the resulting message and loads the new files plain or with XMLHelper's crypter. Dispose removes
 * only files that were not there when the test began. The theories call Adapter.Convert and
 * ExportOperationalDayWithOneSession directly to check each menu and sale sort mode against
 * hand-ordered data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using iikoCoffeHouseIntegration;
using iikoCoffeHouseInterface;
using Resto.Data;

using Xunit;

using Integration = iikoCoffeHouseIntegration.iikoCoffeHouseIntegration;
using Model = iikoCoffeHouseInterface;

namespace ViewFilesUtility.Tests
{
    /// <summary>ExportInfo's exports over the sample store; the files land in the loader's save folder.</summary>
    public class ExportTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 1);
        /// <summary>
        /// Export folder as iLoader reports it; files are listed, read and deleted there.
        /// </summary>
        private readonly string saveDir = new iLoader().XmlSavePath;
        private readonly string[] before;

        public ExportTests()
        {
            // Resets the store and connects MainForm before the existing files are listed.
            TestServer.Reset();
            MainForm.InitConnection();
            before = Files();
        }

        public void Dispose()
        {
            // Deletes only the files added since the constructor, so files that were there before
            // the test stay.
            foreach (var file in Files().Except(before))
            {
                File.Delete(file);
            }
        }

        private string[] Files()
        {
            return Directory.GetFiles(saveDir, "*.dat");
        }

        private static T Control<T>(ExportInfo form, string name)
        {
            return (T)typeof(ExportInfo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(ExportInfo form, string method)
        {
            // Handlers get the form itself as sender.
            typeof(ExportInfo).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Presses OK in the export dialog for the kind; gives the names of the files written.</summary>
        private string[] Export(FileType type, bool plain = true, DateTime? to = null)
        {
            var old = Files();
            using (var form = new ExportInfo())
            {
                // The form is never shown, so its Load handler is called by hand before the
                // controls are set.
                Call(form, "ExportInfo_Load");
                Control<ComboBoxEdit>(form, "cbExportType").EditValue = type;
                Control<DateEdit>(form, "dateDateIntervalFrom").EditValue = Day;
                Control<DateEdit>(form, "dateDateIntervalTo").EditValue = to ?? Day;
                // Exactly one format button ends up checked: XML when plain, encrypted otherwise.
                Control<RadioButton>(form, "radioButtonCrypted").Checked = !plain;
                Control<RadioButton>(form, "radioButtonXML").Checked = plain;
                Control<CheckEdit>(form, "checkIncludeAllMenu").Checked = false;
                using (var modal = TestUtil.AnswerModal(DialogResult.OK))
                {
                    Call(form, "buttonOk_Click");
                    Assert.Contains("успешно", modal.Seen);
                }
            }
            // Only the new files, by name and sorted, so a test can pick one by index.
            return Files().Except(old).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        private T Load<T>(string name, bool plain = true)
        {
            var crypter = XMLHelper.Crypter;
            // A null crypter reads plain files. The finally block restores the crypter even when
            // the read throws, which the encrypted announcement check depends on.
            XMLHelper.Crypter = plain ? null : crypter;
            try
            {
                return iLoader.LoadFile<T>(Path.Combine(saveDir, name));
            }
            finally
            {
                XMLHelper.Crypter = crypter;
            }
        }

        private static ExternalOrder Order(int number, int openHour, int closeHour, params ExternalDish[] dishes)
        {
            // Opening and closing hours fall on Day; the sale sort theory relies on these times.
            return new ExternalOrder { Number = number, DateTimeOpened = Day.AddHours(openHour), DateTimeClosed = Day.AddHours(closeHour), Dishes = dishes.ToList() };
        }

        private static ExternalCafeSession Session(DateTime day, int number, params ExternalOrder[] orders)
        {
            // For department 101, with session number and export number equal, closed at 22:00 of
            // its day.
            var session = new ExternalCafeSession { NativeId = Guid.NewGuid(), DepartmentId = TestServer.Department101, OperDay = new DateInfo(day), SessionNumber = number,
                ExportSessionNumber = number, DateTimeClosed = day.AddHours(22), Orders = orders.ToList() };
            ServerStore.Data.Sessions.Add(session);
            return session;
        }

        [Fact]
        public void SalesExportWritesTheSessionsOfTheRangeWithTheKeyedDishesAndPayments()
        {
            var latte = TestServer.Keyed(new Product(), "10");
            var cash = TestServer.Keyed(new CashPaymentType(), "5");
            // The second dish's product has no key and is not written; only latte appears, as key
            // 10 with amount 2 and sum 300.
            var order = Order(1, 9, 10, new ExternalDish { ProductId = latte.Id, Amount = 2, Sum = 300 }, new ExternalDish { ProductId = Guid.NewGuid() });
            order.Payments.Add(new ExternalPayment { PaymentTypeId = cash.Id, Sum = 300 });
            Session(Day, 7, order);
            // The next day's session lies outside the one-day range.
            Session(Day.AddDays(1), 8);

            // The file is found by the name rule for point 101, Day and day number 7.
            var sales = Load<Sales>(Export(FileType.SALES).Single(f => f == iLoader.GetFileName(typeof(Sales), "101", Day, 7, false)));

            Assert.Equal(new object[] { "101", 7, Day }, new object[] { sales.PointOfSaleId, sales.BusinessDayNumber, sales.BusinessDate });
            var written = sales.cashSession.Single().order.Single();
            Assert.Equal(new object[] { 10, 2m, 300m }, new object[] { written.dish.Single().DishId, written.dish[0].Amount, written.dish[0].PriceSum });
            Assert.Equal(5, written.payment.Single().PaymentTypeId);
        }

        [Fact]
        public void TimeSheetExportWritesTheAttendancesOfEachDepartmentAndDayOfTheSampleEmployees()
        {
            var files = Export(FileType.TIME_SHEET, to: Day.AddDays(1));

            // Two days give two files: department 101 on the first, 102 on the second, each with
            // day number 0 in its name.
            Assert.Equal(new[] { "TimeSheet_101_20240301_0.dat", "TimeSheet_102_20240302_0.dat" }, files);
            var employee = Load<EmployeesTimeSheet>(files[0]).employeeEnum.Single();
            Assert.Equal(new object[] { "E1", "1001", Day.AddHours(9), Day.AddHours(18), "Опоздание" },
                new object[] { employee.Id, employee.Code, employee.approved.Single().TimeFrom, employee.approved[0].TimeTo, employee.actual.Single().Comment });
            employee = Load<EmployeesTimeSheet>(files[1]).employeeEnum.Single();
            Assert.Equal(new object[] { "E2", Day.AddDays(1).AddHours(10) }, new object[] { employee.Id, employee.actual.Single().TimeFrom });
        }

        [Fact]
        public void StaffExportWritesOnlyTheEmployeesDepartmentsAndRolesThatHaveKeys()
        {
            // A role without a key, which must not be written; only Бариста remains.
            ServerStore.Data.Entities.Add(new Role { Id = Guid.NewGuid(), NameLocal = "Без ключа" });

            var staff = Load<Staff>(Export(FileType.STAFF).Single());

            Assert.Equal(new[] { "E1", "E2" }, staff.employeeEnum.Select(e => e.id).OrderBy(id => id));
            var employee = staff.employeeEnum.Single(e => e.id == "E1");
            Assert.Equal(new object[] { "101", "Петров", "101", 1 }, new object[] { staff.pointOfSaleId, employee.lastName, employee.department, employee.role });
            Assert.Equal(new[] { "101", "102" }, staff.departmentEnum.Select(d => d.id).OrderBy(id => id));
            Assert.Equal("Бариста", staff.roleEnum.Single().name);
        }

        [Fact]
        public void MenuExportWritesTheKeyedDishesAndModifiersOfTheMenu()
        {
            var group = TestServer.Keyed(new ProductGroup { NameLocal = "Кофе", Type = 1 }, "1");
            TestServer.Keyed(new Product { NameLocal = "Латте", Type = 1, IncludedInMenu = true, SalePrice = 150, ParentId = group.Id }, "10");
            // Стакан is keyed and in the menu but is not among the written items, and neither is
            // the keyless Чай; only Латте, with key 10, appears.
            TestServer.Keyed(new Product { NameLocal = "Стакан", Type = 3, IncludedInMenu = true }, "11");
            ServerStore.Data.Entities.Add(new Product { Id = Guid.NewGuid(), NameLocal = "Чай", Type = 1, IncludedInMenu = true });
            TestServer.Keyed(new CashPaymentType { NameLocal = "Наличные", PaymentGroup = 1 }, "5");

            var menu = Load<Model.Menu>(Export(FileType.MENU).Single());

            // DateFrom is today's date, not the range date.
            Assert.Equal(new object[] { "101", DateTime.Today, 1, "Кофе" }, new object[] { menu.pointOfSaleId, menu.DateFrom, menu.nomenclature.menuGroupEnum.Single().menuGroupId, menu.nomenclature.menuGroupEnum[0].name });
            var item = menu.nomenclature.menuItemEnum.Single();
            Assert.Equal(new object[] { 10, "Латте", "150", 1 }, new object[] { item.menuItemId, item.name, item.Price_DecimalAsString, item.group });
            Assert.Equal(new object[] { 5, 1 }, new object[] { menu.paymentTypeEnum.Single().paymentTypeId, menu.paymentTypeEnum[0].paymentTypeGroup });
        }

        [Fact]
        public void IncentiveExportWritesTheStoredPrograms()
        {
            // The type and the program go straight into the store's incentive data, and the export
            // copies them: import type 1, threshold 1000.
            ServerStore.Data.IncentivePrograms.ImportType = 1;
            ServerStore.Data.IncentivePrograms.Items.Add(new ExternalIncentiveProgram { Id = "P1", Name = "Бонус", AvailableTo = Day, Employees = { "E1" },
                RevenueSteps = { new ExternalCompensationStep { Name = "Порог", Threshold = 1000, Compensation = 3 } } });

            var programs = Load<IncentivePrograms>(Export(FileType.INCENTIVE).Single());

            var program = programs.ItemsInternal.Single();
            Assert.Equal(new object[] { "101", 1, "Бонус", Day, "E1", 1000m }, new object[] { programs.PointOfSaleId, programs.ImportType, program.Name, program.AvailableTo,
                program.EmployeesInternal.Single(), program.RevenueCompensationMapInternal.Single().ThresholdValue });
        }

        [Fact]
        public void AnnouncementExportWritesTheStoredAnnouncementsPlainOrEncryptedAndKeepsTheCrypter()
        {
            var crypter = XMLHelper.Crypter;
            ServerStore.Data.Announcements.Items.Add(new ExternalAnnouncement { Id = "N1", TextFormatted = "Новое меню", Departments = new[] { "101" }, Roles = new string[0], Users = new string[0] });

            var plain = Export(FileType.ANNOUNCEMENT).Single();
            Assert.Equal("Новое меню", Load<AnnouncementList>(plain).ItemsInternal.Single().TextFormatted);
            Assert.Same(crypter, XMLHelper.Crypter);
            File.Delete(Path.Combine(saveDir, plain));

            var encrypted = Path.Combine(saveDir, Export(FileType.ANNOUNCEMENT, plain: false).Single());
            // Reading the encrypted file with a null crypter throws; reading it with the crypter
            // works.
            Assert.ThrowsAny<Exception>(() => Load<AnnouncementList>(encrypted));
            Assert.Equal("101", iLoader.LoadFile<AnnouncementList>(encrypted).ItemsInternal.Single().Departments.Single());
            Assert.Same(crypter, XMLHelper.Crypter);
        }

        [Fact]
        public void ARangeEndingBeforeItStartsIsRefusedAndWritesNoFile()
        {
            string seen = null;
            using (var form = new ExportInfo())
            using (var timer = new Timer { Interval = 50 })
            {
                // The dialog is opened modal, as MainForm does; once shown, the range is set and OK pressed.
                timer.Tick += (s, e) =>
                {
                    // Stopping first makes the tick run once.
                    timer.Stop();
                    Control<DateEdit>(form, "dateDateIntervalFrom").EditValue = Day.AddDays(1);
                    Control<DateEdit>(form, "dateDateIntervalTo").EditValue = Day;
                    using (var modal = TestUtil.AnswerModal(DialogResult.OK))
                    {
                        Control<SimpleButton>(form, "buttonOk").PerformClick();
                        seen = modal.Seen;
                    }
                    // Closing the form ends ShowDialog, so the test can go on.
                    form.Close();
                };
                timer.Start();
                form.ShowDialog();
            }
            Assert.Contains("Не корректная дата!", seen);
            // The refused export added no file.
            Assert.Equal(before, Files());
        }

        [Fact]
        public void SessionPickerExportsTheTickedSessionsOnly()
        {
            Session(Day, 1);
            Session(Day.AddDays(1), 2);
            Session(Day.AddDays(2), 3);
            var old = Files();
            using (var form = new ExportInfo())
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Every 50 ms, each open modal form is closed with OK, and the session picker
                    // first gets its first and third sessions ticked. The timer is never stopped,
                    // so any later modal form also gets OK.
                    foreach (var modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (modal is ExportToCoffeeHouseForm picker)
                        {
                            picker.CafeSessions[0].Selected = picker.CafeSessions[2].Selected = true;
                        }
                        modal.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                Call(form, "buttonDayNumberUpload_Click");
            }
            // The picked sessions are read encrypted, and their day numbers must be exactly 1 and
            // 3.
            Assert.Equal(new[] { 1, 3 }, Files().Except(old).Select(f => Load<Sales>(Path.GetFileName(f), false).BusinessDayNumber).OrderBy(n => n));
        }

        [Theory]
        [InlineData(MenuSortMode.NONE, new[] { 1, 3, 2 })]
        [InlineData(MenuSortMode.DEFAULT, new[] { 2, 3, 1 })]
        [InlineData(MenuSortMode.NAME, new[] { 3, 1, 2 })]
        [InlineData(MenuSortMode.ID, new[] { 1, 2, 3 })]
        public void MenuSortModeOrdersTheItemsAsNamed(MenuSortMode mode, int[] expected)
        {
            var first = TestServer.Keyed(new ProductGroup(), "1");
            var second = TestServer.Keyed(new ProductGroup(), "2");
            var menu = new ExternalMenu();
            menu.Products.Add(TestServer.Keyed(new Product { NameLocal = "Б", ParentId = second.Id }, "1"));
            menu.Products.Add(TestServer.Keyed(new Product { NameLocal = "А", ParentId = second.Id }, "3"));
            menu.Products.Add(TestServer.Keyed(new Product { NameLocal = "В", ParentId = first.Id }, "2"));

            // Products: key 1 Б and key 3 А in group 2, key 2 В in group 1. NONE keeps the order
            // added (1, 3, 2) and ID sorts by key (1, 2, 3). NAME sorts А, Б, В (3, 1, 2). DEFAULT
            // puts group 1's item first, then group 2's by name (2, 3, 1).
            Assert.Equal(expected, Adapter.Convert(menu, mode).nomenclature.menuItemEnum.Select(i => i.menuItemId));
        }

        [Theory]
        [InlineData(SaleSortMode.NONE, new[] { 2, 3, 1 })]
        [InlineData(SaleSortMode.NUMBER, new[] { 1, 2, 3 })]
        [InlineData(SaleSortMode.TIME_OPEN, new[] { 3, 2, 1 })]
        [InlineData(SaleSortMode.TIME_CLOSE, new[] { 1, 3, 2 })]
        public void SaleSortModeOrdersTheOrdersAsNamed(SaleSortMode mode, int[] expected)
        {
            // Orders as number/open/close: 2/10/13, 3/9/12, 1/11/11. NONE keeps 2, 3, 1 and NUMBER
            // gives 1, 2, 3. TIME_OPEN follows the open hours 9, 10, 11, giving 3, 2, 1.
            // TIME_CLOSE follows the close hours 11, 12, 13, giving 1, 3, 2.
            var session = Session(Day, 7, Order(2, 10, 13), Order(3, 9, 12), Order(1, 11, 11));

            TestServer.Run(() => Integration.ExportOperationalDayWithOneSession(new[] { session }.ToList(), mode));

            // Read with the crypter, under the name for point 101, Day and day number 7.
            var sales = Load<Sales>(iLoader.GetFileName(typeof(Sales), "101", Day, 7, false), false);
            Assert.Equal(expected, sales.cashSession.Single().order.Select(o => o.OrderId));
        }
    }
}
