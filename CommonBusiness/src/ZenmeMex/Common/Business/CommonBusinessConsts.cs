/*
 * Shared string constants for this namespace. With no access modifier the class is internal, so
 * only this assembly sees it.
 */
using System;

namespace ZenmeMex.Common.Business
{
    class CommonBusinessConsts
    {
        /// <summary>
        /// A fixed XML fragment with a Dispatcher root element.
        /// </summary>
        public const string ExecuteInEngineError = "<Dispatcher>Connection test with error</Dispatcher>";

        public const string FormatStr_Comma  = ",";

        #region SyntaxEditor's Style Consts
        public const string FontSizeConverterFunc = "FontSizeConverterFunc";
        public const string WindowBaseStyle = "WindowBaseStyle";
        public const string SyntaxEditorStyle = "SyntaxEditorStyle";
        public const string BaseContextMenuStyle = "BaseContextMenuStyle";
        public const string Tahoma = "Tahoma";
        public const string CourierNew = "Courier New";
        public const string FontFamily = "FontFamily";
        public const string FontSize = "FontSize";

        #endregion
        
        public const string FormatStr_SP = "-";

        #region string format defite

        /// <summary>
        /// The leading " | " lets labels be appended in a row, e.g. " | Action: " + a + " | Status:
        /// " + s.
        /// </summary>
        public const string FormatStr_Action = " | Action: ";
        public const string FormatStr_CommaSpace = ", ";
        
        public const string FormatStr_Status = " | Status: ";
        
        #endregion


        /// <summary>
        /// BMFEncrypt passes this as the description stored with each protected blob.
        /// </summary>
        public const string BMFEncrypt_SQO_DESC = "SQO_DESC";
    }
}
