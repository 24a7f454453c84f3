/*
 * Model of the incentive programs exchange file: a header plus IncentiveProgram items under an
 * items element, each with revenue and quantity threshold tables. The optional dates are nullable
 * fields named as their XML elements. Each is paired with two XmlIgnore properties: one gives the
 * date or DateTime.MinValue, and the other tells whether a date was present.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iikoCoffeHouseInterface
{
    /// <summary>Incentive programs exchange file.</summary>
    public class IncentivePrograms
    {
        public string PointOfSaleId;
        public DateTime ExportDate;
        public int ImportType;
        [XmlArray("items")]
        public List<IncentiveProgram> ItemsInternal = new List<IncentiveProgram>();
    }

    /// <summary>
    /// The int codes index MainForm's label tables (IncentiveTypes, CalculationTypes...).
    /// </summary>
    public class IncentiveProgram
    {
        public string Id;
        public string Name;
        public string Comment;
        public bool Deleted;
        public bool Active;
        public bool Informational;
        public DateTime AvailableFrom;
        /// <summary>
        /// XmlSerializer uses field names as element names, so renaming availableTo,
        /// revenueStartDate or revenueEndDate stops existing files from filling them.
        /// </summary>
        public DateTime? availableTo;
        public List<string> EmployeesInternal = new List<string>();
        public List<string> SelectedRolesInternal = new List<string>();
        public int IncentiveType;
        public string CookingPlaceId;
        public int CalculationType;
        public int CompensationType;
        public decimal FixedCompensationValue;
        public int RevenueCalculationType;
        public int RevenueKPIType;
        public bool RevenuePayOnce;
        public DateTime? revenueStartDate;
        public DateTime? revenueEndDate;
        public List<RevenueCompensation> RevenueCompensationMapInternal = new List<RevenueCompensation>();
        public bool RevenueAmountTypeFrom;
        public int DistributionType;
        public bool QuantityPayOnce;
        public List<QuantityCompensation> QuantityCompensationMapInternal = new List<QuantityCompensation>();
        public List<string> DepartmentsInternal = new List<string>();
        public int SearchInfo;
        public List<string> SearchInfoItemsInternal = new List<string>();
        public List<string> PaymentTypesInternal = new List<string>();
        public string MainProgram;

        [XmlIgnore]
        public DateTime AvailableTo
        {
            // A missing availableTo yields DateTime.MinValue here; check AvailableToHasValue first
            // to tell an open-ended program from a real date.
            get { return availableTo.GetValueOrDefault(); }
        }

        [XmlIgnore]
        public bool AvailableToHasValue
        {
            get { return availableTo.HasValue; }
        }

        [XmlIgnore]
        public DateTime RevenueStartDate
        {
            // Same pattern as AvailableTo: MinValue when absent, with the HasValue properties
            // telling absence apart from a stored date.
            get { return revenueStartDate.GetValueOrDefault(); }
        }

        [XmlIgnore]
        public bool RevenueStartDateHasValue
        {
            get { return revenueStartDate.HasValue; }
        }

        [XmlIgnore]
        public DateTime RevenueEndDate
        {
            get { return revenueEndDate.GetValueOrDefault(); }
        }

        [XmlIgnore]
        public bool RevenueEndDateHasValue
        {
            get { return revenueEndDate.HasValue; }
        }
    }

    /// <summary>A threshold of an incentive by revenue.</summary>
    public class RevenueCompensation
    {
        public string Name;
        /// <summary>
        /// Threshold and compensation form one row; nothing in this class orders the rows or checks
        /// that thresholds rise.
        /// </summary>
        public decimal ThresholdValue;
        public decimal Compensation;
    }

    /// <summary>A threshold of an incentive by quantity of an item sold.</summary>
    public class QuantityCompensation
    {
        public string ItemId;
        /// <summary>
        /// A decimal, so fractional quantities read without loss.
        /// </summary>
        public decimal AmountInternal;
        public decimal Compensation;
    }
}
