// Replacement for the maker's UI framework (Resto.UI.Common.Helpers): message boxes and grid menu
// items on System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Menu;

namespace Resto.UI.Common.Helpers
{
    public static class GuiUtil
    {
        public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void ShowInfoMessage(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public static class ContextMenuHelper
    {
        public static void AddMenuItem(GridViewMenu menu, string caption, Image image, EventHandler click)
        {
            menu.Items.Add(caption, image, click);
        }
    }
}
