/*
 * Extends the cancel flag with a Message string; the constructors that take no message set it to
 * an empty string rather than leaving it null.
 */
using System.Diagnostics;

namespace ZenmeMex.Common.Foundation.Argument
{
    [DebuggerDisplay("{GetType().Name,nq}: {Cancel}, Message: {Message}")]
    public class MessageCancelActionArgs : CancelActionArgs
    {
        /// <summary>
        /// The base parameterless constructor runs first and leaves Cancel false.
        /// </summary>
        public MessageCancelActionArgs()
        {
            Message = string.Empty;
        }

        public MessageCancelActionArgs(bool aCancel)
            : this(aCancel, string.Empty)
        {
        }

        public MessageCancelActionArgs(bool aCancel, string aMessage)
            : base(aCancel)
        {
            Message = aMessage;
        }

        public string Message { get; set; }
    }
}
