/*
 * Names, finds, reads and writes exchange files for six record types, each under one of two
 * folders read from App.config. The constructor resolves both folders first. Each instance load
 * then searches XmlLoadPath: by exact name when the date is known, or by a wildcard over the date
 * when only the business-day number is. Each save writes to XmlSavePath. All names come from
 * BuildName, and reading and writing go through XMLHelper.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;

namespace iikoCoffeHouseInterface
{
    /// <summary>
    /// Finds, reads and writes the exchange files by the naming rule
    /// <c>&lt;Kind&gt;_&lt;pointOfSaleId&gt;_&lt;yyyyMMdd&gt;[_&lt;businessDayNumber&gt;][_E].dat</c>:
    /// Kind is one of Staff, Menu, Sales, TimeSheet, Incentive, Announcement; the business-day
    /// number is present for Sales and TimeSheet only; _E marks an emergency file.
    /// </summary>
    public class iLoader
    {
        /// <summary>
        /// GetKind indexes this map, so any type not listed throws KeyNotFoundException before a
        /// name is built, in each save and in each load by date or by number.
        /// </summary>
        private static readonly Dictionary<Type, string> Kinds = new Dictionary<Type, string>
        {
            { typeof(Staff), "Staff" },
            { typeof(Menu), "Menu" },
            { typeof(Sales), "Sales" },
            { typeof(EmployeesTimeSheet), "TimeSheet" },
            { typeof(IncentivePrograms), "Incentive" },
            { typeof(AnnouncementList), "Announcement" },
        };

        public iLoader()
        {
            XmlLoadPath = GetFolder("XmlLoadPath");
            XmlSavePath = GetFolder("XmlSavePath");
        }

        public string XmlLoadPath { get; set; }

        public string XmlSavePath { get; private set; }

        public static string GetKind(Type type)
        {
            return Kinds[type];
        }

        /// <summary>True for the kinds whose file names carry the business-day number.</summary>
        public static bool HasBusinessDayNumber(Type type)
        {
            return type == typeof(Sales) || type == typeof(EmployeesTimeSheet);
        }

        /// <summary>
        /// The number part is added whenever businessDayNumber has a value, whatever the type. For
        /// example Sales, point of sale 42, number 7, emergency gives Sales_42_yyyyMMdd_7_E.dat
        /// with the date in place of yyyyMMdd. The digits use the invariant culture.
        /// </summary>
        public static string GetFileName(Type type, string pointOfSaleId, DateTime date, int? businessDayNumber, bool isEmergency)
        {
            return BuildName(GetKind(type), pointOfSaleId, date.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                businessDayNumber.HasValue ? businessDayNumber.Value.ToString(CultureInfo.InvariantCulture) : null, isEmergency);
        }

        public static T LoadFile<T>(string path)
        {
            return XMLHelper.LoadXmlClass<T>(path);
        }

        public T LoadFile<T>(int businessDayNumber, string pointOfSaleId, bool isEmergency)
        {
            // The date is not known here, so any eight characters stand in for it.
            string pattern = BuildName(GetKind(typeof(T)), pointOfSaleId, "????????", businessDayNumber.ToString(CultureInfo.InvariantCulture), isEmergency);
            string[] found = Directory.GetFiles(XmlLoadPath, pattern);
            if (found.Length == 0)
            {
                throw new FileNotFoundException("No exchange file " + pattern + " in " + XmlLoadPath);
            }
            // When several dates match, the names differ only in their eight date digits, so
            // ordinal order puts the earliest date first and that file is the one loaded.
            Array.Sort(found, StringComparer.Ordinal);
            return LoadFile<T>(found[0]);
        }

        public T LoadFile<T>(DateTime date, string pointOfSaleId, bool isEmergency)
        {
            return LoadFile<T>(Path.Combine(XmlLoadPath, GetFileName(typeof(T), pointOfSaleId, date, null, isEmergency)));
        }

        public bool SaveFile<T>(DateTime date, string pointOfSaleId, T obj, bool isEmergency)
        {
            // The number is taken from the object at run time, so only a Sales or
            // EmployeesTimeSheet instance supplies one. A null obj gives a name without it.
            int? number = null;
            if (obj is Sales sales)
            {
                number = sales.BusinessDayNumber;
            }
            else if (obj is EmployeesTimeSheet timeSheet)
            {
                number = timeSheet.businessDayNumber;
            }
            XMLHelper.SaveXmlClass(Path.Combine(XmlSavePath, GetFileName(typeof(T), pointOfSaleId, date, number, isEmergency)), obj);
            return true;
        }

        private static string BuildName(string kind, string pointOfSaleId, string date, string businessDayNumber, bool isEmergency)
        {
            return kind + "_" + pointOfSaleId + "_" + date
                + (businessDayNumber != null ? "_" + businessDayNumber : "")
                + (isEmergency ? "_E" : "") + ".dat";
        }

        /// <summary>A relative path from App.config is taken from the program's folder.</summary>
        private static string GetFolder(string key)
        {
            // A missing key becomes an empty path and so resolves to the program's folder itself.
            // An absolute setting replaces the base folder in Path.Combine.
            string path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[key] ?? ""));
            Directory.CreateDirectory(path);
            // The base folder ends in a separator, which would stay on the result for an empty
            // setting, so it is trimmed here.
            return path.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
