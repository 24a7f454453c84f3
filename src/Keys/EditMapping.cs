/*
 * Shows, edits, imports and exports the mapping between local entities and external keys for one
 * fixed transfer type and the conception chosen in the combo box. LoadData asks the import service
 * for the mapping elements and joins them with locally loaded entities into MappingItem rows in
 * the shared items list, which the grid shows. Edits made in the grid or read from a CSV file stay
 * in those rows until Save works out which elements to create, update or delete and sends them
 * after a yes/no prompt, then reloads. Clear, fix-keys and save all use currentConception, which
 * only LoadData sets, so the combo box takes effect after Update.
 */
using Resto.Data;
using Resto.Framework.Data;
using Resto.UI.Common;
using Resto.UI.Common.Controls.RestoGrid;
using Resto.UI.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.VisualBasic.FileIO;
using ViewFilesUtility.Properties;

namespace ViewFilesUtility.Keys
{
    public partial class EditMapping : XtraForm
    {
        /// <summary>
        /// Backing list for the grid; LoadData rebuilds it in place, so the grid keeps the same
        /// data source object for its whole life.
        /// </summary>
        private readonly List<MappingItem> items = new List<MappingItem>();
        /// <summary>
        /// Pseudo-entry for the combo box meaning "no conception"; GetCurrentConception turns it
        /// back into null, compared by reference.
        /// </summary>
        private readonly Conception stubConception = new Conception(Guid.Empty, new LocalizableValue(Resources.EditMappingEmptyConception), Resources.EditMappingEmptyConception);
        private readonly string transferType = MappingConst.COFFE_HOUSE_TRANSFER_TYPE.Name;
        /// <summary>
        /// Conception the rows were loaded for, read from the combo box at each LoadData; save,
        /// clear and fix-keys use it rather than the current combo selection.
        /// </summary>
        private Conception currentConception;

        public delegate void InvokeDelegate();

        /// <summary>
        /// A null conception selects the stub entry, so the first load asks for mappings with no
        /// conception.
        /// </summary>
        public EditMapping(Conception conception)
        {
            InitializeComponent();

            // Builds one group summary per column from that column's footer summary settings, so
            // group footers match the grid footer; in the designer only the Name column has a
            // Count summary, so groups show a row count under Name.
            gridEventsView.GroupSummary.Clear();
            gridEventsView.GroupSummary.AddRange(gridEventsView.Columns.Cast<GridColumn>().Select(column => new GridGroupSummaryItem(column.SummaryItem.SummaryType, column.FieldName, column, column.SummaryItem.DisplayFormat)).ToArray());


            // The designer may leave placeholder items in this menu; it is rebuilt with one item
            // per import type.
            contextMenuAction.Items.Clear();
            AddToolStrip(ImportType.IMPORT_FROM_FILE);


            comboBoxTransferType.Properties.Items.Add(stubConception);
            comboBoxTransferType.Properties.Items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<Conception>());
            comboBoxTransferType.SelectedItem = conception ?? stubConception;

            PriceListItemRepositoryInstance.INSTANCE.Enabled = false;

            // A plain List raises no change events, so every later change to items is followed by
            // RefreshDataSource or wrapped in BeginDataUpdate/EndDataUpdate.
            gridEvents.DataSource = items;
            LoadData();
            // Subscribed after the load and unsubscribed in FormClosed, so neither a closed form
            // nor one whose load threw is kept alive by the repository's event.
            PriceListItemRepositoryInstance.INSTANCE.Updated += OnPriceListUpdated;
        }

        /// <summary>
        /// Returns null for the stub entry and otherwise the selected conception.
        /// </summary>
        private Conception GetCurrentConception()
        {
            return comboBoxTransferType.SelectedItem == stubConception ? null : (Conception) comboBoxTransferType.SelectedItem;
        }

        private void AddToolStrip(ImportType type)
        {
           
                var item = new ToolStripMenuItem
                               {
                                   Name = type.ToString(),
                                   Size = new Size(258, 22),
                                   Text = type.ToString()
                               };
                // The lambda captures the type, so each menu item calls ImportMapping with its own
                // import type.
                item.Click += (sender, args)=>
                { ImportMapping(type); };
                contextMenuAction.Items.Add(item);
                
            

           
        }

