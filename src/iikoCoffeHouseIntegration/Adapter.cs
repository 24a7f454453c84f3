using System;
using System.Collections.Generic;
using System.Linq;
using iikoCoffeHouseInterface;
using Resto.Data;

namespace iikoCoffeHouseIntegration
{
    /// <summary>
    /// Converts between the server's transfer types and the exchange files. Entity ids become
    /// their keys; an entity without a key is left out.
    /// </summary>
    public static class Adapter
    {
        /// <summary>
        /// Entities whose id has no key map to null, and Sort drops them. An employee's role and
        /// department become null when their ids have no key.
        /// </summary>
        public static Staff Convert(ExternalStaff staff, DateTime date, MenuSortMode sortMode)
        {
            var keys = new KeyMap();
            // Departments and roles give a null group, so DEFAULT orders them by name alone.
            // Employees are grouped by department, then ordered by "lastName firstName".
            return new Staff
            {
                pointOfSaleId = staff.PointOfSaleId,
                businessDate = date,
                employeeEnum = Sort(staff.Employees.Select(e => keys.KeyOf(e.Id) is string id
                    ? new EmployeeStaffInfo
                    {
                        id = id,
                        Card = e.Card,
                        firstName = e.FirstName,
                        lastName = e.LastName,
                        middleName = e.MiddleName,
                        birthday = e.Birthday,
                        role = keys.IntKeyOf(e.RoleId),
                        department = keys.KeyOf(e.DepartmentId)
                    }
                    : null), sortMode, e => e.department, e => e.lastName + " " + e.firstName, e => e.id),
                departmentEnum = Sort(staff.Departments.Select(d => keys.KeyOf(d.Id) is string id
                    ? new DepartmentInfo { id = id, name = d.NameLocal }
                    : null), sortMode, d => null, d => d.name, d => d.id),
                roleEnum = Sort(staff.Roles.Select(r => keys.IntKeyOf(r.Id) is int id
                    ? new RoleInfo { id = id, name = r.NameLocal }
                    : null), sortMode, r => null, r => r.name, r => r.id)
            };
        }

        /// <summary>
        /// Groups and items follow the sort mode. Cooking places, categories, payment types and
        /// removal types keep server order and only lose unkeyed entries.
        /// </summary>
        public static Menu Convert(ExternalMenu menu, MenuSortMode sortMode)
        {
            var keys = new KeyMap();
            return new Menu
            {
                pointOfSaleId = menu.PointOfSaleId,
                dateFrom = menu.DateFrom,
                skipDiscountInfo = menu.SkipDiscountInfo,
                nomenclature = new MenuNomenclature
                {
                    menuGroupEnum = Sort(menu.Groups.Select(g => keys.IntKeyOf(g.Id) is int id
                        ? new MenuGroup { menuGroupId = id, name = g.NameLocal, article = g.Num, type = g.Type, parent = keys.IntKeyOf(g.ParentId), deleted = g.Deleted }
                        : null), sortMode, g => g.parent, g => g.name, g => g.menuGroupId),
                    menuItemEnum = Sort(menu.Products.Select(p => keys.IntKeyOf(p.Id) is int id
                        ? new iikoCoffeHouseInterface.MenuItem
                        {
                            menuItemId = id,
                            name = p.NameLocal,
                            article = p.Num,
                            type = p.Type,
                            group = keys.IntKeyOf(p.ParentId),
                            category = keys.IntKeyOf(p.CategoryId),
                            Price_DecimalAsString = XmlValue.FromDecimal(p.SalePrice),
                            CookingPlaceType_Int32AsString = XmlValue.FromInt32(keys.IntKeyOf(p.CookingPlaceTypeId)),
                            deleted = p.Deleted
                        }
                        : null), sortMode, i => i.group, i => i.name, i => i.menuItemId)
                },
                cookingPlaceTypeEnum = Keyed(menu.CookingPlaceTypes.Select(c => keys.IntKeyOf(c.Id) is int id
                    ? new CookingPlace { id = id, Name = c.NameLocal }
                    : null)),
                productCategoryEnum = Keyed(menu.Categories.Select(c => keys.IntKeyOf(c.Id) is int id
                    ? new iikoCoffeHouseInterface.ProductCategory { productCategoryId = id, Name = c.NameLocal }
                    : null)),
                paymentTypeEnum = Keyed(menu.PaymentTypes.Select(p => keys.IntKeyOf(p.Id) is int id
                    ? new iikoCoffeHouseInterface.PaymentType { paymentTypeId = id, name = p.NameLocal, paymentTypeGroup = p.PaymentGroup }
                    : null)),
                removalTypeEnum = Keyed(menu.RemovalTypes.Select(r => keys.IntKeyOf(r.Id) is int id
                    ? new iikoCoffeHouseInterface.RemovalType { removalTypeId = id, name = r.NameLocal, IsWriteOff = r.Writeoff }
                    : null))
            };
        }

