/*
 * Shared constants and enums for message boxes: line-break strings in three forms (placeholder
 * tags, real control characters and literal backslash sequences), a message ID string, and enums
 * for caption kind, box size, message ID and how often a box is shown.
 */
namespace Torritix.Tuning.MessageBox
{
    using System;
    using System.Windows.Forms;


    #region 20150121
    public static class ConstMessageBoxCommon
    {
        #region Tag of MessageBox
        public const string escapeCharR = "/** escape characters for slash r **/";
        public const string escapeCharN = "/** escape characters for slash n **/";
        #endregion

        #region VT Message Slash Characters
        public const string SlashR = "\r";
        public const string SlashN = "\n";
        #endregion

        #region Control Message Slash Characters
        /// <summary>
        /// Verbatim strings, so each holds two characters, a backslash and a letter, rather than
        /// the single control character held by SlashR and SlashN.
        /// </summary>
        public const string SlashSlashR = @"\r";
        public const string SlashSlashN = @"\n";
        #endregion

        #region Handle strings of messagebox format
        public const string SlashRSlashN = "\r\n";
        /// <summary>
        /// Mixed form: a literal backslash and r, followed by a real line feed.
        /// </summary>
        public const string SlashSlashRSlashN = "\\r\n";

        #endregion

        #region DESC language MSG ID

        /// <summary>
        /// The text equals the name of MessageBoxID.LongOptimizationProcessWarning.
        /// </summary>
        public const string LongOptimizationProcessWarning = "LongOptimizationProcessWarning";
        #endregion
    }

    public enum MessageBoxCaption
    {
        Product_Name = 0X0,
        Information = 0X1,
        Warning = 0X2,
        Error = 0X3,
        Question = 0x4,
        Confirmation = 0x5,

    };

    /// <summary>
    /// Sepcify the size of messagebox
    /// </summary>
    public enum MessageBoxSize
    {
        None = 0X0,
        Tiny_1,
        Tiny_2,
        Small,
        Medium,
        Large,
        XtraLarge
    };

    /// <summary>
    /// this enum type for MessageBoxID
    /// </summary>
    public enum MessageBoxID
    {
        LongOptimizationProcessWarning = 0X0,
        NULL = 0X1,
    };

    /// <summary>
    /// Enum used for show MessageBox DoNotShowAgain
    /// </summary>
    public enum MessageBoxShow
    {
        OnceOnly = 0X0,
        AllTheTime = 0X1,
    };

    #endregion
}
