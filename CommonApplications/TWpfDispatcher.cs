// ZenmeMex.Common.Applications.TWpfDispatcher (the program's own; the WPF counterpart of 009's TWinDispatcher): the
// engine dispatcher of a WPF module. Engine answers are handed back on the thread that created it, through its WPF
// dispatcher; waiting loops let that dispatcher run the queued work.
using System;
using System.Windows.Threading;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Applications
{
    public class TWpfDispatcher : ZenmeMex.Common.Business.Dispatcher
    {
        private readonly System.Windows.Threading.Dispatcher FUIDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        protected override void ApplicationDoEvent()
        {
            var lFrame = new DispatcherFrame();
            FUIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => lFrame.Continue = false));
            System.Windows.Threading.Dispatcher.PushFrame(lFrame);
        }

        protected override void BeginInvoke(Delegate method, params object[] args)
        {
            FUIDispatcher.BeginInvoke(method, args);
        }
    }
}
