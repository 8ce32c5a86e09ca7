/*
 * Plain data holders for a progress graph's range and zoom and for analysis log entries, with
 * AnalyzeLogs adding a batch Store over its IListDictionary base.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public class ProgressGraphSetting
    {
        public Boolean ShowAll;
        //In minute
        public int RangeMinute;
        public int ZoomPercent;
    }

	public class AnalyzeLog : UniqueID, IUpdate<AnalyzeLog>
	{
		String FID;
		public override String ID
		{
			get { return FID; }
			set { FID = value; }
		}

		AnalyzeLogType FType;
		public AnalyzeLogType Type
		{
			get { return FType; }
			set { FType = value; }
		}

		AnalyzeLogCategory FCategory;
		public AnalyzeLogCategory Category
		{
			get { return FCategory; }
			set { FCategory = value; }
		}

		AnalyzeLogStatus FStatus;
		public AnalyzeLogStatus Status
		{
			get { return FStatus; }
			set { FStatus = value; }
		}

		System.DateTime FTime;
		public System.DateTime Time
		{
			get { return FTime; }
			set { FTime = value; }
		}

		String FMessageHeader;
		public String MessageHeader
		{
			get { return FMessageHeader; }
			set { FMessageHeader = value; }
		}

		String FMessageDetail;
		public String MessageDetail
		{
			get { return FMessageDetail; }
			set { FMessageDetail = value; }
		}

		/// <summary>
		/// The body is empty, so updating one log from another leaves this instance unchanged.
		/// </summary>
		public void Update(AnalyzeLog log)
		{
		}
	}
	public class AnalyzeLogs : IListDictionary<AnalyzeLog>
	{
		/// <summary>
		/// Passes each log, in enumeration order, to the base class's single-item Store; a null
		/// sequence throws when the foreach starts.
		/// </summary>
		public void Store(IEnumerable<AnalyzeLog> logs)
		{
			foreach (AnalyzeLog item in logs)
			{
				Store(item);
			}
		}

	}
}
