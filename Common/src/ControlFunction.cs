// Written for the build: no copy came with the source. Helpers for controls: MakeTooltipSupportSpecailChar escapes a
// tooltip's text for an HTML-formatted tooltip, so characters such as <, & and | show as written.
using System.Net;

namespace ZenmeMex.Common
{
    public static class ControlFunction
    {
        public static string MakeTooltipSupportSpecailChar(string aToolTip)
        {
            return string.IsNullOrEmpty(aToolTip) ? aToolTip : WebUtility.HtmlEncode(aToolTip).Replace("|", "&#124;");
        }
    }
}
