using System;
using System.IO;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLWorkload;
using ZenmeMex.MessageBox;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	/// <summary>
	/// Engine wrapper that loads AIMLib.dll from the executable's folder and turns failing return
	/// codes into one common exception.
	/// </summary>
	class AIMEngine : TWinSQLTuningBaseCOMWrapper
	{
		public AIMEngine() : base()
		{
			FPathedEngine = Path.GetDirectoryName(Application.ExecutablePath) + @"\AIMLib.dll";
		}

		public override int Execute(string aCommand)
		{
			int retVal = base.Execute( aCommand );

			// Only -1 and 0 count as failure; every other value, including other negatives, goes
			// back to the caller.
			if ( retVal == -1 ||
					retVal == 0 )
			{
				//If function execution has finished with error or cannot executable status, display common error message
				throw new Exception( rcAIM.UnhandledOptimizeIndexesEngineException );
			}

			return retVal;
		}

		public override int ExecuteNonDispatch(string aCommand)
		{
			int retVal = base.ExecuteNonDispatch( aCommand );

			if ( retVal == -1 ||
					retVal == 0 )
			{
				//If function execution has finished with error or cannot executable status, display common error message
				throw new Exception( rcAIM.UnhandledOptimizeIndexesEngineException );
			}

			return retVal;
		}
	} 
}
