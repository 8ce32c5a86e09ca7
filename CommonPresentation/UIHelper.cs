// ZenmeMex.Common.Presentation.UIHelper (written from 015's callers).
namespace ZenmeMex.Common.Presentation
{
    public static class UIHelper
    {
        /// <summary>
        /// Whether aValue is one of WPF's sentinel objects (e.g. {DisconnectedItem}, the content a container gets once
        /// its item has left the list) rather than real data.
        /// </summary>
        public static bool IsSentinelObject(object aValue)
        {
            return aValue != null && aValue.GetType().FullName == "MS.Internal.NamedObject";
        }
    }
}
