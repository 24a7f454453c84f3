// Replacement for the DevExpress WinForms suite (commercial, not served): the form, button, label
// and editors, each a standard WinForms control with the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleRight
    }

    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
        public ImageLocation ImageLocation
        {
            // The value is ignored. Any location puts the image right of the text, while
            // DevExpress places it where the given location says.
            set
            {
                ImageAlign = ContentAlignment.MiddleRight;
                TextImageRelation = TextImageRelation.TextBeforeImage;
            }
        }
    }

    /// <summary>Sizes itself to its text, so Mono's wider font is not cut off.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    /// <summary>The object behind an editor's Properties; the designers bracket it with BeginInit/EndInit.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox owner;

        internal RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
        }

        public char PasswordChar
        {
            set { owner.PasswordChar = value; }
        }
    }

    /// <summary>EditValue is the selected item; both events follow a change of the selection.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox owner;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection(owner.Items);
        }

        public ComboBoxItemCollection Items { get; }

        /// <summary>Both styles the program sets forbid typing, so the combo becomes a drop-down list.</summary>
        public TextEditStyles TextEditStyle
        {
            set
            {
                owner.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
    }

    public class ComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection items;

        internal ComboBoxItemCollection(ComboBox.ObjectCollection items)
        {
            this.items = items;
        }

        public void Add(object item)
        {
            items.Add(item);
        }

        public void AddRange(IEnumerable list)
        {
            foreach (object item in list)
            {
                items.Add(item);
            }
        }

        public void Clear()
        {
            items.Clear();
        }
    }

    /// <summary>EditValue holds a boxed DateTime (or null, which leaves the picker as it is).</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>
        /// Value of a DateTimePicker is never null, so the getter gives a boxed date even when
        /// nothing was set. A DevExpress DateEdit can return null here.
        /// </summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime date)
                {
                    Value = date;
                }
            }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            // Write-only in this stub, and any value other than a boxed true, null included,
            // leaves the box unchecked.
            set { Checked = value is bool b && b; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox owner;

        internal RepositoryItemCheckEdit(CheckBox owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            set { owner.Text = value; }
        }

        public bool AutoWidth
        {
            set { owner.AutoSize = value; }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle
        {
            set
            {
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
