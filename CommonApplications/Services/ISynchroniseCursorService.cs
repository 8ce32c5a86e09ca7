// ZenmeMex.Common.Applications.Services.ISynchroniseCursorService (written from its callers in 012): the wait cursor
// shown while the module waits for its engine.
namespace ZenmeMex.Common.Applications.Services
{
    public interface ISynchroniseCursorService
    {
        void ShowWaitCursor(bool aShow = true);
        void HideWaitCursor();
    }
}