        /// <summary>
        /// Rebuilds items from the service and local entities, dropping any unsaved grid edits.
        /// </summary>
        private void LoadData()
        {
            // Suspends grid updates while items is cleared and refilled; the finally block resumes
            // them even if the service call throws, leaving the grid bound to whatever items then
            // holds.
            gridEventsView.BeginDataUpdate();
            try
            {
                items.Clear();

                currentConception = GetCurrentConception();

                // A blocking call, so the form is unresponsive until the service answers.
                var list = TransferServiceClientFactory.ImportService.GetMappingElementsWithConception(transferType, null, currentConception).CallSync();

                var mappingGuids = new Dictionary<Guid, MappingElement>();
                foreach (var el in list.Where(el => !mappingGuids.ContainsKey(el.NativeElementId)))
                {
                    mappingGuids.Add(el.NativeElementId, el);
                }


                // allEntities maps entity id to entity for every loaded kind; allAdded maps the
                // same ids to whether a mapping row has been made for that entity yet.
                var allEntities = new Dictionary<Guid, PersistedEntity>();
                var allAdded = new Dictionary<Guid, bool>();

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<Product>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<ProductGroup>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<Role>().Cast<PersistedEntity>(), allEntities,
                                       allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<ProductCategory>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<CashPaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<NonCashPaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<ConfigurablePaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<CreditPaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<ConfigurablePaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<VoucherPaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<WriteoffPaymentType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<CookingPlaceType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<RemovalType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<DiscountPeriod>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<DiscountCardType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<FlyerDiscountType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);
                FillEntitiesDictionary(EntityManager.INSTANCE.GetAll<LuckyTicketDiscountType>().Cast<PersistedEntity>(),
                                       allEntities, allAdded);

                // One row per mapping element. An entity with two elements gets two rows; an
                // element whose native id matches no loaded entity still gets a row, with no
                // entity, an empty Guid and blank entity columns.
                foreach (var me in list)
                {
                    PersistedEntity entity;
                    if (allEntities.TryGetValue(me.NativeElementId, out entity))
                    {
                        items.Add(new MappingItem(entity, me));
                        // Marks the entity so the pass below does not add a second, key-less row
                        // for it.
                        allAdded[entity.Id] = true;
                    }
                    else
                    {
                        items.Add(new MappingItem(null, me));
                    }
                    
                }

                // Every loaded entity without any mapping element gets one row with an empty key,
                // so it can be given a key in the grid. For example, product A with one element
                // and product B with none give one row each.
                foreach (var node in allAdded)
                {
                    if (!node.Value)
                    { items.Add(new MappingItem(allEntities[node.Key], null)); }
                }

                // Its Updated event, handled by OnPriceListUpdated once subscribed, redraws the
                // grid, so the Price column shows current values.
                PriceListItemRepositoryInstance.INSTANCE.UpdateNow(true);
            }
            finally
            {
                gridEventsView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Later entities with the same id overwrite earlier ones, and every id starts out as not
        /// added.
        /// </summary>
        private static void FillEntitiesDictionary(IEnumerable<PersistedEntity> entities,
                                                   IDictionary<Guid, PersistedEntity> allEntities,
                                                   IDictionary<Guid, bool> allAdded)
        {
            foreach (var ni in entities)
            {
                allEntities[ni.Id] = ni;
                allAdded[ni.Id] = false;
            }
        }

        /// <summary>
        /// The repository event may come from another thread, so the grid refresh is queued onto
        /// the UI thread; BeginInvoke needs a window handle, hence the IsHandleCreated check, which
        /// skips the refresh before the form is shown or after it is destroyed.
        /// </summary>
        private void OnPriceListUpdated(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new InvokeDelegate(gridEvents.RefreshDataSource));
        }

