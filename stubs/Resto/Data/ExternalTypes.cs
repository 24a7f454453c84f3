// Stand-in for the back-office server: the types its transfer services take and give
// (cash sessions, menu, staff, incentive programs, announcements).
using System;
using System.Collections.Generic;

namespace Resto.Data
{
    /// <summary>A cash session of a department with its orders.</summary>
    public class ExternalCafeSession
    {
        public Guid? NativeId { get; set; }

        /// <summary>Id of the Department entity; null when the session has none.</summary>
        public Guid? DepartmentId { get; set; }

        public DateInfo OperDay { get; set; }

        public int SessionNumber { get; set; }

        /// <summary>Business-day number of the exchange files.</summary>
        public int? ExportSessionNumber { get; set; }

        public int? SessionFiscalNumber { get; set; }

        public DateTime? DateTimeOpened { get; set; }

        public DateTime? DateTimeClosed { get; set; }

        public List<ExternalOrder> Orders { get; set; } = new List<ExternalOrder>();
    }

    public class ExternalOrder
    {
        public int Number { get; set; }

        public DateTime? DateTimeOpened { get; set; }

        public DateTime? DateTimeClosed { get; set; }

        public List<ExternalDish> Dishes { get; set; } = new List<ExternalDish>();

        public List<ExternalPayment> Payments { get; set; } = new List<ExternalPayment>();
    }

    public class ExternalDish
    {
        /// <summary>Id of the Product entity; null when the dish matched none.</summary>
        public Guid? ProductId { get; set; }

        public decimal Amount { get; set; }

        public decimal Price { get; set; }

        public decimal Sum { get; set; }

        public decimal SumAfterDiscount { get; set; }
    }

    public class ExternalPayment
    {
        /// <summary>Id of the PaymentType entity; null when the payment matched none.</summary>
        public Guid? PaymentTypeId { get; set; }

        public decimal Sum { get; set; }

        public bool? Refund { get; set; }
    }

    public class ExternalSessionList
    {
        public List<ExternalCafeSession> Sessions { get; set; }
    }

    /// <summary>The menu as the server gives it; also the form of menu files read by XmlSerializer.</summary>
    public class ExternalMenu
    {
        public string ClientType { get; set; }

        public bool SkipDiscountInfo { get; set; }

        public string PointOfSaleId { get; set; }

        public DateTime DateFrom { get; set; }

        public List<ProductGroup> Groups { get; set; } = new List<ProductGroup>();

        public List<Product> Products { get; set; } = new List<Product>();

        public List<ProductCategory> Categories { get; set; } = new List<ProductCategory>();

        public List<PaymentType> PaymentTypes { get; set; } = new List<PaymentType>();

        public List<CookingPlaceType> CookingPlaceTypes { get; set; } = new List<CookingPlaceType>();

        public List<RemovalType> RemovalTypes { get; set; } = new List<RemovalType>();
    }

    public class ExternalStaff
    {
        public string PointOfSaleId { get; set; }

        public List<ExternalEmployee> Employees { get; set; }

        public List<Department> Departments { get; set; }

        public List<Role> Roles { get; set; }
    }

    public class ExternalIncentivePrograms
    {
        public string PointOfSaleId { get; set; }

        public DateTime ExportDate { get; set; }

        public int ImportType { get; set; }

        public List<ExternalIncentiveProgram> Items { get; set; } = new List<ExternalIncentiveProgram>();
    }

    /// <summary>The int codes are those of the exchange files.</summary>
    public class ExternalIncentiveProgram
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public bool Deleted { get; set; }
        public bool Active { get; set; }
        public bool Informational { get; set; }
        public DateTime AvailableFrom { get; set; }
        public DateTime? AvailableTo { get; set; }
        public List<string> Employees { get; set; } = new List<string>();
        public List<string> Roles { get; set; } = new List<string>();
        public List<string> Departments { get; set; } = new List<string>();
        public int IncentiveType { get; set; }
        public string CookingPlaceId { get; set; }
        public int CalculationType { get; set; }
        public int CompensationType { get; set; }
        public decimal FixedCompensationValue { get; set; }
        public int RevenueCalculationType { get; set; }
        public int RevenueKPIType { get; set; }
        public bool RevenuePayOnce { get; set; }
        public DateTime? RevenueStartDate { get; set; }
        public DateTime? RevenueEndDate { get; set; }
        public bool RevenueAmountTypeFrom { get; set; }
        public List<ExternalCompensationStep> RevenueSteps { get; set; } = new List<ExternalCompensationStep>();
        public int DistributionType { get; set; }
        public bool QuantityPayOnce { get; set; }
        public List<ExternalCompensationStep> QuantitySteps { get; set; } = new List<ExternalCompensationStep>();
        public int SearchInfo { get; set; }
        public List<string> SearchInfoItems { get; set; } = new List<string>();
        public List<string> PaymentTypes { get; set; } = new List<string>();
        public string MainProgram { get; set; }
    }

    /// <summary>A threshold: by revenue (Name) or by quantity of an item sold (Name is the item id).</summary>
    public class ExternalCompensationStep
    {
        public string Name { get; set; }
        public decimal Threshold { get; set; }
        public decimal Compensation { get; set; }
    }

    public class ExternalAnnouncements
    {
        public string PointOfSaleId { get; set; }

        public DateTime ExportDate { get; set; }

        public int ImportType { get; set; }

        public List<ExternalAnnouncement> Items { get; set; } = new List<ExternalAnnouncement>();
    }

    public class ExternalAnnouncement
    {
        public string Id { get; set; }
        public bool Deleted { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int Priority { get; set; }
        public bool VisibleInFront { get; set; }
        public bool VisibleInOffice { get; set; }
        public string TextFormatted { get; set; }
        public bool ShowTime { get; set; }
        public string[] Departments { get; set; }
        public string[] Roles { get; set; }
        public string[] Users { get; set; }
    }
}
