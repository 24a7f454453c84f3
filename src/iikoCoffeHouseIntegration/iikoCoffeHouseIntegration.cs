using System;
using System.Collections.Generic;
using System.Linq;
using iikoCoffeHouseInterface;
using Resto.Data;
using Resto.Framework.Data;

namespace iikoCoffeHouseIntegration
{
    /// <summary>Imports exchange files into the back-office server and exports them from it.</summary>
    public static class iikoCoffeHouseIntegration
    {
        /// <summary>
        /// Sends the menu file's categories, cooking places, payment and removal types, groups and
        /// items as entities; a file id with a key updates its entity, a new one creates it.
        /// </summary>
        public static void ImportMenuFromKUT(iLoader loader, DateTime date, string pointOfSaleId, bool isEmergency)
        {
            // Categories, cooking places, payment and removal types are bound before groups and
            // items, because products look them up.
            var menu = loader.LoadFile<Menu>(date, pointOfSaleId, isEmergency);
            var keys = new KeyMap();
            foreach (var category in menu.productCategoryEnum)
            {
                keys.Bind(new Resto.Data.ProductCategory { NameLocal = category.Name }, category.productCategoryId);
            }
            foreach (var place in menu.cookingPlaceTypeEnum)
            {
                keys.Bind(new CookingPlaceType { NameLocal = place.Name }, place.id);
            }
            foreach (var paymentType in menu.paymentTypeEnum)
            {
                // The group code picks the entity kind and is also stored on it.
                var entity = NewPaymentType(paymentType.paymentTypeGroup);
                entity.NameLocal = paymentType.name;
                entity.PaymentGroup = paymentType.paymentTypeGroup;
                keys.Bind(entity, paymentType.paymentTypeId);
            }
            foreach (var removalType in menu.removalTypeEnum)
            {
                keys.Bind(new Resto.Data.RemovalType { NameLocal = removalType.name, Writeoff = removalType.IsWriteOff }, removalType.removalTypeId);
            }
            // A file without a nomenclature imports no groups or items.
            var nomenclature = menu.nomenclature ?? new MenuNomenclature();
            // ToList binds every group exactly once before the parent pass. A lazy sequence would
            // bind again on each enumeration. Index i of groups matches index i of menuGroupEnum.
            var groups = nomenclature.menuGroupEnum.Select(g => keys.Bind(
                new ProductGroup { NameLocal = g.name, Num = g.article, Type = g.type, Deleted = g.deleted == true }, g.menuGroupId)).ToList();
            // Parents are looked up once every group of the file has its Id.
            for (var i = 0; i < groups.Count; i++)
            {
                groups[i].ParentId = keys.Find<ProductGroup>(nomenclature.menuGroupEnum[i].parent);
            }
            foreach (var item in nomenclature.menuItemEnum)
            {
                // A null deleted flag becomes false. A missing or unreadable price becomes 0.
                keys.Bind(new Product
                {
                    NameLocal = item.name,
                    Num = item.article,
                    Type = item.type,
                    Deleted = item.deleted == true,
                    IncludedInMenu = true,
                    SalePrice = XmlValue.ToDecimal(item.Price_DecimalAsString) ?? 0,
                    ParentId = keys.Find<ProductGroup>(item.group),
                    CategoryId = keys.Find<Resto.Data.ProductCategory>(item.category),
                    CookingPlaceTypeId = keys.Find<CookingPlaceType>(XmlValue.ToInt32(item.CookingPlaceType_Int32AsString))
                }, item.menuItemId);
            }
            // This is called last, once every reference between the bound entities is set.
            keys.Import();
        }

