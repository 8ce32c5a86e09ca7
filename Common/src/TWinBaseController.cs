/*
 * Passes its constructor arguments unchanged to BaseController and supplies the Windows Forms
 * dispatcher, so a controller built on it routes its work through a TWinDispatcher.
 */
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common {
  public abstract class TWinBaseController : BaseController {

    public TWinBaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue)
        : base(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue) {

    }

    public TWinBaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        : base(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, aNumberOfThreadCountInQueue) {
    }

    #region implements abstract method of BaseController

    /// <summary>
    /// BaseController calls this when it needs a dispatcher; each call builds a new parameterless
    /// TWinDispatcher.
    /// </summary>
    protected override Dispatcher CreateDispatcher() {
      return new TWinDispatcher();
    }
    #endregion
  }
}
