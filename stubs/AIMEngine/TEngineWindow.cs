// Stand-in for the maker's Analyze Impact engine AIMLib.dll: the engine's message window (on the model of the Find SQL
// engine's stand-in). The host sends it XML
// requests as WM_COPYDATA (TBaseCopyData.SendXml). A non-dispatched request (mtExecuteNonDispatch) is answered at
// once: the replies go to %TEMP%\qsoN.tmp as <XMLList><Status .../></XMLList> and N is the answer. A dispatched
// request (mtExecute) answers N at once and sends its replies later to the host window, each progress as mtProgress
// <Status id="N">...</Status>, the end as mtComplete <Status id="N" Result="..."/>.
// The engine answers as its own thread would, without the host's UI thread: a request is answered on the thread that
// sends it (one at a time), so a host thread that sends while the UI thread waits for it (the copy-data lock) is not
// held up. Mono runs one UI thread reliably, so the window is the UI thread's and is only marked free of it: Mono's
// Control keeps the thread it must be invoked on in the field creator_thread, which is cleared.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ZenmeMex.Common.Business;

namespace AIMEngine
{
    public class TEngineWindow : Control
    {
        private const int WM_COPYDATA = 0x004A;
        private static int FLastID;
        private readonly IntPtr FHost;
        private readonly object FLock = new object();

        public TEngineWindow(IntPtr aHost)
        {
            FHost = aHost;
            CreateHandle();
            typeof(Control).GetField("creator_thread", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(this, null);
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
            lock (FLock)
            switch ((TMsgType)lData.dwData.ToInt32())
            {
                case TMsgType.mtExecuteNonDispatch:
                    var lFile = new StringBuilder("<XMLList>");
                    // The answer itself is the reply's content, which the host reads (its progress is not kept).
                    XElement lResult = TAnalysis.Run(lXml, null);
                    lFile.Append(Progress(lID, lResult)).Append(Complete(lID, new XElement("Done"))).Append("</XMLList>");
                    File.WriteAllText(Path.GetTempPath() + "qso" + lID + ".tmp", lFile.ToString());
                    m.Result = (IntPtr)lID;
                    break;
                case TMsgType.mtExecute:
                    ThreadPool.QueueUserWorkItem(s =>
                    {
                        // The states on the way are sent as progress, then the answer, then the end of the command.
                        XElement lEnd = TAnalysis.Run(lXml, p => Send(TMsgType.mtProgress, Progress(lID, p)));
                        Send(TMsgType.mtProgress, Progress(lID, lEnd));
                        Send(TMsgType.mtComplete, Complete(lID, new XElement("Done")));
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
