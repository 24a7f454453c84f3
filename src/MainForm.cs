/*
 * Lists .dat exchange files found in a load folder and a save folder, opens each file as a tree on
 * its own tab, and can validate it, save it again as plain or encrypted XML, or send its content
 * to the server. The list `files` holds every known file, `filesFilter` is the grid's copy
 * narrowed by the type combo, and `tabItems` maps each open tab's Name, which is the file's full
 * path, back to its FileItem. OpenNewTab picks a Load* builder by FileType, and each builder reads
 * the file through LoadData, which tries several crypters and then puts the global
 * XMLHelper.Crypter back. Server actions go through DoSyncAction, which connects on first use
 * through InitConnection and reports either success or the error it caught.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

using iikoCoffeHouseIntegration;

using iikoCoffeHouseInterface;

using log4net;

using Resto.Common;
using Resto.Common.Localization;
using Resto.Data;
using Resto.Framework.Common;
using Resto.Framework.Common.Crypto;
using Resto.Framework.Common.XmlSerialization;
using Resto.Framework.Data;
using Resto.Transfer;
using Resto.UI.Common.Helpers;

namespace ViewFilesUtility
{
    public partial class MainForm : Form
	{
		private static readonly LogWrapper logWrapper = new LogWrapper(typeof(MainForm));
		/// <summary>
		/// Shared with the static InitConnection. The constructor replaces this default instance
		/// with ConnectionConfig.LoadOrCreate(), and MainForm_Load may edit and save it.
		/// </summary>
		private static ConnectionConfig connectionConfig = new ConnectionConfig();
		/// <summary>
		/// Fallback folders only. The constructor overwrites both with the paths from iLoader,
		/// which readonly fields allow because the assignment happens inside the constructor.
		/// </summary>
		private readonly string ROOT_LOAD_FOLDER = @"c:\tmp";
		private readonly string ROOT_SAVE_FOLDER = @"c:\tmp";
		/// <summary>
		/// Must match the Name the designer gives xtraTabPageMain. Every handler tells the file
		/// list tab apart from file tabs by comparing a page's Name with this string.
		/// </summary>
		private readonly string MAIN_TAB_NAME = "xtraTabPageMain";

		/// <summary>
		/// Every file the form knows about, whether it came from a folder scan, the open dialog or
		/// an unpacked container. UpdateFilter reads only this list.
		/// </summary>
		private readonly List<FileItem> files = new List<FileItem>();
		/// <summary>
		/// The grid's DataSource. UpdateFilter rebuilds it in place instead of replacing it, so the
		/// binding set in the constructor stays valid. Row indexes from gridView1 point into this
		/// list, not into files.
		/// </summary>
		private readonly List<FileItem> filesFilter = new List<FileItem>();
		/// <summary>
		/// Keyed by XtraTabPage.Name, which OpenNewTab sets to the file's full path. A page with no
		/// entry here, such as the list tab, counts as having no file, and import, save and
		/// validation then do nothing for it.
		/// </summary>
		private readonly Dictionary<string, FileItem> tabItems = new Dictionary<string, FileItem>();

        public MainForm()
        	{
		    InitializeComponent();
		    // The grid is bound here before anything fills the list. Later UpdateFilter calls
		    // therefore only need RefreshDataSource, because a List<T> raises no change
		    // notifications.
		    this.gridControl1.DataSource = this.filesFilter;
		    BaseIntegrationTool.Initialize("ViewFilesUtility");
		    // The combo items are FileType values themselves, so UpdateFilter compares EditValue
		    // directly with them.
		    this.cbTypes.Properties.Items.Add(FileType.ALL);
		    this.cbTypes.Properties.Items.Add(FileType.STAFF);
		    this.cbTypes.Properties.Items.Add(FileType.SALES);
		    this.cbTypes.Properties.Items.Add(FileType.MENU);
		    this.cbTypes.Properties.Items.Add(FileType.TIME_SHEET);
            this.cbTypes.Properties.Items.Add(FileType.INCENTIVE);
            this.cbTypes.Properties.Items.Add(FileType.ANNOUNCEMENT);

            // Starting on ALL makes the first UpdateFilter copy every file into the grid.
            this.cbTypes.EditValue = FileType.ALL;
		    // The designer adds xtraTabPageTMP to the control. It is removed here inside a
		    // BeginInit/EndInit pair, so at start only the file list tab remains, and file tabs
		    // are created later by OpenNewTab.
		    this.xtraTabControl1.BeginInit();
		    this.xtraTabControl1.SelectedTabPage = this.xtraTabPageMain;
		    this.xtraTabControl1.TabPages.Remove(this.xtraTabPageTMP);
		    this.xtraTabControl1.EndInit();
		    // iLoader supplies both folder paths. The two scans run before the connection config
		    // is loaded, because listing files needs no server.
		    iLoader loader = new iLoader();
		    this.ROOT_LOAD_FOLDER = loader.XmlLoadPath;
		    this.ROOT_SAVE_FOLDER = loader.XmlSavePath;
		    this.LoadFilesFromRootDir();

		    // The config is loaded last. MainForm_Load checks it when the form loads.
		    connectionConfig = ConnectionConfig.LoadOrCreate();
        }

	    /// <summary>
	    /// When the stored connection settings fail IsValid, the user gets the settings dialog, and
	    /// the settings are saved only on OK. On cancel the invalid settings stay in memory, and
	    /// InitConnection still tries them on the first server action.
	    /// </summary>
	    private void MainForm_Load(object sender, EventArgs e)
	    {
		    if (!connectionConfig.IsValid())
		    {
			    using (var form = new ConnectionConfigForm(connectionConfig))
			    {
				    if (form.ShowDialog() == DialogResult.OK)
				    {
					    connectionConfig.Save();
				    }
			    }
		    }
	    }

        /// <summary>
        /// Rescans both configured folders in turn. When both paths name the same folder, the
        /// second scan drops everything the first one added and reads the same files again, so each
        /// file ends up in the list once.
        /// </summary>
        public void LoadFilesFromRootDir()
        {
            this.LoadFilesFromRootDir(ROOT_LOAD_FOLDER);
            this.LoadFilesFromRootDir(ROOT_SAVE_FOLDER);
        }

        /// <summary>
        /// Replaces this folder's entries in files with a fresh scan and keeps the entries from
        /// other folders. Example: files holds a.dat and b.dat from c:\in and x.dat from c:\out.
        /// Scanning c:\in removes a and b and reads c:\in again; if it now holds a.dat and c.dat,
        /// they get numbers 1 and 2. x.dat is then added behind them with its old Number, and the
        /// grid list is rebuilt.
        /// </summary>
        public void LoadFilesFromRootDir(string rootDir)
        {
            string dir = rootDir;
            // A trailing backslash is added on both sides so that "c:\tmp" and "c:\tmp\" compare
            // equal. Apart from that the string comparison is exact and case-sensitive.
            if (!dir.EndsWith(@"\"))
            {
                dir += @"\";
            }

            // The index only moves on when nothing was removed, because RemoveAt shifts the next
            // item into position i.
            for (int i = 0; i < this.files.Count; )
            {
                string fileDir = this.files[i].Dir;
                if (!fileDir.EndsWith(@"\"))
                {
                    fileDir += @"\";
                }
                if (fileDir == dir)
                {
                    this.files.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // Entries from other folders are set aside and the list is emptied. New scan results
            // are therefore numbered from 1 and placed before the kept entries.
            List<FileItem> savedFiles = new List<FileItem>(this.files);
            this.files.Clear();
            // Only *.dat files directly inside rootDir are listed. A missing folder makes GetFiles
            // throw DirectoryNotFoundException, which reaches the caller.
            string[] filesList = System.IO.Directory.GetFiles(rootDir, "*.dat");
            foreach (string file in filesList)
            {
                // The number is taken before the item is added, so a file that AddFileToList
                // rejects leaves its number free for the next file.
                AddFileToList(FileItem.CreateFromFilePath(file, this.files.Count + 1));
            }
            // Kept entries also go through AddFileToList, so the rule of one entry per path still
            // holds after the rescan.
            foreach (FileItem item in savedFiles)
            {
                AddFileToList(item);
            }
            this.UpdateFilter();
        }

        /// <summary>
        /// Entries whose FileType fails IsValidFileType are ignored. A second entry with the same
        /// FullPath, matched exactly and case-sensitively, is dropped, so the first entry added
        /// wins and keeps its Number.
        /// </summary>
        private void AddFileToList(FileItem item)
        {
            if (!FileItem.IsValidFileType(item.FileType))
            {
                return;
            }

            foreach (FileItem file in this.files)
            {
                if (item.FullPath == file.FullPath)
                {
                    return;
                }
            }
            this.files.Add(item);
        }

        /// <summary>
        /// Set as soon as a connection attempt starts and cleared again on failure. A successful
        /// connection is therefore reused, and a failed one is retried by the next server action.
        /// </summary>
        private static bool connectionInited = false;

	    /// <summary>
	    /// Connects to the server once per process. The entity provider factory is installed before
	    /// connecting. An empty login falls back to the integration user named below, with the
	    /// password ServerSession supplies. On failure the result code is shown to the user and
	    /// false is returned, and DoSyncAction then skips both the action and its own result
	    /// message.
	    /// </summary>
	    public static bool InitConnection()
	    {
	        if (connectionInited)
	        {
	            return true;
	        }
	        connectionInited = true;

            EntityManager.EntitiesProviderFactory = new NonCacheEntitiesProviderFactory(true);

            // The default user is written into the shared in-memory config, so later attempts in
            // the same run use it too.
            if (string.IsNullOrEmpty(connectionConfig.LoginName))
            {
                connectionConfig.LoginName = "SystemIntegrationUser";
                connectionConfig.Password = ServerSession.GetDefaultIntegrationUserPassword();
            }

	        ConnectionResult result = ServerSession.Connect(
                connectionConfig.ClientType,
                connectionConfig.ServerURL,
                connectionConfig.LoginName,
                connectionConfig.Password,
                new Synchronizer());
	        // Any result other than Success counts as failure. The flag is reset so that a later
	        // call tries to connect again.
	        if (result != ConnectionResult.Success)
	        {
		        MessageBox.Show(@"Не удалось соедениться с сервером: " + result);
		        connectionInited = false;
		        return false;
	        }
	        return true;
	    }

        /// <summary>
        /// Runs a server action under a wait cursor once a connection exists. Exceptions from the
        /// action are caught and never rethrown. When showResult is true, an exception is shown as
        /// an error; otherwise a success message follows. A normal return counts as success even
        /// when the action stopped early, as the import branches do when LoadData fails. The cursor
        /// is restored in finally, before any message box appears.
        /// </summary>
        public static void DoSyncAction(Action action, bool showResult = true)
        {
            var savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Exception error = null;
            try
            {
                if (!InitConnection())
                {
                    // InitConnection has already shown its own message, so the generic result
                    // message is turned off.
                    showResult = false;
                    return;
                }
                action();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
            if (showResult)
            {
                if (error != null)
                {
                    MessageBox.Show(@"Произошла ошибка: " + error);
                }
                else 
                {
                    MessageBox.Show(@"Операция завершена успешно");
                }
            }
        }

        /// <summary>
        /// Any change in the type combo rebuilds the grid list from files.
        /// </summary>
        private void cbTypes_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateFilter();
        }
        /// <summary>
        /// On the list tab this rescans both folders; on a file tab it opens the file again from
        /// disk. The tab and its tabItems entry are removed first, so OpenNewTab adds a fresh tab
        /// and a fresh entry. If the file can no longer be read, OpenNewTab adds no tab and the old
        /// one stays closed.
        /// </summary>
        private void sbUpdate_Click(object sender, EventArgs e)
        {
            XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
            if (tabPage == null)
            {
                return;
            }
            if (tabPage.Name == this.MAIN_TAB_NAME)
            {
                    this.LoadFilesFromRootDir();
            }
            else
            {
                FileItem item = this.tabItems[tabPage.Name];
                this.tabItems.Remove(tabPage.Name);
                this.xtraTabControl1.TabPages.Remove(tabPage);
                this.OpenNewTab(item);
            }
        }

        /// <summary>
        /// Opens any file picked in a dialog. A file already in files is reused, so its tab maps to
        /// the same FileItem. Otherwise a new item is created, numbered after the current list, and
        /// offered to AddFileToList. OpenNewTab runs in both cases, even when AddFileToList
        /// rejected the item because of its type, so such a file still reaches the container branch
        /// of OpenNewTab.
        /// </summary>
        private void sbLoad_Click(object sender, EventArgs e)
        {
            //запуск диалога для выбора файла
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;
            fileDialog.DefaultExt = "*.*";
            fileDialog.Title = @"Выберите файл";

            DialogResult result = fileDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                FileItem item = null;
                // Matched by the exact FullPath string, so the same file reached through a
                // differently written path becomes a second item.
                foreach (var f in this.files)
                {
                    if (f.FullPath == fileDialog.FileName)
                    {
                        item = f;
                        break;
                    }
                }
                if (item == null)
                {
                    item = FileItem.CreateFromFilePath(fileDialog.FileName, this.files.Count + 1);
                    AddFileToList(item);
                    
                    this.UpdateFilter();
                }
                this.OpenNewTab(item);
            }
        }

        /// <summary>
        /// Opens the file under the mouse pointer. The screen position is converted to grid
        /// coordinates for the hit test, and only clicks on a data cell count, so headers, the
        /// footer and empty space are ignored. The row handle goes through GetDataSourceRowIndex
        /// because sorting in the grid changes the row order while filesFilter keeps its own order.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            FileItem file = null;
            Control control = sender as Control;
            if (control != null)
            {
                GridHitInfo info = this.gridView1.CalcHitInfo(control.PointToClient(Control.MousePosition));
                if (info.InRowCell)
                {
                    file = this.filesFilter[this.gridView1.GetDataSourceRowIndex(info.RowHandle)];
                }
            }
            if (file != null)
            {
                this.OpenNewTab(file);
            }
        }

        /// <summary>
        /// Closes the selected file tab. The guards protect the list tab: nothing happens when only
        /// one page is left or when the list tab is selected. Selection moves to the page before
        /// the closed one, with the index kept at 0 or more; for example, closing the page at index
        /// 2 selects index 1.
        /// </summary>
        private void menuTabItemDelete_Click(object sender, EventArgs e)
        {
            if (this.xtraTabControl1.TabPages.Count <= 1)
            {
                return;
            }

            XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
            if (tabPage == null)
            {
                return;
            }
            if (tabPage.Name == this.MAIN_TAB_NAME)
            {
                return;
            }
            // Changes are batched between BeginInit and EndInit, and the new selection is set only
            // after EndInit.
            this.xtraTabControl1.BeginInit();

            int newIndex = this.xtraTabControl1.SelectedTabPageIndex - 1;
            if (newIndex < 0)
            {
                newIndex = 0;
            }

            this.xtraTabControl1.TabPages.Remove(tabPage);
            // Another tab of the same file shares the entry, so it stays while such a tab is open.
            if (!this.xtraTabControl1.Controls.ContainsKey(tabPage.Name))
            {
                this.tabItems.Remove(tabPage.Name);
            }

            this.xtraTabControl1.EndInit();
            this.xtraTabControl1.SelectedTabPage = this.xtraTabControl1.TabPages[newIndex];
            // The import button state follows the newly selected page.
            UpdateImportButton(this.xtraTabControl1.SelectedTabPage);
        }

        /// <summary>
        /// Keeps the toolbar in step with the selected page. On the list tab sbCloseTab shows the
        /// "open data" caption and validation is off; on a file tab it shows the "close tab"
        /// caption and validation is on. Import is then enabled only for the file types
        /// UpdateImportButton accepts.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
            if (tabPage == null)
            {
                return;
            }
            this.sbCloseTab.Text = tabPage.Name == this.MAIN_TAB_NAME ? @"Открыть данные" : @"Закрыть вкладку";
            if (tabPage.Name == this.MAIN_TAB_NAME)
            {
                this.sbTest.Enabled = false;
            }
            else
            {
                this.sbTest.Enabled = true;
            }
            this.UpdateImportButton(this.xtraTabControl1.SelectedTabPage);
        }

        /// <summary>
        /// One button with two jobs, chosen by the selected page and matching the caption set in
        /// xtraTabControl1_SelectedPageChanged. On the list tab it opens the focused grid row; on a
        /// file tab it closes that tab through the same code as the context menu.
        /// </summary>
        private void sbCloseTab_Click(object sender, EventArgs e)
        {
            
            XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
            if (tabPage == null)
            {
                return;
            }
            if (tabPage.Name == this.MAIN_TAB_NAME)
            {
                FileItem file = null;
                // A negative handle means no data row is focused, for example when the grid is
                // empty, so nothing opens.
                if (this.gridView1.FocusedRowHandle >= 0)
                {
                    file = this.filesFilter[this.gridView1.GetDataSourceRowIndex(this.gridView1.FocusedRowHandle)];
                }
                if (file != null)
                {
                    this.OpenNewTab(file);
                }
            }
            else
            {
                this.menuTabItemDelete_Click(null, null);
            }
        }

        /// <summary>
        /// Sends the selected tab's file to the server through DoSyncAction and picks the import by
        /// FileType. Menu and staff files go to the integration library with a loader pointing at
        /// the file's folder, plus the file's date, point of sale and emergency flag. Sales files
        /// are read by business-day number and passed to ImportSales. Announcements and incentive
        /// programs are read with LoadData, converted and sent synchronously. Time sheets match no
        /// branch, and UpdateImportButton keeps the button disabled for them.
        /// </summary>
        private void sbImport_Click(object sender, EventArgs e)
        {
            if (this.tabItems.ContainsKey(this.xtraTabControl1.SelectedTabPage.Name))
            {
                DoSyncAction(delegate
                {
                    FileItem fileItem = this.tabItems[this.xtraTabControl1.SelectedTabPage.Name];
                    iLoader loader = new iLoader();
                    // Only the load path is set on the loader. The file name itself is not passed
                    // on: the calls get the folder through the loader, plus the date,
                    // point-of-sale id and emergency flag.
                    loader.XmlLoadPath = fileItem.Dir;
                    if (fileItem.FileType == FileType.MENU)
                    {
                        iikoCoffeHouseIntegration.iikoCoffeHouseIntegration.ImportMenuFromKUT(loader, (DateTime)fileItem.Date, fileItem.PointOfSaleId, fileItem.IsEmergency);
                    }
                    else if (fileItem.FileType == FileType.STAFF)
                    {
                        iikoCoffeHouseIntegration.iikoCoffeHouseIntegration.ImportStaffFromZUP(loader, (DateTime)fileItem.Date, fileItem.PointOfSaleId, fileItem.IsEmergency);
                    }
                    else if (fileItem.FileType == FileType.SALES)
                    {
                        Sales sales = loader.LoadFile<iikoCoffeHouseInterface.Sales>((int)fileItem.BusinessDayNumber, fileItem.PointOfSaleId, fileItem.IsEmergency);
                        ImportSales(fileItem.PointOfSaleId, sales);
                    }
                    else if (fileItem.FileType == FileType.ANNOUNCEMENT)
                    {
                        AnnouncementList obj = null;
                        // A file that cannot be read ends the action without a message of its own,
                        // and DoSyncAction then reports success.
                        if (!LoadData(fileItem.FullPath, out obj) || obj == null)
                        {
                            return;
                        }
                        TransferServiceClientFactory.ImportService.ImportAnnouncements(ClientInfo.CoffeHouse(), Adapter.Convert(obj), obj.ImportType).CallSync();
                    }
                    else if (fileItem.FileType == FileType.INCENTIVE)
                    {
                        IncentivePrograms obj = null;
                        if (!LoadData(fileItem.FullPath, out obj) || obj == null)
                        {
                            return;
                        }
                        TransferServiceClientFactory.ImportService.ImportIncentivePrograms(ClientInfo.CoffeHouse(), Adapter.Convert(obj), obj.ImportType).CallSync();
                    }
                    return;
                }, true);
            }
        }

        /// <summary>
        /// Shows the export dialog modally. When it closes with OK, both folders are rescanned so
        /// newly written files appear. Any exception from the dialog or the rescan is shown in a
        /// message instead of being passed on.
        /// </summary>
        private void sbExportSales_Click(object sender, EventArgs e)
        {
            try
            {
                using (ExportInfo exportInfo = new ExportInfo())
                {
                    exportInfo.ShowDialog();
                    if (exportInfo.DialogResult == DialogResult.OK)
                    {
                        this.LoadFilesFromRootDir();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Export fail: " + exception);
            }
        }

        /// <summary>
        /// Runs ValidateFile on the selected tab's file and shows either a success message or the
        /// collected errors and warnings. The button is only enabled on file tabs, but the page and
        /// tabItems checks are repeated here, and any exception from the validator is caught and
        /// shown.
        /// </summary>
        private void sbTest_Click(object sender, EventArgs e)
        {
            try
            {
                XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
                if (tabPage == null)
                {
                    return;
                }
                if (tabPage.Name != this.MAIN_TAB_NAME)
                {
                    if (this.tabItems.ContainsKey(this.xtraTabControl1.SelectedTabPage.Name))
                    {
                        FileItem fileItem = this.tabItems[this.xtraTabControl1.SelectedTabPage.Name];
                        string errors = "";
                        string warnings = "";
                        // The file counts as valid only when both stay empty.
                        ValidateFile.PerformValidation(fileItem, ref errors, ref warnings);
                        if (string.IsNullOrEmpty(errors) && string.IsNullOrEmpty(warnings))
                        {
                            MessageBox.Show(@"Файл корректен");
                        }
                        else
                        {
                            MessageBox.Show(@"Найдены следующие ошибки:" + "\n" + errors + "\nПредупреждения:\n" + warnings);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(@"Ошибка при тестировании файла: " + exception);
            }
        }

        /// <summary>
        /// Writes the selected tab's content to a file the user picks, as plain XML or encrypted,
        /// and leaves the global XMLHelper.Crypter as it was before.
        /// </summary>
        private void sbSave_Click(object sender, EventArgs e)
        {
            XtraTabPage tabPage = this.xtraTabControl1.SelectedTabPage;
            if (tabPage == null || !this.tabItems.ContainsKey(this.xtraTabControl1.SelectedTabPage.Name))
            {
                return;
            }

            FileItem fileItem = this.tabItems[this.xtraTabControl1.SelectedTabPage.Name];

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FilterIndex = 1;
            // Both filter entries use *.dat, so only FilterIndex decides the format. FilterIndex
            // starts at 1: 1 means plain, 2 means encrypted.
            fileDialog.Filter = @"XML files|*.dat|Crypted files|*.dat";
            fileDialog.Title = @"Выберите файл";
            fileDialog.FileName = fileItem.FileName;

            DialogResult result = fileDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                bool crypt = true;
                string dstFile = fileDialog.FileName;
                if (fileDialog.FilterIndex == 1)
                {
                    crypt = false;
                }
                // XMLHelper.Crypter is process-wide state that LoadData and SaveFile also
                // reassign. The current value is kept in savedCrypter so it can be restored in the
                // finally below, whatever the user picked and whether or not the save fails.
                CrypterBase savedCrypter = XMLHelper.Crypter;
                CrypterBase newCrypter = null;
                // For encrypted output the current global crypter is reused. If there is none,
                // InitCrypter creates one, which is kept in newCrypter while the global is set
                // straight back to savedCrypter (null in this case). For plain output newCrypter
                // stays null, and SaveFile writes with no crypter set.
                if (crypt)
                {
                    if (savedCrypter != null)
                    {
                        newCrypter = savedCrypter;
                    }
                    else
                    {
                        XMLHelper.InitCrypter();
                        newCrypter = XMLHelper.Crypter;
                        XMLHelper.Crypter = savedCrypter;
                    }
                }

                try
                {
                    // Menu, staff, incentive and announcement tabs pass the object held in Tag. If
                    // Tag is null, SaveFile reads the source file again. Of the loaders in this
                    // file, only LoadMenu stores such an object.
                    if (fileItem.FileType == FileType.STAFF)
                    {
                        this.SaveFile<Staff>((Staff)tabPage.Tag, fileItem.FullPath, dstFile, newCrypter);
                    }
                    else if (fileItem.FileType == FileType.MENU)
                    {
                        this.SaveFile<iikoCoffeHouseInterface.Menu>((iikoCoffeHouseInterface.Menu)tabPage.Tag, fileItem.FullPath, dstFile, newCrypter);
                    }
                    else if (fileItem.FileType == FileType.SALES)
                    {
                        // Sales and time-sheet tabs keep no parsed object in Tag, so null is passed
                        // and SaveFile reads the source file again.
                        this.SaveFile<Sales>(null, fileItem.FullPath, dstFile, newCrypter);
                    }
                    else if (fileItem.FileType == FileType.TIME_SHEET)
                    {
                        this.SaveFile<iikoCoffeHouseInterface.EmployeesTimeSheet>(null, fileItem.FullPath, dstFile, newCrypter);
                    }
                    else if (fileItem.FileType == FileType.INCENTIVE)
                    {
                        this.SaveFile<IncentivePrograms>((IncentivePrograms)tabPage.Tag, fileItem.FullPath, dstFile, newCrypter);
                    }
                    else if (fileItem.FileType == FileType.ANNOUNCEMENT)
                    {
                        this.SaveFile<AnnouncementList>((AnnouncementList)tabPage.Tag, fileItem.FullPath, dstFile, newCrypter);
                    }
                }
                catch (Exception exception)
                {
                    // The error is shown, and the finally below still restores the crypter.
                    MessageBox.Show(@"Ошибка при сохранении файла: " + exception);
                }
                finally
                {
                    XMLHelper.Crypter = savedCrypter;
                }
            }
        }

        #region ====  Filter  ========================

        /// <summary>
        /// Rebuilds filesFilter in place from files for the type chosen in cbTypes, keeping the
        /// order of files. The business-day column is shown for ALL, sales and time sheets and
        /// hidden for menu, staff, incentive and announcement lists. The grid is refreshed
        /// explicitly because it cannot see changes made to a List&lt;T&gt;.
        /// </summary>
        private void UpdateFilter()
        {
            this.filesFilter.Clear();
            this.gridColumnDayNumber.Visible = true;
            if (this.cbTypes.EditValue == FileType.ALL)
            {
                this.filesFilter.AddRange(this.files);
            }
            else
            {
                foreach (var file in this.files)
                {
                    // Each item's FileType is compared with the combo's EditValue, which holds one
                    // of the FileType values added in the constructor.
                    if (file.FileType == this.cbTypes.EditValue)
                    {
                        this.filesFilter.Add(file);
                    }
                }

                if (this.cbTypes.EditValue == FileType.MENU ||
                    this.cbTypes.EditValue == FileType.STAFF ||
                    this.cbTypes.EditValue == FileType.INCENTIVE ||
                    this.cbTypes.EditValue == FileType.ANNOUNCEMENT)
                {
                    this.gridColumnDayNumber.Visible = false;
                }
            }
            this.gridControl1.RefreshDataSource();
        }

        #endregion ====

        #region ====  Open File  =====================

        /// <summary>
        /// Builds a tree for the file according to its FileType and shows it on a new tab named
        /// after the file's full path, then selects that tab and updates the import button. If the
        /// loader returns null because the file could not be read as that type, no tab is added.
        /// Opening the same file twice adds a second tab with the same Name, and tabItems keeps the
        /// first entry for both. Every exception is caught and shown, so callers never see one.
        /// </summary>
        private void OpenNewTab(FileItem item)
        {
            try
            {
                TreeListView treeList = null;
                if (item.FileType == FileType.STAFF)
                {
                    treeList = LoadStaff(item);
                }
                else if (item.FileType == FileType.MENU)
                {
                    treeList = LoadMenu(item);
                }
                else if (item.FileType == FileType.SALES)
                {
                    treeList = LoadSales(item);
                }
                else if (item.FileType == FileType.TIME_SHEET)
                {
                    treeList = LoadTimeSheet(item);
                }
                else if (item.FileType == FileType.INCENTIVE)
                {
                    treeList = LoadIncentive(item);
                }
                else if (item.FileType == FileType.ANNOUNCEMENT)
                {
                    treeList = LoadAnnouncement(item);
                }
                else
                {
                    // Files of any other type are read as a crypto container. If ReadContainer
                    // reports failure, the method returns without adding a tab or showing a
                    // message.
                    CryptoContainerInfo crypto;
                    string alg;
                    if (!CryptoContainerHelper.ReadContainer(item.FullPath, out crypto, out alg))
                    {
                        return;
                    }
                    // The payload is decrypted with the global crypter and unpacked as a zip into
                    // a new folder inside the container's folder. GetRandomFileName without its
                    // extension gives an eight-character name, so each opening unpacks into its
                    // own folder.
                    byte[] zipData = XMLHelper.Crypter.DecryptData(crypto.Data);
                    string dirName = Path.Combine(item.Dir, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                    Zip1251.ExtractZipFile(zipData, dirName);
                    // Each unpacked .dat is added and opened in turn. OpenNewTab calls itself
                    // here, so a container found inside a container is unpacked as well.
                    string[] tmpFilesList = Directory.GetFiles(dirName, "*.dat", SearchOption.TopDirectoryOnly);
                    foreach (string tmpFile in tmpFilesList)
                    {
                        FileItem newItem = FileItem.CreateFromFilePath(tmpFile, this.files.Count + 1);
                        if (newItem != null)
                        {
                            this.AddFileToList(newItem);
                            this.OpenNewTab(newItem);
                        }
                    }
                    // The container itself is removed from the list and the grid is rebuilt. The
                    // unpacked files stay on disk in the new folder.
                    this.files.Remove(item);
                    this.UpdateFilter();
                    return;
                }
                XtraTabPage newTabPage = new XtraTabPage();
                if (treeList != null)
                {
                    newTabPage.Controls.Add(treeList);
                    // Name also serves as the tabItems key, so every handler that looks up a tab's
                    // file relies on it being the full path.
                    newTabPage.Name = item.FullPath;
                    newTabPage.PageVisible = true;
                    newTabPage.Text = item.FileName;
                    newTabPage.Tooltip = newTabPage.Text;
                    this.xtraTabControl1.TabPages.Add(newTabPage);
                    // Tag carries whatever object the loader put on the tree, and sbSave_Click
                    // reads it back from here.
                    newTabPage.Tag = treeList.Tag;
                    if (!this.tabItems.ContainsKey(newTabPage.Name))
                    {
                        this.tabItems.Add(newTabPage.Name, item);
                    }
                    this.xtraTabControl1.SelectedTabPage = newTabPage;
                    this.UpdateImportButton(newTabPage);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(@"При открытии файла произошла ошибка: " + exp);
            }
        }

        /// <summary>
        /// Import is enabled only on a page that has a tabItems entry and whose file is a menu,
        /// staff, sales, announcement or incentive file. Everything else, including the list tab
        /// and time sheets, leaves it disabled.
        /// </summary>
        private void UpdateImportButton(Control xtraTabPage)
        {
            this.sbImport.Enabled = false;
            if (this.tabItems.ContainsKey(xtraTabPage.Name))
            {
                FileItem fileItem = this.tabItems[xtraTabPage.Name];
                if (fileItem.FileType == FileType.MENU ||
                    fileItem.FileType == FileType.STAFF ||
                    fileItem.FileType == FileType.SALES ||
                    fileItem.FileType == FileType.ANNOUNCEMENT ||
                    fileItem.FileType == FileType.INCENTIVE)
                {
                    this.sbImport.Enabled = true;
                }
            }
        }

        #endregion ====

        #region ====  Save file  ========================

        /// <summary>
        /// Writes obj to dstFile as XML with the given crypter. When obj is null, it is first read
        /// from srcFile with XMLHelper.LoadXmlClass while the caller's global crypter is still
        /// active; unlike LoadData, this read tries no fallbacks. The crypter is then set globally
        /// and stays set, and sbSave_Click restores the previous one in its finally.
        /// </summary>
        private void SaveFile<T>(T obj, string srcFile, string dstFile, CrypterBase crypter)
        {
            if (obj == null)
            {
                obj = XMLHelper.LoadXmlClass<T>(srcFile);
            }
            XMLHelper.Crypter = crypter;
            XMLHelper.SaveXmlClass<T>(dstFile, obj);
        }

        #endregion ====

        #region ====  Load File Order  =================

        /// <summary>
        /// Label tables for EnumToString: each label's position is the numeric code stored in the
        /// file. For example, IncentiveType 2 shows as "2: За заказ", and a code of 7 shows as "7:
        /// ?".
        /// </summary>
        static string[] IncentiveTypes = new string[]
        {
            "Личные продажи",
            "Продажи по типу места приготовления",
            "За заказ",
            "Курьер заказа",
        };
        /// <summary>
        /// Labels for CalculationType codes 0 and 1.
        /// </summary>
        static string[] CalculationTypes = new string[]
        {
            "сумма",
            "% от суммы",
        };
        /// <summary>
        /// Labels for CompensationType codes 0 to 2.
        /// </summary>
        static string[] CompensationTypes = new string[]
        {
            "Фиксированная компенсация",
            "По выручке",
            "По количеству",
        };
        /// <summary>
        /// Labels for RevenueKPIType codes 0 and 1. LoadIncentive's node caption for this field
        /// spells out the same mapping.
        /// </summary>
        static string[] RevenueKPITypes = new string[]
        {
            "выручка в час",
            "% от всей выручки",
        };
        /// <summary>
        /// Labels for RevenueCalculationType codes 0 to 3.
        /// </summary>
        static string[] RevenueCalculationTypes = new string[]
        {
            "За период",
            "За кассовую смену",
            "За все время",
            "За месяц",
        };
        /// <summary>
        /// Labels for DistributionType codes 0 and 1.
        /// </summary>
        static string[] DistributionTypes = new string[]
        {
            "начислять каждому",
            "распределять между участниками",
        };
        /// <summary>
        /// Labels for SearchInfo codes 0 to 3.
        /// </summary>
        static string[] SearchInfos = new string[]
        {
            "Все меню",
            "Для группы",
            "Для категорий",
            "Для позиции",
        };

        /// <summary>
        /// Reads a staff file and lays it out as a tree: header fields first, then employees,
        /// departments and roles, each under a node that shows its count. Optional employee fields
        /// appear only when they are set, and a business date of DateTime.MinValue counts as
        /// absent. No object is stored in the tree's Tag, so saving a staff tab reads the file
        /// again.
        /// </summary>
        private static TreeListView LoadStaff(FileItem item)
        {
            Staff obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                return null;
            }
            // The tree gets the same size as the designer's page but is docked to fill, so the
            // fixed size matters only until the tab lays it out.
            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;


            // Nodes are added between BeginAdd and FinishAdd. AddNode returns the new node's id,
            // which is then passed as the parent for its children; the first call passes -1 for
            // the top node.
            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, @"Информация о сотрудниках", "");
            treeList.AddNode(nodeResto, @"Точка продаж", obj.pointOfSaleId);
            if (obj.businessDate > DateTime.MinValue)
            {
                treeList.AddNode(nodeResto, @"Бизнес дата", obj.businessDate.ToShortDateString());
            }
            if (obj.maximumAttendanceTime.HasValue)
            {
                treeList.AddNode(nodeResto, @"Максимальное время подтвержденной явки сотрудника", obj.maximumAttendanceTime.Value + " минут");
            }

            int nodeEmps = treeList.AddNode(nodeResto, @"Список сотрудников", "К-во: " + obj.employeeEnum.Count);
            foreach (EmployeeStaffInfo emp in obj.employeeEnum)
            {
                int node = treeList.AddNode(nodeEmps, @"Сотрудник", "id=" + emp.id);
                treeList.AddNode(node, @"id сотрудника", emp.id);

                if (!string.IsNullOrEmpty(emp.Card))
                {
                    treeList.AddNode(node, @"Номер карточки", emp.Card);
                }
                if (!string.IsNullOrEmpty(emp.firstName))
                {
                    treeList.AddNode(node, @"Имя", emp.firstName);
                }
                if (!string.IsNullOrEmpty(emp.lastName))
                {
                    treeList.AddNode(node, @"Фамилия", emp.lastName);
                }
                if (!string.IsNullOrEmpty(emp.middleName))
                {
                    treeList.AddNode(node, @"Очество", emp.middleName);
                }
                if (!string.IsNullOrEmpty(emp.blockReason))
                {
                    treeList.AddNode(node, @"Причина блокировки", emp.blockReason);
                }
                if (emp.birthday.HasValue)
                {
                    treeList.AddNode(node, @"День рождения", emp.birthday.Value.ToShortDateString());
                }
                if (emp.accessFrom.HasValue)
                {
                    treeList.AddNode(node, @"Дата авторизации", emp.accessFrom.Value.ToShortDateString());
                }
                if (emp.blockedFrom.HasValue)
                {
                    treeList.AddNode(node, @"Дата блокировки", emp.blockedFrom.Value.ToShortDateString());
                }
                if (emp.client.HasValue)
                {
                    treeList.AddNode(node, @"Клиент", emp.client.Value.ToString());
                }
                if (!string.IsNullOrEmpty(emp.company))
                {
                    treeList.AddNode(node, @"Компания", emp.company);
                }

                if (!string.IsNullOrEmpty(emp.department))
                {
                    // Department and role ids are turned into names by a linear search in the same
                    // file. An id with no match shows "?", so department "D7" missing from
                    // departmentEnum appears as "D7 (?)".
                    string departmentName = "?";
                    foreach (DepartmentInfo department in obj.departmentEnum)
                    {
                        if (department.id == emp.department)
                        {
                            departmentName = department.name;
                            break;
                        }
                    }
                    treeList.AddNode(node, @"Id подразделения", emp.department + " (" + departmentName + ")");
                }
                if (emp.role.HasValue)
                {
                    string roleName = "?";
                    foreach (RoleInfo role in obj.roleEnum)
                    {
                        if (role.id == emp.role.Value)
                        {
                            roleName = role.name;
                            break;
                        }
                    }
                    treeList.AddNode(node, @"Id роли", emp.role.Value + " (" + roleName + ")");
                }
            }
            int nodeDeps = treeList.AddNode(nodeResto, @"Список подразделений", "К-во: " + obj.departmentEnum.Count);
            foreach (DepartmentInfo department in obj.departmentEnum)
            {
                int node = treeList.AddNode(nodeDeps, @"Подразделение", "id=" + department.id);
                treeList.AddNode(node, @"Id", department.id.ToString());
                treeList.AddNode(node, @"Название", department.Name);
                if (department.timeCorrections != null)
                {
                    // Each correction adds three sibling nodes directly under the corrections
                    // node, so several corrections appear as a flat run of Role/To/From triples.
                    int nodeTimeCorrections = treeList.AddNode(node, @"Коррекции", "к-во=" + department.timeCorrections.Count);
                    foreach (TimeCorrectionInfo timeCorrection in department.timeCorrections)
                    {
                        treeList.AddNode(nodeTimeCorrections, @"Роль", "id=" + timeCorrection.roleId);
                        treeList.AddNode(nodeTimeCorrections, @"To", timeCorrection.to);
                        treeList.AddNode(nodeTimeCorrections, @"From", timeCorrection.from);
                    }
                }
            }
            // Roles show their own maximum attendance time when it is set, in minutes like the
            // header field.
            int nodeRoles = treeList.AddNode(nodeResto, @"Список ролей", "К-во: " + obj.roleEnum.Count);
            foreach (RoleInfo role in obj.roleEnum)
            {
                int node = treeList.AddNode(nodeRoles, @"Роль", "id=" + role.id);
                treeList.AddNode(node, @"Id", role.id.ToString());
                treeList.AddNode(node, @"Название", role.Name);
                if (role.maximumAttendanceTime.HasValue)
                {
                    treeList.AddNode(node, @"Максимальное время подтвержденной явки сотрудника", role.maximumAttendanceTime.Value + " минут");
                }
            }
            treeList.FinishAdd();
            return treeList;
        }

        /// <summary>
        /// Reads a menu file and builds its tree. If LoadData cannot read it as a Menu, the file is
        /// tried in the external menu format and converted; null is returned only when both
        /// attempts fail. The Menu object is stored in the tree's Tag so OpenNewTab can copy it to
        /// the tab for sbSave_Click.
        /// </summary>
        private static TreeListView LoadMenu(FileItem item)
        {
            iikoCoffeHouseInterface.Menu obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                // Fallback: the same file read in the external menu format.
                obj = getMenuFromExternal(item.FullPath);
                if (obj == null)
                {
                    return null;
                }
            }
            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;
            treeList.Tag = obj;


            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, "Информация о меню", "");
            treeList.AddNode(nodeResto, "Точка продаж", obj.pointOfSaleId);
            treeList.AddNode(nodeResto, "Номер Приказа", obj.priceListNumber);
            if (obj.dateFrom > DateTime.MinValue)
            {
                treeList.AddNode(nodeResto, "Начало действия меню", obj.dateFrom.ToShortDateString());
            }
            if (obj.isNotAccountVAT)
            {
                treeList.AddNode(nodeResto, "Работает ли заведение по ЕНВД", "Да");
            }
            else
            {
                treeList.AddNode(nodeResto, "Работает ли заведение по ЕНВД", "Нет");
            }
            int nodeNomenclature = treeList.AddNode(nodeResto, "Номенклатура меню", "");
            // When nomenclature is missing, its node stays empty, but the reference lists below
            // are still shown.
            if (obj.nomenclature != null)
            {
                int nodeMenuGroup = treeList.AddNode(nodeNomenclature, "Массив групп меню", "К-во: " + obj.nomenclature.menuGroupEnum.Count);
                foreach (MenuGroup menuGroup in obj.nomenclature.menuGroupEnum)
                {
                    int node = treeList.AddNode(nodeMenuGroup, "Группа меню", "id: " + menuGroup.menuGroupId + " (" + menuGroup.name + ")");
                    treeList.AddNode(node, "Имя", menuGroup.name);
                    treeList.AddNode(node, "Артикул", menuGroup.article);
                    treeList.AddNode(node, "id группы меню", menuGroup.menuGroupId.ToString());
                    if (menuGroup.parent.HasValue)
                    {
                        treeList.AddNode(node, "id родительской группы", menuGroup.Parent_Int32AsString);
                    }
                    if (menuGroup.fastCode.HasValue)
                    {
                        treeList.AddNode(node, "Код быстрого набора ", menuGroup.FastCode_Int32AsString);
                    }
                    // A deleted flag that is absent is shown as not deleted.
                    if (menuGroup.deleted.HasValue && menuGroup.deleted.Value)
                    {
                        treeList.AddNode(node, "Удален", "Да");
                    }
                    else
                    {
                        treeList.AddNode(node, "Удален", "Нет");
                    }
                    if (!string.IsNullOrEmpty(menuGroup.externalMappingId))
                    {
                        treeList.AddNode(node, "Внешний код", menuGroup.externalMappingId);
                    }

                    // When MappingConst returns no name for a type code, the raw number is kept
                    // with a placeholder name, for example "5 (неизвестно)".
                    string typeName = MappingConst.GetMenuItemTypeName(menuGroup.type);
                    if (string.IsNullOrEmpty(typeName))
                    {
                        typeName = "неизвестно";
                    }
                    treeList.AddNode(node, "Тип", menuGroup.type + " (" + typeName + ")");
                    if (menuGroup.Color != null)
                    {
                        treeList.AddNode(node, "Цвет", menuGroup.Color);
                    }
                    if (menuGroup.FontColor != null)
                    {
                        treeList.AddNode(node, "Цвет шрифта", menuGroup.FontColor);
                    }
                }
                int nodeItem = treeList.AddNode(nodeNomenclature, "Массив элементов меню", "К-во: " + obj.nomenclature.menuItemEnum.Count);
                foreach (iikoCoffeHouseInterface.MenuItem menuItem in obj.nomenclature.menuItemEnum)
                {
                    int node = treeList.AddNode(nodeItem, "Элемент меню", "id: " + menuItem.menuItemId + " (" + menuItem.name + ")");
                    treeList.AddNode(node, "Имя", menuItem.name);
                    treeList.AddNode(node, "Артикул", menuItem.article);

                    string typeName = MappingConst.GetMenuItemTypeName(menuItem.type);
                    if (string.IsNullOrEmpty(typeName))
                    {
                        typeName = "неизвестно";
                    }
                    treeList.AddNode(node, "Тип", menuItem.type + " (" + typeName + ")");
                    if (menuItem.group.HasValue)
                    {
                        treeList.AddNode(node, "id родительской группы", menuItem.Group_Int32AsString);
                    }
                    if (menuItem.fastCode.HasValue)
                    {
                        treeList.AddNode(node, "Код быстрого набора", menuItem.FastCode_Int32AsString);
                    }
                    treeList.AddNode(node, "Цена элемента меню", menuItem.Price_DecimalAsString);
                    treeList.AddNode(node, "Налог на добавленную стоимость", menuItem.ValueAddedTax_DecimalAsString);
                    treeList.AddNode(node, "id типа места приготовления", menuItem.CookingPlaceType_Int32AsString);
                    if (menuItem.dishOfDay)
                    {
                        treeList.AddNode(node, "Является ли блюдо Хитом", "Да");
                    }
                    else
                    {
                        treeList.AddNode(node, "Является ли блюдо Хитом", "Нет");
                    }
                    if (menuItem.flyerProgram)
                    {
                        treeList.AddNode(node, "Учувствует ли блюдо в флайерной программе", "Да");
                    }
                    else
                    {
                        treeList.AddNode(node, "Учувствует ли блюдо в флайерной программе", "Нет");
                    }
                    if (menuItem.deleted.HasValue && menuItem.deleted.Value)
                    {
                        treeList.AddNode(node, "Удален", "Да");
                    }
                    else
                    {
                        treeList.AddNode(node, "Удален", "Нет");
                    }
                    if (menuItem.category.HasValue)
                    {
                        treeList.AddNode(node, "Категория", menuItem.category.Value + "");
                    }
                    if (!string.IsNullOrEmpty(menuItem.externalMappingId))
                    {
                        treeList.AddNode(node, "Внешний код", menuItem.externalMappingId ?? "");
                    }
                    if (menuItem.printInCheque.HasValue)
                    {
                        treeList.AddNode(node, "Печатать на чеке", menuItem.printInCheque.Value ? "Да" : "Нет");
                    }
                    if (menuItem.printInPrecheque.HasValue)
                    {
                        treeList.AddNode(node, "Печатать на пречеке", menuItem.printInPrecheque.Value ? "Да" : "Нет");
                    }
                    if (menuItem.cookWithMainDish.HasValue)
                    {
                        treeList.AddNode(node, "Готовить с основным блюдом", menuItem.cookWithMainDish.Value ? "Да" : "Нет");
                    }
                    if (menuItem.modifierEnum != null && menuItem.modifierEnum.Count > 0)
                    {
                        int nodeModifiers = treeList.AddNode(node, "Список модификаторов", "К-во: " + menuItem.modifierEnum.Count);
                        foreach (Modifier modifier in menuItem.modifierEnum)
                        {
                            int nodeModifier = treeList.AddNode(nodeModifiers, "Модификатор", "id=" + modifier.modifierId);
                            treeList.AddNode(nodeModifier, "id", modifier.modifierId.ToString());
                            treeList.AddNode(nodeModifier, "Максимальное количество", modifier.MaxAmount_DecimalAsString);
                            treeList.AddNode(nodeModifier, "Минимальное количество", modifier.MinAmount_DecimalAsString);
                        }
                    }
                    if (menuItem.barcodes != null && menuItem.barcodes.Count > 0)
                    {
                        int nodeBarcodes = treeList.AddNode(node, "Список баркодов", "К-во: " + menuItem.barcodes.Count);
                        foreach (string barcode in menuItem.barcodes)
                        {
                            treeList.AddNode(nodeBarcodes, "Баркод", barcode);
                        }
                    }
                    if (menuItem.useBalanceForSell.HasValue)
                    {
                        treeList.AddNode(node, "Использовать весы при продаже", menuItem.useBalanceForSell.Value ? "Да" : "Нет");
                    }
                    if (menuItem.Color != null)
                    {
                        treeList.AddNode(node, "Цвет", menuItem.Color);
                    }
                    if (menuItem.FontColor != null)
                    {
                        treeList.AddNode(node, "Цвет шрифта", menuItem.FontColor);
                    }
                }
            }
            int nodeCookingPlaceType = treeList.AddNode(nodeResto, "Cправочник мест приготовления", "К-во: " + obj.cookingPlaceTypeEnum.Count);
            foreach (CookingPlace cookingPlace in obj.cookingPlaceTypeEnum)
            {
                int node = treeList.AddNode(nodeCookingPlaceType, "Место приготовления", "id=" + cookingPlace.id);
                treeList.AddNode(node, "id", cookingPlace.id.ToString());
                treeList.AddNode(node, "Название типа места приготовления ", cookingPlace.Name);
                if (cookingPlace.defaultCookingTimeSec.HasValue)
                {
                    treeList.AddNode(node, "Время приготовления", cookingPlace.defaultCookingTimeSec.ToString());
                }
            }
            int nodeCategory = treeList.AddNode(nodeResto, "Cправочник категорий", "К-во: " + obj.productCategoryEnum.Count);
            foreach (iikoCoffeHouseInterface.ProductCategory category in obj.productCategoryEnum)
            {
                int node = treeList.AddNode(nodeCategory, "Категория", "id=" + category.productCategoryId);
                treeList.AddNode(node, "id", category.productCategoryId + "");
                treeList.AddNode(node, "Название", category.Name);
                if (!string.IsNullOrEmpty(category.externalMappingId))
                {
                    treeList.AddNode(node, "Внешний код", category.externalMappingId);
                }
            }
            int nodePaymentType = treeList.AddNode(nodeResto, "Cправочник типов оплат", "К-во: " + obj.paymentTypeEnum.Count);
            foreach (iikoCoffeHouseInterface.PaymentType paymentType in obj.paymentTypeEnum)
            {
                int node = treeList.AddNode(nodePaymentType, "Тип оплаты", "id=" + paymentType.paymentTypeId);
                treeList.AddNode(node, "id", paymentType.paymentTypeId.ToString());
                treeList.AddNode(node, "Название типа оплаты", paymentType.name);
                // Payment group codes 1 to 7 get a name; any other code is shown with a
                // placeholder, for example "9 (неизвестно)".
                string groupName = "неизвестно";
                if (paymentType.paymentTypeGroup == 1)
                {
                    groupName = "Наличные";
                }
                else if (paymentType.paymentTypeGroup == 2)
                {
                    groupName = "Кредитные карты";
                }
                else if (paymentType.paymentTypeGroup == 3)
                {
                    groupName = "За счет компании";
                }
                else if (paymentType.paymentTypeGroup == 4)
                {
                    groupName = "В кредит";
                }
                else if (paymentType.paymentTypeGroup == 5)
                {
                    groupName = "Платежная система Плас-Тек";
                }
                else if (paymentType.paymentTypeGroup == 6)
                {
                    groupName = "Ваучер";
                }
                else if (paymentType.paymentTypeGroup == 7)
                {
                    groupName = "Платежная система iikoNet";
                }
                treeList.AddNode(node, "Группа типа оплаты", paymentType.paymentTypeGroup + " (" + groupName + ")");
                if (paymentType.employeeAuthorization.HasValue)
                {
                    treeList.AddNode(node, "Требуется ли авторизация сотрудника", paymentType.employeeAuthorization.Value ? "Да" : "Нет");
                }
                if (!string.IsNullOrEmpty(paymentType.VoucherNominal_DecimalAsString))
                {
                    treeList.AddNode(node, "Номинал", paymentType.VoucherNominal_DecimalAsString);
                }
                if (!string.IsNullOrEmpty(paymentType.IsFiscal_BooleanAsString))
                {
                    treeList.AddNode(node, "Является фискальным", paymentType.IsFiscal_BooleanAsString);
                }
                if (!string.IsNullOrEmpty(paymentType.SetExactPrice_BooleanAsString))
                {
                    treeList.AddNode(node, "Автоматически устанавливать точную сумму", paymentType.SetExactPrice_BooleanAsString);
                }

                if (paymentType.productsAndGroups != null && paymentType.productsAndGroups.Count > 0)
                {
                    int nodeProduct = treeList.AddNode(node, @"Список продуктов/групп", @"к-во=" + paymentType.productsAndGroups.Count);
                    foreach (int id in paymentType.productsAndGroups)
                    {
                        treeList.AddNode(nodeProduct, @"код", id.ToString());
                    }
                }
                if (paymentType.compatibleCategories != null && paymentType.compatibleCategories.Count > 0)
                {
                    int nodeCategories = treeList.AddNode(node, @"список продуктовых категорий", @"к-во=" + paymentType.compatibleCategories.Count);
                    foreach (int id in paymentType.compatibleCategories)
                    {
                        treeList.AddNode(nodeCategories, @"код", id.ToString());
                    }
                }
            }
            int nodeRemovalType = treeList.AddNode(nodeResto, @"Cправочник причины удаления", "К-во: " + obj.removalTypeEnum.Count);
            foreach (iikoCoffeHouseInterface.RemovalType removalType in obj.removalTypeEnum)
            {
                int node = treeList.AddNode(nodeRemovalType, @"Причина удаления", @"id=" + removalType.removalTypeId);
                treeList.AddNode(node, @"id", removalType.removalTypeId.ToString());
                treeList.AddNode(node, @"Название типа оплаты", removalType.name);

                // Removal types 0 and 1 get a label; other values are shown as the bare number.
                if (removalType.type == 0)
                {
                    treeList.AddNode(node, "Тип причины удаления", @"0 - обычный");
                }
                else if (removalType.type == 1)
                {
                    treeList.AddNode(node, "Тип причины удаления", @"1 - флаер");
                }
                else
                {
                    treeList.AddNode(node, "Тип причины удаления", removalType.type + "");
                }

                if (removalType.IsWriteOff)
                {
                    treeList.AddNode(node, @"Необходимо ли списывать удаленное блюдо со склада", @"Да");
                }
                else
                {
                    treeList.AddNode(node, @"Необходимо ли списывать удаленное блюдо со склада", @"Нет");
                }
            }
            int nodeFastMenu = treeList.AddNode(nodeResto, "Cправочник элементов быстрого меню", "К-во: " + obj.fastMenuItemEnum.Count);
            foreach (FastMenuPage fastMenuPage in obj.fastMenuItemEnum)
            {
                int node = treeList.AddNode(nodeFastMenu, "Страница быстрого меню", "Имя=" + fastMenuPage.name);
                treeList.AddNode(node, "Имя", fastMenuPage.name);
                int nodeCellRoot = treeList.AddNode(node, "Список ячеек быстрого меню", "К-во: " + fastMenuPage.fastMenuCell.Count);
                // Each fast-menu cell holds an id as text. The id is looked up first among menu
                // group ids and, only if no group matched, among menu item ids. The loops do not
                // stop early, so within each search the last match wins. Example: cell "12" with
                // group 12 named Drinks shows "12 (Drinks)", a cell that matches nothing shows "12
                // (?)", and an empty cell is shown as it is, with no name.
                for (int i = 0; i < fastMenuPage.fastMenuCell.Count; i++)
                {
                    string cellName = "?";
                    if (obj.nomenclature != null && obj.nomenclature.menuGroupEnum != null)
                    {
                        foreach (MenuGroup menuGroup in obj.nomenclature.menuGroupEnum)
                        {
                            if (menuGroup.menuGroupId.ToString() == fastMenuPage.fastMenuCell[i])
                            {
                                cellName = menuGroup.name;
                            }
                        }
                    }
                    if (cellName == "?" && obj.nomenclature != null && obj.nomenclature.menuItemEnum != null)
                    {
                        foreach (iikoCoffeHouseInterface.MenuItem menuItem in obj.nomenclature.menuItemEnum)
                        {
                            if (menuItem.menuItemId.ToString() == fastMenuPage.fastMenuCell[i])
                            {
                                cellName = menuItem.name;
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(fastMenuPage.fastMenuCell[i]))
                    {
                        treeList.AddNode(nodeCellRoot, "Ячейка " + (i + 1), fastMenuPage.fastMenuCell[i]);
                    }
                    else
                    {
                        treeList.AddNode(nodeCellRoot, "Ячейка " + (i + 1), fastMenuPage.fastMenuCell[i] + " (" + cellName + ")");
                    }
                }
            }
            // Nullable flags are shown as Да or Нет, or as the text "null" when absent.
            treeList.AddNode(nodeResto, "Мержить скидки", obj.skipDiscountInfo.HasValue ? (obj.skipDiscountInfo.Value ? "Да" : "Нет") : "null");
            if (obj.discountInfo != null)
            {
                int nodeDiscounts = treeList.AddNode(nodeResto, "Скидки", "");
                if (obj.discountInfo.discountPeriods != null && obj.discountInfo.discountPeriods.Count > 0)
                {
                    int nodePeriodsDiscount = treeList.AddNode(nodeDiscounts, "Периоды скидок", "К-во: " + obj.discountInfo.discountPeriods.Count);
                    foreach (iikoCoffeHouseInterface.DiscountPeriod period in obj.discountInfo.discountPeriods)
                    {
                        int pnode = treeList.AddNode(nodePeriodsDiscount, "Период", "Название: " + period.name);
                        treeList.AddNode(pnode, "Код", period.discountPeriodId == null ? "" : period.discountPeriodId);
                        treeList.AddNode(pnode, "Название", period.name == null ? "" : period.name);
                        int nodePeriodRoot = treeList.AddNode(pnode, "Периоды", "К-во: " + period.GetPeriodsCount());
                        // The start and end lists are paired by index up to GetPeriodsCount, so
                        // entry i reads "C start[i] по end[i]".
                        if (period.GetPeriodsCount() > 0)
                        {
                            for (int i = 0; i < period.GetPeriodsCount(); i++)
                            {
                                treeList.AddNode(nodePeriodRoot, "Период", @"C " + period.periodStarts[i] + @" по " + period.periodEnds[i]);
                            }
                        }
                        // A missing days list means the discount applies on every day. Otherwise
                        // each number is an index into WeekDays.VALUES, which supplies the
                        // localized day name.
                        if (period.daysOfWeek == null)
                        {
                            treeList.AddNode(pnode, @"Действие скидки", @"Все дни недели");
                        }
                        else
                        {
                            int pnodeDay = treeList.AddNode(pnode, @"Действие скидки", "Дней: " + period.daysOfWeek.Count);
                            foreach (int day in period.daysOfWeek)
                            {
                                treeList.AddNode(pnodeDay, WeekDays.VALUES[day].GetLocalName(), "");
                            }
                        }
                    }
                }
                treeList.AddNode(nodeDiscounts, "Мержить скидочные карты", obj.discountInfo.skipDiscountDiscountCards.HasValue ? (obj.discountInfo.skipDiscountDiscountCards.Value ? "Да" : "Нет") : "null");
                if (obj.discountInfo.discounts != null && obj.discountInfo.discounts.Count > 0)
                {
                    int nodeDiscountsRoot = treeList.AddNode(nodeDiscounts, "Скидки", "К-во: " + obj.discountInfo.discounts.Count);
                    foreach (Discount discount in obj.discountInfo.discounts)
                    {
                        int dnode = treeList.AddNode(nodeDiscountsRoot, @"Скидка", @"Код: " + discount.discountId);

                        treeList.AddNode(dnode, "Код", discount.discountId == null ? "" : discount.discountId);
                        treeList.AddNode(dnode, "Название", discount.name == null ? "" : discount.name);
                        if (!string.IsNullOrEmpty(discount.checkName))
                        {
                            treeList.AddNode(dnode, "Имя в чеке", discount.checkName == null ? "" : discount.checkName);
                        }
                        treeList.AddNode(dnode, "Удален", discount.deleted ? "Да" : "Нет");
                        treeList.AddNode(dnode, "Процент скидки на заказ", discount.DiscountValue_DecimalAsString == null ? "" : discount.DiscountValue_DecimalAsString);
                        if (!string.IsNullOrEmpty(discount.discountPeriodId))
                        {
                            treeList.AddNode(dnode, "Период в течение дня", discount.discountPeriodId == null ? "" : discount.discountPeriodId);
                        }
                        if (!string.IsNullOrEmpty(discount.Mask))
                        {
                            treeList.AddNode(dnode, "Маска", discount.Mask == null ? "" : discount.Mask);
                        }
                        treeList.AddNode(dnode, "Тип", discount.type + "");
                        if (discount.isManual.HasValue)
                        {
                            treeList.AddNode(dnode, "Можно применить вручную", discount.isManual.Value ? "Да" : "Нет");
                        }
                        if (discount.isCard.HasValue)
                        {
                            treeList.AddNode(dnode, "Можно применить по карте", discount.isCard.Value ? "Да" : "Нет");
                        }
                        if (discount.isAutomatic.HasValue)
                        {
                            treeList.AddNode(dnode, "Устанавливается автоматически", discount.isAutomatic.Value ? "Да" : "Нет");
                        }
                        if (discount.canBeAppliedSelectively.HasValue)
                        {
                            treeList.AddNode(dnode, "Допускает ли скидка выборочное применение к отдельным блюдам", discount.canBeAppliedSelectively.Value ? "Да" : "Нет");
                        }
                        // The minimum order sum is shown as empty when it is absent.
                        treeList.AddNode(dnode, "Минимальная сумма заказа, необходимая для применения скидки", discount.minOrderSum.HasValue ? discount.minOrderSum.ToString() : string.Empty);
                        if (discount.discountCards != null && discount.discountCards.Count > 0)
                        {
                            int nodeDiscountCards = treeList.AddNode(dnode, "Скидочные карты", "К-во: " + discount.discountCards.Count);
                            foreach (DiscountCard card in discount.discountCards)
                            {
                                int node = treeList.AddNode(nodeDiscountCards, @"Скидочные карта", "Номер: " + card.cardNumber);
                                treeList.AddNode(node, "Номер", card.cardNumber);
                                if (!string.IsNullOrEmpty(card.cardOwner))
                                {
                                    treeList.AddNode(node, "Владелец", card.cardOwner);
                                }
                            }
                        }
                        treeList.AddNode(dnode, "Тип привязоки по категориям", discount.isCategorisedDiscount + "");
                        if (discount.productCategories != null && discount.productCategories.Count > 0)
                        {
                            int pnode = treeList.AddNode(dnode, "Категории", "К-во: " + discount.productCategories.Count);
                            foreach (int i in discount.productCategories)
                            {
                                treeList.AddNode(pnode, "Категория", i + "");
                            }
                        }
                        if (discount.categoryDiscountValues != null && discount.categoryDiscountValues.Count > 0)
                        {
                            int pnode = treeList.AddNode(dnode, "Скидки в категориях", "К-во: " + discount.categoryDiscountValues.Count);
                            foreach (decimal i in discount.categoryDiscountValues)
                            {
                                treeList.AddNode(pnode, "Скидка", i + "");
                            }
                        }
                    }
                }
            }
            // Each constraint is shown on one line as paymentTypeId-discountId=unbound flag and
            // numbered from 1. For example, payment type 3, discount D1 and unbound true give
            // "3-D1=да".
            treeList.AddNode(nodeResto, @"Импорт ораничений на типы оплат/скидки", obj.paymentDiscountConstraintType + "");
            if (obj.paymentDiscountConstraints != null && obj.paymentDiscountConstraints.Count > 0)
            {
                int nodePaymentDiscount = treeList.AddNode(nodeResto, @"Массив ораничений на типы оплат/скидки", @"к-во: " + obj.paymentDiscountConstraints.Count);
                int iPaymentDiscount = 1;
                foreach (PaymentTypeDiscountConstraint constraint in obj.paymentDiscountConstraints)
                {
                    treeList.AddNode(nodePaymentDiscount, "Ораничение (PT-DS=несовместим) " + (iPaymentDiscount++), constraint.paymentTypeId + @"-" + constraint.discountId + @"=" + (constraint.unbound ? @"да" : @"нет"));
                }
            }

            treeList.FinishAdd();
            return treeList;
        }

        /// <summary>
        /// Imports one sales file: it finds the department whose DepartmentId matches the point of
        /// sale, converts the sales into external cafe sessions and sends them synchronously.
        /// IsDeepEntity is switched on process-wide before the entity query and is not switched
        /// back here. If no department matches, the user can continue without one or stop; stopping
        /// throws, and DoSyncAction shows that as an error.
        /// </summary>
        private static void ImportSales(string pointOfSalesId, Sales sales)
        {
            NonCacheEntityManager.IsDeepEntity = true;

            Department department = null;
            foreach (var d in EntityManager.INSTANCE.GetAllNotDeleted<Department>())
            {
                // String.Compare with two arguments is culture-sensitive and case-sensitive, so
                // ids that differ only in letter case do not match.
                if (String.Compare(d.DepartmentId, pointOfSalesId) == 0)
                {
                    department = d;
                    break;
                }
            }
            if (department == null)
            {
                if (GuiUtil.ShowYesNoMessageBox(null, @"Не найдено подразделение. Продолжть?", @"Предупреждение") != DialogResult.Yes)
                {
                    throw new RestoException("The specified department cannot be found.");
                }
            }
            List<ExternalCafeSession> list = iikoCoffeHouseIntegration.iikoCoffeHouseIntegration.ImportSalesFromKUT(sales, department);
            TransferServiceClientFactory.ImportService.ImportExternalSalesData(list, false).CallSync();
        }

        /// <summary>
        /// Reads a file by trying up to three crypters in turn: the current global one, then
        /// NoneCrypter, then none at all. This lets one viewer open encrypted and plain files
        /// alike. The global XMLHelper.Crypter is saved first and put back after the read, so
        /// callers see it unchanged.
        /// </summary>
        private static bool LoadData<T>(string fileName, out T value)
        {
            var savedCrypter = XMLHelper.Crypter;
            bool result = false;
            try
            {
                // The first try uses the crypter that is global on entry.
                value = iLoader.LoadFile<T>(fileName);
                result = true;
            }
            catch (Exception)
            {
                try
                {
                    // The second try swaps in NoneCrypter.
                    XMLHelper.Crypter = new NoneCrypter();
                    value = iLoader.LoadFile<T>(fileName);
                    result = true;
                }
                catch (Exception)
                {
                    // As a last resort the read is retried with no crypter set. If this attempt
                    // also fails, the file is not of this kind: false is returned, and the caller
                    // opens no tab (LoadMenu tries the external menu form first).
                    try
                    {
                        XMLHelper.Crypter = null;
                        value = iLoader.LoadFile<T>(fileName);
                        result = true;
                    }
                    catch (Exception)
                    {
                        // Every path of a method with an out parameter must assign it, so the
                        // failed case stores the default value, which is null for the reference
                        // types used here.
                        value = default(T);
                    }
                }
            }
            // From here on the global crypter is again the one that was active on entry.
            XMLHelper.Crypter = savedCrypter;
            return result;
        }

		/// <summary>
		/// Fallback reader for menus in the external format: it deserializes an ExternalMenu from
		/// the file and converts it with the default sort mode. Adapter.Convert gets a fresh entity
		/// provider factory for the call. In the finally the factory is set to null, whatever it
		/// held before. Any exception, including a missing file, makes the method return null.
		/// </summary>
		private static iikoCoffeHouseInterface.Menu getMenuFromExternal( string fileName)
		{
			EntityManager.EntitiesProviderFactory = new NonCacheEntitiesProviderFactory(true);
			try
			{
				using (var fileStream = new FileStream(fileName, FileMode.Open))
				{
					return Adapter.Convert(Serializer.Deserialize<ExternalMenu>(fileStream, false), MenuSortMode.DEFAULT);
				}
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				EntityManager.EntitiesProviderFactory = null;
			}
		}

        /// <summary>
        /// Adds one person node whose value is the first, last and middle names joined by spaces,
        /// with the separate name fields, the birthday and the personnel code beneath it.
        /// </summary>
        private static void AddUser(TreeListView treeList, int rootId, iikoCoffeHouseInterface.UserFIOB user, string name)
        {
            int node = treeList.AddNode(rootId, name, string.Format(@"{0} {1} {2}", user.firstName, user.lastName, user.middleName));
            treeList.AddNode(node, @"Имя", user.firstName);
            treeList.AddNode(node, @"Фамилия", user.lastName);
            treeList.AddNode(node, @"Очество", user.middleName);
            treeList.AddNode(node, @"Дата рождения", user.BirthdayXml);
            treeList.AddNode(node, @"Табельный номер", user.code);
        }

        /// <summary>
        /// Reads a sales file and builds a tree of cash sessions, orders, dishes, payments and VAT
        /// lines, then adds a totals section for the whole file. Sessions, orders, dishes,
        /// payments, taxes and cash moves are walked with GetFirst/GetNext pairs on their owning
        /// object, so each loop has to start with its GetFirst call. The count nodes read the list
        /// sizes directly instead and treat a null list as 0.
        /// </summary>
        private static TreeListView LoadSales(FileItem item)
        {
            Sales obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                return null;
            }
            // Totals for the whole file: payments and refunds by payment type id, dish sums split
            // into sold and removed, and three VAT sums keyed by rate.
            Dictionary<int, decimal> payments = new Dictionary<int, decimal>();
            Dictionary<int, decimal> refundPayments = new Dictionary<int, decimal>();
            decimal dishesSum = 0;
            decimal dishesRemovalSum = 0;
            Dictionary<decimal, decimal> taxNetSum = new Dictionary<decimal, decimal>();
            Dictionary<decimal, decimal> taxSum = new Dictionary<decimal, decimal>();
            Dictionary<decimal, decimal> taxWithNet = new Dictionary<decimal, decimal>();

            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;


            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, @"Информация о продажах", "");
            treeList.AddNode(nodeResto, @"Точка продаж", obj.PointOfSaleId);
            treeList.AddNode(nodeResto, @"Номер бизнес-дня", obj.BusinessDayNumber + "");
            if (obj.businessDate > DateTime.MinValue)
            {
                treeList.AddNode(nodeResto, @"Дата бизнес дня", obj.BusinessDate.ToShortDateString());
            }
            treeList.AddNode(nodeResto, @"Время открытия бизнес дня", obj.BusinessDateTimeOpen + "");
            treeList.AddNode(nodeResto, @"Время закрытия бизнес дня", obj.BusinessDateTimeClose + "");
            treeList.AddNode(nodeResto, @"id менеджера, открывшего бизнес день", obj.BusinessDateOpenManagerId == null ? "" : obj.BusinessDateOpenManagerId);
            treeList.AddNode(nodeResto, @"id менеджера, закрывшего бизнес день", obj.BusinessDateCloseManagerId == null ? "" : obj.BusinessDateCloseManagerId);

            int nodeCashSessions = treeList.AddNode(nodeResto, @"Список кассовых смен", @"К-во: " + (obj.cashSession == null ? 0 : obj.cashSession.Count));
            CashSession cashSession = obj.GetFirstCashSession();
            while (cashSession != null)
            {
                int nodeCashSession = treeList.AddNode(nodeCashSessions, @"Кассовая смена", @"Номер кассовой смены: " + cashSession.CashRegisterSessionId);
                treeList.AddNode(nodeCashSession, @"Номер кассы", @"" + cashSession.CashRegisterNumber);
                treeList.AddNode(nodeCashSession, @"Серийный номер кассы", cashSession.CashRegisterId ?? "");
                treeList.AddNode(nodeCashSession, @"Фискальный номер смены", cashSession.CashRegisterSessionId + "");
                treeList.AddNode(nodeCashSession, @"Номер смены в iikoRMS", @"" + cashSession.CashSessionId);
                treeList.AddNode(nodeCashSession, @"Дата открытия кассовой смены", cashSession.CashRegisterSessionDateTimeOpen + "");
                treeList.AddNode(nodeCashSession, @"Дата закрытия кассовой смены", cashSession.CashRegisterSessionDateTimeClose + "");
                treeList.AddNode(nodeCashSession, @"id кассира, открывшего кассовую смену ", cashSession.CashierIdSessionOpen == null ? "" : cashSession.CashierIdSessionOpen);
                treeList.AddNode(nodeCashSession, @"id кассира, закрывшего кассовую смену", cashSession.CashierIdSessionClose == null ? "" : cashSession.CashierIdSessionClose);

                int nodeOrders = treeList.AddNode(nodeCashSession, @"Список заказов", @"К-во: " + (cashSession.order == null ? 0 : cashSession.order.Count));
                Order order = cashSession.GetFirstOrder();
                while (order != null)
                {
                    Payment paymentRoot = order.GetFirstPayment();
                    string orderStr = "Номер заказа: " + order.OrderId;
                    // An order is marked as returned when its first payment has refund set to
                    // true. Later payments are not checked for this label.
                    if (paymentRoot != null && paymentRoot.refund.HasValue && paymentRoot.refund.Value)
                    {
                        orderStr += " (возвращен)";
                    }
                    int nodeOrder = treeList.AddNode(nodeOrders, @"Заказ", orderStr);
                    treeList.AddNode(nodeOrder, @"Номер заказа", order.OrderId + "");
                    treeList.AddNode(nodeOrder, @"Время открытия заказа", order.OrderOpenDateTime + "");
                    treeList.AddNode(nodeOrder, @"Время закрытия заказа", order.OrderCloseDateTime + "");
                    treeList.AddNode(nodeOrder, @"id стола, на который был сделан заказ", order.TableId == null ? "" : order.TableId);
                    treeList.AddNode(nodeOrder, @"id официанта, принявшего заказ", order.WaiterId == null ? "" : order.WaiterId);
                    treeList.AddNode(nodeOrder, @"id кассира, который пробил заказ", order.CashierId == null ? "" : order.CashierId);

                    if (!string.IsNullOrEmpty(order.restaurantSectionName))
                    {
                        treeList.AddNode(nodeOrder, @"Зал", order.restaurantSectionName);
                    }
                    if (order.waiter != null)
                    {
                        AddUser(treeList, nodeOrder, order.waiter, "Официант");
                    }
                    if (order.cashier != null)
                    {
                        AddUser(treeList, nodeOrder, order.cashier, "Кассир");
                    }

                    int nodeDishRoot = treeList.AddNode(nodeOrder, @"Список блюд в заказе", @"К-во: " + (order.dish == null ? 0 : order.dish.Count));
                    Dish dish = order.GetFirstDish();
                    while (dish != null)
                    {
                        // Dishes with a removal id count as removed and all others as sold, both
                        // at realPrice. For example, dishes at 100 and 50 where the second has a
                        // removal id give sold 100 and removed 50.
                        if (!string.IsNullOrEmpty(dish.RemovalId_Int32AsString))
                        {
                            dishesRemovalSum += dish.realPrice;
                        }
                        else
                        {
                            dishesSum += dish.realPrice;
                        }

                        int nodeDish = treeList.AddNode(nodeDishRoot, @"Блюдо", @"id: " + dish.DishId);
                        treeList.AddNode(nodeDish, @"id блюда", @"" + dish.DishId);
                        treeList.AddNode(nodeDish, @"Количество блюда", @"" + dish.Amount);
                        treeList.AddNode(nodeDish, @"Цена блюда за порцию", dish.Price + "");
                        treeList.AddNode(nodeDish, @"Суммарная стоимость", dish.PriceSum + "");
                        treeList.AddNode(nodeDish, @"Суммарная стоимость со скидкой", dish.RealPrice + "");
                        if (!string.IsNullOrEmpty(dish.RemovalId_Int32AsString))
                        {
                            treeList.AddNode(nodeDish, @"id причины удаления", dish.RemovalId_Int32AsString);
                        }
                        if (!string.IsNullOrEmpty(dish.ValueAddedTax_DecimalAsString))
                        {
                            treeList.AddNode(nodeDish, @"НДС", dish.ValueAddedTax_DecimalAsString);
                        }
                        if (!string.IsNullOrEmpty(dish.NdsNet_DecimalAsString))
                        {
                            treeList.AddNode(nodeDish, @"Сумма выручки по ставке НДС", dish.NdsNet_DecimalAsString);
                        }
                        if (!string.IsNullOrEmpty(dish.NdsSum_DecimalAsString))
                        {
                            treeList.AddNode(nodeDish, @"Сумма НДС", dish.NdsSum_DecimalAsString);
                        }
                        if (!string.IsNullOrEmpty(dish.NdsSumFiscal_DecimalAsString))
                        {
                            treeList.AddNode(nodeDish, @"Фискальная Сумма НДС", dish.NdsSumFiscal_DecimalAsString);
                        }

                        if (!string.IsNullOrEmpty(dish.productAccountingCategory))
                        {
                            treeList.AddNode(nodeDish, @"Бугалтерская группа учета", dish.productAccountingCategory);
                        }
                        if (!string.IsNullOrEmpty(dish.cookingPlaceTypeName))
                        {
                            treeList.AddNode(nodeDish, @"Место приготовления", dish.cookingPlaceTypeName);
                        }
                        if (dish.soldWithDishId.HasValue)
                        {
                            treeList.AddNode(nodeDish, @"Продано с блюдом", dish.soldWithDishId.ToString());
                        }
                        if (!string.IsNullOrEmpty(dish.article))
                        {
                            treeList.AddNode(nodeDish, @"артикул", dish.article);
                        }
                        if (!string.IsNullOrEmpty(dish.productName))
                        {
                            treeList.AddNode(nodeDish, @"Название продукта", dish.productName);
                        }
                        dish = order.GetNextDish();
                    }
                    int nodePaymentsRoot = treeList.AddNode(nodeOrder, @"Список оплат заказа", @"К-во: " + (order.payment == null ? 0 : order.payment.Count));
                    Payment payment = order.GetFirstPayment();
                    while (payment != null)
                    {
                        // A payment counts as a refund only when IsRefund_BooleanAsString equals
                        // "true" in any letter case. Anything else, including an empty value,
                        // counts as a payment. Sums add up per type id: payments of type 1 for 300
                        // and 200 total 500 under type 1.
                        if (!string.IsNullOrEmpty(payment.IsRefund_BooleanAsString) && payment.IsRefund_BooleanAsString.ToLower() == "true")
                        {
                            if (!refundPayments.ContainsKey(payment.PaymentTypeId))
                            {
                                refundPayments.Add(payment.PaymentTypeId, 0);
                            }
                            refundPayments[payment.PaymentTypeId] += payment.sum;
                        }
                        else
                        {
                            if (!payments.ContainsKey(payment.PaymentTypeId))
                            {
                                payments.Add(payment.PaymentTypeId, 0);
                            }
                            payments[payment.PaymentTypeId] += payment.sum;
                        }

                        int node = treeList.AddNode(nodePaymentsRoot, @"Оплата", @"id: " + payment.PaymentTypeId);
                        treeList.AddNode(node, @"id типа оплат из справочника типов оплат", "" + payment.PaymentTypeId);
                        treeList.AddNode(node, @"Сумма оплаты", "" + payment.Sum);
                        if (!string.IsNullOrEmpty(payment.IsRefund_BooleanAsString))
                        {
                            treeList.AddNode(node, @"Возвращен ли платеж", payment.IsRefund_BooleanAsString ?? "");
                        }
                        // Each filled-in detail gets its own child node, so one payment may show
                        // several of them.
                        if (payment.PaymentInfo != null)
                        {
                            if (!string.IsNullOrEmpty(payment.paymentInfo.Reason))
                            {
                                int paymentInfoNode = treeList.AddNode(node, @"Оплаты за счет заведения", @"Причина: " + payment.paymentInfo.Reason);
                                treeList.AddNode(paymentInfoNode, @"Причина оплаты за счет заведения", payment.paymentInfo.Reason ?? "");
                            }
                            if (!string.IsNullOrEmpty(payment.paymentInfo.CounterpartId))
                            {
                                int paymentInfoNode = treeList.AddNode(node, @"Оплата в кредит", @"id контрагента: " + payment.paymentInfo.CounterpartId);
                                treeList.AddNode(paymentInfoNode, @"id контрагента", payment.paymentInfo.CounterpartId ?? "");
                            }
                            if (!string.IsNullOrEmpty(payment.paymentInfo.CreditCardName))
                            {
                                int paymentInfoNode = treeList.AddNode(node, @"Оплата кредитной картой", @"Имя карты: " + payment.paymentInfo.CreditCardName);
                                treeList.AddNode(paymentInfoNode, @"Имя кредитной карты", payment.paymentInfo.CreditCardName ?? "");
                            }
                            if (payment.paymentInfo.voucherAmount > 0)
                            {
                                int paymentInfoNode = treeList.AddNode(node, @"Оплата ваучером", $@"Количеcтво - {payment.paymentInfo.voucherAmount}, номинал - {payment.paymentInfo.voucherNominal}");
                                treeList.AddNode(paymentInfoNode, @"Количество ваучеров", payment.paymentInfo.voucherAmount.ToString());
                                treeList.AddNode(paymentInfoNode, @"Номинал ваучера", payment.paymentInfo.voucherNominal.ToString());
                            }
                        }
                        payment = order.GetNextPayment();
                    }
                    int nodeTaxRoot = treeList.AddNode(nodeOrder, @"Выручка по заказу, но в разрезе ставок НДС", @"К-во: " + (order.taxes == null ? 0 : order.taxes.Count));
                    iikoCoffeHouseInterface.TaxInfo tax = order.GetFirstTaxInfo();
                    while (tax != null)
                    {
                        // The three VAT dictionaries are keyed by rate. For example, two orders
                        // with rate value 20 and ndsSum 10 and 5 give taxSum[20] = 15.
                        if (!taxNetSum.ContainsKey(tax.vat))
                        {
                            taxNetSum.Add(tax.vat, 0);
                        }
                        taxNetSum[tax.vat] += tax.ndsNet;

                        if (!taxSum.ContainsKey(tax.vat))
                        {
                            taxSum.Add(tax.vat, 0);
                        }
                        taxSum[tax.vat] += tax.ndsSum;

                        if (!taxWithNet.ContainsKey(tax.vat))
                        {
                            taxWithNet.Add(tax.vat, 0);
                        }
                        taxWithNet[tax.vat] += tax.withNds;

                        int node = treeList.AddNode(nodeTaxRoot, @"Информация об НДС заказа", @"НДС: " + tax.vat);
                        treeList.AddNode(node, @"НДС", "" + tax.vat);
                        treeList.AddNode(node, @"Сумма выручки по ставке НДС", "" + tax.ndsNet);
                        treeList.AddNode(node, @"Сумма НДС", "" + tax.ndsSum);
                        treeList.AddNode(node, @"С НДС", "" + tax.withNds);
                        tax = order.GetNextTaxInfo();
                    }
                    if (order.discounts != null && order.discounts.Count > 0)
                    {
                        int discountRoot = treeList.AddNode(nodeOrder, @"Скидки на заказ", @"К-во: " + order.discounts.Count);
                        // Discount fields are added as siblings directly under discountRoot, so
                        // each discount appears as a run of five or six nodes rather than as its
                        // own subtree.
                        foreach (OrderDiscount d in order.discounts)
                        {
                            treeList.AddNode(discountRoot, @"Скидка", @"на сумму: " + d.discountSum);
                            treeList.AddNode(discountRoot, @"Код скидки", d.discountId);
                            treeList.AddNode(discountRoot, @"Процент скидки", d.DiscountValue_DecimalAsString);
                            treeList.AddNode(discountRoot, @"Сумма скидки", d.DiscountSum_DecimalAsString);
                            treeList.AddNode(discountRoot, @"Номер скидочной карты", d.cardNumber);
                            if (d.discountType.HasValue)
                            {
                                treeList.AddNode(discountRoot, @"Тип скидки", d.discountType.Value.ToString());
                            }
                        }
                    }
                    order = cashSession.GetNextOrder();
                }
                // Pay-ins and pay-outs share the payInOut variable but use separate cursor pairs
                // on the cash session.
                int nodeInputCash = treeList.AddNode(nodeCashSession, @"Cписок внесений денег в кассу", "К-во: " + (cashSession.payIn == null ? 0 : cashSession.payIn.Count));
                PayInOut payInOut = cashSession.GetFirstPayIns();
                while (payInOut != null)
                {
                    int node = treeList.AddNode(nodeInputCash, @"Внесение денег в кассу", "Сумма: " + payInOut.sum);
                    treeList.AddNode(node, @"Сумма внесения", "" + payInOut.sum);
                    treeList.AddNode(node, @"Дата внесения", "" + payInOut.payDateTime);
                    payInOut = cashSession.GetNextPayIns();
                }
                int nodeOutputCash = treeList.AddNode(nodeCashSession, @"Cписок изьятий денег из кассы", "К-во: " + (cashSession.payOut == null ? 0 : cashSession.payOut.Count));
                payInOut = cashSession.GetFirstPayOuts();
                while (payInOut != null)
                {
                    int node = treeList.AddNode(nodeOutputCash, @"Изьятие денег из кассы", "Сумма: " + payInOut.Sum);
                    treeList.AddNode(node, @"Сумма изьятия", "" + payInOut.Sum);
                    treeList.AddNode(node, @"Дата изьятия", "" + payInOut.PayDateTime);
                    payInOut = cashSession.GetNextPayOuts();
                }
                cashSession = obj.GetNextCashSession();
            }

            // Separator node; the file-wide totals are listed beneath it.
            int nodeTotal = treeList.AddNode(nodeResto, @"----------------", "-----------");

            // Each total is the sum of the per-key values and is shown above its breakdown.
            // totalPaymentsSum and totalTaxNetSum are reset to 0 and reused for each following
            // section.
            decimal totalPaymentsSum = 0;
            foreach (KeyValuePair<int, decimal> i in payments)
            {
                totalPaymentsSum += i.Value;
            }
            int nodePayments = treeList.AddNode(nodeTotal, @"Оплаты", @"Всего: " + totalPaymentsSum);
            foreach (KeyValuePair<int, decimal> i in payments)
            {
                treeList.AddNode(nodePayments, @"Тип: " + i.Key, @"Сумма: " + i.Value);
            }
            totalPaymentsSum = 0;
            foreach (KeyValuePair<int, decimal> i in refundPayments)
            {
                totalPaymentsSum += i.Value;
            }
            int nodeRefundPayments = treeList.AddNode(nodeTotal, @"Возвраты", @"Всего: " + totalPaymentsSum);
            foreach (KeyValuePair<int, decimal> i in refundPayments)
            {
                treeList.AddNode(nodeRefundPayments, @"Тип: " + i.Key, @"Сумма: " + i.Value);
            }
            treeList.AddNode(nodeTotal, @"Продукты, продажи", @"Всего: " + dishesSum);
            treeList.AddNode(nodeTotal, @"Продукты, удалено", @"Всего: " + dishesRemovalSum);

            decimal totalTaxNetSum = 0;
            foreach (KeyValuePair<decimal, decimal> i in taxNetSum)
            {
                totalTaxNetSum += i.Value;
            }
            int nodeTaxNetSum = treeList.AddNode(nodeTotal, @"Сумма выручки по ставке НДС", @"Всего: " + totalTaxNetSum);
            foreach (KeyValuePair<decimal, decimal> i in taxNetSum)
            {
                treeList.AddNode(nodeTaxNetSum, @"НДС: " + i.Key, @"Сумма: " + i.Value);
            }

            totalTaxNetSum = 0;
            foreach (KeyValuePair<decimal, decimal> i in taxSum)
            {
                totalTaxNetSum += i.Value;
            }
            int nodeTaxSum = treeList.AddNode(nodeTotal, @"Сумма НДС", @"Всего: " + totalTaxNetSum);
            foreach (KeyValuePair<decimal, decimal> i in taxSum)
            {
                treeList.AddNode(nodeTaxSum, @"НДС: " + i.Key, @"Сумма: " + i.Value);
            }
            totalTaxNetSum = 0;
            foreach (KeyValuePair<decimal, decimal> i in taxWithNet)
            {
                totalTaxNetSum += i.Value;
            }
            int nodeTaxWithNet = treeList.AddNode(nodeTotal, @"С НДС", @"Всего: " + totalTaxNetSum);
            foreach (KeyValuePair<decimal, decimal> i in taxWithNet)
            {
                treeList.AddNode(nodeTaxWithNet, @"НДС: " + i.Key, @"Сумма: " + i.Value);
            }

            treeList.FinishAdd();
            return treeList;
        }

        /// <summary>
        /// Reads a time sheet and lists the approved and actual attendances of each employee, each
        /// walked with its own GetFirst/GetNext pair. No object goes into Tag, so saving reads the
        /// file again, and import is not offered for this type.
        /// </summary>
        private static TreeListView LoadTimeSheet(FileItem item)
        {
            iikoCoffeHouseInterface.EmployeesTimeSheet obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                return null;
            }
            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;


            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, @"табеля учета рабочего времени", "");
            treeList.AddNode(nodeResto, @"Точка продаж", obj.pointOfSaleId);
            treeList.AddNode(nodeResto, @"ИНН", obj.inn);
            treeList.AddNode(nodeResto, @"Номер бизнес-дня", obj.businessDayNumber.ToString());
            if (obj.businessDate > DateTime.MinValue)
            {
                treeList.AddNode(nodeResto, @"Дата бизнес дня", obj.businessDate.ToShortDateString());
            }
            int nodeEmployeeRoot = treeList.AddNode(nodeResto, @"Список времен прихода и ухода сотрудников", @"К-во: " + (obj.employeeEnum == null ? 0 : obj.employeeEnum.Count));
            iikoCoffeHouseInterface.EmployeeAttendancesInfo employeeAttendance = obj.GetFirstEmployeeAttendancesInfo();
            while (employeeAttendance != null)
            {
                int node = treeList.AddNode(nodeEmployeeRoot, @"Сотрудник", "id: " + employeeAttendance.Id);
                treeList.AddNode(node, @"id сотрудника", employeeAttendance.Id ?? "");
                treeList.AddNode(node, @"Табельный номер сотрудника", employeeAttendance.Code ?? "");

                int nodeAttendances = treeList.AddNode(node, @"Явки", "");

                // Принятые явки
                int nodeTemp = treeList.AddNode(nodeAttendances, @"Принятые явки", "");
                iikoCoffeHouseInterface.EmployeeAttendance attendance = employeeAttendance.GetFirstApproved();
                while (attendance != null)
                {
                    AddAttendance(treeList, attendance, nodeTemp);
                    attendance = employeeAttendance.GetNextApproved();
                }

                // Фактические явки
                nodeTemp = treeList.AddNode(nodeAttendances, @"Фактические явки", "");
                attendance = employeeAttendance.GetFirstActual();
                while (attendance != null)
                {
                    AddAttendance(treeList, attendance, nodeTemp);
                    attendance = employeeAttendance.GetNextActual();
                }

                employeeAttendance = obj.GetNextEmployeeAttendancesInfo();
            }
            treeList.FinishAdd();
            return treeList;
        }

        /// <summary>
        /// Adds one attendance node labelled "from - to", with the two times and the comment
        /// beneath it. string.Concat turns a null time into an empty string and otherwise uses the
        /// value's ToString.
        /// </summary>
        private static void AddAttendance(TreeListView treeList, iikoCoffeHouseInterface.EmployeeAttendance attendance, int attendancesNode)
        {
            int node = treeList.AddNode(attendancesNode, @"Явка", string.Concat(attendance.TimeFrom, " - ", attendance.TimeTo));
            treeList.AddNode(node, @"Время прихода сотрудника", string.Concat(attendance.TimeFrom));
            treeList.AddNode(node, @"Время ухода сотрудника", string.Concat(attendance.TimeTo));
            treeList.AddNode(node, @"Комментарий", attendance.Comment ?? "");
        }

        /// <summary>
        /// Reads incentive programs and shows one subtree per program. Code fields are turned into
        /// labels through EnumToString, and optional dates are shown as empty when absent. No
        /// object is stored in Tag, so saving reads the file again.
        /// </summary>
        private static TreeListView LoadIncentive(FileItem item)
        {
            IncentivePrograms obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                return null;
            }
            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;


            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, @"Мотивационные программы", "");
            treeList.AddNode(nodeResto, @"Точка продаж", obj.PointOfSaleId);
            treeList.AddNode(nodeResto, @"дата выгрузки", obj.ExportDate.ToShortDateString());
            treeList.AddNode(nodeResto, @"тип импорта", obj.ImportType.ToString());

            foreach (IncentiveProgram program in obj.ItemsInternal)
            {
                int nodeIncentive = treeList.AddNode(nodeResto, @"Мотивационная программа", program.Id);
                treeList.AddNode(nodeIncentive, @"Id элемента", program.Id);
                treeList.AddNode(nodeIncentive, @"Название прграммы", program.Name);
                treeList.AddNode(nodeIncentive, @"Комментарий", program.Comment);
                treeList.AddNode(nodeIncentive, @"Удалена ли программа", program.Deleted.ToString());
                treeList.AddNode(nodeIncentive, @"Действует ли программа", program.Active.ToString());
                treeList.AddNode(nodeIncentive, @"Является ли программа информационной", program.Informational.ToString());
                treeList.AddNode(nodeIncentive, @"Дата начала действия программы", program.AvailableFrom.ToShortDateString());
                treeList.AddNode(nodeIncentive, @"Дата окончания действия программы", program.AvailableToHasValue ? program.AvailableTo.ToShortDateString() : "");
                int nodeEmployees = treeList.AddNode(nodeIncentive, @"Список кодов сотрудников", "К-во: " + program.EmployeesInternal.Count);
                foreach (var em in program.EmployeesInternal)
                {
                    treeList.AddNode(nodeEmployees, @"Код", em);
                }
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Список кодов ролей", "К-во: " + program.SelectedRolesInternal.Count);
                foreach (var em in program.SelectedRolesInternal)
                {
                    treeList.AddNode(nodeEmployees, @"Код", em);
                }
                // For example, IncentiveType 0 shows as "0: Личные продажи".
                treeList.AddNode(nodeIncentive, @"Тип мотивационной программы", EnumToString(IncentiveTypes, program.IncentiveType));
                treeList.AddNode(nodeIncentive, @"Тип места приготовления", program.CookingPlaceId);
                treeList.AddNode(nodeIncentive, @"Тип калькуляции", EnumToString(CalculationTypes, program.CalculationType));
                treeList.AddNode(nodeIncentive, @"Тип алгоритма мотивации", EnumToString(CompensationTypes, program.CompensationType));
                treeList.AddNode(nodeIncentive, @"Размер компенсации. Параметр для compensationType='Фиксированная компенсация'", program.FixedCompensationValue.ToString());
                treeList.AddNode(nodeIncentive, @"Тип периода расчета выручки", EnumToString(RevenueCalculationTypes, program.RevenueCalculationType));
                treeList.AddNode(nodeIncentive, @"0=выручка в час, 1=% от всей выручки", EnumToString(RevenueKPITypes, program.RevenueKPIType));
                treeList.AddNode(nodeIncentive, @"Начислять один раз. Параметр для revenueCalculationType='За период'. Необязятельный параметр.", program.RevenuePayOnce.ToString());
                treeList.AddNode(nodeIncentive, @"Начало периода. Параметр для revenueCalculationType='За период'", program.RevenueStartDateHasValue ? program.RevenueStartDate.ToShortDateString() : "");
                treeList.AddNode(nodeIncentive, @"Окончание периода. Параметр для revenueCalculationType='За период'", program.RevenueEndDateHasValue ? program.RevenueEndDate.ToShortDateString() : "");
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Массив величин порога", "К-во: " + program.RevenueCompensationMapInternal.Count);
                foreach (var em in program.RevenueCompensationMapInternal)
                {
                    int nodeInner = treeList.AddNode(nodeEmployees, @"порог", em.Name);
                    treeList.AddNode(nodeInner, @"величина порога", em.ThresholdValue.ToString());
                    treeList.AddNode(nodeInner, @"вознаграждение(процент или сумма)", em.Compensation.ToString());
                }
                treeList.AddNode(nodeIncentive,
                    @"Признак, определяющий тип значения выручки (от/до) в порогах 'по выручке'. Если true, то 'выручка от', в противном случае (по умолчанию) - 'выручка до'.",
                    program.RevenueAmountTypeFrom.ToString());
                treeList.AddNode(nodeIncentive, @"Тип распределения бонусов (Актуально только для программ 'по типу места приготовления')", EnumToString(DistributionTypes, program.DistributionType));
                treeList.AddNode(nodeIncentive, @"Начислять один раз. Параметр для compensationType='По количеству'", program.QuantityPayOnce.ToString());
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Массив величин порога (по колличеству)", "К-во: " + program.QuantityCompensationMapInternal.Count);
                foreach (var em in program.QuantityCompensationMapInternal)
                {
                    int nodeInner = treeList.AddNode(nodeEmployees, @"id элемента", em.ItemId);
                    treeList.AddNode(nodeInner, @"количество проданных блюд", em.AmountInternal.ToString());
                    treeList.AddNode(nodeInner, @"вознаграждение(процент или сумма)", em.Compensation.ToString());
                }
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Подразделения, в которых действует программа", "К-во: " + program.DepartmentsInternal.Count);
                foreach (var em in program.DepartmentsInternal)
                {
                    treeList.AddNode(nodeEmployees, @"Код", em);
                }
                treeList.AddNode(nodeIncentive, @"Ограничения на меню", EnumToString(SearchInfos, program.SearchInfo));
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Коды элементов огранечения на меню", "К-во: " + program.SearchInfoItemsInternal.Count);
                foreach (var em in program.SearchInfoItemsInternal)
                {
                    treeList.AddNode(nodeEmployees, @"Код", em);
                }
                nodeEmployees = treeList.AddNode(nodeIncentive, @"Коды типов оплат, участвующие в программе. Если список пустой - фильтрация по типу оплат не осуществляется.", "К-во: " + program.PaymentTypesInternal.Count);
                foreach (var em in program.PaymentTypesInternal)
                {
                    treeList.AddNode(nodeEmployees, @"Код", em);
                }
                treeList.AddNode(nodeIncentive, @"Зависит от выполнения программы, код программы", program.MainProgram);
            }
            treeList.FinishAdd();
            return treeList;
        }

        /// <summary>
        /// Turns a numeric code into "code: label", using values as a lookup table. Codes outside 0
        /// to Length-1, negatives included, give "code: ?". With CalculationTypes, 1 gives "1: % от
        /// суммы" and 2 gives "2: ?".
        /// </summary>
        private static string EnumToString(string[] values, int value)
        {
            if (value < 0 || value >= values.Length)
            {
                return value + ": ?";
            }
            return value + ": " + values[value];
        }

        /// <summary>
        /// Reads an announcement list and shows one subtree per announcement: its flags, display
        /// period, priority, RTF text, and the department, role and user codes it targets, each
        /// list headed by its length. No object is stored in Tag, so saving reads the file again.
        /// </summary>
        private static TreeListView LoadAnnouncement(FileItem item)
        {
            AnnouncementList obj = null;
            if (!LoadData(item.FullPath, out obj) || obj == null)
            {
                return null;
            }
            TreeListView treeList = new TreeListView();
            // 
            // treeList1
            // 
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Name = "treeList1";
            treeList.Size = new Size(964, 526);
            treeList.TabIndex = 0;


            treeList.BeginAdd();
            int nodeResto = treeList.AddNode(-1, "Новости", "");
            treeList.AddNode(nodeResto, @"Точка продаж", obj.PointOfSaleId);
            treeList.AddNode(nodeResto, @"дата выгрузки", obj.ExportDate.ToShortDateString());
            treeList.AddNode(nodeResto, @"тип импорта", obj.ImportType + "");

            foreach (Announcement announcement in obj.ItemsInternal)
            {
                int nodeAnnouncement = treeList.AddNode(nodeResto, @"Новость", announcement.Id);
                treeList.AddNode(nodeAnnouncement, @"Новость удалена?", announcement.Deleted.ToString());

                treeList.AddNode(nodeAnnouncement, @"код новости", announcement.Id);
                treeList.AddNode(nodeAnnouncement, @"Начало показа новости", announcement.DateFrom.ToShortDateString());
                // DateTo is read only when NullableDateTo has a value; otherwise the end date is
                // shown as empty.
                treeList.AddNode(nodeAnnouncement, @"Окончание показа новости", !announcement.NullableDateTo.HasValue ? "" : announcement.DateTo.ToShortDateString());
                treeList.AddNode(nodeAnnouncement, @"Приоритет новости (0-100)", announcement.Priority + "");
                treeList.AddNode(nodeAnnouncement, @"Показывать в iikoFront", announcement.VisibleInFront.ToString());
                treeList.AddNode(nodeAnnouncement, @"Показывать в iikoOffice", announcement.VisibleInOffice.ToString());
                treeList.AddNode(nodeAnnouncement, @"Текст новости в формате RTF.", announcement.TextFormatted);
                treeList.AddNode(nodeAnnouncement, @"Отображать дату сообщения", announcement.ShowTime.ToString());
                int nodeDepartments = treeList.AddNode(nodeAnnouncement, @"Список ТП, где показывается новость", announcement.Departments.Length.ToString());
                foreach (var em in announcement.Departments)
                {
                    treeList.AddNode(nodeDepartments, @"код", em);
                }

                nodeDepartments = treeList.AddNode(nodeAnnouncement, @"Список кодов ролей", announcement.Roles.Length.ToString());
                foreach (var em in announcement.Roles)
                {
                    treeList.AddNode(nodeDepartments, @"код", em);
                }
                nodeDepartments = treeList.AddNode(nodeAnnouncement, @"Список кодов сотрудников", announcement.Users.Length.ToString());
                foreach (var em in announcement.Users)
                {
                    treeList.AddNode(nodeDepartments, @"код", em);
                }
            }
            treeList.FinishAdd();
            return treeList;
        }

        #endregion ====
    }
}
