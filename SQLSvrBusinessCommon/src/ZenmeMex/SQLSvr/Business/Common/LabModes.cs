/*
 * Defines the lab modes and maps them to and from text, where PlanControl is written as
 * "PlanGuide".
 */
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum LabMode
    {
        None,
        Rewrite,
        PlanControl,
    }

    public static class LabModeConvertor
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so null or any unmatched text, e.g. "rewrite" or
        /// "PlanControl", gives None.
        /// </summary>
        public static LabMode StringToLabMode(string value)
        {
            switch (value)
            {
                case "Rewrite":
                    return LabMode.Rewrite;
                case "PlanGuide":
                    return LabMode.PlanControl;
                default:
                    return LabMode.None;
            }
        }

        /// <summary>
        /// Inverse of StringToLabMode, so PlanControl round-trips through "PlanGuide"; values
        /// outside the enum give "None".
        /// </summary>
        public static string LabModeToString(LabMode mode)
        {
            switch (mode)
            {
                case LabMode.Rewrite:
                    return "Rewrite";
                case LabMode.PlanControl:
                    return "PlanGuide";
                case LabMode.None:
                default:
                    return "None";
            }
        }
    }
}
