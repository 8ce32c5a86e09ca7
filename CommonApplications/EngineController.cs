// ZenmeMex.Common.Applications.EngineController (the program's own, written from its callers in 012): the base of a
// WPF module's engine controller. It is a 007 BaseController whose dispatcher posts back through the WPF dispatcher
// of the thread that created it, and it keeps the MEF container its engines come from.
using System;
using System.ComponentModel.Composition.Hosting;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Applications
{
    public abstract class EngineController : BaseController
    {
        /// <summary>The container is kept before the dispatcher starts: the dispatcher asks the controller for its
        /// engines (ProcessCreateActualCOM), which come from the container.</summary>
        protected EngineController(CompositionContainer aContainer, TMessageLocation aLocation, int aNumberOfQueues, int[] aThreadsInQueue)
        {
            CompositionContainer = aContainer;
            InitializeBaseController(aLocation, null, aNumberOfQueues, aThreadsInQueue);
        }

        protected CompositionContainer CompositionContainer { get; }

        protected override Dispatcher CreateDispatcher() => new TWpfDispatcher();

        public override object ProcessControllerRequest(object aCommand, object aMessage) => null;
        public override object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage) => null;
        public override object ProcessBroadcastRequest(object aCommand, object aMessage) => null;
        public override void ProcessUpdateActiveTab(string aXML) { }
    }
}