        /// <summary>
        /// Programs carry no keys and are copied whole. Revenue steps map Threshold to
        /// ThresholdValue. Quantity steps map Name to ItemId and Threshold to AmountInternal.
        /// </summary>
        public static IncentivePrograms Convert(ExternalIncentivePrograms programs)
        {
            return new IncentivePrograms
            {
                PointOfSaleId = programs.PointOfSaleId,
                ExportDate = programs.ExportDate,
                ImportType = programs.ImportType,
                ItemsInternal = programs.Items.Select(p => new IncentiveProgram
                {
                    Id = p.Id,
                    Name = p.Name,
                    Comment = p.Comment,
                    Deleted = p.Deleted,
                    Active = p.Active,
                    Informational = p.Informational,
                    AvailableFrom = p.AvailableFrom,
                    availableTo = p.AvailableTo,
                    EmployeesInternal = p.Employees,
                    SelectedRolesInternal = p.Roles,
                    DepartmentsInternal = p.Departments,
                    IncentiveType = p.IncentiveType,
                    CookingPlaceId = p.CookingPlaceId,
                    CalculationType = p.CalculationType,
                    CompensationType = p.CompensationType,
                    FixedCompensationValue = p.FixedCompensationValue,
                    RevenueCalculationType = p.RevenueCalculationType,
                    RevenueKPIType = p.RevenueKPIType,
                    RevenuePayOnce = p.RevenuePayOnce,
                    revenueStartDate = p.RevenueStartDate,
                    revenueEndDate = p.RevenueEndDate,
                    RevenueAmountTypeFrom = p.RevenueAmountTypeFrom,
                    RevenueCompensationMapInternal = p.RevenueSteps
                        .Select(s => new RevenueCompensation { Name = s.Name, ThresholdValue = s.Threshold, Compensation = s.Compensation }).ToList(),
                    DistributionType = p.DistributionType,
                    QuantityPayOnce = p.QuantityPayOnce,
                    QuantityCompensationMapInternal = p.QuantitySteps
                        .Select(s => new QuantityCompensation { ItemId = s.Name, AmountInternal = s.Threshold, Compensation = s.Compensation }).ToList(),
                    SearchInfo = p.SearchInfo,
                    SearchInfoItemsInternal = p.SearchInfoItems,
                    PaymentTypesInternal = p.PaymentTypes,
                    MainProgram = p.MainProgram
                }).ToList()
            };
        }

        /// <summary>
        /// This mirrors the overload above; a field added to one must be added to the other, or a
        /// round trip loses it.
        /// </summary>
        public static ExternalIncentivePrograms Convert(IncentivePrograms programs)
        {
            return new ExternalIncentivePrograms
            {
                PointOfSaleId = programs.PointOfSaleId,
                ExportDate = programs.ExportDate,
                ImportType = programs.ImportType,
                Items = programs.ItemsInternal.Select(p => new ExternalIncentiveProgram
                {
                    Id = p.Id,
                    Name = p.Name,
                    Comment = p.Comment,
                    Deleted = p.Deleted,
                    Active = p.Active,
                    Informational = p.Informational,
                    AvailableFrom = p.AvailableFrom,
                    AvailableTo = p.availableTo,
                    Employees = p.EmployeesInternal,
                    Roles = p.SelectedRolesInternal,
                    Departments = p.DepartmentsInternal,
                    IncentiveType = p.IncentiveType,
                    CookingPlaceId = p.CookingPlaceId,
                    CalculationType = p.CalculationType,
                    CompensationType = p.CompensationType,
                    FixedCompensationValue = p.FixedCompensationValue,
                    RevenueCalculationType = p.RevenueCalculationType,
                    RevenueKPIType = p.RevenueKPIType,
                    RevenuePayOnce = p.RevenuePayOnce,
                    RevenueStartDate = p.revenueStartDate,
                    RevenueEndDate = p.revenueEndDate,
                    RevenueAmountTypeFrom = p.RevenueAmountTypeFrom,
                    RevenueSteps = p.RevenueCompensationMapInternal
                        .Select(s => new ExternalCompensationStep { Name = s.Name, Threshold = s.ThresholdValue, Compensation = s.Compensation }).ToList(),
                    DistributionType = p.DistributionType,
                    QuantityPayOnce = p.QuantityPayOnce,
                    QuantitySteps = p.QuantityCompensationMapInternal
                        .Select(s => new ExternalCompensationStep { Name = s.ItemId, Threshold = s.AmountInternal, Compensation = s.Compensation }).ToList(),
                    SearchInfo = p.SearchInfo,
                    SearchInfoItems = p.SearchInfoItemsInternal,
                    PaymentTypes = p.PaymentTypesInternal,
                    MainProgram = p.MainProgram
                }).ToList()
            };
        }

