/*
 * Windows Forms version of TBasePRIVILIA: it builds its copy-data channel on a hidden
 * TWinCopyDataControl, loads the engine on the parent control's thread, and pumps messages with
 * Application.DoEvents.
 */
using System;
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
	public class TWinPRIVILIA : TBasePRIVILIA
	{
		/// <summary>Returns the CopyData leg.</summary>
		/// <returns>The CopyData leg.</returns>
		protected override TCopyData CreateCopyData()
		{
			return new TCopyData(new TWinCopyDataControl());
		}

		protected override IntPtr LoadEngineSynchronization(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete,
			EngineEventHandler aOnLostCommunication)
		{
			IntPtr ret = IntPtr.Zero;
			// Without a parent Control nothing is loaded and IntPtr.Zero is returned; from another
			// thread the load is marshalled to the parent's UI thread with Invoke.
			Control ctrl = this.Parent as Control;
			if (ctrl != null) {
				if (ctrl.InvokeRequired) {
					ret = (IntPtr)ctrl.Invoke(new TLoadEngineDelegate(LoadEngine), aModule, aOnProgress, aOnComplete, aOnLostCommunication);
				} else {
					ret = LoadEngine(aModule, aOnProgress, aOnComplete, aOnLostCommunication);
				}
			}
			return ret;
		}

		protected override void ApplicationDoEvent()
		{
			Application.DoEvents();
		}
	}
}
