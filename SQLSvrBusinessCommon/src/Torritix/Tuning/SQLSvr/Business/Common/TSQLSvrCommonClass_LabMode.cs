using System;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Enum Lab Modes
    /// </summary>
    public enum LabMode
    {
        /// <summary>
        /// No Lab
        /// </summary>
        None,
        /// <summary>
        /// SQL Rewrite
        /// </summary>
        Rewrite,
        /// <summary>
        /// Plan Control
        /// </summary>
        PlanControl
    }

    /// <summary>
    /// LabMode Convertor
    /// </summary>
    public static class LabModeConvertor
    {
        /// <summary>
        /// Convert String to LabMode
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static LabMode StringToLabMode(string value)
        {
            // The text form of PlanControl is "PlanGuide", not the enum name; any other string,
            // including null or mismatched case, maps to None.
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
        /// Convert LabMode to string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string LabModeToString(LabMode mode)
        {
            switch (mode)
            {
                case LabMode.Rewrite:
                    return "Rewrite";
                case LabMode.PlanControl:
                    // Must stay "PlanGuide" so StringToLabMode reads it back as PlanControl.
                    return "PlanGuide";
                case LabMode.None:
                default:
                    return "None";
            }
        }
    }
}
