// Stand-in for the maker's Analyze Impact engine AIMLib.dll: its two exports, reached through the native shim
// AIMLib.c. InitializeEngine makes the engine's message window on a thread of its own (as the engine's own process
// would have it: the host's calls wait for the engine's answer while its UI thread may wait for them) and hands its
// handle to the host's copy-data window (the handshake); FreeEngine closes it.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace AIMEngine
{
    public static class TEngine
    {
        private static readonly List<TEngineWindow> FEngines = new List<TEngineWindow>();

        public static int InitializeEngine(IntPtr aCaller, IntPtr aHostWindow)
        {
            TEngineWindow lWindow = null;
            var lReady = new ManualResetEventSlim();
            var lThread = new Thread(() => { lWindow = new TEngineWindow(aHostWindow); lReady.Set(); Application.Run(); }) { IsBackground = true, Name = "AIMEngine" };
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
            lReady.Wait();
            lock (FEngines)
                FEngines.Add(lWindow);
            lWindow.Handshake();
            int lIndex = FEngines.IndexOf(lWindow);
            // The engine's thread ends with the host's domain (as its process would with the host).
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { FreeEngine(lIndex); lThread.Join(10000); };
            return lIndex;
        }

        public static void FreeEngine(int aEngine)
        {
            lock (FEngines)
                if (aEngine >= 0 && aEngine < FEngines.Count && FEngines[aEngine] != null)
                {
                    TEngineWindow lWindow = FEngines[aEngine];
                    lWindow.BeginInvoke((Action)(() => { lWindow.Dispose(); Application.ExitThread(); }));
                    FEngines[aEngine] = null;
                }
        }
    }
}
