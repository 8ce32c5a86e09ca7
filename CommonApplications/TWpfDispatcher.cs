// ZenmeMex.Common.Applications.TWpfDispatcher (the program's own; the WPF counterpart of 009's TWinDispatcher): the
// engine dispatcher of a WPF module. Engine answers are handed back on the thread that created it, through that
// thread's synchronization context: WPF's dispatcher, or the WinForms window the module is hosted in (the SQL Server
// start); waiting loops let that thread run the queued work.
using System;
using System.Threading;
using System.Windows.Threading;

namespace ZenmeMex.Common.Applications
{
    public class TWpfDispatcher : ZenmeMex.Common.Business.Dispatcher
    {
        private readonly SynchronizationContext FContext = SynchronizationContext.Current ?? new SynchronizationContext();

        protected override void ApplicationDoEvent()
        {
            if (FContext.GetType().Name != "DispatcherSynchronizationContext")
            {
                System.Windows.Forms.Application.DoEvents();
                return;
            }
            var lFrame = new DispatcherFrame();
            FContext.Post(s => lFrame.Continue = false, null);
            System.Windows.Threading.Dispatcher.PushFrame(lFrame);
        }

        protected override void BeginInvoke(Delegate method, params object[] args)
        {
            FContext.Post(s => method.DynamicInvoke(args), null);
        }
    }
}
