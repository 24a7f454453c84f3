/*
 * Each To method maps a null or empty string to null and otherwise parses with XmlConvert,
 * throwing on bad text. Each From method maps null to null, so XmlSerializer omits the element.
 */
using System.Collections.Generic;
using System.Xml;

namespace iikoCoffeHouseInterface
{
    /// <summary>
    /// String forms of the optional values (null for no value) and the walk behind the
    /// GetFirstX/GetNextX pairs of the model classes.
    /// </summary>
    internal static class XmlValue
    {
        public static string FromInt32(int? value)
        {
            return value.HasValue ? XmlConvert.ToString(value.Value) : null;
        }

        public static int? ToInt32(string text)
        {
            return string.IsNullOrEmpty(text) ? (int?)null : XmlConvert.ToInt32(text);
        }

        public static string FromDecimal(decimal? value)
        {
            return value.HasValue ? XmlConvert.ToString(value.Value) : null;
        }

        public static decimal? ToDecimal(string text)
        {
            return string.IsNullOrEmpty(text) ? (decimal?)null : XmlConvert.ToDecimal(text);
        }

        public static string FromBoolean(bool? value)
        {
            return value.HasValue ? XmlConvert.ToString(value.Value) : null;
        }

        public static bool? ToBoolean(string text)
        {
            // Lower-casing lets "True" and "FALSE" parse, since XmlConvert.ToBoolean takes only
            // the lower-case words or 1 and 0.
            return string.IsNullOrEmpty(text) ? (bool?)null : XmlConvert.ToBoolean(text.ToLowerInvariant());
        }

        public static T First<T>(List<T> list, ref int index) where T : class
        {
            // Starting at -1 lets First reuse Next, whose increment lands on 0.
            index = -1;
            return Next(list, ref index);
        }

        public static T Next<T>(List<T> list, ref int index) where T : class
        {
            index++;
            // Past the end, or on a null list, this returns null and keeps counting: with 2 items
            // the calls return item 0, item 1, null, null. A null element also returns null and so
            // ends a walk early.
            return list != null && index < list.Count ? list[index] : null;
        }
    }
}
