using System;

using iikoCoffeHouseInterface;

namespace ViewFilesUtility
{
    /// <summary>The kinds of exchange files, one instance each; ALL is the filter for every kind.</summary>
    public class FileType
    {
        /// <summary>
        /// ALL has no model type and stays out of KINDS. It only filters and never describes a
        /// file.
        /// </summary>
        public static readonly FileType ALL = new FileType("Все", null);
        public static readonly FileType STAFF = new FileType("Сотрудники", typeof(Staff));
        public static readonly FileType SALES = new FileType("Продажи", typeof(Sales));
        public static readonly FileType MENU = new FileType("Меню", typeof(Menu));
        public static readonly FileType TIME_SHEET = new FileType("Табель", typeof(EmployeesTimeSheet));
        public static readonly FileType INCENTIVE = new FileType("Мотивационные программы", typeof(IncentivePrograms));
        public static readonly FileType ANNOUNCEMENT = new FileType("Новости", typeof(AnnouncementList));

        /// <summary>
        /// These are the kinds that FileItem matches names against. A new kind must be listed here
        /// to be recognised.
        /// </summary>
        internal static readonly FileType[] KINDS = { STAFF, SALES, MENU, TIME_SHEET, INCENTIVE, ANNOUNCEMENT };

        private readonly string name;

        /// <summary>
        /// The constructor is private, so only these instances exist and reference equality means
        /// same kind.
        /// </summary>
        private FileType(string name, Type modelType)
        {
            this.name = name;
            ModelType = modelType;
        }

        /// <summary>The model class a file of this kind holds.</summary>
        public Type ModelType { get; private set; }

        /// <summary>
        /// This is the display name; validation messages embed it too.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
