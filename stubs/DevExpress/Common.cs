// Replacement for the DevExpress WinForms suite (commercial, not served): the enums and small
// settings classes the designers set. They only hold values.
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only False exists here, unlike DevExpress, whose DefaultBoolean also has True and Default.
    /// </summary>
    public enum DefaultBoolean
    {
        False
    }

    public enum HorzAlignment
    {
        Far,
        Center
    }

    public enum FormatType
    {
        None,
        DateTime,
        Custom
    }

    public enum Trimming
    {
        EllipsisCharacter
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public Trimming Trimming { get; set; }
        public HorzAlignment HAlignment { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Boolean,
        Integer,
        DateTime
    }

    public enum SummaryItemType
    {
        Count
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat
    }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum TextEditStyles
    {
        HideTextEditor,
        DisableTextEditor
    }

    public enum BorderStyles
    {
        NoBorder
    }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
        }
    }
}
