using System;
using System.Linq;

using iikoCoffeHouseInterface;

namespace ViewFilesUtility
{
    /// <summary>
    /// The check of 'Проверить валидность'. Errors: the file does not load as its kind, or its
    /// point of sale, date or business-day number differ from its name. Warnings: the references
    /// that the tree shows as '?'.
    /// </summary>
    public static class ValidateFile
    {
        /// <summary>
        /// The item must have a FileType and a Date, since both are dereferenced. Messages are
        /// appended to what the caller passes, one per line.
        /// </summary>
        public static void PerformValidation(FileItem item, ref string errors, ref string warnings)
        {
            object obj;
            try
            {
                // Any load failure is reported as one error, and no further check runs.
                obj = XMLHelper.LoadXmlClass(item.FileType.ModelType, item.FullPath);
            }
            catch (Exception ex)
            {
                errors += "Файл не читается как '" + item.FileType + "': " + ex.Message + "\n";
                return;
            }
            if (obj is Staff staff)
            {
                // Kinds without a business-day number pass null, which matches only a name without
                // one.
                CompareWithName(item, staff.pointOfSaleId, staff.businessDate, null, ref errors);
                foreach (EmployeeStaffInfo emp in staff.employeeEnum)
                {
                    // An empty department or an absent role is no reference, so it gets no
                    // warning.
                    if (!string.IsNullOrEmpty(emp.department) && !staff.departmentEnum.Any(d => d.id == emp.department))
                    {
                        warnings += "Сотрудник " + emp.id + ": подразделение " + emp.department + " не найдено\n";
                    }
                    if (emp.role.HasValue && !staff.roleEnum.Any(r => r.id == emp.role.Value))
                    {
                        warnings += "Сотрудник " + emp.id + ": роль " + emp.role.Value + " не найдена\n";
                    }
                }
            }
            else if (obj is Menu menu)
            {
                CompareWithName(item, menu.pointOfSaleId, menu.dateFrom, null, ref errors);
                foreach (FastMenuPage page in menu.fastMenuItemEnum)
                {
                    foreach (string cell in page.fastMenuCell.Where(c => !string.IsNullOrEmpty(c)))
                    {
                        // A cell may name a group or an item, compared as id text. Without a
                        // nomenclature, every non-empty cell is warned.
                        if (menu.nomenclature == null
                            || (!menu.nomenclature.menuGroupEnum.Any(g => g.menuGroupId.ToString() == cell)
                                && !menu.nomenclature.menuItemEnum.Any(i => i.menuItemId.ToString() == cell)))
                        {
                            warnings += "Быстрое меню '" + page.name + "': ячейка " + cell + " не найдена среди групп и элементов меню\n";
                        }
                    }
                }
            }
            else if (obj is Sales sales)
            {
                CompareWithName(item, sales.PointOfSaleId, sales.businessDate, sales.BusinessDayNumber, ref errors);
            }
            else if (obj is EmployeesTimeSheet timeSheet)
            {
                CompareWithName(item, timeSheet.pointOfSaleId, timeSheet.businessDate, timeSheet.businessDayNumber, ref errors);
            }
            else if (obj is IncentivePrograms programs)
            {
                CompareWithName(item, programs.PointOfSaleId, programs.ExportDate, null, ref errors);
            }
            else if (obj is AnnouncementList announcements)
            {
                CompareWithName(item, announcements.PointOfSaleId, announcements.ExportDate, null, ref errors);
            }
        }

        private static void CompareWithName(FileItem item, string pointOfSaleId, DateTime date, int? businessDayNumber, ref string errors)
        {
            if (pointOfSaleId != item.PointOfSaleId)
            {
                errors += "Точка продаж в файле (" + pointOfSaleId + ") не совпадает с именем файла (" + item.PointOfSaleId + ")\n";
            }
            // Only the day part of the file's date counts; its time is dropped.
            if (date.Date != item.Date)
            {
                errors += "Дата в файле (" + date.ToShortDateString() + ") не совпадает с именем файла (" + item.Date.Value.ToShortDateString() + ")\n";
            }
            // Null equals null here, so a kind without day numbers passes this check.
            if (businessDayNumber != item.BusinessDayNumber)
            {
                errors += "Номер бизнес-дня в файле (" + businessDayNumber + ") не совпадает с именем файла (" + item.BusinessDayNumber + ")\n";
            }
        }
    }
}
