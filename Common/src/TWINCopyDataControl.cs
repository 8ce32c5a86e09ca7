/*
 * Receives inter-process messages for a TBaseCopyData through a hidden button. The window
 * procedure intercepts message 74, decodes the COPYDATASTRUCT payload into text, and wraps it with
 * its type in a TXmlMessage. The message is then dispatched to the object assigned through
 * BaseCopyData, which must be set before messages arrive. Handshakes store the peer handle,
 * execute requests return the handler's result, progress and completion are queued or passed on,
 * and cancel closes the parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
	[ToolboxItem(false)]
	public class TWinCopyDataControl : Button, ICopyDataControl
	{
		private TBaseCopyData FBaseCopyData;

		private void Get_COPYDATA_Message(ref Message aMessage)
		{
			int ret = 0;

			TWin32API.COPYDATASTRUCT cds = (TWin32API.COPYDATASTRUCT)aMessage.GetLParam(typeof(TWin32API.COPYDATASTRUCT));

			// A zero or negative cbData gives an empty array, so nothing is copied and Data stays
			// empty.
			byte[] byteData = new byte[cds.cbData > 0 ? cds.cbData : 0];
			if (byteData.Length > 0) {
				Marshal.Copy(cds.lpData, byteData, 0, byteData.Length);
			}
			Encoding Encoding;
			string Data = string.Empty;
			if (byteData.Length > 0) {
				// The encoding is chosen from a byte order mark; data with no mark is read as
				// little-endian UTF-16, the same as an FF FE mark.
				if (byteData.Length >= 2 && byteData[0] == 0xFF && byteData[1] == 0xFE) {
					Encoding = System.Text.Encoding.Unicode;
				}
				else if (byteData.Length >= 2 && byteData[0] == 0xFE && byteData[1] == 0xFF) {
					Encoding = System.Text.Encoding.BigEndianUnicode;
				}
				else if (byteData.Length >= 3 && byteData[0] == 0xEF && byteData[1] == 0xBB && byteData[2] == 0xBF) {
					Encoding = System.Text.Encoding.UTF8;
				}
				else {
					Encoding = System.Text.Encoding.Unicode;
				}
				Data = Encoding.GetString(byteData);
			}

			// dwData carries the message type as an integer.
			TXmlMessage Message = new TXmlMessage((TMsgType)cds.dwData.ToInt32(), Data);

			switch (Message.MsgType) {
				#region Case msgInitializeHandShake
				case TMsgType.mtCopyDataHandle:
					aMessage.Result = IntPtr.Zero;
					// When the sender is blocked in SendMessage, ReplyMessage releases it with the
					// result before the handler carries on.
					if (TWin32API.InSendMessage()) {
						TWin32API.ReplyMessage(IntPtr.Zero);
					}
					// WParam carries the peer's window handle, which is kept as TargetHandle.
					FBaseCopyData.TargetHandle = aMessage.WParam;
					FBaseCopyData.HandshakeStatus = TInitialHandshake.hsAccepted;
					break;
				#endregion
				#region Case msgExecuteNonDispatch
				case TMsgType.mtExecuteNonDispatch:
					ret = FBaseCopyData.OnExecuteNonDispatch(Message.Xml);
					aMessage.Result = new IntPtr(ret);
					if (TWin32API.InSendMessage()) {
						TWin32API.ReplyMessage(new IntPtr(ret));
					}
					break;
				#endregion
				#region Case msgProgress
				case TMsgType.mtProgress:
				case TMsgType.mtComplete:
					// With a message queue present, progress and completion are queued instead of
					// raising the callbacks here; either way the sender gets 1.
					if (FBaseCopyData.MessageQueue != null) {
						FBaseCopyData.MessageQueue.Push(Message);
					} else {
						if (Message.MsgType == TMsgType.mtProgress) {
							FBaseCopyData.OnProgress(Message.Xml);
						} else {
							FBaseCopyData.OnComplete(Message.Xml);
						}
					}
					aMessage.Result = new IntPtr(1);
					if (TWin32API.InSendMessage()) {
						TWin32API.ReplyMessage(new IntPtr(1));
					}
					break;
				#endregion
				#region Case msgRequestCancel
				case TMsgType.mtRequestCancel:
					aMessage.Result = new IntPtr(0);
					if (TWin32API.InSendMessage()) {
						TWin32API.ReplyMessage(new IntPtr(0));
					}
					// The close is posted rather than sent, so the parent closes only after this
					// message has been answered.
					TWin32API.PostMessage(Parent.Handle, (uint)TWin32API.WindowsMessage.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
					break;
				#endregion
				// Unknown types get no reply set and are not passed to the base button.
				default:
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message aMessage)
		{
			int msg = aMessage.Msg;
			switch (msg) {
				// Message 74 is handled here instead of by the button; all other messages go to
				// the base window procedure.
				case 74:
					Get_COPYDATA_Message(ref aMessage);
					break;
				default:
					base.WndProc(ref aMessage);
					break;
			}
		}
		public TWinCopyDataControl()
			: base()
		{
			InitializeComponent();

			// Placed above the visible area, hidden and out of the tab order, so it serves only as
			// a message window.
			this.Location = new Point(0, -30);
			this.Visible = false;
			this.TabStop = false;
		}

		~TWinCopyDataControl()
		{
			Dispose(false);
		}

		public TBaseCopyData BaseCopyData
		{
			get { return FBaseCopyData; }
			set { FBaseCopyData = value; }
		}

		public object ParentControl
		{
			get { return Parent; }
			set
			{
				if (Parent != value) {
					// A value that is not a Control sets Parent to null.
					Parent = value as Control;
				}
			}
		}

		/// <summary>
		/// Close and Show do nothing here.
		/// </summary>
		public void Close() { }

		public void Show() { }

		#region Designer Code
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
