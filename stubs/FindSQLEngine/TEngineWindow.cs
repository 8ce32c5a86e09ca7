// Stand-in for the maker's Find SQL engine FindSQLLib.dll: the engine's message window. The host sends it XML
// requests as WM_COPYDATA (TBaseCopyData.SendXml). A non-dispatched request (mtExecuteNonDispatch) is answered at
// once: the replies go to %TEMP%\qsoN.tmp as <XMLList><Status .../></XMLList> and N is the answer. A dispatched
// request (mtExecute) answers N at once and sends its replies later to the host window, each progress as mtProgress
// <Status id="N">...</Status>, the end as mtComplete <Status id="N" Result="..."/>.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ZenmeMex.Common.Business;

namespace FindSQLEngine
{
    public class TEngineWindow : Control
    {
        private const int WM_COPYDATA = 0x004A;
        /// <summary>Request numbers (and so %TEMP%\qsoN.tmp names) of this process, apart from other processes' engines.</summary>
        private static int FLastID = System.Diagnostics.Process.GetCurrentProcess().Id % 100000 * 10000;
        private readonly IntPtr FHost;

        public TEngineWindow(IntPtr aHost)
        {
            FHost = aHost;
            CreateHandle();
            // Its answers touch no control: the host's copy-data thread, which sends the next queued request while
            // holding the send lock that the host's UI thread may be waiting for, gets them on its own thread.
            TWin32API.AnswerOnSendersThread(Handle);
        }

        public void Handshake() => Send(TMsgType.mtCopyDataHandle, "<Handshake/>", Handle);

        private void Send(TMsgType aType, string aXml, IntPtr aWParam = default(IntPtr))
        {
            byte[] lBytes = Encoding.Unicode.GetBytes(aXml);
            IntPtr lData = Marshal.AllocHGlobal(lBytes.Length);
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

        private static string Progress(int aID, XElement aPayload) => new XElement("Status", new XAttribute("id", aID), aPayload).ToString(SaveOptions.DisableFormatting);

        private static string Complete(int aID, XElement aResult) =>
            new XElement("Status", new XAttribute("id", aID), new XAttribute("Result", aResult.ToString(SaveOptions.DisableFormatting))).ToString(SaveOptions.DisableFormatting);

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
                    var lFile = new StringBuilder("<XMLList>");
                    XElement lResult = TRequests.Run(lXml, p => lFile.Append(Progress(lID, p)));
                    lFile.Append(Complete(lID, lResult)).Append("</XMLList>");
                    File.WriteAllText(Path.GetTempPath() + "qso" + lID + ".tmp", lFile.ToString());
                    m.Result = (IntPtr)lID;
                    break;
                case TMsgType.mtExecute:
                    ThreadPool.QueueUserWorkItem(s =>
                    {
                        XElement lEnd = TRequests.Run(lXml, p => Send(TMsgType.mtProgress, Progress(lID, p)));
                        Send(TMsgType.mtComplete, Complete(lID, lEnd));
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
