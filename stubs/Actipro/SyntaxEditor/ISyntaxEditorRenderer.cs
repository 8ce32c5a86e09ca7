// Stand-in for Actipro SyntaxEditor (not served by any registry): a renderer of a syntax editor.
using ActiproSoftware.WinUICore;

namespace ActiproSoftware.SyntaxEditor
{
    public interface ISyntaxEditorRenderer : IUIRenderer { }
}
