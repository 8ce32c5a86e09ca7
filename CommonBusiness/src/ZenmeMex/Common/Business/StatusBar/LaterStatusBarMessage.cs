/*
 * Caches the last status bar values so the service can replay them later. ProgressMessage starts
 * empty and ignores null. TotalData and SelectedData start null until they are set or cleared.
 */
namespace ZenmeMex.Common.Business.StatusBar
{
    sealed class LaterStatusBarMessage : ILaterStatusBarMessage
    {
        private string FProgressMessage = string.Empty;

        public string TotalData
        {
            get;
            set;
        }
        public string SelectedData
        {
            get;
            set;
        }
        public string ProgressMessage
        {
            get { return FProgressMessage; }
            set { 
                if(value!=null)
                    FProgressMessage = value; }
        }

        public bool ShowProgress
        {
            get;
            set;
        }

        /// <summary>
        /// Resets every value to empty or false.
        /// </summary>
        public void Clear()
        {
            TotalData = string.Empty;
            SelectedData = string.Empty;
            ProgressMessage = string.Empty;
            ShowProgress = false;
        }
    }
}
