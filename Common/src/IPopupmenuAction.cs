/*
 * Lets a popup menu owner act around an editor action. BeforeMenuClick returns event args for the
 * click, and AfterMenuClick receives the result object of the action.
 */
namespace ZenmeMex.Common
{
    public interface IPopupmenuAction
    {
        event BeforePopupButtonClickEventHandler BeforePopupButtonClick;

        event AfterPopupButtonClickEventHandler AfterPopupButtonClick;

        PopupButtonClickEventArgs BeforeMenuClick(TCommonPopupActions.Editor.EditorActions aEditorAction);

        void AfterMenuClick(TCommonPopupActions.Editor.EditorActions aEditorAction, object aResult);
    }
}
