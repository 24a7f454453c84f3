/*
 * Model of the menu exchange file: a price list header, the nomenclature of groups and items,
 * reference books for cooking places, product categories, payment and removal types, fast menu
 * pages and discount settings. XmlSerializer fills it from elements named as the fields. Some
 * optional integers and booleans are nullable fields behind string properties that go through
 * XmlValue, so an empty element reads as null. Others are kept as raw strings that nothing in this
 * file parses. The XmlIgnore properties only expose fields under other names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iikoCoffeHouseInterface
{
    /// <summary>Menu exchange file: nomenclature, reference books, fast menu and discounts.</summary>
    public class Menu
    {
        public string pointOfSaleId;
        public string priceListNumber;
        public DateTime dateFrom;
        public bool isNotAccountVAT;
        /// <summary>
        /// Nullable, so a file without the element can be told apart from one that says false.
        /// </summary>
        public bool? skipDiscountInfo;
        public MenuNomenclature nomenclature;
        public List<CookingPlace> cookingPlaceTypeEnum = new List<CookingPlace>();
        public List<ProductCategory> productCategoryEnum = new List<ProductCategory>();
        public List<PaymentType> paymentTypeEnum = new List<PaymentType>();
        public List<RemovalType> removalTypeEnum = new List<RemovalType>();
        public List<FastMenuPage> fastMenuItemEnum = new List<FastMenuPage>();
        public MenuDiscountInfo discountInfo;
        public int paymentDiscountConstraintType;
        /// <summary>
        /// Unlike the lists above it has no initializer, so a Menu built in code starts with this
        /// null.
        /// </summary>
        public List<PaymentTypeDiscountConstraint> paymentDiscountConstraints;

        [XmlIgnore]
        public DateTime DateFrom
        {
            get { return dateFrom; }
        }

        [XmlIgnore]
        public MenuNomenclature Nomenclature
        {
            get { return nomenclature; }
        }
    }

    public class MenuNomenclature
    {
        public List<MenuGroup> menuGroupEnum = new List<MenuGroup>();
        public List<MenuItem> menuItemEnum = new List<MenuItem>();
    }

    public class MenuGroup
    {
        public int menuGroupId;
        public string name;
        public string article;
        /// <summary>
        /// parent and fastCode are not serialized as ints; Parent_Int32AsString and
        /// FastCode_Int32AsString carry them under the element names parent and fastCode.
        /// </summary>
        [XmlIgnore]
        public int? parent;
        [XmlIgnore]
        public int? fastCode;
        public bool? deleted;
        public string externalMappingId;
        public int type;
        public string Color;
        public string FontColor;

        [XmlElement("parent")]
        public string Parent_Int32AsString
        {
            // On writing, a null parent gives a null string, which XmlSerializer leaves out. On
            // reading, an empty or missing element gives null, "12" gives 12, and non-integer text
            // throws from XmlConvert.
            get { return XmlValue.FromInt32(parent); }
            set { parent = XmlValue.ToInt32(value); }
        }

        [XmlElement("fastCode")]
        public string FastCode_Int32AsString
        {
            get { return XmlValue.FromInt32(fastCode); }
            set { fastCode = XmlValue.ToInt32(value); }
        }
    }

    public class MenuItem
    {
        public int menuItemId;
        public string name;
        public string article;
        public int type;
        /// <summary>
        /// group and fastCode use the same string-backed pattern as in MenuGroup.
        /// </summary>
        [XmlIgnore]
        public int? group;
        [XmlIgnore]
        public int? fastCode;
        /// <summary>
        /// Price, VAT and cooking place type are kept as the element's raw text and not converted
        /// here, so an empty element stays an empty string rather than becoming null.
        /// </summary>
        [XmlElement("price")]
        public string Price_DecimalAsString;
        [XmlElement("valueAddedTax")]
        public string ValueAddedTax_DecimalAsString;
        [XmlElement("cookingPlaceType")]
        public string CookingPlaceType_Int32AsString;
        public bool dishOfDay;
        public bool flyerProgram;
        public bool? deleted;
        public int? category;
        public string externalMappingId;
        public bool? printInCheque;
        public bool? printInPrecheque;
        public bool? cookWithMainDish;
        /// <summary>
        /// modifierEnum and barcodes have no initializer and start null in an object built in code.
        /// </summary>
        public List<Modifier> modifierEnum;
        public List<string> barcodes;
        public bool? useBalanceForSell;
        public string Color;
        public string FontColor;

        [XmlElement("group")]
        public string Group_Int32AsString
        {
            get { return XmlValue.FromInt32(group); }
            set { group = XmlValue.ToInt32(value); }
        }

        [XmlElement("fastCode")]
        public string FastCode_Int32AsString
        {
            get { return XmlValue.FromInt32(fastCode); }
            set { fastCode = XmlValue.ToInt32(value); }
        }
    }

    public class Modifier
    {
        public int modifierId;
        [XmlElement("maxAmount")]
        public string MaxAmount_DecimalAsString;
        [XmlElement("minAmount")]
        public string MinAmount_DecimalAsString;
    }

    public class CookingPlace
    {
        public int id;
        public string Name;
        public int? defaultCookingTimeSec;
    }

    public class ProductCategory
    {
        public int productCategoryId;
        public string Name;
        public string externalMappingId;
    }

    public class PaymentType
    {
        public int paymentTypeId;
        public string name;
        public int paymentTypeGroup;
        public bool? employeeAuthorization;
        [XmlElement("voucherNominal")]
        public string VoucherNominal_DecimalAsString;
        /// <summary>
        /// These flags are kept as raw text, unlike Payment.refund, which goes through
        /// XmlValue.ToBoolean.
        /// </summary>
        [XmlElement("isFiscal")]
        public string IsFiscal_BooleanAsString;
        [XmlElement("setExactPrice")]
        public string SetExactPrice_BooleanAsString;
        public List<int> productsAndGroups;
        public List<int> compatibleCategories;
    }

    public class RemovalType
    {
        public int removalTypeId;
        public string name;
        public int type;
        public bool IsWriteOff;
    }

    public class FastMenuPage
    {
        public string name;
        public List<string> fastMenuCell = new List<string>();
    }

    public class MenuDiscountInfo
    {
        public List<DiscountPeriod> discountPeriods;
        public bool? skipDiscountDiscountCards;
        public List<Discount> discounts;
    }

    public class DiscountPeriod
    {
        public string discountPeriodId;
        public string name;
        /// <summary>
        /// periodStarts[i] and periodEnds[i] form one period; the entries are strings and are not
        /// parsed here.
        /// </summary>
        public List<string> periodStarts = new List<string>();
        public List<string> periodEnds = new List<string>();
        /// <summary>Indexes into WeekDays.VALUES; null means every day of the week.</summary>
        [XmlIgnore]
        public List<int> daysOfWeek;

        /// <summary>The XML form of daysOfWeek: a list member would come back empty, never null.</summary>
        [XmlArray("daysOfWeek")]
        public int[] DaysOfWeekXml
        {
            // A null list writes no daysOfWeek element, and a missing element leaves the field
            // null, so the every-day meaning survives a save and load.
            get { return daysOfWeek == null ? null : daysOfWeek.ToArray(); }
            set { daysOfWeek = value == null ? null : new List<int>(value); }
        }

        public int GetPeriodsCount()
        {
            // Unmatched tail entries are ignored: 3 starts and 2 ends give 2 periods, and the
            // third start has no end.
            return Math.Min(periodStarts.Count, periodEnds.Count);
        }
    }

    public class Discount
    {
        public string discountId;
        public string name;
        public string checkName;
        public bool deleted;
        [XmlElement("discountValue")]
        public string DiscountValue_DecimalAsString;
        public string discountPeriodId;
        public string Mask;
        public int type;
        public bool? isManual;
        public bool? isCard;
        public bool? isAutomatic;
        public bool? canBeAppliedSelectively;
        public decimal? minOrderSum;
        public List<DiscountCard> discountCards;
        public bool isCategorisedDiscount;
        public List<int> productCategories;
        public List<decimal> categoryDiscountValues;
    }

    public class DiscountCard
    {
        public string cardNumber;
        public string cardOwner;
    }

    public class PaymentTypeDiscountConstraint
    {
        public int paymentTypeId;
        /// <summary>
        /// discountId is a string here, while paymentTypeId is an int like
        /// PaymentType.paymentTypeId.
        /// </summary>
        public string discountId;
        public bool unbound;
    }
}