        /// <summary>Sends the staff file's roles, departments and employees as entities, by their keys.</summary>
        public static void ImportStaffFromZUP(iLoader loader, DateTime date, string pointOfSaleId, bool isEmergency)
        {
            var staff = loader.LoadFile<Staff>(date, pointOfSaleId, isEmergency);
            var keys = new KeyMap();
            // Departments are read before binding so that a known department's DepartmentId
            // survives the import.
            var departments = EntityManager.INSTANCE.GetAll<Department>().ToList();
            // Roles and departments are bound before employees, which look them up.
            foreach (var role in staff.roleEnum)
            {
                keys.Bind(new Role { NameLocal = role.name }, role.id);
            }
            foreach (var info in staff.departmentEnum)
            {
                var department = keys.Bind(new Department { NameLocal = info.name }, info.id);
                // A known department keeps its point of sale; a new one takes its file id.
                department.DepartmentId = departments.Where(d => d.Id == department.Id).Select(d => d.DepartmentId).FirstOrDefault() ?? info.id;
            }
            foreach (var employee in staff.employeeEnum)
            {
                keys.Bind(new ExternalEmployee
                {
                    Card = employee.Card,
                    FirstName = employee.firstName,
                    LastName = employee.lastName,
                    MiddleName = employee.middleName,
                    Birthday = employee.birthday,
                    RoleId = keys.Find<Role>(employee.role),
                    DepartmentId = keys.Find<Department>(employee.department)
                }, employee.id);
            }
            keys.Import();
        }

