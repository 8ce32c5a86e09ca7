using System;
using System.Linq;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Picks the editor or display style used for a grid column.
    /// </summary>
    public enum ColumnSettingsType
    {
        /// <summary>
        /// Default Text type
        /// </summary>
        Default,
        /// <summary>
        /// Hyperlink type, column caption should be displayd as "HyperlinkText"
        /// </summary>        
        Hyperlink,

        /// <summary>
        /// Display as ProgressBar types by comparing specific column value in group
        /// </summary>
        ProgressBar,

        /// <summary>
        /// Unbound Expression Type
        /// </summary>
        Unbound,

        /// <summary>
        /// UnboundPercentage Expression Type
        /// </summary>
        UnboundPercentage,

        /// <summary>
        /// Show As UnboundHyperlink
        /// </summary>
        UnboundHyperlink,

        /// <summary>
        /// Dispaly as lookup editor with the values from another grid.
        /// </summary>
        LookUpEdit,

        /// <summary>
        /// Display the reason of classification
        /// </summary>
        ClassificationType,

        /// <summary>
        /// Display the count of classification
        /// </summary>
        ClassificationCount
    }
}
