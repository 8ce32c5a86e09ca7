/*
 * Strings for XML reading and writing: declaration attributes, date-time formats, tag delimiters,
 * error message formats, whitespace and newline strings, and boolean text.
 */
namespace ZenmeMex.Common
{      
    public static class XMLOperatorConsts
    {
        /// <summary>
        /// Holds only the declaration's attributes, without the &lt;?xml and ?&gt; delimiters.
        /// </summary>
        public const string Version10EncodingUTF8 = "version=\"1.0\" encoding=\"UTF-8\"";

        public const string DMMYyyy = "d/MM/yyyy";

        /// <summary>
        /// Capital H is the 24-hour clock, and the day is unpadded while the month is padded to two
        /// digits.
        /// </summary>
        public const string DMMYyyyHMmSs = "d/MM/yyyy H:mm:ss";

        /// <summary>
        /// h is the 12-hour hour and fff is milliseconds, joined by a colon rather than a period.
        /// The format has no AM/PM part.
        /// </summary>
        public const string HMmSsFff = "h:mm:ss:fff";

        public const string XMLOptClose = ">";

        public const string XMLOptEnd = "</";

        public const string XMLOptOpen = "<";

        public const string XMLOptError = "!E";

        public const string readNodeValueToDateTimeError = "readNodeValueToDateTime error reading: {0}.";

        public const string readAttributeToDateTimeError = "readAttributeToDateTime error reading: {0}.";

        /// <summary>
        /// \\n is an escaped backslash, so the message holds a literal backslash and n, not a line
        /// break.
        /// </summary>
        public const string savefileError = "Save file fail. File path -> {0} \\noriginal Message : {1}";

        public const string NoSpaceString = "";

        public const string OneSpaceString = " ";

        public const string aReturnNewline = "\r\n";

        public const string twoReturnNewline = "\r\n\r\n";

        public const string aNewline = "\n";

        public const string True = "True";

        public const string False = "False";
    }
}
