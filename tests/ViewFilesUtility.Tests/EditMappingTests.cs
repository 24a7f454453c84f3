/*
 * Drives the keys editor form against an in-process store written to a temporary folder: one
 * conception, two products, a write-off removal type and one key that ties cola to its article
 * 101. The form's private handlers, its private items list and the row properties are reached by
 * reflection, so renaming any of them breaks these tests only at run time. Each test builds the
 * form for the conception, edits rows, presses buttons while TestUtil answers the modal windows,
 * and then reads the mapping elements left in the store.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Resto.Common;
using Resto.Data;
using Resto.Framework.Common;

using ViewFilesUtility.Keys;

using Xunit;

namespace ViewFilesUtility.Tests
{
    /// <summary>The keys editor over a store made here: cola keyed by its article, tea without a key.</summary>
    public class EditMappingTests : IDisposable
    {
        /// <summary>
        /// Flags for reaching the form's private instance fields and handlers.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Transfer type name given to every mapping element the tests create.
        /// </summary>
        private static readonly string Type = MappingConst.COFFE_HOUSE_TRANSFER_TYPE.Name;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and store
        /// file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Store path in force before the test, put back in Dispose.
        /// </summary>
        private readonly string dataPath = ServerStore.DataPath;
        private readonly Conception conception;
        private readonly Product cola = new Product { Id = Guid.NewGuid(), NameLocal = "Кола", Num = "101" };
        private readonly Product tea = new Product { Id = Guid.NewGuid(), NameLocal = "Чай", Num = "102" };
        /// <summary>
        /// Writeoff is set so that its row shows the write-off attribute checked in the first test.
        /// </summary>
        private readonly RemovalType spoil = new RemovalType { Id = Guid.NewGuid(), NameLocal = "Порча", Writeoff = true };

        public EditMappingTests()
        {
            Directory.CreateDirectory(dir);
            // The store is pointed at the temporary file before Reload, so Reload reads the XML
            // written next: user u with password p and the conception Кофейня.
            ServerStore.DataPath = Path.Combine(dir, "ServerData.xml");
            File.WriteAllText(ServerStore.DataPath, "<ServerData><Users><User Login='u' Password='p' /></Users><Entities><Conception>"
                + "<Id>a3d2c1b0-7e6f-4d5c-9b8a-1f2e3d4c5b33</Id><NameLocal>Кофейня</NameLocal></Conception></Entities></ServerData>");
            ServerStore.Reload();
            // Logs in with the user u and password p defined in that XML.
            ServerSession.Connect("", "", "u", "p", new Synchronizer());
            conception = ServerStore.Data.Entities.OfType<Conception>().Single();
            // These are added after the reload, straight into the in-memory list. Only cola starts
            // with a key, and that key equals its article.
            ServerStore.Data.Entities.AddRange(new Resto.Framework.Data.PersistedEntity[] { cola, tea, spoil, Element(cola.Id, "101", conception) });
        }

        public void Dispose()
        {
            ServerStore.DataPath = dataPath;
            // The recursive delete also removes the CSV and store files written by the tests.
            Directory.Delete(dir, true);
        }

        private static MappingElement Element(Guid entity, string key, Conception of)
        {
            // A null conception gives a key with no conception, which Keys(null) reads back.
            return new MappingElement(Guid.NewGuid(), Type, "Product", entity, key) { Conception = of };
        }

        private static object Call(EditMapping form, string method)
        {
            var info = typeof(EditMapping).GetMethod(method, Private);
            // Handlers that take (sender, e) get null and EventArgs.Empty; parameterless methods
            // such as ImportFromCsv get no arguments.
            return info.Invoke(form, info.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
        }

        private static object[] Rows(EditMapping form)
        {
            // Copies the private items list into an array.
            return ((IList)typeof(EditMapping).GetField("items", Private).GetValue(form)).Cast<object>().ToArray();
        }

        private static object Row(EditMapping form, Guid id, int index = 0)
        {
            // Picks the index-th row with that Guid. ElementAt throws when there are fewer rows,
            // so a missing row fails the test instead of giving null.
            return Rows(form).Where(r => (Guid)Get(r, "Guid") == id).ElementAt(index);
        }

        private static object Get(object row, string property)
        {
            return row.GetType().GetProperty(property).GetValue(row, null);
        }

        private static void Set(object row, string property, object value)
        {
            row.GetType().GetProperty(property).SetValue(row, value, null);
        }

        private string[] Keys(Conception of)
        {
            // Reads the keys of the conception straight from the store, written as cola=key or
            // tea=key for those products and as the bare key otherwise, then sorted so that store
            // order does not matter; juice's 103 and cola's 101 give 103, cola=101.
            return ServerStore.Data.Entities.OfType<MappingElement>().Where(e => e.Conception == of)
                .Select(e => e.NativeElementId == cola.Id ? "cola=" + e.ExternalElementId : e.NativeElementId == tea.Id ? "tea=" + e.ExternalElementId : e.ExternalElementId)
                .OrderBy(k => k).ToArray();
        }

        [Fact]
        public void LoadShowsElementRowsAndKeylessRowsOfTheConception()
        {
            // The first key belongs to no entity and shows as a row with an empty Guid. The second
            // is tea's key with no conception, which must not give tea a key in this conception.
            var stray = Guid.NewGuid();
            ServerStore.Data.Entities.Add(Element(stray, "500", conception));
            ServerStore.Data.Entities.Add(Element(tea.Id, "900", null));
            using (var form = new EditMapping(conception))
            {
                var combo = (ComboBox)typeof(EditMapping).GetField("comboBoxTransferType", Private).GetValue(form);
                Assert.Equal(new[] { "<Без концепции>", "Кофейня" }, combo.Items.Cast<object>().Select(i => i.ToString()));
                // Four rows: cola, keyless tea, the stray key and the removal type.
                Assert.Equal(4, Rows(form).Length);
                Assert.Equal("101", Get(Row(form, cola.Id), "ExternalId"));
                Assert.Equal("Кола", Get(Row(form, cola.Id), "Name"));
                Assert.Null(Get(Row(form, tea.Id), "ExternalId"));
                Assert.Equal("500", Get(Row(form, Guid.Empty), "ExternalId"));
                Assert.Equal("Со списанием", Get(Row(form, spoil.Id), "NativeAttr"));
            }
        }

        [Fact]
        public void SaveChangesNothingAfterNoAndSendsThatEditWithTheNextSaveAfterYes()
        {
            var juice = new Product { Id = Guid.NewGuid(), NameLocal = "Сок", Num = "103" };
            ServerStore.Data.Entities.AddRange(new Resto.Framework.Data.PersistedEntity[] { juice, Element(juice.Id, "103", conception) });
            using (var form = new EditMapping(conception))
            {
                Set(Row(form, cola.Id), "ExternalId", "201");
                // Answering No leaves the store as it was, though the form keeps the edit.
                using (TestUtil.AnswerModal(DialogResult.No))
                {
                    Call(form, "ButtonSaveClick");
                }
                Assert.Equal(new[] { "103", "cola=101" }, Keys(conception));

                // The edit answered No is sent with the next Save.
                Set(Row(form, tea.Id), "ExternalId", "202");
                // An empty key deletes juice's element on save, so Yes reports two keys (cola's
                // 201 and tea's 202) and one deletion (juice's 103).
                Set(Row(form, juice.Id), "ExternalId", string.Empty);
                using (var answer = TestUtil.AnswerModal(DialogResult.Yes))
                {
                    Call(form, "ButtonSaveClick");
                    Assert.Contains("ключей: 2, удалено: 1", answer.Seen);
                }
                Assert.Equal(new[] { "cola=201", "tea=202" }, Keys(conception));
                Assert.Equal("202", Get(Row(form, tea.Id), "ExternalId"));
            }
        }

        [Fact]
        public void FixKeysCreatesKeysFromArticlesNotYetUsed()
        {
            // Juice's article 101 is already cola's key, so it is skipped; only tea gets a key,
            // from its article 102.
            var juice = new Product { Id = Guid.NewGuid(), NameLocal = "Сок", Num = "101" };
            ServerStore.Data.Entities.Add(juice);
            using (var form = new EditMapping(conception))
            using (TestUtil.AnswerModal(DialogResult.Yes))
            {
                Call(form, "buttonFixKeys_Click");
            }
            Assert.Equal(new[] { "cola=101", "tea=102" }, Keys(conception));
        }

        [Fact]
        public void CheckReportsKeylessEntitiesAndKeysThatDifferFromTheArticle()
        {
            // The article is changed after cola's key 101 was made, so the report shows the key
            // and the article side by side.
            cola.Num = "111";
            using (var form = new EditMapping(conception))
            using (var answer = TestUtil.AnswerModal(DialogResult.OK))
            {
                Call(form, "buttonCheck_Click");
                Assert.Contains("Нет ключей: 1", answer.Seen);
                Assert.Contains("Кола: key=101, num=111;", answer.Seen);
            }
        }

        [Fact]
        public void ClearDeletesTheElementsOfTheConceptionOnly()
        {
            // A key with no conception, which clearing this conception must leave alone.
            ServerStore.Data.Entities.Add(Element(tea.Id, "900", null));
            using (var form = new EditMapping(conception))
            {
                // No Save is pressed, yet Keys(conception) is empty once the form is gone, so
                // Clear deletes from the store itself.
                Call(form, "ButtonClearClick");
                Assert.Null(Get(Row(form, cola.Id), "ExternalId"));
            }
            Assert.Empty(Keys(conception));
            Assert.Equal(new[] { "tea=900" }, Keys(null));
        }

        [Fact]
        public void CsvSavedThenImportedSetsTheKeysOfTheRowsItNames()
        {
            var path = Path.Combine(dir, "keys.csv");
            // The name holds the field separator and quotes, so the CSV must still read back as
            // one row.
            tea.NameLocal = "Сэндвич; с \"сыром\"";
            using (var form = new EditMapping(conception))
            {
                Set(Row(form, tea.Id), "ExternalId", "555");
                Set(Row(form, tea.Id), "ExternalType", "Dish");
                using (TestUtil.AnswerModal(DialogResult.OK, path))
                {
                    Call(form, "ButtonSaveToCsvClick");
                }
                var lines = File.ReadAllLines(path);
                Assert.Equal(new[] { "Guid", "Наименование" }, lines[0].Split(';').Take(2));
                // One line per row plus the header, so the quoted name did not split into extra
                // lines.
                Assert.Equal(Rows(form).Length + 1, lines.Length);

                // Clearing first means the keys seen after import come from the file alone: cola's
                // 101, and tea's 555 with type Dish.
                Call(form, "ButtonClearClick");
                using (TestUtil.AnswerModal(DialogResult.OK, path))
                {
                    Call(form, "ImportFromCsv");
                }
                Assert.Equal("101", Get(Row(form, cola.Id), "ExternalId"));
                Assert.Equal("555", Get(Row(form, tea.Id), "ExternalId"));
                Assert.Equal("Dish", Get(Row(form, tea.Id), "ExternalType"));
                using (TestUtil.AnswerModal(DialogResult.Yes))
                {
                    Call(form, "ButtonSaveClick");
                }
            }
            // The imported keys reach the store only through the Save above.
            Assert.Equal(new[] { "cola=101", "tea=555" }, Keys(conception));
        }
    }
}
