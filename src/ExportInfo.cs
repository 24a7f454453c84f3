/*
 * Lets the user pick one export kind (sales, time sheet, staff, menu, incentive or announcement),
 * a date range, a sort mode and the save format. On OK it fetches the data synchronously from the
 * export service and passes it either to the coffee-house integration or to iLoader, which writes
 * the file. The static XMLHelper.Crypter is shared state: it is cleared for the duration of an XML
 * export and restored afterwards. Changing the export kind shows or hides the two sort panels and
 * enables or disables the date editors. A second path exports hand-picked sessions through a
 * separate selection dialog.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using Resto.Data;
using iikoCoffeHouseInterface;

using iikoCoffeHouseIntegration;
using Resto.Common.Extensions;
using Resto.Framework.Common;
using Resto.Framework.Common.Crypto;

namespace ViewFilesUtility
{
    public partial class ExportInfo : XtraForm
    {
        /// <summary>
        /// Only GetAllSessions uses this logger, writing one line per session that the service
        /// returns.
        /// </summary>
        private static readonly LogWrapper logWrapper = new LogWrapper(typeof(ExportInfo));

        public ExportInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The date editors start with a null EditValue, and buttonOk_Click casts both to DateTime,
        /// so they must be filled here. The order of the items matters: index 0 is SALES, which
        /// becomes the default kind. Setting SelectedIndex raises
        /// cbExportType_SelectedIndexChanged, which then lays out the panels.
        /// </summary>
        private void ExportInfo_Load(object sender, EventArgs e)
        {
            dateDateIntervalFrom.EditValue = DateTime.Now;
            dateDateIntervalTo.EditValue = DateTime.Now;

            cbExportType.Properties.Items.Clear();
            cbExportType.Properties.Items.Add(FileType.SALES);
            cbExportType.Properties.Items.Add(FileType.TIME_SHEET);
            cbExportType.Properties.Items.Add(FileType.STAFF);
            cbExportType.Properties.Items.Add(FileType.MENU);
            cbExportType.Properties.Items.Add(FileType.INCENTIVE);
            cbExportType.Properties.Items.Add(FileType.ANNOUNCEMENT);

            cbExportType.SelectedIndex = 0;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Both dates are read even when the editors are disabled for menu or staff exports.
            // The range check applies only while they are enabled. Example: SALES with from = 10th
            // and to = 9th shows the message and sets DialogResult to None. That keeps the dialog
            // open, even though buttonOk has DialogResult.OK.
            var from = (DateTime)dateDateIntervalFrom.EditValue;
            var to = (DateTime)dateDateIntervalTo.EditValue;
            if (dateDateIntervalFrom.Enabled && from > to)
            {
                MessageBox.Show("Не корректная дата!");
                DialogResult = DialogResult.None;
                dateDateIntervalFrom.Focus();
                return;
            }

            // The previous crypter is saved here so it can be restored once the action finishes,
            // because other exports also read this static value.
            var savedCrypter = XMLHelper.Crypter;
            if (radioButtonXML.Checked)
            {
                XMLHelper.Crypter = null;
            }

            // The export kind is matched against FileType values in turn. Each branch returns, so
            // only one export runs per click.
            MainForm.DoSyncAction(() =>
            {
                if (FileType.SALES.Equals(cbExportType.EditValue))
                {
                    // The final true argument and the client info are passed to the service as
                    // they are. A null result means no sales file is produced.
                    var sessions = TransferServiceClientFactory.ExportService
                        .ExportSessionByDate(new DateInfo(from), new DateInfo(to), true, ClientInfo.CoffeHouse())
                        .CallSync();
                    if (sessions == null)
                    {
                        return;
                    }
                    //список сессий
                    iikoCoffeHouseIntegration.iikoCoffeHouseIntegration
                         .ExportOperationalDayWithOneSession(
                             sessions: sessions.Sessions,
                             sortMode: GetSaleSortMode());
                    
                    return;
                }
                if (FileType.TIME_SHEET.Equals(cbExportType.EditValue))
                {
                    // The time sheet takes the raw from and to dates instead of DateInfo wrappers.
                    iikoCoffeHouseIntegration.iikoCoffeHouseIntegration.ExportTimeSheetToCUT(from, to,
                        ClientInfo.CoffeHouse());
                    return;
                }
                if (FileType.STAFF.Equals(cbExportType.EditValue))
                {
                    ExportStaff();
                    return;
                }
                if (FileType.MENU.Equals(cbExportType.EditValue))
                {
                    ExportMenu();
                    return;
                }
                if (FileType.ANNOUNCEMENT.Equals(cbExportType.EditValue))
                {
                    ExportAnnouncement();
                    return;
                }
                if (FileType.INCENTIVE.Equals(cbExportType.EditValue))
                {
                    ExportIncentive();
                }
            });

            XMLHelper.Crypter = savedCrypter;
        }

        /// <summary>
        /// Shows every known session in ExportToCoffeeHouseForm. If the user confirms, only the
        /// sessions marked Selected are fetched by Id and exported, with no sort mode passed. This
        /// form then closes with OK.
        /// </summary>
        private void buttonDayNumberUpload_Click(object sender, EventArgs e)
        {
            using (var dialog = new ExportToCoffeeHouseForm() { CafeSessions = GetAllSessions() })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    MainForm.DoSyncAction(() =>
                    {
                        // Id.Value is read for each selected session, so every selected session
                        // needs an Id.
                        var selectedSessions = dialog.CafeSessions.FindAll(i=> i.Selected);
                        var sessionIds = selectedSessions.Select(i => i.Id.Value).ToList();
                        
                        var cafeSessions = TransferServiceClientFactory.ExportService
                            .ExportSessionByIds(sessionIds, ClientInfo.CoffeHouse())
                            .CallSync();


                        //список сессий
                        iikoCoffeHouseIntegration.iikoCoffeHouseIntegration
                            .ExportOperationalDayWithOneSession(
                                sessions: cafeSessions);
                       
                    });
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Builds the list for the session picker. The result is empty when the service returns
        /// null.
        /// </summary>
        private List<CafeSessionExt> GetAllSessions()
        {
            var result = new List<CafeSessionExt>();
            MainForm.DoSyncAction(() =>
            {
                // The end-date range runs from DateTime.MinValue to tomorrow, so sessions closed
                // at any point today are included.
                var list = TransferServiceClientFactory.ExportService
                    .SelectSessionsByEndDate(DateTime.MinValue, DateTime.Now.AddDays(1), ClientInfo.CoffeHouse())
                    .CallSync();

                if (list == null)
                {
                    return;
                }
                if (list.Count > 1)
                {
                    // Sessions are sorted ascending by close time, with GetValueOrFakeDefault
                    // standing in for a missing close time. Lists of zero or one item skip the
                    // sort.
                    list.Sort(
                        (opDay1, opDay2) =>
                            opDay1.DateTimeClosed.GetValueOrFakeDefault().CompareTo(
                                opDay2.DateTimeClosed.GetValueOrFakeDefault()));
                }

                foreach (var session in list)
                {
                    logWrapper.Log.InfoFormat(
                        "SessionNumber={0}, DepartmentId={1}",
                        session.ExportSessionNumber.GetValueOrFakeDefault(),
                        session.DepartmentId);
                    result.Add(new CafeSessionExt(session));
                }
            }, false);
            return result;
        }

        /// <summary>
        /// Menu and staff exports show the menu sort panel and disable both dates. Every other kind
        /// shows the sale sort panel. Only MENU shows the all-menu checkbox, and only SALES enables
        /// the session export button.
        /// </summary>
        private void cbExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isMenuOrStaffType = FileType.MENU.Equals(cbExportType.EditValue) ||
                                    FileType.STAFF.Equals(cbExportType.EditValue);

            panelSortMenu.Visible = isMenuOrStaffType;
            panelSortSale.Visible = !isMenuOrStaffType;
            checkIncludeAllMenu.Visible = FileType.MENU.Equals(cbExportType.EditValue);
            dateDateIntervalTo.Enabled = !isMenuOrStaffType;
            dateDateIntervalFrom.Enabled = !isMenuOrStaffType;
            buttonExportBySessions.Enabled = FileType.SALES.Equals(cbExportType.EditValue);
        }

        /// <summary>
        /// Toggles only the session export button, leaving the date editors unchanged.
        /// </summary>
        private void SetEnableDayControls(bool enable)
        {
            buttonExportBySessions.Enabled = enable;
        }

        /// <summary>
        /// Toggles both date editors together, leaving the session button unchanged.
        /// </summary>
        private void SetEnableIntervalControls(bool enable)
        {
            dateDateIntervalFrom.Enabled = enable;
            dateDateIntervalTo.Enabled = enable;
        }

        /// <summary>
        /// The radio buttons are checked in order, and NONE is returned when radioButtonSortNo is
        /// the one checked. The designer checks radioButtonSortDef by default, so DEFAULT is the
        /// initial mode.
        /// </summary>
        private MenuSortMode GetMenuSortMode()
        {
            if (radioButtonSortDef.Checked)
            {
                return MenuSortMode.DEFAULT;
            }
            if (radioButtonSortName.Checked)
            {
                return MenuSortMode.NAME;
            }
            if (radioButtonSortId.Checked)
            {
                return MenuSortMode.ID;
            }
            return MenuSortMode.NONE;
        }

        /// <summary>
        /// Works the same way for sales; the designer's default, radioButtonSortNo2, maps to NONE.
        /// </summary>
        private SaleSortMode GetSaleSortMode()
        {
            if (radioButtonSortNumber.Checked)
            {
                return SaleSortMode.NUMBER;
            }
            if (radioButtonTimeOpen.Checked)
            {
                return SaleSortMode.TIME_OPEN;
            }
            if (radioButtonTimeClose.Checked)
            {
                return SaleSortMode.TIME_CLOSE;
            }
            return SaleSortMode.NONE;
        }

        /// <summary>
        /// Staff exports reuse the menu sort panel, since that panel is the visible one for STAFF,
        /// and take the current time as their date. Returns false when the conversion yields null;
        /// otherwise it returns the result of SaveFile.
        /// </summary>
        private bool ExportStaff()
        {
            var staff =
                Adapter.Convert(
                    TransferServiceClientFactory.ExportService.ExportStaff(ClientInfo.CoffeHouse()).CallSync(),
                    DateTime.Now, GetMenuSortMode());

            return staff != null && new iLoader().SaveFile(staff.BusinessDate, staff.pointOfSaleId, staff, false);
        }

        /// <summary>
        /// The menu request names the coffee-house transfer type as its client type and asks the
        /// service to skip discount info.
        /// </summary>
        private bool ExportMenu()
        {
            var externalMenu = new ExternalMenu()
            {
                ClientType = MappingConst.COFFE_HOUSE_TRANSFER_TYPE.Name,
                SkipDiscountInfo = true
            };

            var menu = Adapter.Convert(TransferServiceClientFactory.ExportService.ExportMenu(externalMenu).CallSync(),
                GetMenuSortMode());
            if (menu == null)
            {
                return false;
            }
            // When "all menus" is unchecked, only items whose type is 1 or 2 are kept before
            // saving.
            if (!checkIncludeAllMenu.Checked)
            {
                menu.Nomenclature.menuItemEnum =
                    menu.Nomenclature.menuItemEnum.Where(item => item.type == 1 || item.type == 2).ToList();
            }
            return new iLoader().SaveFile(menu.DateFrom, menu.pointOfSaleId, menu, false);
        }

        /// <summary>
        /// The converted incentive programs are saved under their own export date and point-of-sale
        /// id.
        /// </summary>
        void ExportIncentive()
        {
            var incentive = Adapter.Convert(TransferServiceClientFactory.ExportService.ExportIncentivePrograms(ClientInfo.CoffeHouse(), false).CallSync());
            new iLoader().SaveFile(incentive.ExportDate, incentive.PointOfSaleId, incentive, false);

        }

        /// <summary>
        /// Announcements are saved the same way, keyed by the export date and point-of-sale id from
        /// the converted list.
        /// </summary>
        void ExportAnnouncement()
        {
            var announcementList =
                Adapter.Convert(TransferServiceClientFactory.ExportService.ExportAnnouncements(ClientInfo.CoffeHouse(), false).CallSync());
            new iLoader().SaveFile(announcementList.ExportDate, announcementList.PointOfSaleId, announcementList, false);
        }

        private void buttonEditCodes_Click(object sender, EventArgs e)
        {
            // The connection is set up before the mapping editor opens. Without one the editor
            // does not open; InitConnection has already shown why.
            if (!MainForm.InitConnection())
            {
                return;
            }
            // The mapping editor runs modally and is disposed when it closes.
            using (var emf = new Keys.EditMapping(null))
            {
                emf.ShowDialog();
            }
        }
    }
}
