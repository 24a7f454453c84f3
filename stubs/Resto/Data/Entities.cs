// Stand-in for the back-office server: the entities of its store (Resto.Data), readable from
// ServerData.xml and from menu files, and the constants of its transfer services.
using System;
using System.Xml.Serialization;
using Resto.Framework.Data;

namespace Resto.Data
{
    public class NamedEntity : PersistedEntity
    {
        public string NameLocal { get; set; }

        public override string ToString()
        {
            return NameLocal;
        }
    }

    public class ProductTreeEntity : NamedEntity
    {
        public string Num { get; set; }

        /// <summary>Menu item type, as MappingConst.GetMenuItemTypeName names it.</summary>
        public int Type { get; set; }

        public Guid? ParentId { get; set; }
    }

    public class ProductGroup : ProductTreeEntity
    {
    }

    public class Product : ProductTreeEntity
    {
        public bool IncludedInMenu { get; set; }

        public decimal SalePrice { get; set; }

        public Guid? CategoryId { get; set; }

        public Guid? CookingPlaceTypeId { get; set; }
    }

    public class ProductCategory : NamedEntity
    {
    }

    public class CookingPlaceType : NamedEntity
    {
    }

    public class RemovalType : NamedEntity
    {
        public bool Writeoff { get; set; }
    }

    [XmlInclude(typeof(CashPaymentType)), XmlInclude(typeof(NonCashPaymentType)), XmlInclude(typeof(ConfigurablePaymentType)),
     XmlInclude(typeof(CreditPaymentType)), XmlInclude(typeof(VoucherPaymentType)), XmlInclude(typeof(WriteoffPaymentType))]
    public class PaymentType : NamedEntity
    {
        /// <summary>Group code of the exchange files: 1 cash, 2 cards, 3 company, 4 credit, 5 and 7 payment systems, 6 voucher.</summary>
        public int PaymentGroup { get; set; }
    }

    public class CashPaymentType : PaymentType
    {
    }

    public class NonCashPaymentType : PaymentType
    {
    }

    public class ConfigurablePaymentType : PaymentType
    {
    }

    public class CreditPaymentType : PaymentType
    {
    }

    public class VoucherPaymentType : PaymentType
    {
    }

    public class WriteoffPaymentType : PaymentType
    {
    }

    public class DiscountType : NamedEntity
    {
    }

    public class DiscountCardType : DiscountType
    {
    }

    public class FlyerDiscountType : DiscountType
    {
    }

    public class LuckyTicketDiscountType : DiscountType
    {
    }

    public class DiscountPeriod : NamedEntity
    {
    }

    public class Role : NamedEntity
    {
    }

    /// <summary>A department; DepartmentId is its point of sale in the exchange files.</summary>
    public class Department : NamedEntity
    {
        public string DepartmentId { get; set; }
    }

    public class Conception : NamedEntity
    {
        public Conception()
        {
        }

        public Conception(Guid id, LocalizableValue name, string code)
        {
            Id = id;
            NameLocal = name.ToString();
        }
    }

    public class ExternalEmployee : PersistedEntity
    {
        public string Card { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public DateTime? Birthday { get; set; }

        public Guid? RoleId { get; set; }

        public Guid? DepartmentId { get; set; }
    }

    /// <summary>One attendance of an employee in a department: approved or actual.</summary>
    public class ExternalAttendance
    {
        public Guid EmployeeId { get; set; }

        public Guid DepartmentId { get; set; }

        public bool Approved { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string Comment { get; set; }
    }

    /// <summary>Ties an entity (NativeElementId) to its key in another system (ExternalElementId).</summary>
    public class MappingElement : PersistedEntity
    {
        /// <summary>For the keys in ServerData.xml.</summary>
        public MappingElement()
        {
        }

        public MappingElement(Guid id, string transferType, string elementType, Guid nativeElementId, string externalElementId)
        {
            Id = id;
            TransferType = transferType;
            ElementType = elementType;
            NativeElementId = nativeElementId;
            ExternalElementId = externalElementId;
        }

        public string TransferType { get; set; }

        public string ElementType { get; set; }

        public Guid NativeElementId { get; set; }

        public string ExternalElementId { get; set; }

        public Conception Conception { get; set; }
    }

    public class MappingConst
    {
        public static readonly MappingConst COFFE_HOUSE_TRANSFER_TYPE = new MappingConst("COFFE_HOUSE");
        public static readonly MappingConst R_KEEPER_MODIFIER_GROUP = new MappingConst("R_KEEPER_MODIFIER_GROUP");
        public static readonly MappingConst R_KEEPER_MODIFIER = new MappingConst("R_KEEPER_MODIFIER");
        public static readonly MappingConst R_KEEPER_DISH_GROUP = new MappingConst("R_KEEPER_DISH_GROUP");
        public static readonly MappingConst R_KEEPER_DISH = new MappingConst("R_KEEPER_DISH");

        private static readonly string[] MenuItemTypeNames = { "", "Блюдо", "Модификатор", "Товар", "Услуга" };

        private MappingConst(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Name of a menu item type of the exchange files; empty when unknown.</summary>
        public static string GetMenuItemTypeName(int type)
        {
            return type >= 0 && type < MenuItemTypeNames.Length ? MenuItemTypeNames[type] : "";
        }
    }

    /// <summary>The calling client; the in-process store answers every client alike.</summary>
    public class ClientInfo
    {
        public static ClientInfo CoffeHouse()
        {
            return new ClientInfo();
        }
    }

    public class DateInfo
    {
        private readonly DateTime date;

        public DateInfo(DateTime date)
        {
            this.date = date.Date;
        }

        public DateTime ToDateTime()
        {
            return date;
        }
    }

    /// <summary>Days of the week, Monday first; their names come from Resto.Common.Localization.</summary>
    public class WeekDays
    {
        public static readonly WeekDays[] VALUES =
        {
            new WeekDays("Понедельник"), new WeekDays("Вторник"), new WeekDays("Среда"), new WeekDays("Четверг"),
            new WeekDays("Пятница"), new WeekDays("Суббота"), new WeekDays("Воскресенье")
        };

        private WeekDays(string localName)
        {
            LocalName = localName;
        }

        internal string LocalName { get; private set; }
    }
}
