namespace ZenmeMex.Common.Business
{
    /// <summary>Simple COM data transfer model (DTO) that allow multiple arguments for TSQLTuningCOMServerWPF.</summary>
    /// <typeparam name="T">Command type.</typeparam>
    public interface IWPFCommandData<T>
    {
        /// <summary>Expected command. See subclass of IntrospectionMember for exact usage.</summary>
        T Command { get; }
        /// <summary>The commmand data. See subclass of IntrospectionMember for exact usage.</summary>
        object CommandData { get; }
        /// <summary>The return message.</summary>
        object SendBackData { get; set; }
        /// <summary>The progress that AO use to converey progress from OOP to UI.</summary>
        ICommandProgress CommandProgress { get; }
    }
}
