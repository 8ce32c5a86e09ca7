/*
 * Groups string constants for an XML declaration, date patterns, tag delimiters and whitespace
 * sequences.
 */
namespace ZenmeMex.Common.Foundation
{
    public static class BaseXMLOpteratorConsts
    {
        /// <summary>
        /// Holds only the declaration's attribute text, without the surrounding &lt;? and ?&gt;
        /// delimiters.
        /// </summary>
        public const string XML_UTF8 = "version=\"1.0\" encoding=\"UTF-8\"";

        public const string ShortDateTimePattern = "d/MM/yyyy";
        /// <summary>
        /// Concatenated at compile time into d/MM/yyyy h:mm:ss, where h is a 12-hour hour with no
        /// AM/PM designator.
        /// </summary>
        public const string FullDateTimePattern = ShortDateTimePattern+" h:mm:ss";

        public const string XMLNode_End = ">";
        public const string XMLNode_EndNode = "</";
        public const string XMLNode_Start = "<";
        public const string XMLNode_Error = "!E";
        
        public const string C_Space = " ";
        public const string C_Newline = "\n";
        public const string C_ReturnNewline = "\r\n";
    }
}
