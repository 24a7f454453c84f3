/*
 * Checks how MainForm scans a folder for exchange files and filters them by type, and checks that
 * the file naming rule gives the same result both ways between iLoader.GetFileName and
 * FileItem.CreateFromFilePath. The form's private fields are read by reflection, so these tests
 * depend on the field names filesFilter and cbTypes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using DevExpress.XtraEditors;

using iikoCoffeHouseInterface;

using Xunit;

namespace ViewFilesUtility.Tests
{
    public class FileListTests
    {
        /// <summary>
        /// Reads a private instance field by its name; if the name is wrong, GetField returns null
        /// and the GetValue call throws.
        /// </summary>
        private static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        [Fact]
        public void FolderScanListsExchangeFilesAndTypeComboFilters()
        {
            // Each run gets a fresh random temp folder, and the assertions keep only entries whose
            // Dir is this folder, so files listed from other places do not change the result.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The first three names follow the Type_Point_Date rule, with an optional day number
            // or E suffix; report_20240105.dat does not, so it is left out of the expected list.
            foreach (string name in new[] { "Staff_P1_20240105.dat", "Sales_P1_20240105_7.dat", "Menu_P1_20240106_E.dat", "report_20240105.dat" })
            {
                File.WriteAllText(Path.Combine(dir, name), "");
            }
            using (var form = new MainForm())
            {
                form.LoadFilesFromRootDir(dir);
                var shown = Field<List<FileItem>>(form, "filesFilter");
                // OrderBy makes the check ignore the order in which the scan returned the files.
                Assert.Equal(
                    new[] { "Menu_P1_20240106_E.dat", "Sales_P1_20240105_7.dat", "Staff_P1_20240105.dat" },
                    shown.Where(f => f.Dir == dir).Select(f => f.FileName).OrderBy(n => n));

                // Setting the combo's value filters the list again, and the test goes on checking
                // the same list object it read before, so the form must refill that instance
                // rather than replace it.
                Field<ComboBoxEdit>(form, "cbTypes").EditValue = FileType.SALES;
                Assert.All(shown, f => Assert.Same(FileType.SALES, f.FileType));
                // Of this folder's files only Sales_P1_20240105_7.dat is left; its name gives
                // business day 7 and the date 2024-01-05.
                FileItem sales = Assert.Single(shown, f => f.Dir == dir);
                Assert.Equal(7, sales.BusinessDayNumber);
                Assert.Equal(new DateTime(2024, 1, 5), sales.Date);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>The naming rule both ways: iLoader builds the name, FileItem parses it.</summary>
        [Theory]
        [InlineData("Staff_P1_20240105.dat", "STAFF", "P1", null, false)]
        [InlineData("Menu_P1_20240105_E.dat", "MENU", "P1", null, true)]
        [InlineData("Sales_A_1_20240105_12.dat", "SALES", "A_1", 12, false)]
        [InlineData("Sales_P1_20240105.dat", null, null, null, false)]
        [InlineData("Orders_P1_20240105.dat", null, null, null, false)]
        [InlineData("Staff_P1_20241305.dat", null, null, null, false)]
        [InlineData("export.dat", null, null, null, false)]
        public void NamingRule(string name, string kind, string pointOfSaleId, int? day, bool emergency)
        {
            // Only the file name matters here; the "/data" folder just makes it a full path.
            FileItem item = FileItem.CreateFromFilePath(Path.Combine("/data", name), 4);
            Assert.Equal(name, item.FileName);
            // A null kind marks names the test expects the rule to reject: Sales with no day
            // number, the unknown type Orders, month 13, and a name with no parts.
            if (kind == null)
            {
                Assert.False(FileItem.IsValidFileType(item.FileType));
                return;
            }
            // The kind string is looked up as a static field of FileType, for example "SALES"
            // gives FileType.SALES; Assert.Same then requires the parser to return that same
            // instance.
            var type = (FileType)typeof(FileType).GetField(kind).GetValue(null);
            Assert.Same(type, item.FileType);
            Assert.True(FileItem.IsValidFileType(item.FileType));
            Assert.Equal(new DateTime(2024, 1, 5), item.Date);
            Assert.Equal(pointOfSaleId, item.PointOfSaleId);
            Assert.Equal(day, item.BusinessDayNumber);
            Assert.Equal(emergency, item.IsEmergency);
            // Builds the name back from the model type, point of sale, date, day and emergency
            // flag. For example ("A_1", 12) must give "Sales_A_1_20240105_12.dat", so a point of
            // sale id may itself contain underscores.
            Assert.Equal(name, iLoader.GetFileName(type.ModelType, pointOfSaleId, new DateTime(2024, 1, 5), day, emergency));
        }
    }
}
