// Written for the build: no copy came with the source. What an editor's BeforeMenuClick hands
// back: the action about to run, and Cancel to stop it.
using System;

namespace ZenmeMex.Common
{
    public class PopupButtonClickEventArgs : EventArgs
    {
        public bool Cancel;
        public readonly TCommonPopupActions.Editor.EditorActions Action;

        public PopupButtonClickEventArgs(bool aCancel, TCommonPopupActions.Editor.EditorActions aAction)
        {
            Cancel = aCancel;
            Action = aAction;
        }
    }
}
