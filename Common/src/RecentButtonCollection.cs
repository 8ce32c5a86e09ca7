/*
 * Defines a head button type and a typed collection of it, adding no members beyond their bases.
 * The serialization constructor lets the base read its state first, then has UniversalSerializer
 * fill this instance from the same SerializationInfo. The parameterless and full-argument
 * constructors carry EditorButtonPreferredConstructorAttribute.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors.Controls;
using System.Runtime.Serialization;
using DevExpress.XtraBars;

namespace ZenmeMex.Common
{
    public class RecentHeadButton : HeadButton
    {
        internal RecentHeadButton(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            // Runs after the base constructor, so both the base and this step read from the same
            // si.
            UniversalSerializer.DeserializeObject(this, si);
        }
        [EditorButtonPreferredConstructorAttribute]
        public RecentHeadButton() { }
        public RecentHeadButton(string caption, Image image) : base(caption, image) { }
        [EditorButtonPreferredConstructorAttribute]
        public RecentHeadButton(string caption, int width, bool enabled, bool visible, bool isLeft, Padding margin, DevExpress.Utils.HorzAlignment imageAlignment, Image image, string toolTip, object tag, TFontLineStyle aFontLineStyle, Font aFont,  Color aForeColor) : base (caption, width, enabled, visible, isLeft, margin, imageAlignment, image, toolTip, tag, aFontLineStyle, aFont, aForeColor) { }
    }

    /// <summary>
    /// Ties the generic ButtonCollection to RecentHeadButton elements only.
    /// </summary>
    public class RecentHeadButtonCollection : ButtonCollection<RecentHeadButton>
    {
        public RecentHeadButtonCollection() : base() { }
    }
}
