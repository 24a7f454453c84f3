/*
 * Runs MainForm's import paths end to end against an in-process ServerStore loaded from the
 * ServerData.xml shipped with the tests. Each test resets the store, writes an exchange file or
 * builds a model object, and runs the import through MainForm.DoSyncAction while TestUtil answers
 * the modal boxes. It then reads back the stored entities and the MappingElement keys that tie
 * them to external ids. TestServer holds the shared helpers. ImportTests makes a temp folder in
 * its constructor and deletes it in Dispose, and it reaches MainForm's private statics by
 * reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using iikoCoffeHouseIntegration;
using iikoCoffeHouseInterface;
using Resto.Data;
using Resto.Framework.Data;

using Xunit;

using Integration = iikoCoffeHouseIntegration.iikoCoffeHouseIntegration;
using Model = iikoCoffeHouseInterface;

namespace ViewFilesUtility.Tests
{
    /// <summary>The store started from the shipped ServerData.xml, and MainForm's connection to it.</summary>
    internal static class TestServer
    {
        /// <summary>
        /// These are the ids the tests expect the shipped ServerData.xml to hold for the department
        /// of point 101, the employee with card 1001, and the role.
        /// </summary>
        public static readonly Guid Department101 = new Guid("6b1c3a52-0d6e-4a1f-9d0e-3f6a0c2b7e11");
        public static readonly Guid Employee1001 = new Guid("e1d2c3b4-a5f6-4071-8293-a4b5c6d7e855");
        public static readonly Guid Role = new Guid("c5e4d3b2-1a0f-4e9d-8c7b-6a5f4e3d2c44");

        /// <summary>
        /// Reloads the store from the file next to the test binary, so entities added by an earlier
        /// test are gone. It also replaces MainForm's static connection settings and clears
        /// connectionInited, so the next InitConnection connects again with these credentials. The
        /// config is returned so a test can change it afterwards.
        /// </summary>
        public static ConnectionConfig Reset(string login = "admin", string password = "cafe2024")
        {
            ServerStore.DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml");
            ServerStore.Reload();
            var config = new ConnectionConfig { LoginName = login, Password = password };
            typeof(MainForm).GetField("connectionConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, config);
            typeof(MainForm).GetField("connectionInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            return config;
        }

        /// <summary>Runs the action as the import button does; gives the texts of the boxes shown.</summary>
        public static string Run(Action action, DialogResult answer = DialogResult.OK)
        {
            // The modal answerer is active for the whole action, so any box the import opens gets
            // closed and its text is collected in Seen.
            using (var modal = TestUtil.AnswerModal(answer))
            {
                MainForm.DoSyncAction(action);
                return modal.Seen;
            }
        }

        /// <summary>
        /// Stores the entity with a new Id unless it is already in the store, then adds a
        /// coffee-house transfer mapping from its Id to the external key. The element type is
        /// typeof(T).Name, except that any PaymentType subclass, such as CashPaymentType, is
        /// recorded as "PaymentType".
        /// </summary>
        public static T Keyed<T>(T entity, string key) where T : PersistedEntity
        {
            if (!ServerStore.Data.Entities.Contains(entity))
            {
                entity.Id = Guid.NewGuid();
                ServerStore.Data.Entities.Add(entity);
            }
            ServerStore.Data.Entities.Add(new MappingElement(Guid.NewGuid(), MappingConst.COFFE_HOUSE_TRANSFER_TYPE.Name,
                entity is Resto.Data.PaymentType ? "PaymentType" : typeof(T).Name, entity.Id, key));
            return entity;
        }

        /// <summary>
        /// Single throws when the id has no key or has more than one key.
        /// </summary>
        public static string KeyOf(Guid id)
        {
            return ServerStore.Data.Entities.OfType<MappingElement>().Single(e => e.NativeElementId == id).ExternalElementId;
        }

        /// <summary>
        /// With no match given, the store must hold exactly one entity of type T.
        /// </summary>
        public static T One<T>(Func<T, bool> match = null)
        {
            return ServerStore.Data.Entities.OfType<T>().Single(match ?? (e => true));
        }
    }

    public class ImportTests : IDisposable
    {
        /// <summary>
        /// This is the business date used in every file name and model in these tests.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 1);
        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes into its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ImportTests()
        {
            Directory.CreateDirectory(dir);
            TestServer.Reset();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Writes the file by the naming rule; gives a loader pointed at its folder, as sbImport_Click does.</summary>
        private iLoader Write<T>(T obj, bool plain = false)
        {
            // For a plain file the crypter is cleared only while saving and then put back. The
            // file is named for point "101" and Day, with no day number and no emergency flag.
            var crypter = XMLHelper.Crypter;
            XMLHelper.Crypter = plain ? null : crypter;
            XMLHelper.SaveXmlClass(Path.Combine(dir, iLoader.GetFileName(typeof(T), "101", Day, null, false)), obj);
            XMLHelper.Crypter = crypter;
            return new iLoader { XmlLoadPath = dir };
        }

        private static Model.Menu Menu(params Model.MenuItem[] items)
        {
            var menu = new Model.Menu { pointOfSaleId = "101", dateFrom = Day, nomenclature = new MenuNomenclature() };
            menu.nomenclature.menuItemEnum.AddRange(items);
            return menu;
        }

        private static void ImportSales(string pointOfSaleId, Sales sales)
        {
            // ImportSales is private and static, so it is called by reflection; any exception it
            // throws arrives wrapped in a TargetInvocationException.
            typeof(MainForm).GetMethod("ImportSales", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { pointOfSaleId, sales });
        }

        [Fact]
        public void MenuImportStoresReferenceBooksGroupsAndItemsWithTheirKeys()
        {
            // The price and cooking place are given as strings, and "150.5" is expected to become
            // a SalePrice of 150.5m. Group 2, category 3 and cooking place 4 point at the
            // reference entries added below.
            var menu = Menu(new Model.MenuItem { menuItemId = 10, name = "Латте", type = 1, group = 2, category = 3, Price_DecimalAsString = "150.5", CookingPlaceType_Int32AsString = "4" });
            menu.nomenclature.menuGroupEnum.Add(new MenuGroup { menuGroupId = 1, name = "Напитки", type = 1 });
            menu.nomenclature.menuGroupEnum.Add(new MenuGroup { menuGroupId = 2, name = "Кофе", type = 1, parent = 1 });
            menu.productCategoryEnum.Add(new Model.ProductCategory { productCategoryId = 3, Name = "Горячее" });
            menu.cookingPlaceTypeEnum.Add(new CookingPlace { id = 4, Name = "Бар" });
            menu.paymentTypeEnum.Add(new Model.PaymentType { paymentTypeId = 5, name = "Карта", paymentTypeGroup = 2 });
            menu.removalTypeEnum.Add(new Model.RemovalType { removalTypeId = 6, name = "Порча", IsWriteOff = true });
            var loader = Write(menu);

            // The box shown after the import must contain "успешно"; Run returns the texts of all
            // boxes seen.
            Assert.Contains("успешно", TestServer.Run(() => Integration.ImportMenuFromKUT(loader, Day, "101", false)));

            var latte = TestServer.One<Product>();
            var coffee = TestServer.One<ProductGroup>(g => g.NameLocal == "Кофе");
            // Several fields are compared at once as arrays; the key "10" comes from menuItemId.
            Assert.Equal(new object[] { "Латте", 150.5m, 1, coffee.Id, "10" }, new object[] { latte.NameLocal, latte.SalePrice, latte.Type, latte.ParentId, TestServer.KeyOf(latte.Id) });
            // Group 2 names group 1 as its parent, so "Кофе" must hang under "Напитки".
            Assert.Equal(TestServer.One<ProductGroup>(g => g.NameLocal == "Напитки").Id, coffee.ParentId);
            Assert.Equal(TestServer.One<Resto.Data.ProductCategory>().Id, latte.CategoryId);
            Assert.Equal(TestServer.One<CookingPlaceType>().Id, latte.CookingPlaceTypeId);
            // A payment type in group 2 is expected to become a NonCashPaymentType, keyed by its
            // id "5".
            Assert.Equal("5", TestServer.KeyOf(TestServer.One<NonCashPaymentType>(p => p.NameLocal == "Карта").Id));
            Assert.True(TestServer.One<Resto.Data.RemovalType>().Writeoff);
        }

        [Fact]
        public void MenuImportUpdatesTheEntityOfAKnownKeyAndCreatesAnEntityAndKeyForANewId()
        {
            // The product is pre-keyed "7" and a category is pre-keyed "8"; the menu uses both ids
            // for products.
            var cola = TestServer.Keyed(new Product { NameLocal = "Кола" }, "7");
            var category = TestServer.Keyed(new Resto.Data.ProductCategory { NameLocal = "Напитки" }, "8");
            var loader = Write(Menu(new Model.MenuItem { menuItemId = 7, name = "Кола 0,5", type = 1 }, new Model.MenuItem { menuItemId = 8, name = "Спрайт", type = 1 }));

            TestServer.Run(() => Integration.ImportMenuFromKUT(loader, Day, "101", false));

            var products = ServerStore.Data.Entities.OfType<Product>().ToList();
            // Two products are expected: the cola is updated in place, and Sprite is added as a
            // new product.
            Assert.Equal(2, products.Count);
            Assert.Equal("Кола 0,5", products.Single(p => p.Id == cola.Id).NameLocal);
            // Key "8" of the category names no product, so the new item gets its own entity and key.
            var sprite = products.Single(p => p.NameLocal == "Спрайт");
            Assert.NotEqual(category.Id, sprite.Id);
            Assert.Equal("8", TestServer.KeyOf(sprite.Id));
            Assert.Equal("7", TestServer.KeyOf(cola.Id));
        }

        [Fact]
        public void StaffImportUpdatesTheSampleStaffByTheirKeysAndAddsNewOnes()
        {
            var staff = new Staff { pointOfSaleId = "101", businessDate = Day };
            staff.roleEnum.Add(new RoleInfo { id = 1, name = "Кассир" });
            staff.departmentEnum.Add(new DepartmentInfo { id = "101", name = "Невский" });
            staff.departmentEnum.Add(new DepartmentInfo { id = "D9", name = "Зал" });
            staff.employeeEnum.Add(new EmployeeStaffInfo { id = "E1", Card = "1001", firstName = "Иван", lastName = "Петров-Водкин", role = 1, department = "101" });
            staff.employeeEnum.Add(new EmployeeStaffInfo { id = "E9", Card = "2001", firstName = "Олег", lastName = "Смирнов", role = 1, department = "D9" });
            // The staff file is plain XML: it is read although a crypter is set.
            var loader = Write(staff, plain: true);

            Assert.Contains("успешно", TestServer.Run(() => Integration.ImportStaffFromZUP(loader, Day, "101", false)));

            var petrov = TestServer.One<ExternalEmployee>(e => e.Card == "1001");
            // Card 1001 with department "101" must land on the sample employee and department
            // already in the store, not on new entities.
            Assert.Equal(new object[] { TestServer.Employee1001, "Петров-Водкин", TestServer.Department101, TestServer.Role },
                new object[] { petrov.Id, petrov.LastName, petrov.DepartmentId, petrov.RoleId });
            Assert.Equal("Невский", TestServer.One<Department>(d => d.DepartmentId == "101").NameLocal);
            Assert.Equal("Кассир", TestServer.One<Role>().NameLocal);
            var employee = TestServer.One<ExternalEmployee>(e => e.Card == "2001");
            var department = TestServer.One<Department>(d => d.NameLocal == "Зал");
            // The unknown employee and department are created: the employee is keyed by its id
            // "E9", and the department keeps "D9" as its DepartmentId.
            Assert.Equal(new object[] { "E9", "D9", department.Id }, new object[] { TestServer.KeyOf(employee.Id), department.DepartmentId, employee.DepartmentId });
        }

        private static Sales Sales(string pointOfSaleId)
        {
            // One session holds one order with one dish: 2 × 150 = 300, discounted to 270, and
            // paid 270 with payment type 5 on business day 7.
            var order = new Order { OrderId = 1 };
            order.dish.Add(new Dish { DishId = 10, Amount = 2, Price = 150, PriceSum = 300, realPrice = 270 });
            order.payment.Add(new Payment { PaymentTypeId = 5, sum = 270 });
            var session = new CashSession { CashSessionId = 3, CashRegisterSessionId = 33, CashRegisterSessionDateTimeClose = Day.AddHours(22) };
            session.order.Add(order);
            var sales = new Sales { PointOfSaleId = pointOfSaleId, BusinessDayNumber = 7, businessDate = Day };
            sales.cashSession.Add(session);
            return sales;
        }

        [Fact]
        public void SalesImportStoresEachCashSessionOfTheDepartmentWithItsOrders()
        {
            // Keys "10" and "5" match the DishId and PaymentTypeId used in Sales.
            var latte = TestServer.Keyed(new Product { NameLocal = "Латте" }, "10");
            var cash = TestServer.Keyed(new CashPaymentType { NameLocal = "Наличные" }, "5");

            Assert.Contains("успешно", TestServer.Run(() => ImportSales("101", Sales("101"))));

            var session = ServerStore.Data.Sessions.Single();
            // The expected mapping: business day 7 goes to ExportSessionNumber, CashSessionId 3 to
            // SessionNumber, register session 33 to the fiscal number, and the close time is 22:00
            // on Day.
            Assert.Equal(new object[] { TestServer.Department101, Day, 7, 3, 33, Day.AddHours(22) },
                new object[] { session.DepartmentId, session.OperDay.ToDateTime(), session.ExportSessionNumber, session.SessionNumber, session.SessionFiscalNumber, session.DateTimeClosed });
            var order = session.Orders.Single();
            // Sum comes from PriceSum (300) and SumAfterDiscount from realPrice (270).
            Assert.Equal(new object[] { latte.Id, 2m, 300m, 270m }, new object[] { order.Dishes[0].ProductId, order.Dishes[0].Amount, order.Dishes[0].Sum, order.Dishes[0].SumAfterDiscount });
            Assert.Equal(cash.Id, order.Payments.Single().PaymentTypeId);
        }

        [Fact]
        public void SalesOfAnUnknownPointOfSaleAskFirstAndNoStopsTheImport()
        {
            // Point 999 has no department, so the import asks first; the box must carry both the
            // Russian and the English message, and answering No stores nothing.
            var refused = TestServer.Run(() => ImportSales("999", Sales("999")), DialogResult.No);
            Assert.Contains("Не найдено подразделение", refused);
            Assert.Contains("The specified department cannot be found.", refused);
            Assert.Empty(ServerStore.Data.Sessions);

            // Answering Yes stores the session with no department.
            TestServer.Run(() => ImportSales("999", Sales("999")), DialogResult.Yes);
            Assert.Null(ServerStore.Data.Sessions.Single().DepartmentId);
        }

        [Fact]
        public void AnnouncementImportStoresTheListWithItsImportType()
        {
            var list = new AnnouncementList { PointOfSaleId = "101", ImportType = 2 };
            list.ItemsInternal.Add(new Announcement { Id = "N1", TextFormatted = "Новое меню", DateFrom = Day, Departments = new[] { "101" } });

            // This calls the import service directly on the converted list; ImportType is passed
            // on its own and must be stored as given.
            TestServer.Run(() => TransferServiceClientFactory.ImportService.ImportAnnouncements(ClientInfo.CoffeHouse(), Adapter.Convert(list), list.ImportType).CallSync());

            var stored = ServerStore.Data.Announcements;
            Assert.Equal(2, stored.ImportType);
            Assert.Equal(new object[] { "N1", "Новое меню", Day, "101" }, new object[] { stored.Items[0].Id, stored.Items[0].TextFormatted, stored.Items[0].DateFrom, stored.Items[0].Departments.Single() });
        }

        [Fact]
        public void IncentiveImportStoresTheProgramsWithTheirImportType()
        {
            var programs = new IncentivePrograms { PointOfSaleId = "101", ImportType = 1 };
            var program = new IncentiveProgram { Id = "P1", Name = "Бонус", AvailableFrom = Day, RevenueCalculationType = 2 };
            // The item id, amount and compensation are expected to come back as a quantity step's
            // Name, Threshold (50m) and Compensation (5m).
            program.QuantityCompensationMapInternal.Add(new QuantityCompensation { ItemId = "10", AmountInternal = 50, Compensation = 5 });
            programs.ItemsInternal.Add(program);

            TestServer.Run(() => TransferServiceClientFactory.ImportService.ImportIncentivePrograms(ClientInfo.CoffeHouse(), Adapter.Convert(programs), programs.ImportType).CallSync());

            var stored = ServerStore.Data.IncentivePrograms;
            var step = stored.Items.Single().QuantitySteps.Single();
            Assert.Equal(new object[] { 1, "Бонус", 2, "10", 50m, 5m },
                new object[] { stored.ImportType, stored.Items[0].Name, stored.Items[0].RevenueCalculationType, step.Name, step.Threshold, step.Compensation });
        }

        [Fact]
        public void RefusedConnectionIsShownAndTheNextAttemptConnectsAsTheIntegrationUser()
        {
            // With a wrong password, InitConnection returns false and the box shows the server's
            // refusal.
            var config = TestServer.Reset("admin", "wrong");
            using (var modal = TestUtil.AnswerModal(DialogResult.OK))
            {
                Assert.False(MainForm.InitConnection());
                Assert.Contains("Не удалось соедениться с сервером: WrongPassword", modal.Seen);
                // The keys editor's button shows the refusal too and opens no editor.
                using (var export = new ExportInfo())
                {
                    // The handler is private, so it is invoked by reflection with a null sender.
                    typeof(ExportInfo).GetMethod("buttonEditCodes_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, EventArgs.Empty });
                }
                // Exactly two lines name the refusal: one from InitConnection and one from the
                // button.
                Assert.Equal(2, modal.Seen.Split('\n').Count(line => line.Contains("WrongPassword")));
            }

            // An empty login makes the next InitConnection succeed and fill the config with the
            // integration user's login and password.
            config.LoginName = "";
            Assert.True(MainForm.InitConnection());
            Assert.Equal(new[] { "SystemIntegrationUser", "integration" }, new[] { config.LoginName, config.Password });
            // A real export call succeeds over the new connection.
            Assert.NotNull(TransferServiceClientFactory.ExportService.ExportStaff(ClientInfo.CoffeHouse()).CallSync());
        }
    }
}
