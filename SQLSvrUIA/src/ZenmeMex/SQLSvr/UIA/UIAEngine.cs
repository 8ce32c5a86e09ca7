/*
 * Wraps an automation engine host for the tuning base wrapper. The constructor calls InitOOP on
 * PRIVILIA.UIAHost with an executable that sits next to the running application, the debug log
 * settings, the main form and extra arguments read from the connection parameters, then records
 * the UIALib.dll path. Execute and ExecuteNonDispatch delegate to the base class and turn results
 * of -1 or 0 into exceptions.
 */
namespace ZenmeMex.SQLSvr.UIA
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	using ZenmeMex.Common;
	using ZenmeMex.Common.Business;
	using ZenmeMex.Preferences;
	using ZenmeMex.SQLSvr.Business.Common;
	using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

	/// <summary>
	/// Provides access to the Optimize Indexes OLE automation engine.
	/// </summary>
	internal class UIAEngine : TWinSQLTuningBaseCOMWrapper
	{
		#region Private Constants

		private const string NO_ENGINE = "Unhandled Optimize Indexes engine exception.";

		#endregion Private Constants
		
		#region Construction
		
		public UIAEngine()
		{
			// Both paths are built from the running application's folder, so the engine files must
			// sit beside the executable.
			PRIVILIA.UIAHost.InitOOP(
				System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Contoso_SQL_Optimizer_SQLServer_Optimize_Indexes.exe",
				"Contoso SQL Optimizer SQL Server Optimize Indexes", false, 0,
				TParaComm.TParaDebug.Instance.LogFilePath,
				TParaComm.TParaDebug.Instance.LogFileName,
				TParaComm.TParaDebug.Instance.LogFileMaxSize,
				TParaComm.TParaDebug.Instance.LogFileTotal,
				MainChildForm.Form,
				TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.OptimizeIndexesUIAEngineExtraArguments)
				);
			FPathedEngine = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\UIALib.dll";
		}

		#endregion Construction

		#region Public Methods

		/// <summary>
		/// This method tells the engine to exit.
		/// </summary>
		public void DetachUIAEngine()
		{
			DetachEngine();
		}

		#endregion Public Methods

		#region Public Overridden Methods

		public override int Execute(string aCommand)
		{
			var lReturn = base.Execute(aCommand);
			// Both -1 and 0 count as engine failure, so callers only get other values back: 5 is
			// returned unchanged, while 0 raises NO_ENGINE.
			if (lReturn == -1 || lReturn == 0)
			{
				throw new Exception(NO_ENGINE);
			}
			return lReturn;
		}

		public override int ExecuteNonDispatch(string aCommand)
		{
			// This applies the same failure check as Execute to the non-dispatch call path.
			var lReturn = base.ExecuteNonDispatch(aCommand);
			if (lReturn == -1 || lReturn == 0)
			{
				throw new Exception(NO_ENGINE);
			}
			return lReturn;
		}

		#endregion Public Overridden Methods
		
		#region Protected Overridded Methods
		
		protected override TBasePRIVILIA CreatePRIVILIA()
		{
			// Returns the same PRIVILIA.UIAHost that the constructor initialised, so both refer to one
			// engine host.
			return PRIVILIA.UIAHost;
		}
 
		#endregion Protected Overridded Methods
	}
}
