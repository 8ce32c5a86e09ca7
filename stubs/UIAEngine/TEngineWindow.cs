// Stand-in for the maker's Optimize Indexes engine UIALib.dll: the engine's message window. The host sends it XML
// commands as WM_COPYDATA (TBaseCopyData.SendXml). A non-dispatched command (mtExecuteNonDispatch) is answered at once:
// its replies go to %TEMP%\qsoN.tmp as <XMLList><Status id="N">reply</Status>...</XMLList> and N is the answer. A
// dispatched command (mtExecute) answers N at once and sends its replies later to the host window, each as mtProgress
// <Status id="N">reply</Status>, then the end as mtComplete <Status id="N" Result="Done"/>.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ZenmeMex.Common.Business;

namespace UIAEngine
{
    public class TEngineWindow : Control
    {
        private const int WM_COPYDATA = 0x004A;
        private static int FLastID;
        private readonly IntPtr FHost;

        public TEngineWindow(IntPtr aHost)
        {
            FHost = aHost;
            CreateHandle();
            // A dispatched scan runs on a pool thread: reading the X clipboard there races the UI thread's events.
            TSets.ReadClipboard = () => (string)Invoke((Func<string>)Clipboard.GetText);
        }

        public void Handshake() { Send(TMsgType.mtCopyDataHandle, "<Handshake/>", Handle); }

        private void Send(TMsgType aType, string aXml, IntPtr aWParam = default(IntPtr))
        {
            byte[] lBytes = Encoding.Unicode.GetBytes(aXml);
            IntPtr lData = Marshal.AllocHGlobal(Math.Max(lBytes.Length, 1));
            IntPtr lStruct = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TWin32API.COPYDATASTRUCT)));
            try
            {
                Marshal.Copy(lBytes, 0, lData, lBytes.Length);
                Marshal.StructureToPtr(new TWin32API.COPYDATASTRUCT { dwData = (IntPtr)(int)aType, cbData = lBytes.Length, lpData = lData }, lStruct, false);
                TWin32API.SendMessage(FHost, WM_COPYDATA, aWParam, lStruct);
            }
            finally
            {
                Marshal.FreeHGlobal(lStruct);
                Marshal.FreeHGlobal(lData);
            }
        }

        private static string Status(int aID, XElement aReply)
        {
            return new XElement("Status", new XAttribute("id", aID), aReply).ToString(SaveOptions.DisableFormatting);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != WM_COPYDATA)
            {
                base.WndProc(ref m);
                return;
            }
            var lData = (TWin32API.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(TWin32API.COPYDATASTRUCT));
            byte[] lBytes = new byte[Math.Max(lData.cbData, 0)];
            if (lBytes.Length > 0)
                Marshal.Copy(lData.lpData, lBytes, 0, lBytes.Length);
            string lXml = Encoding.Unicode.GetString(lBytes);
            int lID = Interlocked.Increment(ref FLastID);
            switch ((TMsgType)lData.dwData.ToInt32())
            {
                case TMsgType.mtExecuteNonDispatch:
                    string lList = string.Concat(TSets.Run(lXml).Select(r => Status(lID, r)));
                    File.WriteAllText(Path.GetTempPath() + "qso" + lID + ".tmp", "<XMLList>" + lList + "</XMLList>");
                    m.Result = (IntPtr)lID;
                    break;
                case TMsgType.mtExecute:
                    ThreadPool.QueueUserWorkItem(s =>
                    {
                        foreach (XElement r in TSets.Run(lXml))
                            Send(TMsgType.mtProgress, Status(lID, r));
                        Send(TMsgType.mtComplete, new XElement("Status", new XAttribute("id", lID), new XAttribute("Result", "Done")).ToString(SaveOptions.DisableFormatting));
                    });
                    m.Result = (IntPtr)lID;
                    break;
                default:
                    m.Result = (IntPtr)1;
                    break;
            }
        }
    }
}
