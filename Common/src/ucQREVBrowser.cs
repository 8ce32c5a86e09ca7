/*
 * Shows content in an embedded WebBrowser by first writing the display data, wrapped in a result
 * tag, to a file named CHC.RES in an application folder. It then navigates to a query URL that
 * carries the topic id and that file's path. Refresh does both steps and can be called again to
 * replace what is shown. The second constructor calls it once, after the designer code has built
 * the browser.
 */
using System.Windows.Forms;
using System;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    /// <summary>
    /// QREV WebBrowser
    /// </summary>
    public partial class ucQREVBrowser : ZenmeMex.Common.BaseXtraUserControl
    {
        // QREV WebBrowser URL
        private const string C_QueryString = @"qrev:CHC.rev?topid={0}&res={1}";

        // QREV 檔案格式
        private const string C_Result = "<ATRESULT>{0}</ATRESULT>";

        /// <summary>
        /// QREV WebBrowser
        /// </summary>
        public ucQREVBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// QREV WebBrowser
        /// </summary>
        /// <param name="aTopicID"></param>
        /// <param name="aDisplayData"></param>
        public ucQREVBrowser(string aTopicID, string aDisplayData)
            : this()
        {        
            // Chaining to this() runs InitializeComponent first, so wbQREV exists before Refresh
            // navigates.
            Refresh(aTopicID, aDisplayData);
        }

        /// <summary>
        /// refresh
        /// </summary>
        /// <param name="aTopicID"></param>
        /// <param name="aDisplayData"></param>
        public void Refresh(string aTopicID, string aDisplayData)
        {
            // lResFile starts empty and stays empty if the path lookup throws, in which case the
            // URL is still built, with an empty res value.
            String lResFile = String.Empty;
            String lURL;
            
            // 建立res檔
            try
            {
                String lAppPath = String.Empty;
                // The folder comes from GetApplicationPathFromRegedit when that returns a
                // non-empty string, and from GetApplicationData otherwise.
                if (!String.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
                {
                    lAppPath = TCommon.GetApplicationPathFromRegedit();
                }
                else
                {
                    lAppPath = TCommon.GetApplicationData();
                }
                // The file name is appended with no separator, so the folder string has to end
                // with one already.
                lResFile = lAppPath + "CHC.RES";

                // StreamWriter opened on a path overwrites any earlier CHC.RES, so after each
                // Refresh the file holds only the latest data.
                using (System.IO.StreamWriter lStreamWriter = new System.IO.StreamWriter(lResFile))
                {
                    // 寫入檔案格式
                    lStreamWriter.WriteLine(String.Format(C_Result, aDisplayData));
                    lStreamWriter.Close();
                }
            }
            catch (Exception ex)
            {
                // A write failure is only reported to the user; navigation still follows below,
                // with whatever path lResFile holds at that point.
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }

            // 啟動Http for QREV
            lURL = String.Empty;
            // 替換資料
            lURL = Uri.EscapeUriString(String.Format(C_QueryString, aTopicID, lResFile));
            // show
            wbQREV.Navigate(lURL);
        }
    }
}
