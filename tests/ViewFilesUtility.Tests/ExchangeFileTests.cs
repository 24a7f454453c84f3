/*
 * Writes sample exchange files (staff, menu, sales, time sheet, incentive programs, announcements)
 * into a temporary folder, opens them with MainForm's private loaders and checks the text of the
 * tree nodes they build. Files are written encrypted with XMLHelper's crypter, or plain by nulling
 * the crypter for the write. Dispose calls InitCrypter, so a crypter changed by one test does not
 * reach the next. Other tests drive MainForm's tabs, the encrypted zip container, ValidateFile's
 * checks and SaveFile through reflection on private members, and several check that
 * XMLHelper.Crypter is the same object after the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraTab;

using iikoCoffeHouseInterface;

using Xunit;

using Menu = iikoCoffeHouseInterface.Menu;
using MenuItem = iikoCoffeHouseInterface.MenuItem;

namespace ViewFilesUtility.Tests
{
    public class ExchangeFileTests : IDisposable
    {
        /// <summary>
        /// Business date used in both the file names and the contents, so name and data agree
        /// unless a test changes one of them.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 1, 5);
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ExchangeFileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Tests swap XMLHelper.Crypter, so a fresh one is set up before the folder goes.
            XMLHelper.InitCrypter();
            Directory.Delete(dir, true);
        }

        /// <summary>Writes obj under its name by the rule, encrypted (as exported) or plain.</summary>
        private FileItem Write<T>(T obj, int? day = null, bool plain = false)
        {
            // The name follows iLoader's rule for the type, point P1, Day and the optional day
            // number, so loaders and validator find what the name leads them to expect.
            string path = Path.Combine(dir, iLoader.GetFileName(typeof(T), "P1", Day, day, false));
            var save = XMLHelper.Crypter;
            // A null crypter writes plain XML; the saved crypter is put back right after the
            // write.
            XMLHelper.Crypter = plain ? null : save;
            XMLHelper.SaveXmlClass(path, obj);
            XMLHelper.Crypter = save;
            return FileItem.CreateFromFilePath(path, 1);
        }

        /// <summary>Opens the file with MainForm's loader for its kind; gives every node's text.</summary>
        private static string[] Open(string loader, FileItem item)
        {
            // The loaders are private static methods that take the FileItem and return the filled
            // tree.
            var tree = (TreeListView)typeof(MainForm).GetMethod(loader, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { item });
            return Texts(tree.Nodes).ToArray();
        }

        private static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            // Depth-first, each parent's text before its children's, so a test can search all
            // levels at once.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Texts(n.Nodes)));
        }

        private static Staff SampleStaff()
        {
            // The employee's department D1 and role 2 both exist, so validation finds nothing in
            // this sample.
            var staff = new Staff { pointOfSaleId = "P1", businessDate = Day };
            staff.departmentEnum.Add(new DepartmentInfo { id = "D1", name = "Зал" });
            staff.roleEnum.Add(new RoleInfo { id = 2, name = "Кассир" });
            staff.employeeEnum.Add(new EmployeeStaffInfo { id = "E1", lastName = "Иванов", department = "D1", role = 2, client = false });
            return staff;
        }

        private static Menu SampleMenu()
        {
            var menu = new Menu { pointOfSaleId = "P1", dateFrom = Day, nomenclature = new MenuNomenclature() };
            menu.nomenclature.menuGroupEnum.Add(new MenuGroup { menuGroupId = 10, name = "Напитки" });
            menu.nomenclature.menuItemEnum.Add(new MenuItem { menuItemId = 11, name = "Чай", group = 10, Price_DecimalAsString = "50.00" });
            // The cells name item 11 and group 10, which the tree resolves to Чай and Напитки.
            menu.fastMenuItemEnum.Add(new FastMenuPage { name = "Главная", fastMenuCell = { "11", "10" } });
            return menu;
        }

        private static Sales SampleSales()
        {
            var order = new Order { OrderId = 1 };
            order.dish.Add(new Dish { DishId = 11, realPrice = 120 });
            // The dish with a removal id counts as removed. Totals: sales 120, removed 30,
            // payments 100 + 50 = 150.
            order.dish.Add(new Dish { DishId = 12, realPrice = 30, RemovalId_Int32AsString = "1" });
            order.payment.Add(new Payment { PaymentTypeId = 1, sum = 100 });
            order.payment.Add(new Payment { PaymentTypeId = 2, sum = 50 });
            order.taxes.Add(new TaxInfo { vat = 18, ndsNet = 102, ndsSum = 18, withNds = 120 });
            // An order holding only a refund payment; it is shown as returned and totalled as 40
            // under refunds.
            var refund = new Order { OrderId = 2 };
            refund.payment.Add(new Payment { PaymentTypeId = 1, sum = 40, refund = true });
            var sales = new Sales { PointOfSaleId = "P1", BusinessDayNumber = 7, businessDate = Day };
            sales.cashSession.Add(new CashSession { CashRegisterSessionId = 3, order = { order, refund } });
            return sales;
        }

        [Fact]
        public void StaffOpens()
        {
            string[] tree = Open("LoadStaff", Write(SampleStaff(), plain: true));
            Assert.Contains("Id подразделения: D1 (Зал)", tree);
            Assert.Contains("Id роли: 2 (Кассир)", tree);
            Assert.Contains("Клиент: False", tree);
        }

        /// <summary>A file opened twice (two double clicks); one tab closed, Update on the other reads the file again.</summary>
        [Fact]
        public void UpdateOnAFileTabShowsTheFileAsItIsNowAndCloseLeavesTheMainTab()
        {
            Staff staff = SampleStaff();
            FileItem item = Write(staff, plain: true);
            using (var form = new MainForm())
            {
                var tabs = (XtraTabControl)typeof(MainForm).GetField("xtraTabControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Action<string> press = name => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                MethodInfo open = typeof(MainForm).GetMethod("OpenNewTab", BindingFlags.NonPublic | BindingFlags.Instance);
                // Opening the same file twice gives two file tabs besides the main one; closing
                // the selected tab leaves two pages.
                open.Invoke(form, new object[] { item });
                open.Invoke(form, new object[] { item });
                press("sbCloseTab_Click");
                Assert.Equal(2, tabs.TabPages.Count);

                // The file is rewritten after it was opened, so only a fresh read shows Терраса.
                staff.departmentEnum[0].name = "Терраса";
                Write(staff, plain: true);
                tabs.SelectedTabPage = tabs.TabPages[1];
                press("sbUpdate_Click");
                Assert.Contains("Id подразделения: D1 (Терраса)", Texts(tabs.SelectedTabPage.Controls.OfType<TreeListView>().Single().Nodes));

                // Closing the remaining file tab leaves only the main tab.
                press("sbCloseTab_Click");
                Assert.Equal(1, tabs.TabPages.Count);
            }
        }

        [Fact]
        public void MenuOpens()
        {
            string[] tree = Open("LoadMenu", Write(SampleMenu()));
            Assert.Contains("Цена элемента меню: 50.00", tree);
            Assert.Contains("id родительской группы: 10", tree);
            Assert.Contains("Ячейка 1: 11 (Чай)", tree);
            Assert.Contains("Ячейка 2: 10 (Напитки)", tree);
        }

        [Fact]
        public void MenuInTheServersFormOpensWithTheKeysAsIds()
        {
            // Starts the shared test server empty and gives the product the key 11.
            TestServer.Reset();
            var tea = TestServer.Keyed(new Resto.Data.Product { NameLocal = "Чай", SalePrice = 50 }, "11");
            string path = Path.Combine(dir, iLoader.GetFileName(typeof(Menu), "P1", Day, null, false));
            using (var stream = File.Create(path))
            {
                // The menu is serialized unencrypted in the server's ExternalMenu form under the
                // Menu file name. The loader must still read it and show the key 11 as the id.
                new XmlSerializer(typeof(Resto.Data.ExternalMenu)).Serialize(stream, new Resto.Data.ExternalMenu { PointOfSaleId = "P1", Products = { tea } });
            }
            Assert.Contains("Элемент меню: id: 11 (Чай)", Open("LoadMenu", FileItem.CreateFromFilePath(path, 1)));
        }

        [Fact]
        public void SalesOpensWithTotals()
        {
            // Day number 7 goes into the file name.
            string[] tree = Open("LoadSales", Write(SampleSales(), 7));
            Assert.Contains("Заказ: Номер заказа: 2 (возвращен)", tree);
            Assert.Contains("Оплаты: Всего: 150", tree);
            Assert.Contains("Возвраты: Всего: 40", tree);
            Assert.Contains("Продукты, продажи: Всего: 120", tree);
            Assert.Contains("Продукты, удалено: Всего: 30", tree);
            Assert.Contains("Сумма НДС: Всего: 18", tree);
        }

        [Fact]
        public void TimeSheetOpens()
        {
            var sheet = new EmployeesTimeSheet { pointOfSaleId = "P1", businessDayNumber = 7, businessDate = Day };
            sheet.employeeEnum.Add(new EmployeeAttendancesInfo { Id = "E1", actual = { new EmployeeAttendance { TimeFrom = Day.AddHours(9), Comment = "опоздал" } } });
            string[] tree = Open("LoadTimeSheet", Write(sheet, 7));
            Assert.Contains("Сотрудник: id: E1", tree);
            Assert.Contains("Комментарий: опоздал", tree);
        }

        [Fact]
        public void IncentiveOpens()
        {
            var programs = new IncentivePrograms { PointOfSaleId = "P1", ExportDate = Day };
            programs.ItemsInternal.Add(new IncentiveProgram { Id = "I1", IncentiveType = 1, EmployeesInternal = { "E1" } });
            string[] tree = Open("LoadIncentive", Write(programs));
            Assert.Contains("Тип мотивационной программы: 1: Продажи по типу места приготовления", tree);
            Assert.Contains("Список кодов сотрудников: К-во: 1", tree);
        }

        [Fact]
        public void AnnouncementOpens()
        {
            var list = new AnnouncementList { PointOfSaleId = "P1", ExportDate = Day };
            list.ItemsInternal.Add(new Announcement { Id = "A1", TextFormatted = "Открытие", Departments = new[] { "D1" } });
            string[] tree = Open("LoadAnnouncement", Write(list));
            Assert.Contains("Текст новости в формате RTF.: Открытие", tree);
            Assert.Contains("Список ТП, где показывается новость: 1", tree);
            // The end-of-display node appears even though no end is set.
            Assert.Contains("Окончание показа новости", tree);
        }

        [Fact]
        public void ContainerIsUnpackedAndItsFilesOpened()
        {
            // An encrypted staff file is packed into a zip with code page 1251 names, next to an
            // empty text entry. It is then deleted, so only the container holds it.
            FileItem inner = Write(SampleStaff());
            byte[] zip;
            using (var stream = new MemoryStream())
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true, Encoding.GetEncoding(1251)))
                {
                    using (var entry = archive.CreateEntry(inner.FileName).Open())
                    {
                        entry.Write(File.ReadAllBytes(inner.FullPath), 0, (int)new FileInfo(inner.FullPath).Length);
                    }
                    archive.CreateEntry("отчёт.txt");
                }
                zip = stream.ToArray();
            }
            File.Delete(inner.FullPath);
            // The container is the ASCII header CRYPTOCONTAINER DES, then the payload length and a
            // newline, then the encrypted zip.
            byte[] payload = XMLHelper.Crypter.EncryptData(zip);
            string container = Path.Combine(dir, "выгрузка.dat");
            File.WriteAllBytes(container, Encoding.ASCII.GetBytes("CRYPTOCONTAINER DES " + payload.Length + "\n").Concat(payload).ToArray());
            using (var form = new MainForm())
            using (var answer = TestUtil.AnswerModal(DialogResult.OK))
            {
                typeof(MainForm).GetMethod("OpenNewTab", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { FileItem.CreateFromFilePath(container, 1) });
                // No message box came up, and the newest tab is the unpacked staff file. Its page
                // name is that file's path, in a subfolder of the test folder that also holds the
                // text entry.
                Assert.Equal("", answer.Seen);
                var tabs = (XtraTabControl)typeof(MainForm).GetField("xtraTabControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                XtraTabPage page = tabs.TabPages[tabs.TabPages.Count - 1];
                Assert.Equal(inner.FileName, page.Text);
                string unpacked = Path.GetDirectoryName(page.Name);
                Assert.Equal(dir, Path.GetDirectoryName(unpacked));
                Assert.True(File.Exists(Path.Combine(unpacked, "отчёт.txt")));
            }
        }

        private static string[] Check(FileItem item)
        {
            string errors = "";
            string warnings = "";
            // Errors and warnings are appended to the ref strings; both start empty, so empty
            // results mean nothing was found.
            ValidateFile.PerformValidation(item, ref errors, ref warnings);
            return new[] { errors, warnings };
        }

        [Fact]
        public void CheckReportsErrorsAndWarnings()
        {
            Staff staff = SampleStaff();
            Assert.Equal(new[] { "", "" }, Check(Write(staff)));
            Assert.Equal(new[] { "", "" }, Check(Write(SampleMenu(), plain: true)));

            // Department D9 and role 9 are in neither list: two warning lines and no error.
            staff.employeeEnum.Add(new EmployeeStaffInfo { id = "E2", department = "D9", role = 9 });
            string[] found = Check(Write(staff));
            Assert.Equal("", found[0]);
            Assert.Equal(2, found[1].Trim().Split('\n').Length);

            Menu menu = SampleMenu();
            // Cell 77 names neither an item nor a group, so a warning names it.
            menu.fastMenuItemEnum[0].fastMenuCell.Add("77");
            found = Check(Write(menu));
            Assert.Contains("77", found[1]);

            // Point P2, day 8 and the next date all differ from the P1, day 7, Day name the file
            // is written under: three error lines.
            var sales = new Sales { PointOfSaleId = "P2", BusinessDayNumber = 8, businessDate = Day.AddDays(1) };
            found = Check(Write(sales, 7));
            Assert.Equal(3, found[0].Trim().Split('\n').Length);

            FileItem broken = Write(new Staff());
            // Truncated XML that cannot be read is reported as an error.
            File.WriteAllText(broken.FullPath, "<Staff><roleEnum>");
            Assert.StartsWith("Файл не читается", Check(broken)[0]);
        }

        [Fact]
        public void SaveWritesPlainAndEncryptedAndReopensAndShowsAFailedWrite()
        {
            // A plain source is read again with the encrypting crypter set, as sbSave_Click does.
            FileItem source = Write(SampleSales(), 7, plain: true);
            string[] before = Open("LoadSales", source);
            var crypter = XMLHelper.Crypter;
            MethodInfo save = typeof(MainForm).GetMethod("SaveFile", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(typeof(Sales));
            using (var form = new MainForm())
            {
                // Saves once plain (null crypter) and once encrypted.
                foreach (var output in new[] { null, crypter })
                {
                    string dst = Path.Combine(dir, (output == null ? "plain_" : "des_") + source.FileName);
                    save.Invoke(form, new object[] { null, source.FullPath, dst, output });
                    // The encrypting crypter is set again before each read, so both outputs are
                    // read the same way.
                    XMLHelper.Crypter = crypter;
                    // Plain output begins with the XML declaration; encrypted output does not.
                    Assert.Equal(output == null, File.ReadAllText(dst).StartsWith("<?xml"));
                    Assert.Equal(before, Open("LoadSales", FileItem.CreateFromFilePath(dst, 1)));
                }

                // The Save button on the file's tab, plain XML into a folder that is not there.
                typeof(MainForm).GetMethod("OpenNewTab", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { source });
                // The dialog is answered with a path in a folder that does not exist, so the write
                // fails with a message.
                using (var answer = TestUtil.AnswerModal(DialogResult.OK, Path.Combine(dir, "missing", source.FileName)))
                {
                    typeof(MainForm).GetMethod("sbSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Contains("Ошибка при сохранении файла", answer.Seen);
                }
                // The failed save leaves the crypter as the same object.
                Assert.Same(crypter, XMLHelper.Crypter);
            }
        }

        [Fact]
        public void LoadDataGivesFalseForAFileOfNoFormAndKeepsTheCrypter()
        {
            var crypter = XMLHelper.Crypter;
            FileItem item = Write(new Staff { pointOfSaleId = "P1" });
            // Text that is not XML at all, so LoadData gives false instead of filling a Staff.
            File.WriteAllText(item.FullPath, "not an exchange file");
            MethodInfo load = typeof(MainForm).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(Staff));
            Assert.False((bool)load.Invoke(null, new object[] { item.FullPath, null }));
            Assert.Same(crypter, XMLHelper.Crypter);
        }
    }
}