        /// <summary>Each cash session of the file becomes a session of the department (which may be null).</summary>
        public static List<ExternalCafeSession> ImportSalesFromKUT(Sales sales, Department department)
        {
            var keys = new KeyMap();
            // Every session takes the file's business date and day number. A null department gives
            // a null DepartmentId.
            return sales.cashSession.Select(session => new ExternalCafeSession
            {
                DepartmentId = department?.Id,
                OperDay = new DateInfo(sales.businessDate),
                ExportSessionNumber = sales.BusinessDayNumber,
                SessionNumber = session.CashSessionId,
                SessionFiscalNumber = session.CashRegisterSessionId,
                DateTimeOpened = session.CashRegisterSessionDateTimeOpen,
                DateTimeClosed = session.CashRegisterSessionDateTimeClose,
                Orders = session.order.Select(order => new ExternalOrder
                {
                    Number = order.OrderId,
                    DateTimeOpened = order.OrderOpenDateTime,
                    DateTimeClosed = order.OrderCloseDateTime,
                    Dishes = order.dish.Select(dish => new ExternalDish
                    {
                        ProductId = keys.Find<Product>(dish.DishId),
                        Amount = dish.Amount,
                        Price = dish.Price,
                        Sum = dish.PriceSum,
                        SumAfterDiscount = dish.realPrice
                    }).ToList(),
                    Payments = order.payment.Select(payment => new ExternalPayment
                    {
                        PaymentTypeId = keys.Find<Resto.Data.PaymentType>(payment.PaymentTypeId),
                        Sum = payment.sum,
                        Refund = payment.refund
                    }).ToList()
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// Writes a sales file per operating day of a department (one cash session each, as a
        /// rule), with the orders in the sort mode's order. Dishes and payments whose product or
        /// payment type has no key are left out.
        /// </summary>
        public static void ExportOperationalDayWithOneSession(List<ExternalCafeSession> sessions, SaleSortMode sortMode = SaleSortMode.NONE)
        {
            var keys = new KeyMap();
            var departments = EntityManager.INSTANCE.GetAll<Department>().ToList();
            var loader = new iLoader();
            // There is one file per department, date and number. ExportSessionNumber is used when
            // present, otherwise SessionNumber. Sessions sharing those three go into one file.
            foreach (var day in sessions.GroupBy(s => new { s.DepartmentId, Date = s.OperDay.ToDateTime(), Number = s.ExportSessionNumber ?? s.SessionNumber }))
            {
                var sales = new Sales
                {
                    PointOfSaleId = departments.Where(d => d.Id == day.Key.DepartmentId).Select(d => d.DepartmentId).FirstOrDefault() ?? "",
                    BusinessDayNumber = day.Key.Number,
                    businessDate = day.Key.Date,
                    BusinessDateTimeOpen = day.Min(s => s.DateTimeOpened),
                    BusinessDateTimeClose = day.Max(s => s.DateTimeClosed),
                    cashSession = day.Select(session => new CashSession
                    {
                        CashSessionId = session.SessionNumber,
                        CashRegisterSessionId = session.SessionFiscalNumber,
                        CashRegisterSessionDateTimeOpen = session.DateTimeOpened,
                        CashRegisterSessionDateTimeClose = session.DateTimeClosed,
                        order = SortOrders(session.Orders, sortMode).Select(order => new Order
                        {
                            OrderId = order.Number,
                            OrderOpenDateTime = order.DateTimeOpened,
                            OrderCloseDateTime = order.DateTimeClosed,
                            dish = order.Dishes.Select(dish => keys.IntKeyOf(dish.ProductId) is int id
                                ? new Dish { DishId = id, Amount = dish.Amount, Price = dish.Price, PriceSum = dish.Sum, realPrice = dish.SumAfterDiscount }
                                : null).Where(d => d != null).ToList(),
                            payment = order.Payments.Select(payment => keys.IntKeyOf(payment.PaymentTypeId) is int id
                                ? new Payment { PaymentTypeId = id, sum = payment.Sum, refund = payment.Refund }
                                : null).Where(p => p != null).ToList()
                        }).ToList()
                    }).ToList()
                };
                loader.SaveFile(sales.BusinessDate, sales.PointOfSaleId, sales, false);
            }
        }

        /// <summary>
        /// Writes a time sheet per department and day that have attendances in the range, with the
        /// approved and actual attendances of each employee that has a key.
        /// </summary>
        public static void ExportTimeSheetToCUT(DateTime from, DateTime to, ClientInfo clientInfo)
        {
            var attendances = TransferServiceClientFactory.ExportService.ExportAttendances(new DateInfo(from), new DateInfo(to), clientInfo).CallSync();
            var sessions = TransferServiceClientFactory.ExportService.ExportSessionByDate(new DateInfo(from), new DateInfo(to), false, clientInfo).CallSync().Sessions;
            var employees = EntityManager.INSTANCE.GetAll<ExternalEmployee>().ToList();
            var keys = new KeyMap();
            var loader = new iLoader();
            // Attendances of deleted departments are never written.
            foreach (var department in EntityManager.INSTANCE.GetAllNotDeleted<Department>())
            {
                // Days are keyed by start date. An attendance past midnight stays on the day it
                // began.
                foreach (var day in attendances.Where(a => a.DepartmentId == department.Id).GroupBy(a => a.DateFrom.Date))
                {
                    var sheet = new EmployeesTimeSheet
                    {
                        pointOfSaleId = department.DepartmentId,
                        businessDate = day.Key,
                        businessDayNumber = sessions.Where(s => s.DepartmentId == department.Id && s.OperDay.ToDateTime() == day.Key)
                            .Select(s => s.ExportSessionNumber).FirstOrDefault() ?? 0,
                        employeeEnum = day.GroupBy(a => a.EmployeeId).Where(e => keys.KeyOf(e.Key) != null).Select(e => new EmployeeAttendancesInfo
                        {
                            Id = keys.KeyOf(e.Key),
                            Code = employees.Where(emp => emp.Id == e.Key).Select(emp => emp.Card).FirstOrDefault(),
                            approved = ToAttendances(e.Where(a => a.Approved)),
                            actual = ToAttendances(e.Where(a => !a.Approved))
                        }).ToList()
                    };
                    loader.SaveFile(day.Key, department.DepartmentId, sheet, false);
                }
            }
        }

        private static List<EmployeeAttendance> ToAttendances(IEnumerable<ExternalAttendance> attendances)
        {
            return attendances.Select(a => new EmployeeAttendance { TimeFrom = a.DateFrom, TimeTo = a.DateTo, Comment = a.Comment }).ToList();
        }

        private static IEnumerable<ExternalOrder> SortOrders(IEnumerable<ExternalOrder> orders, SaleSortMode sortMode)
        {
            // OrderBy is stable, so equal keys keep the given order.
            switch (sortMode)
            {
                case SaleSortMode.NUMBER:
                    return orders.OrderBy(o => o.Number);
                case SaleSortMode.TIME_OPEN:
                    return orders.OrderBy(o => o.DateTimeOpened);
                case SaleSortMode.TIME_CLOSE:
                    return orders.OrderBy(o => o.DateTimeClosed);
                default:
                    return orders;
            }
        }

        /// <summary>The payment type kind of a group code of the files.</summary>
        private static Resto.Data.PaymentType NewPaymentType(int paymentTypeGroup)
        {
            switch (paymentTypeGroup)
            {
                case 1:
                    return new CashPaymentType();
                case 2:
                    return new NonCashPaymentType();
                case 3:
                    return new WriteoffPaymentType();
                case 4:
                    return new CreditPaymentType();
                case 6:
                    return new VoucherPaymentType();
                // Codes other than 1, 2, 3, 4 and 6 give a configurable payment type.
                default:
                    return new ConfigurablePaymentType();
            }
        }
    }
}
