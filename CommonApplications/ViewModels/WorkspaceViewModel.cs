// ZenmeMex.Common.Applications.ViewModels.WorkspaceViewModel<TView> (the program's own, from its callers in 012): a
// view model shown as a workspace pane; the subclass describes its pane in CreateWorkspace.
using System.Waf.Applications;
using ZenmeMex.Common.Applications.DataModels;

namespace ZenmeMex.Common.Applications.ViewModels
{
    public abstract class WorkspaceViewModel<TView> : ViewModel<TView> where TView : IView
    {
        private WorkspaceDataModel FWorkspace;

        protected WorkspaceViewModel(TView aView) : base(aView) { }

        public WorkspaceDataModel Workspace => FWorkspace ?? (FWorkspace = CreateWorkspace());

        protected abstract WorkspaceDataModel CreateWorkspace();
    }
}
