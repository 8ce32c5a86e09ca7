// Written for the build: no copy came with the source. What AfterMenuClick reports: the action
// that ran and its result (the file path for open and save).
using System;

namespace ZenmeMex.Common
{
    public class PopupButtonClickResultEventArgs : EventArgs
    {
        public readonly object Result;
        public readonly TCommonPopupActions.Editor.EditorActions Action;

        public PopupButtonClickResultEventArgs(object aResult, TCommonPopupActions.Editor.EditorActions aAction)
        {
            Result = aResult;
            Action = aAction;
        }
    }
}
