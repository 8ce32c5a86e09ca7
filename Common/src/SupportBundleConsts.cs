/*
 * Strings for the support bundle: a URL scheme prefix, status messages, start/end debug-log
 * markers, a registry dword prefix and messages for null registry arguments.
 */
namespace ZenmeMex.Common
{
    public static class SupportBundleConsts
    { 
        public const string Https = "https://";

        public const string SaveAndClose = "Save and Close.";

        public const string ClosingSupportBundle = "Closing Support Bundle.";

        #region debug log RMK

        public const string EndBtnSend_Click = "End: btnSend_Click";

        public const string StartBtnSend_Click = "Start: btnSend_Click";

        public const string EndSendAndSaveInfo = "End: SendAndSaveInfo().";

        public const string StartSendAndSaveInfo = "Start: SendAndSaveInfo().";

        public const string FormatMailBodyStarts = "formatMailBody() starts.";

        public const string ValidateInput = "validateInput";

        public const string CreateSupportTxt = "CreateSupportTxt";

        #endregion

        /// <summary>
        /// In exported registry text, a DWORD value is written as dword: followed by eight hex
        /// digits.
        /// </summary>
        public const string DWordColon = "dword:";

        public const string Msg_WriteRegistryKey_ValueName = "WriteRegistryKey null ValueName ";

        /// <summary>
        /// Ends in a colon and a space, unlike its two siblings, so the subkey text can be appended
        /// after it.
        /// </summary>
        public const string Msg_WriteRegistryKey_SubKey = "WriteRegistryKey null SubKey: ";

        public const string Msg_WriteRegistryKey_RegKey = "WriteRegistryKey null RegKey ";
    }
}
