// Stand-in for Actipro SyntaxEditor (not served by any registry): the renderer's colours; the editor shows the text
// area fill as its background.
using System;
using System.Drawing;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class VisualStudio2005SyntaxEditorRenderer : ISyntaxEditorRenderer
    {
        private BackgroundFill FTextAreaBackgroundFill;

        internal event EventHandler Changed;

        public Color SelectionFocusedBackColor { get; set; }
        public Color SelectionUnfocusedBackColor { get; set; }
        public Color SelectionFocusedForeColor { get; set; }
        public Color SelectionUnfocusedForeColor { get; set; }
        public BackgroundFill SelectionMarginBackgroundFill { get; set; }

        public BackgroundFill TextAreaBackgroundFill
        {
            get { return FTextAreaBackgroundFill; }
            set { FTextAreaBackgroundFill = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}