        private void EditMapping_FormClosed(object sender, FormClosedEventArgs e)
        {
            PriceListItemRepositoryInstance.INSTANCE.Updated -= OnPriceListUpdated;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sorts rows into new, changed and removed mappings and sends them only after a yes/no
        /// prompt; on No nothing is sent and the grid edits stay.
        /// </summary>
        private void ButtonSaveClick(object sender, EventArgs e)
        {
            var list = new List<ByValue<MappingElement>>();

            var deleteList = new List<MappingElement>(0);
         
            // Rows with an empty key and no element, and rows with a key but neither element nor
            // entity, are left out entirely.
            foreach (var item in items)
            {
                // Clearing the key of a row that has an element deletes that element.
                if (string.IsNullOrEmpty(item.ExternalId))
                {
                    if (item.MappingElement != null)
                    {
                        deleteList.Add(item.MappingElement);
                        item.Save = false;
                    }
                }
                else
                {
                    if (item.MappingElement != null)
                    {
                        // Sends the element only if its key or type changed in the grid, or if
                        // Save was set. Unchanged rows are not resent. Save stays set until the
                        // reload after a confirmed save, so an edit answered No is sent next time.
                        if (item.MappingElement.ExternalElementId != item.ExternalId ||
                            item.MappingElement.ElementType != item.ExternalType || item.Save)
                        {
                            item.MappingElement.ExternalElementId = item.ExternalId;
                            item.MappingElement.ElementType = item.ExternalType;
                            list.Add(new ByValue<MappingElement>(item.MappingElement));
                            // Marks the row as sent, so it is sent again on the next Save even if
                            // the prompt is answered No.
                            item.Save = true;
                        }
                    }
                    else
                    if (item.PersistedEntity != null)
                    {
                        // Rows without an element never have TransferType set, so the element type
                        // comes from KeyHelper for the entity; the element gets a new id and the
                        // grid key.
                        var me = new MappingElement(Guid.NewGuid(), transferType,
                                                    item.TransferType ?? KeyHelper.GetMappingTypeName(item.PersistedEntity),
                                                    item.PersistedEntity.Id, item.ExternalId);
                        // The new element joins the conception the rows were loaded for, not
                        // necessarily the one now chosen in the combo box.
                        me.Conception = currentConception;
                        list.Add(new ByValue<MappingElement>(me));
                    }
                }
            }

            if (list.Count > 0 || deleteList.Count > 0)
            {
                // The prompt is filled with two counts, elements to send and elements to delete,
                // for example 3 and 1 when three keys were edited and one cleared.
                if (GuiUtil.ShowYesNoMessageBox(null, string.Format(Resources.EditMappingCreateUpdate, list.Count, deleteList.Count), Resources.CaptionUpdateMappingElements) == DialogResult.Yes)
                {
                    if (list.Count > 0)
                    { TransferServiceClientFactory.ImportService.ImportMappingElements(list).CallSync(); }

                    if (deleteList.Count > 0)
                        TransferServiceClientFactory.ImportService.DeleteMappingElements(deleteList).CallSync();
                    // Reloading replaces all rows, so the Save flags reset to false.
                    LoadData();
                }
            }
        }

        private void ButtonUpdateClick(object sender, EventArgs e)
        {
            LoadData();
        }

        private List<MappingElement> GetMappings()
        {
           return items.Where(item => item.MappingElement!= null).Select(item => item.MappingElement).ToList();
        }

        private void ButtonClearClick(object sender, EventArgs e)
        {
            // Fetches afresh and deletes every mapping element for the loaded conception, without
            // a prompt, then reloads.
            var list = TransferServiceClientFactory.ImportService.GetMappingElementsWithConception(transferType, null, currentConception).CallSync();
            if (list.Count>0)
            TransferServiceClientFactory.ImportService.DeleteMappingElements(list).CallSync();

            LoadData();
        }

        private void ButtonGroupImportClick(object sender, EventArgs e)
        {
        
            // Opens the import menu just below the button, aligned with its left edge.
            contextMenuAction.Show(this, buttonGroupImport.Left, buttonGroupImport.Top + buttonGroupImport.Height);
         

        }
        /// <summary>
        /// Only the file import type has an action; any other instance passed here does nothing.
        /// </summary>
        private void ImportMapping(ImportType type)
        {
            if (type == ImportType.IMPORT_FROM_FILE)
            {
                ImportFromCsv();
            }
        }

        /// <summary>
        /// Reads keys and types from a CSV file into the rows in memory only; nothing reaches the
        /// service until Save.
        /// </summary>
        private void ImportFromCsv()
        {
            var dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv" };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // Cells in quotes (as ButtonSaveToCsvClick writes those holding ';' or '"') are read whole.
            using (var parser = new TextFieldParser(dialog.FileName) { Delimiters = new[] { ";" }, TrimWhiteSpace = false })
            {
                // The first line must be a header; columns are found by the captions of the Id,
                // key and type grid columns, matching what ButtonSaveToCsvClick writes.
                var header = parser.ReadFields().ToList();
                // IndexOf gives -1 for a missing caption; only the type column is checked for
                // that, so it alone is optional.
                int guid = header.IndexOf(gridColumnId.Caption), key = header.IndexOf(gridColumnExternalId.Caption), type = header.IndexOf(gridColumnExternalType.Caption);
                // Rows already filled by an earlier line; done.Add inside the search both tests
                // and claims a row, so each row is used at most once.
                var done = new HashSet<MappingItem>();
                while (!parser.EndOfData)
                {
                    var cells = parser.ReadFields();
                    // The n-th line naming an entity goes to its n-th row; rows without an entity are skipped.
                    var item = items.FirstOrDefault(i => i.Guid != Guid.Empty && i.Guid.ToString() == cells[guid] && done.Add(i));
                    if (item == null)
                        continue;
                    // The key is copied even when empty, so an empty cell in the file clears the
                    // key, and a later Save deletes that row's element.
                    item.ExternalId = cells[key];
                    // An empty type cell keeps the row's current type.
                    if (type >= 0 && cells[type] != string.Empty)
                        item.ExternalType = cells[type];
                }
            }
            // Rows were changed in place, so the grid must be told to redraw them.
            gridEvents.RefreshDataSource();
        }

   

       

        /// <summary>
        /// Writes one header line of column captions and one line per item, in items order rather
        /// than grid order, ignoring grid sort and filter.
        /// </summary>
        private void ButtonSaveToCsvClick(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv" };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The view's Columns collection holds the eleven columns added in the designer, hidden
            // ones included, so the file layout does not follow what the user sees.
            var columns = gridEventsView.Columns.ToList();
            var lines = new List<string> { string.Join(";", columns.Select(c => c.Caption)) };
            // Each cell is read by reflection from the MappingItem property named by the column's
            // FieldName; a null value such as a non-product's Price becomes an empty cell.
            lines.AddRange(items.Select(item => string.Join(";", columns.Select(c => ToCsvCell(typeof(MappingItem).GetProperty(c.FieldName).GetValue(item, null))))));
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            System.IO.File.WriteAllLines(dialog.FileName, lines, Encoding.UTF8);
        }

        /// <summary>A value holding the separator or a quote is put in quotes, its quotes doubled.</summary>
        private static string ToCsvCell(object value)
        {
            var text = Convert.ToString(value);
            // For example, the value a"b;c is written as "a""b;c", while ab stays unquoted.
            return text.IndexOfAny(new[] { ';', '"' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        #region Item

        /// <summary>
        /// Named import action; its text is both the menu item name and its caption.
        /// </summary>
        internal class ImportType
        {
            public static ImportType IMPORT_FROM_FILE = new ImportType(Resources.ImportTypeFromFile);
        
           
            private string name;

            public ImportType(string name)
            {
                this.name = name;
            }

            public override string ToString()
            {
                return name;
            }
        }
        /// <summary>
        /// One grid row: a local entity, its mapping element, or both, with the values shown in the
        /// grid worked out once in the constructor or read live from the entity.
        /// </summary>
        internal class MappingItem
        {
            /// <summary>
            /// Kept alongside externalId by the two property setters; the grid binds to both.
            /// </summary>
            private int externalIdAsInt;
            private string externalId;

            public MappingItem(PersistedEntity entity, MappingElement element)
            {
                Save = false;
                PersistedEntity = entity;

                if (entity != null)
                {
                    // Runtime type name of the entity, so subclasses show their own name.
                    NativeType = entity.GetType().Name;
                }

                // The branches pick a display name and an attribute per entity kind; an entity of
                // any other kind uses its ToString as the name and has no attribute.
                if (entity is Product)
                {
                    NativeAttr = (entity as Product).Type.ToString();

                    Name = (entity as Product).NameLocal;
                }
                else
                
                if (entity is ProductGroup)
                {
                    NativeAttr = (entity as ProductGroup).Type.ToString();
                    Name = (entity as ProductGroup).NameLocal;
                }
                else 
                
                if (entity is ProductCategory)
                {
                    Name = (entity as ProductCategory).NameLocal;
                }
                else 

                if (entity is PaymentType)
                {

                    Name = (entity as PaymentType).NameLocal;
                    NativeAttr = (entity as PaymentType).PaymentGroup.ToString();
                }
                else 

                if (entity is CookingPlaceType)
                {
                    Name = (entity as CookingPlaceType).NameLocal;
                }
                else

                if (entity is RemovalType)
                {
                    var rt = (RemovalType) entity;
                    Name = rt.NameLocal;
                    // Shows whether the removal type writes off, taking the text from resources.
                    NativeAttr = rt.Writeoff ? Resources.EditMappingWriteoff : Resources.EditMappingWithoutWriteoff;
                }
                else
                if (entity != null)
                {
                    Name = entity.ToString();
                }

                // ExternalType starts equal to the element's type and may then be edited;
                // ExternalTable keeps the loaded type for display.
                if (element != null)
                {
                    MappingElement = element;
                    ExternalId = element.ExternalElementId;
                    ExternalType = element.ElementType;
                    TransferType = element.TransferType;
                    ExternalTable = element.ElementType;

                    // Group types are shown under the table of their item type, so a modifier
                    // group and a modifier show the same table.
                    if (ExternalTable == MappingConst.R_KEEPER_MODIFIER_GROUP.Name)
                    {
                        ExternalTable = MappingConst.R_KEEPER_MODIFIER.Name;
                    }

                    if (ExternalTable == MappingConst.R_KEEPER_DISH_GROUP.Name)
                    {
                        ExternalTable = MappingConst.R_KEEPER_DISH.Name;
                    }
                }
            }

            #region Имя

            /// <summary>
            /// Guid.Empty for rows without an entity; the CSV import uses this to skip them.
            /// </summary>
            public Guid Guid
            {
                get
                {
                    if (PersistedEntity==null)
                    {
                        return Guid.Empty;
                    }
                    return PersistedEntity.Id;
                }
            }

            public string Name { get; private set; }

            #endregion

            public string NativeType { get; private set; }

            public string NativeAttr { get; private set; }

            public string TransferType { get; private set; }

            /// <summary>
            /// Setting the number also sets the text key, for example 42 gives ExternalId "42".
            /// </summary>
            public int ExternalIdAsInt
            {
                get { return externalIdAsInt; }
                set
                {
                    externalIdAsInt = value;
                    ExternalId = externalIdAsInt + "";
                }
            }

            /// <summary>
            /// Setting the text also updates the number when it parses as an int; for text like
            /// "A1" or an empty key the number keeps its previous value.
            /// </summary>
            public string ExternalId
            {
                get { return externalId; }
                set
                {
                    externalId = value;
                    int valueInt;
                    if (int.TryParse(value, out valueInt))
                    {
                        externalIdAsInt = valueInt;
                    }
                }
            }

            public string ExternalType { get; set; }

            public string ExternalTable { get; private set; }

            public bool Deleted
            {
                get
                {
                    if (PersistedEntity == null)
                        return false;
                    return PersistedEntity.Deleted;
                }
            }

            public string Articul
            {
                get
                {
                    if (PersistedEntity is ProductTreeEntity)
                    {
                        return (PersistedEntity as ProductTreeEntity).Num;
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// Null for anything but a product, so the cell stays blank instead of showing false.
            /// </summary>
            public bool? IncludedInMenu
            {
                get
                {
                    if (PersistedEntity is Product)
                    {
                        return (PersistedEntity as Product).IncludedInMenu;
                    }
                    return null;
                }
            }

            public decimal? Price
            {
                get
                {
                    if (PersistedEntity is Product)
                    {
                        return (PersistedEntity as Product).SalePrice;
                    }
                    return null;
                }
            }

            public MappingElement MappingElement { get; private set; }

            public PersistedEntity PersistedEntity { get; private set; }

            /// <summary>
            /// Set by Save once a changed row has been queued, and tested there so that row is
            /// queued again.
            /// </summary>
            public bool Save { get; set; }
        }
        #endregion
       
        /// <summary>
        /// Replaces the grid's context menu; clicks off a row, or on a row without an entity, show
        /// an empty menu.
        /// </summary>
        private void GridEventsViewShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(gridEventsView);
            }
            
            e.Allow = true;

            e.Menu.Items.Clear();

            GridHitInfo info = e.HitInfo;

            if (!info.InRow)
                return;
            // Row handles follow grid sorting and filtering, so the row must be found through
            // GetRecord.
            var record = GetRecord(info.RowHandle);

            if (record == null || record.PersistedEntity == null)
               return;

            ContextMenuHelper.AddMenuItem(e.Menu, Resources.EditMappingAddNewKey, null,  (sender1, e1)=>
                                                                                                    {
                // Adds a second, key-less row for the same entity; once a key is entered, Save
                // creates an extra mapping element for it.
                items.Add(new MappingItem(record.PersistedEntity, null));
                 
                gridEvents.RefreshDataSource();

            });
        }

        /// <summary>
        /// Turns a grid row handle into the items entry behind it, or null for invalid handles and
        /// group rows, whose data source index is negative.
        /// </summary>
        private MappingItem GetRecord(int rowHandle)
        {
            if (!gridEventsView.IsValidRowHandle(rowHandle))
            { return null; }

            var index = gridEventsView.GetDataSourceRowIndex(rowHandle);
            if (index < 0 || index >= items.Count)
                return null;

            return items[index];
        }

        /// <summary>
        /// For product-tree entities without a mapping, creates one whose key is the entity's Num,
        /// unless some existing mapping already uses that Num as its key.
        /// </summary>
        private void buttonFixKeys_Click(object sender, EventArgs e)
        {
            var allArticuls = new Dictionary<string, MappingItem>();
            var allNeeded = new Dictionary<string, MappingItem>();
            var addElements = new List<ByValue<MappingElement>>();
            var deleteList = new List<MappingElement>(0);

           
            foreach (var item in items.Where(i => i.PersistedEntity is ProductTreeEntity))
            {
                if (item.MappingElement!= null)
                {
                    // Keyed by the existing external key, not by Num; a later row with the same
                    // key overwrites an earlier one.
                    allArticuls[item.ExternalId] = item;
                }
                else
                {
                    var articul = (item.PersistedEntity as ProductTreeEntity).Num;

                    if (!string.IsNullOrEmpty(articul) )  
                    {
                        // If two unmapped entities share a Num, only the last one seen is kept, so
                        // only it gets that key.
                        allNeeded[articul] = item;
                    }
                }
            }

            // For example, an unmapped product with Num "105" gets key "105" when no mapped row
            // has key "105", and is skipped when one does.
            foreach (var ki in allNeeded)
            {
                if (!allArticuls.ContainsKey(ki.Key))
                {
                    var me = new MappingElement(Guid.NewGuid(), transferType,
                                                    ki.Value.TransferType ??
                                                    KeyHelper.GetMappingTypeName(ki.Value.PersistedEntity),
                                                    ki.Value.PersistedEntity.Id, ki.Key);
                    me.Conception = currentConception;
                    addElements.Add(new ByValue<MappingElement>(me));

                }
            }


            // The prompt appears only when at least one element would be created; otherwise the
            // button does nothing.
            if (addElements.Count > 0 && GuiUtil.ShowYesNoMessageBox(null, string.Format(Resources.EditMappingCreateUpdate, addElements.Count, deleteList.Count), Resources.CaptionUpdateMappingElements) == DialogResult.Yes)
            {
                if (addElements.Count > 0)
                { TransferServiceClientFactory.ImportService.ImportMappingElements(addElements).CallSync(); }

                if (deleteList.Count > 0)
                    TransferServiceClientFactory.ImportService.DeleteMappingElements(deleteList).CallSync();
                LoadData();
            }
        }

        /// <summary>
        /// Reports, for product-tree rows, how many have no mapping and which mapped rows have a
        /// non-empty Num different from their element's key; it changes nothing.
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            var withoutKeys = 0;
            var keyNeqArticul = new List<MappingItem>();
            foreach (var item in items.Where(i => i.PersistedEntity is ProductTreeEntity))
            {
                if (item.MappingElement != null)
                { 
                   var articul = (item.PersistedEntity as ProductTreeEntity).Num;

                   if (!string.IsNullOrEmpty(articul) && articul != item.MappingElement.ExternalElementId)
                   {
                       keyNeqArticul.Add(item);
                   }

                }
                else
                {
                    
                    withoutKeys++;
                }
            }
            // The counted total comes first, then a heading with one entry per mismatched row
            // giving the entity, the element key and the Num.
            sb.AppendFormat("Нет ключей: {0}", withoutKeys);
            sb.AppendLine();
            if (keyNeqArticul.Any())
            {
                sb.AppendLine("Ключ не равен артикулу:");
                foreach (var item in keyNeqArticul)
                {
                   sb.AppendFormat("{0}: key={1}, num={2};", item.PersistedEntity, item.ExternalId, (item.PersistedEntity as ProductTreeEntity).Num);
                }
            }

            GuiUtil.ShowInfoMessage(this, sb.ToString());

        }
     
    }
}