        /// <summary>
        /// Announcements carry no keys. DateTo maps to NullableDateTo, and the overload below maps
        /// it back.
        /// </summary>
        public static AnnouncementList Convert(ExternalAnnouncements announcements)
        {
            return new AnnouncementList
            {
                PointOfSaleId = announcements.PointOfSaleId,
                ExportDate = announcements.ExportDate,
                ImportType = announcements.ImportType,
                ItemsInternal = announcements.Items.Select(a => new Announcement
                {
                    Id = a.Id,
                    Deleted = a.Deleted,
                    DateFrom = a.DateFrom,
                    NullableDateTo = a.DateTo,
                    Priority = a.Priority,
                    VisibleInFront = a.VisibleInFront,
                    VisibleInOffice = a.VisibleInOffice,
                    TextFormatted = a.TextFormatted,
                    ShowTime = a.ShowTime,
                    Departments = a.Departments,
                    Roles = a.Roles,
                    Users = a.Users
                }).ToList()
            };
        }

        /// <summary>
        /// This mirrors the overload above field by field; both must change together.
        /// </summary>
        public static ExternalAnnouncements Convert(AnnouncementList announcements)
        {
            return new ExternalAnnouncements
            {
                PointOfSaleId = announcements.PointOfSaleId,
                ExportDate = announcements.ExportDate,
                ImportType = announcements.ImportType,
                Items = announcements.ItemsInternal.Select(a => new ExternalAnnouncement
                {
                    Id = a.Id,
                    Deleted = a.Deleted,
                    DateFrom = a.DateFrom,
                    DateTo = a.NullableDateTo,
                    Priority = a.Priority,
                    VisibleInFront = a.VisibleInFront,
                    VisibleInOffice = a.VisibleInOffice,
                    TextFormatted = a.TextFormatted,
                    ShowTime = a.ShowTime,
                    Departments = a.Departments,
                    Roles = a.Roles,
                    Users = a.Users
                }).ToList()
            };
        }

        /// <summary>The converted items of the entities that have keys (the others come as null).</summary>
        private static List<T> Keyed<T>(IEnumerable<T> items) where T : class
        {
            // Nulls stand for entities without keys. The rest keep their order.
            return items.Where(i => i != null).ToList();
        }

        /// <summary>Keyed items in the order of the sort mode: as stored, by group then name, by name, or by id.</summary>
        private static List<T> Sort<T>(IEnumerable<T> items, MenuSortMode sortMode, Func<T, object> group, Func<T, string> name, Func<T, object> id)
            where T : class
        {
            // OrderBy is stable, so ties keep server order.
            var keyed = Keyed(items);
            switch (sortMode)
            {
                case MenuSortMode.DEFAULT:
                    // The default object comparer puts a null group first. Names compare by the
                    // current culture.
                    return keyed.OrderBy(group).ThenBy(name).ToList();
                case MenuSortMode.NAME:
                    return keyed.OrderBy(name).ToList();
                case MenuSortMode.ID:
                    // Ids compare as boxed values, so string ids sort as text ("10" before "9")
                    // while int ids sort numerically.
                    return keyed.OrderBy(id).ToList();
                default:
                    // An unknown mode keeps server order.
                    return keyed;
            }
        }
    }
}
