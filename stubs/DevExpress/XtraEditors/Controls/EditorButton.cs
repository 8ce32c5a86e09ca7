// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress, not served): a button of a button editor.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Constructor arguments for image location or alignment, shortcut, appearance, super tip and
    /// image transparency are accepted but dropped in this stub, while DevExpress keeps them on the
    /// button; the predefined kinds show here as the text characters chosen in Text, where
    /// DevExpress paints skin glyphs.
    /// </summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, ImageLocation.Default, image) { }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image,
            KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image)
        {
            ToolTip = toolTip ?? string.Empty; Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public Image Image { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public string ToolTip { get; set; } = string.Empty;
        public object Tag { get; set; }
        public int Index { get; internal set; }

        /// <summary>The text on the stand-in button: the caption, or a sign for the glyph kind.</summary>
        internal string Text
        {
            get
            {
                if (Kind == ButtonPredefines.Glyph && (Caption.Length > 0 || Image != null)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BC";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B2";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    default: return "...";
                }
            }
        }
    }
}
