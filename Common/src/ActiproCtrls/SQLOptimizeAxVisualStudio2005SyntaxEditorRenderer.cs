/*
 * Supplies a syntax editor renderer whose focused and unfocused selection backgrounds come from
 * TCommon. A factory creates a new renderer on each CreateRenderer call, which is reached only
 * through the explicitly implemented IUIRendererFactory interface.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.WinUICore;

namespace ZenmeMex.Common.ActiproCtrls
{
    internal class SQLOptimizeAxVisualStudio2005SyntaxEditorRenderer : VisualStudio2005SyntaxEditorRenderer
    {
        public SQLOptimizeAxVisualStudio2005SyntaxEditorRenderer()
        {
            this.SelectionFocusedBackColor = TCommon.Color_HighlightColor;
            this.SelectionUnfocusedBackColor = TCommon.Color_UnHighlightColor;
            // Empty foreground colors mean this renderer assigns no selection text color of its
            // own.
            this.SelectionFocusedForeColor = System.Drawing.Color.Empty;
            this.SelectionUnfocusedForeColor = System.Drawing.Color.Empty;
        }
    }
    public class SQLOptimizeAxSyntaxEditorRendererFactory : IUIRendererFactory
    {

        #region IUIRendererFactory Members

        IUIRenderer IUIRendererFactory.CreateRenderer()
        {
            return new SQLOptimizeAxVisualStudio2005SyntaxEditorRenderer();
        }

        #endregion
    }
}
