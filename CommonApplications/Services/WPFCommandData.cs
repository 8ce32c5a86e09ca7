// ZenmeMex.Common.Applications.Services.WPFCommandData (the program's own, written from its callers in 012): what an
// engine reply hands back to the requester: the command, its data, the progress it reports to, and the value the
// reply handler leaves for the caller.
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.StatusBar;

namespace ZenmeMex.Common.Applications.Services
{
    public class WPFCommandData<T> : IWPFCommandData<T>
    {
        public T Command { get; set; }
        public object CommandData { get; set; }
        public object SendBackData { get; set; }
        public IProgressNotification CommandProgress { get; set; }
        /// <summary>Set when a newer request replaces this one; its late replies are dropped.</summary>
        public bool IsOutOfDate { get; set; }

        ICommandProgress IWPFCommandData<T>.CommandProgress => CommandProgress;
    }
}
