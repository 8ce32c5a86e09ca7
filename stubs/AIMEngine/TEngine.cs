// Stand-in for the maker's Analyze Impact engine AIMLib.dll: its two exports, reached through the native shim
// AIMLib.c. InitializeEngine makes the engine's message window on the calling (host UI) thread, answering each
// request on the thread that sends it (see TEngineWindow), and hands its handle to the host's copy-data window (the
// handshake); FreeEngine closes it.
using System;
using System.Collections.Generic;

namespace AIMEngine
{
    public static class TEngine
    {
        private static readonly List<TEngineWindow> FEngines = new List<TEngineWindow>();

        public static int InitializeEngine(IntPtr aCaller, IntPtr aHostWindow)
        {
            TEngineWindow lWindow = new TEngineWindow(aHostWindow);
            lock (FEngines)
                FEngines.Add(lWindow);
            lWindow.Handshake();
            return FEngines.IndexOf(lWindow);
        }

        public static void FreeEngine(int aEngine)
        {
            lock (FEngines)
                if (aEngine >= 0 && aEngine < FEngines.Count && FEngines[aEngine] != null)
                {
                    FEngines[aEngine].Dispose();
                    FEngines[aEngine] = null;
                }
        }
    }
}
