/*
 * Model of the sales exchange file for one business day. Sales holds cash sessions; each session
 * holds orders plus pay-in and pay-out records; each order holds dishes, payments, tax lines and
 * discounts. XmlSerializer fills it from elements named as the fields. Consumers walk the lists
 * through GetFirstX/GetNextX pairs backed by XmlValue.First and Next. Each pair keeps its own
 * private cursor on the object that owns the list, so walks of different lists can nest, but two
 * walks of the same list share one position.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iikoCoffeHouseInterface
{
    /// <summary>Sales exchange file: the cash sessions of one business day.</summary>
    public class Sales
    {
        /// <summary>
        /// Cursor for the cashSession walk; GetFirstCashSession sets it to -1 before stepping, and
        /// GetNextCashSession advances it.
        /// </summary>
        private int cashSessionIndex;

        public string PointOfSaleId;
        public int BusinessDayNumber;
        public DateTime businessDate;
        public DateTime? BusinessDateTimeOpen;
        public DateTime? BusinessDateTimeClose;
        public string BusinessDateOpenManagerId;
        public string BusinessDateCloseManagerId;
        public List<CashSession> cashSession = new List<CashSession>();

        [XmlIgnore]
        public DateTime BusinessDate
        {
            get { return businessDate; }
        }

        public CashSession GetFirstCashSession()
        {
            return XmlValue.First(cashSession, ref cashSessionIndex);
        }

        public CashSession GetNextCashSession()
        {
            return XmlValue.Next(cashSession, ref cashSessionIndex);
        }
    }

    public class CashSession
    {
        /// <summary>
        /// There is one cursor per list, so orders can be walked while pay-ins of the same session
        /// are walked too.
        /// </summary>
        private int orderIndex;
        private int payInIndex;
        private int payOutIndex;

        public int CashSessionId;
        public int CashRegisterNumber;
        public string CashRegisterId;
        public int? CashRegisterSessionId;
        public DateTime? CashRegisterSessionDateTimeOpen;
        public DateTime? CashRegisterSessionDateTimeClose;
        public string CashierIdSessionOpen;
        public string CashierIdSessionClose;
        public List<Order> order = new List<Order>();
        public List<PayInOut> payIn = new List<PayInOut>();
        public List<PayInOut> payOut = new List<PayInOut>();

        public Order GetFirstOrder()
        {
            return XmlValue.First(order, ref orderIndex);
        }

        public Order GetNextOrder()
        {
            return XmlValue.Next(order, ref orderIndex);
        }

        public PayInOut GetFirstPayIns()
        {
            return XmlValue.First(payIn, ref payInIndex);
        }

        public PayInOut GetNextPayIns()
        {
            return XmlValue.Next(payIn, ref payInIndex);
        }

        public PayInOut GetFirstPayOuts()
        {
            return XmlValue.First(payOut, ref payOutIndex);
        }

        public PayInOut GetNextPayOuts()
        {
            return XmlValue.Next(payOut, ref payOutIndex);
        }
    }

    public class Order
    {
        /// <summary>
        /// Cursors for the dish, payment and tax walks; a typical loop calls GetFirstDish, then
        /// GetNextDish until it returns null.
        /// </summary>
        private int dishIndex;
        private int paymentIndex;
        private int taxIndex;

        public int OrderId;
        public DateTime? OrderOpenDateTime;
        public DateTime? OrderCloseDateTime;
        public string TableId;
        public string WaiterId;
        public string CashierId;
        public string restaurantSectionName;
        public UserFIOB waiter;
        public UserFIOB cashier;
        public List<Dish> dish = new List<Dish>();
        public List<Payment> payment = new List<Payment>();
        public List<TaxInfo> taxes = new List<TaxInfo>();
        /// <summary>
        /// There is no initializer and no GetFirst/GetNext pair: callers use the list directly, and
        /// an Order built in code has it null.
        /// </summary>
        public List<OrderDiscount> discounts;

        public Dish GetFirstDish()
        {
            return XmlValue.First(dish, ref dishIndex);
        }

        public Dish GetNextDish()
        {
            return XmlValue.Next(dish, ref dishIndex);
        }

        public Payment GetFirstPayment()
        {
            return XmlValue.First(payment, ref paymentIndex);
        }

        public Payment GetNextPayment()
        {
            return XmlValue.Next(payment, ref paymentIndex);
        }

        public TaxInfo GetFirstTaxInfo()
        {
            return XmlValue.First(taxes, ref taxIndex);
        }

        public TaxInfo GetNextTaxInfo()
        {
            return XmlValue.Next(taxes, ref taxIndex);
        }
    }

    public class UserFIOB
    {
        public string firstName;
        public string lastName;
        public string middleName;
        /// <summary>
        /// The birthday is kept as raw text, unlike EmployeeStaffInfo.birthday, which is a
        /// DateTime?.
        /// </summary>
        public string BirthdayXml;
        public string code;
    }

    public class Dish
    {
        public int DishId;
        /// <summary>
        /// Amount, Price and PriceSum are stored as read; nothing in this class computes one from
        /// the others.
        /// </summary>
        public decimal Amount;
        public decimal Price;
        public decimal PriceSum;
        /// <summary>The sum after discounts.</summary>
        public decimal realPrice;
        /// <summary>
        /// These amounts are raw element text and are not parsed here; an empty element stays an
        /// empty string.
        /// </summary>
        [XmlElement("removalId")]
        public string RemovalId_Int32AsString;
        [XmlElement("valueAddedTax")]
        public string ValueAddedTax_DecimalAsString;
        [XmlElement("ndsNet")]
        public string NdsNet_DecimalAsString;
        [XmlElement("ndsSum")]
        public string NdsSum_DecimalAsString;
        [XmlElement("ndsSumFiscal")]
        public string NdsSumFiscal_DecimalAsString;
        public string productAccountingCategory;
        public string cookingPlaceTypeName;
        public int? soldWithDishId;
        public string article;
        public string productName;

        [XmlIgnore]
        public decimal RealPrice
        {
            get { return realPrice; }
        }
    }

    public class Payment
    {
        public int PaymentTypeId;
        public decimal sum;
        /// <summary>
        /// refund is not serialized directly; IsRefund_BooleanAsString below carries it under the
        /// refund element.
        /// </summary>
        [XmlIgnore]
        public bool? refund;
        public PaymentAdditionalInfo paymentInfo;

        [XmlElement("refund")]
        public string IsRefund_BooleanAsString
        {
            // A null refund writes no element. Reading lower-cases the text first, so "True" and
            // "TRUE" parse as true, "0" gives false, and an empty element gives null.
            get { return XmlValue.FromBoolean(refund); }
            set { refund = XmlValue.ToBoolean(value); }
        }

        [XmlIgnore]
        public decimal Sum
        {
            get { return sum; }
        }

        [XmlIgnore]
        public PaymentAdditionalInfo PaymentInfo
        {
            get { return paymentInfo; }
        }
    }

    /// <summary>Details of a payment at the establishment's expense, on credit, by card or by voucher.</summary>
    public class PaymentAdditionalInfo
    {
        public string Reason;
        public string CounterpartId;
        public string CreditCardName;
        public int voucherAmount;
        public decimal voucherNominal;
    }

    public class TaxInfo
    {
        public decimal vat;
        public decimal ndsNet;
        public decimal ndsSum;
        public decimal withNds;
    }

    public class OrderDiscount
    {
        public string discountId;
        [XmlIgnore]
        public decimal? discountSum;
        [XmlElement("discountValue")]
        public string DiscountValue_DecimalAsString;
        public string cardNumber;
        public int? discountType;

        [XmlElement("discountSum")]
        public string DiscountSum_DecimalAsString
        {
            // XmlConvert uses the invariant form, so 12.5m becomes "12.5" whatever the machine
            // culture; text it cannot parse throws on load.
            get { return XmlValue.FromDecimal(discountSum); }
            set { discountSum = XmlValue.ToDecimal(value); }
        }
    }

    public class PayInOut
    {
        public decimal sum;
        public DateTime payDateTime;

        /// <summary>
        /// Pay-ins and pay-outs share this type; a record is one or the other only by which
        /// CashSession list holds it.
        /// </summary>
        [XmlIgnore]
        public decimal Sum
        {
            get { return sum; }
        }

        [XmlIgnore]
        public DateTime PayDateTime
        {
            get { return payDateTime; }
        }
    }
}
