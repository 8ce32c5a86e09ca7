// ZenmeMex.Common.Applications.Interfaces.IShowMessageService (written from its callers in 012): message boxes over
// an owner view; the questions answer true for yes.
namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IShowMessageService
    {
        void ShowError(object aOwner, string aMessage);
        void ShowError(object aOwner, string aCaption, string aMessage);
        void ShowWarning(object aOwner, string aCaption, string aMessage);
        bool ShowYesNoQuestion(object aOwner, string aCaption, string aMessage);
        bool ShowYesNoWarning(object aOwner, string aCaption, string aMessage);
    }
}
