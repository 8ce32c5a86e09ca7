// Stand-in for Actipro SyntaxEditor (not served by any registry): the HTML export form (styles written inline).
namespace ActiproSoftware.SyntaxEditor
{
    public enum HtmlExportType { None }
}
