using System;
using System.Linq;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels {
    /// <summary>
    /// This interface mainly provides customized metadata for summary page. Like current message string.
    /// </summary>
    public interface ISummaryPageExtraSourceMetadata {
        /// <summary>
        /// Gets the extra part for showing  the SQL resource consumption is from which source. sample: current events or cached events.
        /// </summary>
        /// <value>
        /// The extra part for showing  the SQL resource consumption is from which source.
        /// </value>
        String SQLComeFrom { get; }

        /// <summary>
        /// Gets the format of the string: dedicated for the extra part for showing the SQL resource consumption is from which source.
        /// </summary>
        /// <value>
        /// The format string of SQLComeFrom
        /// </value>
        String SQLComeFromFormatString { get; }

        /// <summary>
        /// Gets the totals the consumption message.
        /// </summary>
        /// <param name="aPage">The page which this object belongs to.</param>
        /// <returns></returns>
        String GetResouceConsumptionTotalMessage(SummaryPage aPage);

        /// <summary>
        /// Gets the averages the consumption message.
        /// </summary>
        /// <param name="aPage">The page which this object belongs to.</param>
        /// <returns></returns>
        String GetResouceConsumptionAverageMessage(SummaryPage aPage);

    }
}
