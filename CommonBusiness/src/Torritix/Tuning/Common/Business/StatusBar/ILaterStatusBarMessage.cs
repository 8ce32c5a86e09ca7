/*
 * Status bar message state; it is declared without a modifier, so it is internal.
 */
namespace Torritix.Tuning.Common.Business.StatusBar
{
    interface ILaterStatusBarMessage
    {
        bool ShowProgress { get; }
        string ProgressMessage { get; }
        string SelectedData { get; }
        string TotalData { get; }
    }
}
