/*
 * Keeps the latest total, selection, progress text and progress-visible flag so they can be
 * replayed to the status bar later. Clear resets all four to empty or false.
 */
namespace Torritix.Tuning.Common.Business.StatusBar {
    internal sealed class LaterStatusBarMessage : ILaterStatusBarMessage {
        private string FProgressMessage = string.Empty;

        public string TotalData { get; set; }
        public string SelectedData { get; set; }
        public string ProgressMessage {
            get {
                return this.FProgressMessage;
            }
            set {
                // A null value is ignored, so the previous text is kept and the getter never
                // returns null.
                if(value != null) {
                    this.FProgressMessage = value;
                }
            }
        }
        public bool ShowProgress { get; set; }
        public void Clear() {
            TotalData = string.Empty;
            SelectedData = string.Empty;
            ProgressMessage = string.Empty;
            ShowProgress = false;
        }
    }
}
