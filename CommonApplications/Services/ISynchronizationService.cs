// ZenmeMex.Common.Applications.Services.ISynchronizationService (written from its callers in 012): runs work on the
// UI thread (engine replies arrive on other threads).
using System;

namespace ZenmeMex.Common.Applications.Services
{
    public interface ISynchronizationService
    {
        bool CheckAccess();
        void Invoke(Delegate aMethod, params object[] aArgs);
        void BeginInvoke(Delegate aMethod, params object[] aArgs);
    }
}
