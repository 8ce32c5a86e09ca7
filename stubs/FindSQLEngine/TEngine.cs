// Stand-in for the maker's Find SQL engine FindSQLLib.dll: its two exports, reached through the native shim
// FindSQLLib.c. InitializeEngine makes the engine's message window on the calling (host UI) thread (it answers on the
// sender's thread) and hands its handle to the host's copy-data window (the handshake); FreeEngine closes it.
using System;
using System.Collections.Generic;

namespace FindSQLEngine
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
