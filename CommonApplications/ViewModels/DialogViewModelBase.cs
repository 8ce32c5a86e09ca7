// ZenmeMex.Common.Applications.ViewModels.DialogViewModelBase<TView> (the program's own, from its callers in 012):
// a dialog's view model; its OK/Cancel state lives in OpenCloseDataModel, which the subclass may build itself.
using System.Waf.Applications;
using ZenmeMex.Common.Applications.DataModels;

namespace ZenmeMex.Common.Applications.ViewModels
{
    public abstract class DialogViewModelBase<TView> : ViewModel<TView> where TView : IView
    {
        protected DialogViewModelBase(TView aView) : base(aView)
        {
            InitializeOpenCloseDataModel();
        }

        public DialogBaseDataModel OpenCloseDataModel { get; protected set; }

        protected virtual void InitializeOpenCloseDataModel()
        {
            OpenCloseDataModel = new DialogBaseDataModel(() => true, () => true);
        }
    }
}
