// Written from its callers (ucUIACriteriaInputMidUI.SourceInput); no file held it. The source's name as the criteria page shows it.
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    internal static class CollectSourceText
    {
        public static string ToDisplayText(this CollectSource aSource)
        {
            return UIAString.TextFrom(aSource);
        }

        /// <summary>The labels are short already.</summary>
        public static string ToDisplayTextShort(this CollectSource aSource)
        {
            return aSource.ToDisplayText();
        }
    }
}
