// Replacement for the DevExpress WinForms suite (commercial, not served): the tab control, a
// WinForms TabControl whose pages are typed XtraTabPage.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public string Tooltip
        {
            set { ToolTipText = value; }
        }

        /// <summary>
        /// Only stored. False does not hide the tab, unlike DevExpress, where a page with
        /// PageVisible false loses its header.
        /// </summary>
        public bool PageVisible { get; set; } = true;
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(base.TabPages);
            ShowToolTips = true;
        }

        public new XtraTabPageCollection TabPages { get; }

        /// <summary>A page that is not (yet) in the control is ignored, as the designer sets it before adding the pages.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (base.TabPages.Contains(value))
                {
                    SelectedTab = value;
                }
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Raised with empty arguments, so handlers learn neither the new nor the previous page
            // from it. DevExpress passes both.
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }
    }

    public class XtraTabPageCollection
    {
        private readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(TabControl.TabPageCollection pages)
        {
            this.pages = pages;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)pages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            pages.Add(page);
        }

        public void AddRange(XtraTabPage[] range)
        {
            pages.AddRange(range);
        }

        public void Remove(XtraTabPage page)
        {
            pages.Remove(page);
        }
    }
}
