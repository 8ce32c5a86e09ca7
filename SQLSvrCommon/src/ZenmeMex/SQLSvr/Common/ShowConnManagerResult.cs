/*
 * Holds a profile caption, a profile selection string and a DataTable as one result object. The
 * constructor stores all three, and the getters only return them, because no member replaces them
 * after construction.
 */
using System.Data;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
	public class ShowConnManagerResult
	{
		private string FCurrentProfileCaption;
		private string FSelectProfileString;
		private DataTable FCurrentDataTable;

		public string CurrentProfileCaption
		{
			get
			{
				return FCurrentProfileCaption;
			}
		}

		public string SelectProfileString
		{
			get
			{
				return FSelectProfileString;
			}
		}

		public DataTable CurrentDataTable
		{
			get
			{
				return FCurrentDataTable;
			}
		}

		public ShowConnManagerResult(
			string aCurrentProfileCaption, string aSelectProfileString, DataTable aCurrentDataTable)
		{
			this.FCurrentProfileCaption = aCurrentProfileCaption;
			this.FSelectProfileString = aSelectProfileString;
			this.FCurrentDataTable = aCurrentDataTable;
		}

	}
}
