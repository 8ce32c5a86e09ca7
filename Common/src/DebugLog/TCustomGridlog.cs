/*
 * Formats two parallel arrays, field labels and their values, into "label=value" lines ending in
 * CRLF for a debug log entry, and reports a fixed inspector kind, message type 0 and type name for
 * it.
 */
using System.Text;

namespace ZenmeMex.Common.DebugLog
{
    internal class TCustomGridLog
    {
        /// <summary>
        /// Both arrays must be set before GetFormattedData is called, since nothing in this class
        /// assigns them.
        /// </summary>
        public object[] FFields;
        public object[] FValues;

        public StringBuilder GetFormattedData()
        {
            StringBuilder strBuilder = new StringBuilder();
            // Null arrays throw here. Empty arrays or arrays of unequal length return a single
            // "Error=" line instead. Labels and values pair up by index.
            if (FFields.Length == 0 || FValues.Length == 0)
            {
                strBuilder.AppendFormat("Error={0}\r\n", "Input with zero length.");
                return strBuilder;
            }
            if (FFields.Length != FValues.Length)
            {
                strBuilder.AppendFormat("Error={0}\r\n", "Lengths of labels and values are not match.");
                return strBuilder;
            }

            for (int ii = 0; ii < this.FFields.Length; ii++)
            {
                // A null label throws at ToString, while a null value is written as empty text,
                // giving a line such as "Name=".
                strBuilder.AppendFormat("{0}={1}\r\n", this.FFields[ii].ToString(), this.FValues[ii]);
            }
            return strBuilder;
        }

        public CodeSiteInspectorType InspectorType()
        {
            return CodeSiteInspectorType.StockProperties;
        }

        public int MsgType()
        {
            return 0;
        }

        public string TypeName()
        {
            return "CustomGridLog";
        }
    }
}
