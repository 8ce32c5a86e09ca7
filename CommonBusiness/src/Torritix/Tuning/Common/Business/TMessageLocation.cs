/*
 * Message destinations. Values are implicit, starting from None as 0, so inserting a member
 * mid-list shifts every value after it, including values already stored as numbers.
 */
using System.Collections.Generic;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business
{
	/// <summary>
	/// Message location
	/// </summary>
	public enum TMessageLocation
	{
		None, Broadcast, Main, BatchOptimizer, SQLab, Outlines, Analyzer, Inspector,
		Scanner, SQLFinder, Queue, SingleSQLab, UIA /*UIA for QAIT*/,
		SQLsvr_Scanner, SQLsvr_FindSQL, SQLsvr_TuningLab, SQLsvr_Opt_Queue, SQLsvr_GlobalIndexing,
		SQLsvr_ManagePlanGuides, SQLsvr_UIA
            , DB2_TuningLab
	}
}
