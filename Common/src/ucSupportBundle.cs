/*
 * A DevExpress user control that shows what a support bundle will contain and saves it as a zip
 * file. Load sets the link texts and calls InitInfo, which runs LoadInfo to fill one memo with the
 * file paths and the other with assembly, machine, environment, process and locale text. Save &
 * Close asks for a target path, writes the info memo to SupportInfo.txt in the log folder, runs
 * the support info handlers, zips that folder to a randomly named archive, copies it to the chosen
 * path and deletes the archive. FTempFolder is shared state, so LoadInfo has to run before
 * SendAndSaveInfo. The host reacts through events for closing, the feedback link, the support link
 * and extra product text, and the static helpers dump registry keys to text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
    #region class ucSupportBundle
    /// <summary>
    /// Memo fonts follow CustomFontUtil: the constructor subscribes, UseCustomFont applies each
    /// font it receives, and Dispose unsubscribes before the controls are released.
    /// </summary>
    public class ucSupportBundle : BaseXtraUserControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpressSimpleButton btnCancel;
        private DevExpressSimpleButton btnSaveClose;
        private DevExpressGroupControl grpFiles;
        /// <summary>
        /// Lists the paths the bundle covers. It is read-only, with word wrap off and both scroll
        /// bars, so each path stays on one line.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit mmoFile;
        private DevExpressHyperLinkEdit urlSupportWeb;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpressHyperLinkEdit urlHelpImprove;
        private DevExpressGroupControl grpSysInfo;
        /// <summary>
        /// Holds the exact text that CreateSupportTxt writes to SupportInfo.txt, so what the user
        /// reads is what gets saved.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit mmoInfo;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribe comes first so no font change reaches the controls while they are being
            // disposed.
            CustomFontUtil.Unsubscribe(this);
            // The InitializeComponent shown here never assigns components, so it stays null and
            // only base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSupportBundle));
            this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.urlSupportWeb = new ZenmeMex.Common.DevExpressHyperLinkEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.grpFiles = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.mmoFile = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveClose = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.urlHelpImprove = new ZenmeMex.Common.DevExpressHyperLinkEdit();
            this.grpSysInfo = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.mmoInfo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.urlSupportWeb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).BeginInit();
            this.grpFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmoFile.Properties)).BeginInit();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.urlHelpImprove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysInfo)).BeginInit();
            this.grpSysInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmoInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.AutosizeGroupID = "ucSupportBundle";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.LookAndFeel.SkinName = "Lilian";
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // urlSupportWeb
            // 
            resources.ApplyResources(this.urlSupportWeb, "urlSupportWeb");
            this.baseTableLayoutPanel1.SetColumnSpan(this.urlSupportWeb, 3);
            this.urlSupportWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.urlSupportWeb.FontLineStyle = ZenmeMex.Common.TFontLineStyle.UserFont;
            this.urlSupportWeb.Name = "urlSupportWeb";
            this.urlSupportWeb.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("urlSupportWeb.Properties.Appearance.BackColor")));
            this.urlSupportWeb.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("urlSupportWeb.Properties.Appearance.Font")));
            this.urlSupportWeb.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("urlSupportWeb.Properties.Appearance.ForeColor")));
            this.urlSupportWeb.Properties.Appearance.Options.UseBackColor = true;
            this.urlSupportWeb.Properties.Appearance.Options.UseFont = true;
            this.urlSupportWeb.Properties.Appearance.Options.UseForeColor = true;
            this.urlSupportWeb.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.urlSupportWeb.Properties.Caption = resources.GetString("urlSupportWeb.Properties.Caption");
            this.urlSupportWeb.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.urlSupportWeb.UseParentColorIfTransparent = true;
            this.urlSupportWeb.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.urlSupportWeb_OpenLink);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl2.Appearance.ForeColor")));
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.Name = "labelControl2";
            // 
            // grpFiles
            // 
            this.baseTableLayoutPanel1.SetColumnSpan(this.grpFiles, 4);
            this.grpFiles.Controls.Add(this.mmoFile);
            this.grpFiles.Controls.Add(this.labelControl3);
            resources.ApplyResources(this.grpFiles, "grpFiles");
            this.grpFiles.LookAndFeel.SkinName = "Caramel";
            this.grpFiles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpFiles.Name = "grpFiles";
            // 
            // mmoFile
            // 
            resources.ApplyResources(this.mmoFile, "mmoFile");
            this.mmoFile.Name = "mmoFile";
            this.mmoFile.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mmoFile.Properties.Appearance.BackColor")));
            this.mmoFile.Properties.Appearance.Options.UseBackColor = true;
            this.mmoFile.Properties.LookAndFeel.SkinName = "Lilian";
            this.mmoFile.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mmoFile.Properties.ReadOnly = true;
            this.mmoFile.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mmoFile.Properties.WordWrap = false;
            this.mmoFile.Leave += new System.EventHandler(this.mmoFile_Leave);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // btnSaveClose
            // 
            resources.ApplyResources(this.btnSaveClose, "btnSaveClose");
            this.btnSaveClose.Appearance.Options.UseFont = true;
            this.btnSaveClose.AutosizeGroupID = "ucSupportBundle";
            this.btnSaveClose.LookAndFeel.SkinName = "Lilian";
            this.btnSaveClose.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSaveClose.Name = "btnSaveClose";
            this.btnSaveClose.Click += new System.EventHandler(this.btnSaveClose_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.baseTableLayoutPanel1.SetColumnSpan(this.labelControl1, 2);
            this.labelControl1.Name = "labelControl1";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.urlHelpImprove, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.grpSysInfo, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.urlSupportWeb, 1, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.grpFiles, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl2, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.btnSaveClose, 2, 4);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // urlHelpImprove
            // 
            resources.ApplyResources(this.urlHelpImprove, "urlHelpImprove");
            this.baseTableLayoutPanel1.SetColumnSpan(this.urlHelpImprove, 2);
            this.urlHelpImprove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.urlHelpImprove.FontLineStyle = ZenmeMex.Common.TFontLineStyle.UserFont;
            this.urlHelpImprove.Name = "urlHelpImprove";
            this.urlHelpImprove.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("urlHelpImprove.Properties.Appearance.BackColor")));
            this.urlHelpImprove.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("urlHelpImprove.Properties.Appearance.Font")));
            this.urlHelpImprove.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("urlHelpImprove.Properties.Appearance.ForeColor")));
            this.urlHelpImprove.Properties.Appearance.Options.UseBackColor = true;
            this.urlHelpImprove.Properties.Appearance.Options.UseFont = true;
            this.urlHelpImprove.Properties.Appearance.Options.UseForeColor = true;
            this.urlHelpImprove.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.urlHelpImprove.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.urlHelpImprove.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.urlHelpImprove.UseParentColorIfTransparent = true;
            this.urlHelpImprove.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.urlHelpImprove_OpenLink);
            // 
            // grpSysInfo
            // 
            this.baseTableLayoutPanel1.SetColumnSpan(this.grpSysInfo, 4);
            this.grpSysInfo.Controls.Add(this.mmoInfo);
            this.grpSysInfo.Controls.Add(this.labelControl4);
            resources.ApplyResources(this.grpSysInfo, "grpSysInfo");
            this.grpSysInfo.LookAndFeel.SkinName = "Caramel";
            this.grpSysInfo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpSysInfo.Name = "grpSysInfo";
            // 
            // mmoInfo
            // 
            resources.ApplyResources(this.mmoInfo, "mmoInfo");
            this.mmoInfo.Name = "mmoInfo";
            this.mmoInfo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mmoInfo.Properties.Appearance.BackColor")));
            this.mmoInfo.Properties.Appearance.Options.UseBackColor = true;
            this.mmoInfo.Properties.LookAndFeel.SkinName = "Lilian";
            this.mmoInfo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mmoInfo.Properties.ReadOnly = true;
            this.mmoInfo.Leave += new System.EventHandler(this.mmoInfo_Leave);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // ucSupportBundle
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.Name = "ucSupportBundle";
            this.Load += new System.EventHandler(this.ucSupportBundle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.urlSupportWeb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).EndInit();
            this.grpFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmoFile.Properties)).EndInit();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.urlHelpImprove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysInfo)).EndInit();
            this.grpSysInfo.ResumeLayout(false);
            this.grpSysInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmoInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region fields
        /// <summary>
        /// Set from the log directory by LoadInfo and read back by SendAndSaveInfo as the folder to
        /// zip. Paths are built by plain string concatenation, as in folder + "SupportInfo.txt".
        /// </summary>
        private string FTempFolder = "";
        #endregion
        #region Constructors and Destructors
        public ucSupportBundle()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent ensures mmoFile and mmoInfo exist if a font is
            // delivered.
            CustomFontUtil.Subscribe(CustomFontUserType.Support, this);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by Cancel, and by Save &amp; Close only after a successful save. The control
        /// never hides itself, so the host must act on this event.
        /// </summary>
        public delegate void CloseHandler();
        [Category("Events"), Description("Occurs when the Cancel/Sava&Close button is click.")]
        public event CloseHandler OnClose;

        /// <summary>
        /// Raised through ClickOnHelpImprove when the feedback link is opened.
        /// </summary>
        public delegate void UserExperienceFeedback();
        [Category("Events"), Description("Occurs when the HelpImprove LinkLabel is click.")]
        public event UserExperienceFeedback OnHelpImprove;

        /// <summary>
        /// Receives the address to open when the support link is clicked.
        /// </summary>
        public delegate void voidstring(string url);
        [Category("Events"), Description("Occurs when customer click link of support web.")]
        public event voidstring OnOpenSupportWeb;

        public delegate string string_void();
        /// <summary>
        /// Receives the same builder LoadInfo is filling, so anything appended ends up in the memo
        /// and in SupportInfo.txt.
        /// </summary>
        public delegate void void_StringBuilder(StringBuilder sb);

        /// <summary>
        /// The event is used to get product specific SupportBundle info.
        /// </summary>
        [Category("Events"), Description("Occurs when Get product specific SupportBundle info.")]
        public event void_StringBuilder OnGetProductSpecificSupportBundleInfo;
        #endregion

        /// <summary>
        /// Only the two memos take the custom font; labels, links and buttons keep their designer
        /// fonts.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            // Fonts can arrive from the subscription after disposal; touching the memos then would
            // throw.
            if (!this.IsDisposed)
            {
                // The chained assignment gives both memos the same Font instance.
                mmoFile.Font = mmoInfo.Font = font;
            }
        }

        #region Public methods
        /// <summary>
        /// Rebuilds both memos. The file list is the support text file, then each support info file
        /// under the log folder, then the log file paths as given.
        /// </summary>
        public void LoadInfo()
        {
            // Stored in the field so that a later save zips the same folder that this list
            // describes.
            FTempFolder = TCommon.GetLogDirectory();
            StringBuilder sb1 = new StringBuilder();
            // Listed first, although the file is written only at save time by CreateSupportTxt.
            sb1.AppendLine(FTempFolder + "SupportInfo.txt");

            // Names from TSupport are relative, so each one gets the folder prefix. The log file
            // names in the next loop are appended unchanged.
            foreach (string fileName in TSupport.GetSupportInfoFileNames())
            {
                sb1.AppendLine(FTempFolder + fileName);
            }
            foreach (string item in TBaseLogMessage.GetLogFileNames())
            {
                sb1.AppendLine(item);
            }

            mmoFile.Text = sb1.ToString();

            // Each of the five sections has the same shape: a star line, a title, a star line,
            // then the body. They are written in a fixed order.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(rcCommon.AssemblyInformation);
            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(TSupport.GetWorkingDirAssemblyInfo());

            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(rcCommon.SystemInformation);
            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(TSupport.GetMachineInfo());

            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(rcCommon.EnvironmentVariables);
            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(TSupport.GetEnvirVarsInfo());

            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(rcSupportInfo.Title_ApplicationInformation);
            sb.AppendLine(rcCommon.StarLine);
            // GetApplicationInfo returns an empty string when it fails, so this section keeps its
            // title lines but has no body.
            sb.AppendLine(GetApplicationInfo());

            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(rcSupportInfo.Title_LocaleFormatInformation);
            sb.AppendLine(rcCommon.StarLine);
            sb.AppendLine(TSupport.GetCultureInfo());

            // Product code may append more sections to the same builder before it is shown and
            // saved.
            if (OnGetProductSpecificSupportBundleInfo != null)
            {
                OnGetProductSpecificSupportBundleInfo(sb);
            }
            // The memo is replaced as a whole, so calling this again never duplicates sections.
            mmoInfo.Text = sb.ToString();
        }

        /// <summary>
        /// Works the same as setting urlHelpImprove.Visible to aShow.
        /// </summary>
        public void ShowHelpImprove(bool aShow)
        {
            if (aShow)
            {
                urlHelpImprove.Visible = true;
            }
            else
            {
                urlHelpImprove.Visible = false;
            }
        }
        #endregion
        #region Local Functions and Methods
        /// <summary>
        /// Writes the memo text to aFileName, replacing any existing file; on failure it logs,
        /// returns false and gives the exception message.
        /// </summary>
        private bool CreateSupportTxt(string aFileName, out string aErrMsg)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "CreateSupportTxt");
                // StreamWriter on a path overwrites rather than appends, so each save starts the
                // file fresh.
                using (TextWriter tw = new StreamWriter(aFileName))
                {
                    // WriteLine adds one line break after the memo text.
                    tw.WriteLine(mmoInfo.Text);
                    tw.Close();
                }

                aErrMsg = "";
                return true;
            }
            catch (Exception e)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, e);
                aErrMsg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns true only when the text file, the zip and, when aSave is set, the copy all
        /// succeeded. aSend and aSendCaseID are not read here.
        /// </summary>
        private bool SendAndSaveInfo(bool aSend, bool aSave, string aSaveFileName, string aSendCaseID, out string aErrMsg)
        {
            // Receives the message from whichever helper fails, and is passed on through aErrMsg.
            string lErrMsg = "";
            string lTempFolder = "";
            string lFileName = "";

            try
            {
                // The inner try/finally logs the exit and removes the temporary zip on every path:
                // success, early return or exception. The outer catch then turns any exception,
                // including one from that cleanup, into false with its message.
                try
                {
                    TBaseLogMessage.EnterMethod(LogCategory.SupportBundle, "Start: SendAndSaveInfo().");

                    // FTempFolder is set only by LoadInfo, which runs on Load and Reload; before
                    // that it is empty and the files would be written relative to the current
                    // directory.
                    lTempFolder = FTempFolder;
                    // Creates the folder if it is missing, so SupportInfo.txt and the handler
                    // output have somewhere to go.
                    if (!Directory.Exists(lTempFolder))
                    {
                        Directory.CreateDirectory(lTempFolder);
                    }

                    Random randnum = new Random();
                    // The archive name is the temp folder plus a random non-negative int, for
                    // example "C:\Logs\" + 1804289383 + ".zip". FTempFolder is joined without a
                    // separator, so it must already end with one for the file to land inside the
                    // folder.
                    lFileName = string.Format("{0}{1}{2}", lTempFolder, randnum.Next(), ".zip");

                    //create support txt
                    if (!CreateSupportTxt(lTempFolder + "SupportInfo.txt", out lErrMsg))
                    {
                        // The text file comes first; if it cannot be written, no handlers run and
                        // nothing is zipped.
                        aErrMsg = lErrMsg;
                        return false;
                    }

                    // Handlers write their files into the same folder before it is zipped; this
                    // order must stay so their output is included.
                    TSupport.RunSupportInfoHandlers(lTempFolder);

                    // The archive is created inside the folder it zips, so its random name keeps
                    // it apart from the other files there.
                    if (!TSupport.ZipFolderToFile(lTempFolder, lFileName, out lErrMsg))
                    {
                        // A zip failure returns before the copy, so nothing reaches aSaveFileName
                        // beyond what the click handler already created.
                        aErrMsg = lErrMsg;
                        return false;
                    }
                    //save
                    if (aSave)
                    {
                        // A zero-length file may already exist because the click handler opened
                        // and closed the chosen path; File.Copy with overwrite replaces it either
                        // way.
                        if (!File.Exists(aSaveFileName))
                        {
                            File.Create(aSaveFileName);
                        }

                        // Overwrite is true because the target was created or already existed just
                        // above.
                        File.Copy(lFileName, aSaveFileName, true);
                    }

                    // Success means the zip was made and, when aSave is set, copied.
                    aErrMsg = "";
                    return true;
                }
                finally
                {
                    // Only the archive is deleted. SupportInfo.txt and the handler files stay in
                    // the folder and are overwritten on the next save.
                    TBaseLogMessage.ExitMethod(LogCategory.SupportBundle, "End: SendAndSaveInfo().");
                    // lFileName is still empty if an exception came before it was built;
                    // File.Exists returns false for an empty path, so nothing is deleted.
                    if (File.Exists(lFileName))
                    {
                        File.Delete(lFileName);
                    }
                }
            }
            catch (Exception e)
            {
                // This covers exceptions from directory creation, the handlers, the copy and the
                // cleanup; the helpers report their own failures through their return values.
                TBaseLogMessage.SendException(LogCategory.SupportBundle, e);
                aErrMsg = e.Message;
                return false;
            }
        }
        #endregion
        #region Events handling
        /// <summary>
        /// Logs and raises OnClose; nothing is written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            TBaseLogMessage.SendLog(LogCategory.SupportBundle, "Closing Support Bundle.");
            if (OnClose != null)
            {
                OnClose();
            }
        }

        private void lblLogDesc_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The flow is: choose a path, check it can be opened, build and save the bundle, then
        /// close on success or show the error.
        /// </summary>
        private void btnSaveClose_Click(object sender, EventArgs e)
        {
            TBaseLogMessage.SendLog(LogCategory.SupportBundle, "Save and Close.");
            using (SaveFileDialog lSaveFileDialog = new SaveFileDialog())
            {
                // FilterIndex is 1-based, so 1 preselects the first entry of the zip filter.
                lSaveFileDialog.Filter = TFileActions.FilterZip;
                lSaveFileDialog.FilterIndex = 1;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                lSaveFileDialog.RestoreDirectory = true;

                // On Cancel the handler does nothing and the panel stays open.
                if (lSaveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = lSaveFileDialog.FileName;
                    // Opening and closing the stream checks that the chosen path can be written
                    // and leaves an empty file there before the slow bundle work starts.
                    try
                    {
                        lSaveFileDialog.OpenFile().Close();
                    }
                    catch (Exception ex)
                    {
                        TBaseLogMessage.SendException(LogCategory.SupportBundle, ex);
                        // The error is shown and the handler returns before any bundle work, so no
                        // temporary files are made.
                        ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                        return;
                    }

                    // The call passes aSend as false and a null case id; SendAndSaveInfo reads
                    // neither.
                    string lErrMsg = "";
                    // The panel closes only on success; on failure it stays open and shows the
                    // error so the user can pick another location.
                    if (SendAndSaveInfo(false, true, fileName, null, out lErrMsg))
                    {
                        if (OnClose != null)
                        {
                            OnClose();
                        }
                    }
                    else
                    {
                        ZenmeMex.MessageBox.ShowMessage.Error(lErrMsg, MessageBoxButtons.OK);
                    }
                }
            }
        }

        private void grpInstruction_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The link texts are set before InitInfo, so the first layout pass already measures them.
        /// </summary>
        private void ucSupportBundle_Load(object sender, EventArgs e)
        {
            // The scheme is added here, so TSupport.SupportWeb is expected without one.
            urlSupportWeb.Text = "https://" + TSupport.SupportWeb;
            urlSupportWeb.Properties.Caption = TSupport.SupportWebCaption;
            // The feedback link shows TSupport.HelpImprove as its text; opening it raises
            // OnHelpImprove rather than opening that text.
            urlHelpImprove.Text = TSupport.HelpImprove;

            InitInfo();
        }

        /// <summary>
        /// Shared by Load and Reload. It refills both memos, clears any selection so no text starts
        /// highlighted, and then has TCommon lay out the table panel again because memo contents
        /// can change.
        /// </summary>
        private void InitInfo()
        {
            LoadInfo();
            mmoInfo.DeselectAll();
            mmoFile.DeselectAll();
            TCommon.ForcePerformLayout(baseTableLayoutPanel1);
        }

        /// <summary>
        /// Lets the host rebuild the memos after Load. This also refreshes FTempFolder from the
        /// current log directory.
        /// </summary>
        public void Reload()
        {
            InitInfo();
        }

        /// <summary>
        /// Without a listener, the click has no effect.
        /// </summary>
        private void ClickOnHelpImprove()
        {
            if (OnHelpImprove != null)
            {
                OnHelpImprove();
            }
        }

        /// <summary>
        /// The address passed on comes from this handler, not from e.
        /// </summary>
        private void urlSupportWeb_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OnOpenSupportWeb != null)
            {
                // Oracle SQL*Plus users get a fixed support address; all others get the address
                // set on Load.
                if (TCommon.DatabaseType == TDatabaseType.OracleSqlPlus)
                {
                    OnOpenSupportWeb("https://support.example/sql-optimizer-for-oracle/");
                }
                else
                {
                    OnOpenSupportWeb(urlSupportWeb.Text);
                }
                // Handled is set only when a listener got the link; otherwise the editor's own
                // link handling runs.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Clears the selection when focus leaves, so no highlight remains in the read-only memo.
        /// </summary>
        private void mmoInfo_Leave(object sender, System.EventArgs e)
        {
            mmoInfo.DeselectAll();
        }

        /// <summary>
        /// Same as mmoInfo_Leave, for the file list.
        /// </summary>
        private void mmoFile_Leave(object sender, System.EventArgs e)
        {
            mmoFile.DeselectAll();
        }

        private void urlHelpImprove_OpenLink(object sender, OpenLinkEventArgs e)
        {
            ClickOnHelpImprove();
            // Marked handled in all cases, so the editor never opens this link itself even when no
            // listener is attached.
            e.Handled = true;
        }
        #endregion
        #region util methods
        /// <summary>
        /// Writes the keys, with user and domain replaced in the text, to aTempFolder + separator +
        /// aFileName; aTempFolder should not end with a separator. Errors are logged and not
        /// rethrown.
        /// </summary>
        public static void WriteRegistry(string aTempFolder, string aFileName, params RegistryKey[] aRegKeys)
        {
            // Despite its name, message holds the target file path.
            string message = "";
            try
            {
                // For example, "C:\Logs" and "reg.txt" give "C:\Logs\reg.txt" on Windows.
                message = string.Format("{0}{1}{2}", aTempFolder, Path.DirectorySeparatorChar, aFileName);
                StringBuilder sb = new StringBuilder();
                // Keys are written in the order given; a null entry becomes a marker line through
                // WriteRegistryKey.
                foreach (RegistryKey regkey in aRegKeys)
                {
                    WriteRegistryKey(sb, regkey);
                }
                // File.WriteAllText replaces any existing file, and the user and domain
                // replacement runs once over the whole text.
                File.WriteAllText(message, TSupport.ReplaceUserAndDomainFromPath(sb.ToString()));
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);
            }
        }

        /// <summary>
        /// Appends the key and all its subkeys recursively in a .reg-like text layout. A null key
        /// adds a marker line; an error stops this key's output but keeps what was already
        /// appended.
        /// </summary>
        public static void WriteRegistryKey(StringBuilder sb, RegistryKey regkey)
        {
            if (regkey != null)
            {
                try
                {
                    // The blank line keeps keys apart, as in an empty line followed by
                    // [HKEY_CURRENT_USER\Software\Sample].
                    sb.AppendLine();
                    //name
                    sb.Append('[');
                    sb.Append(regkey.Name);
                    sb.Append(']');
                    sb.AppendLine();
                    //values
                    foreach (string name in regkey.GetValueNames())
                    {
                        // A null name gets its own marker line, and the loop moves on to the next
                        // value.
                        if (name != null)
                        {
                            char quoteChar = '"';
                            // An empty or whitespace value name is written as @, the default
                            // value.
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                sb.Append(quoteChar);
                                sb.Append(name);
                                sb.Append(quoteChar);
                            }
                            else
                            {
                                sb.Append('@');
                            }
                            //only supported data type encode for now..
                            sb.Append('=');
                            object value = regkey.GetValue(name);
                            // DWORD values are written as eight hex digits, for example 255
                            // becomes dword:000000FF; every other kind is written quoted through
                            // its ToString, so strings are not escaped.
                            if (regkey.GetValueKind(name) == RegistryValueKind.DWord)
                            {
                                sb.Append("dword:");
                                // DWORD values come back as a boxed int, so the cast holds. X8
                                // prints negative numbers in two's complement; for example, -1
                                // becomes FFFFFFFF.
                                value = ((int)value).ToString("X8");
                                sb.Append(value);
                            }
                            else
                            {
                                sb.Append(quoteChar);
                                sb.Append(value);
                                sb.Append(quoteChar);
                            }
                            sb.AppendLine();
                        }
                        else
                        {
                            sb.AppendLine("WriteRegistryKey null ValueName ");
                        }
                    }

                    //children
                    foreach (string subKeyName in regkey.GetSubKeyNames())
                    {
                        // Subkeys are opened read-only and closed after their branch is written;
                        // one that cannot be opened is noted by name and its siblings are still
                        // written.
                        using (RegistryKey subKey = regkey.OpenSubKey(subKeyName, false))
                        {
                            if (subKey != null)
                            {
                                WriteRegistryKey(sb, subKey);
                            }
                            else
                            {
                                sb.AppendLine("WriteRegistryKey null SubKey: " + subKeyName);
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    TLogMessage.SendException(LogCategory.SupportBundle, e);
                }
            }
            else
            {
                sb.AppendLine("WriteRegistryKey null RegKey ");
            }
        }

        /// <summary>
        /// Returns an empty string if any process query fails, so the memo section is left empty
        /// rather than breaking LoadInfo.
        /// </summary>
        public string GetApplicationInfo()
        {
            try
            {
                StringBuilder sbInfo = new StringBuilder();
                // Every figure below is a snapshot taken when this method runs; a Reload takes new
                // values.
                System.Diagnostics.Process lCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                sbInfo.AppendLine(rcSupportInfo.Item_ProcessName + lCurrentProcess.ProcessName);
                sbInfo.AppendLine(rcSupportInfo.Item_Id + lCurrentProcess.Id);
                sbInfo.AppendLine(rcSupportInfo.Item_SessionId + lCurrentProcess.SessionId);
                sbInfo.AppendLine(rcSupportInfo.Item_StartTime + lCurrentProcess.StartTime);
                // This is the number of threads the process has, not just the managed ones.
                sbInfo.AppendLine(rcSupportInfo.Item_Threads + lCurrentProcess.Threads.Count);
                sbInfo.AppendLine(rcSupportInfo.Item_Handle + lCurrentProcess.Handle.ToString());
                sbInfo.AppendLine(rcSupportInfo.Item_HandleCount + lCurrentProcess.HandleCount);
                sbInfo.AppendLine(rcSupportInfo.Item_ProcessorAffinity + lCurrentProcess.ProcessorAffinity.ToString());
                sbInfo.AppendLine(rcSupportInfo.Item_BasePriority + lCurrentProcess.BasePriority);
                sbInfo.AppendLine(rcSupportInfo.Item_PriorityClass + lCurrentProcess.PriorityClass);
                sbInfo.AppendLine(rcSupportInfo.Item_PriorityBoostEnabled + lCurrentProcess.PriorityBoostEnabled.ToString());
                sbInfo.AppendLine(rcSupportInfo.Item_MaxWorkingSet + lCurrentProcess.MaxWorkingSet.ToString());
                sbInfo.AppendLine(rcSupportInfo.Item_MinWorkingSet + lCurrentProcess.MinWorkingSet.ToString());

                // The 64-bit memory properties give byte counts that do not overflow on large
                // processes.
                sbInfo.AppendLine(rcSupportInfo.Item_WorkingSet + lCurrentProcess.WorkingSet64);
                sbInfo.AppendLine(rcSupportInfo.Item_PeakWorkingSet + lCurrentProcess.PeakWorkingSet64);
                sbInfo.AppendLine(rcSupportInfo.Item_NonpagedSystemMemorySize + lCurrentProcess.NonpagedSystemMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_PagedSystemMemorySize + lCurrentProcess.PagedSystemMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_PagedMemorySize + lCurrentProcess.PagedMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_PeakPagedMemorySize + lCurrentProcess.PeakPagedMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_PrivateMemorySize + lCurrentProcess.PrivateMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_VirtualMemorySize + lCurrentProcess.VirtualMemorySize64);
                sbInfo.AppendLine(rcSupportInfo.Item_PeakVirtualMemorySize + lCurrentProcess.PeakVirtualMemorySize64);

                // These are TimeSpan values, written in their default text form.
                sbInfo.AppendLine(rcSupportInfo.Item_PrivilegedProcessorTime + lCurrentProcess.PrivilegedProcessorTime);
                sbInfo.AppendLine(rcSupportInfo.Item_TotalProcessorTime + lCurrentProcess.TotalProcessorTime);
                sbInfo.AppendLine(rcSupportInfo.Item_UserProcessorTime + lCurrentProcess.UserProcessorTime);

                sbInfo.Append(rcSupportInfo.Item_CLRGCCollectionCount);
                // The counts go from generation 0 to MaxGeneration, space separated, for example
                // "12 4 1 " when MaxGeneration is 2.
                for (int i = 0; i <= GC.MaxGeneration; i++)
                {
                    sbInfo.Append(GC.CollectionCount(i));
                    sbInfo.Append(' ');
                }
                sbInfo.AppendLine();
                // Passing false reads the managed heap size without forcing a collection first.
                sbInfo.AppendLine(rcSupportInfo.Item_CLRGCTotalMemory + GC.GetTotalMemory(false));
                //use from .net method
                StringBuilder sbInfo2 = new StringBuilder();

                // Both versions are listed: the WinForms product version and the one from TCommon.
                sbInfo2.AppendLine(rcSupportInfo.Item_ProductVersion + System.Windows.Forms.Application.ProductVersion);
                sbInfo2.AppendLine(rcSupportInfo.Item_SymbolProductVersion + TCommon.GetProductVersion());
                sbInfo2.AppendLine(rcSupportInfo.Item_ApplicationType + TCommon.GetApplicationType());
                sbInfo2.AppendLine(rcSupportInfo.Item_StartupPath + System.Windows.Forms.Application.StartupPath);
                sbInfo2.AppendLine(rcSupportInfo.Item_ExecutablePath + System.Windows.Forms.Application.ExecutablePath);
                sbInfo2.AppendLine(rcSupportInfo.Item_ApplicationData + TCommon.GetApplicationData());
                sbInfo2.AppendLine(rcSupportInfo.Item_ApplicationDataFromRegistry + TCommon.GetApplicationPathFromRegedit());
                sbInfo2.AppendLine(rcSupportInfo.Item_LocalApplicationData + TCommon.GetLocalApplicationData());

                sbInfo2.AppendLine(rcSupportInfo.Item_RenderWithVisualStyles + System.Windows.Forms.Application.RenderWithVisualStyles.ToString());
                // A failure reading DPI is logged and only drops the two DPI lines; the rest of
                // the section is kept.
                try
                {
                    // The Graphics object is disposed by the using block right after the two DPI
                    // reads.
                    using (Graphics graphics = this.CreateGraphics())
                    {
                        sbInfo2.AppendLine(rcSupportInfo.Item_DPIHorizontal + graphics.DpiX);
                        sbInfo2.AppendLine(rcSupportInfo.Item_DPIVertical + graphics.DpiY);
                    }
                }
                catch (Exception e)
                {
                    TBaseLogMessage.SendException(LogCategory.SupportBundle, e);
                }
                // The process and GC lines come first, then the application and display lines.
                sbInfo.Append(sbInfo2.ToString());
                // Both builders are joined into one string for the Application section of
                // LoadInfo.
                return sbInfo.ToString();
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, ex);
                // The failure is logged and LoadInfo carries on with the remaining sections.
                return "";
            }
        }
        #endregion
    }
    #endregion
}
