namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The Common command data which passed by the Tab of UI.
    /// All these commands are always WPF.
    /// </summary>
    public interface IWPFCommandData<T>
    {
        /// <summary>
        /// Command is typed by T; CommandData and SendBackData are untyped and must be cast by the
        /// receiver.
        /// </summary>
        T Command { get; }
        object CommandData { get; }
        object SendBackData { get; set; }
        ICommandProgress CommandProgress { get; }
    }
}
