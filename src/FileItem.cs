using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

using iikoCoffeHouseInterface;

namespace ViewFilesUtility
{
    /// <summary>
    /// An exchange file in the list, with what its name says by iLoader's naming rule. A file
    /// named otherwise has a null FileType.
    /// </summary>
    public class FileItem
    {
        // <Kind>_<pointOfSaleId>_<yyyyMMdd>[_<businessDayNumber>][_E].dat; the point of sale may
        // hold '_', so it is matched lazily against the anchored tail.
        private static readonly Regex NAME_RULE = new Regex(@"^(?<kind>[A-Za-z]+)_(?<pos>.+?)_(?<date>\d{8})(?:_(?<day>\d+))?(?<e>_E)?\.dat$");

        public int Number { get; private set; }

        public FileType FileType { get; private set; }

        public DateTime? Date { get; private set; }

        public int? BusinessDayNumber { get; private set; }

        public string PointOfSaleId { get; private set; }

        public string FileName
        {
            get { return Path.GetFileName(FullPath); }
        }

        public string Dir
        {
            get { return Path.GetDirectoryName(FullPath); }
        }

        public string FullPath { get; private set; }

        public bool IsEmergency { get; private set; }

        public static FileItem CreateFromFilePath(string path, int number)
        {
            var item = new FileItem
            {
                Number = number,
                FullPath = path
            };
            // A name that fails the rule, or whose eight digits are not a real calendar date
            // (20240231, say), returns the item with only Number and FullPath set, so FileType
            // stays null.
            Match match = NAME_RULE.Match(item.FileName);
            DateTime date;
            if (!match.Success || !DateTime.TryParseExact(match.Groups["date"].Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return item;
            }
            // ALL is not in KINDS, so no file ever gets it.
            FileType type = Array.Find(FileType.KINDS, t => iLoader.GetKind(t.ModelType) == match.Groups["kind"].Value);
            // A business-day number must be present exactly when the kind carries one. Otherwise
            // the name is rejected.
            if (type == null || match.Groups["day"].Success != iLoader.HasBusinessDayNumber(type.ModelType))
            {
                return item;
            }
            item.FileType = type;
            item.Date = date;
            item.PointOfSaleId = match.Groups["pos"].Value;
            // \d+ is unbounded, so a digit run past Int32.MaxValue makes int.Parse throw.
            item.BusinessDayNumber = match.Groups["day"].Success ? int.Parse(match.Groups["day"].Value, CultureInfo.InvariantCulture) : (int?)null;
            item.IsEmergency = match.Groups["e"].Success;
            return item;
        }

        /// <summary>
        /// A null type marks a file not named by the rule.
        /// </summary>
        public static bool IsValidFileType(FileType type)
        {
            return type != null;
        }
    }
}
