/*
 * Detail view with layout support and paired BeginPageUpdate and EndPageUpdate methods.
 */
using ZenmeMex.Common.Applications.Views;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views {
    public interface IFSDetailView: ILayoutView, System.Waf.Applications.IView {

        void BeginPageUpdate();

        void EndPageUpdate();
    }
}
