/*
 * Shows a modal dialog that either lets the user pick a connection profile and name a new tab, or
 * confirms a profile handed in by the caller without user input. The OK button runs the Normal
 * check, which needs a chosen profile and a tab name that is non-blank and not in the list given
 * to AssignTabNameList. The constructors that take tryProfile run the QAIT check against a
 * restricted profile list. Both paths pass one profile to frmCheckProfiles.CheckProfileStringList,
 * and status 0 stores the confirmed profile and caption, clears FCanceled and closes with OK.
 * CurrentModule chooses the connection picker's layout file name, and ResetDefaultLayout deletes
 * the file with the same name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZenmeMex.Common;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.ComponentModel;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Preferences;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Callers read ActionCanceled, ConnectionProfile, ConnectionProfileCaption and TabName once
    /// the constructor or ShowDialog returns; ActionCanceled is the only reliable sign of success.
    /// </summary>
    public class frmRequestConnection : BaseXtraForm
    {
        /// <summary>
        /// The false here never holds for long, because every constructor chains to the
        /// parameterless one, which sets it to true.
        /// </summary>
        private bool FCanceled = false;

        #region Members
        /// <summary>
        /// Profiles refused on the QAIT path; null unless a constructor that takes the list is
        /// used.
        /// </summary>
        private List<string> FRestrictedConnectionProfiles;
        /// <summary>
        /// Profile confirmed without user input; the parameterless constructor leaves it as an
        /// empty string.
        /// </summary>
        private string FtryProfile;
        private string FPin;

        /// <summary>
        /// Both confirmed values are written only in the status 0 branch and stay null in every
        /// other outcome.
        /// </summary>
        private string FConfirmedProfile;
        private string FConfirmedProfileCaption;

        /// <summary>
        /// Starts as an empty list, so every name counts as free until AssignTabNameList supplies
        /// one.
        /// </summary>
        private System.Collections.Generic.List<string> FTabNameList = new List<string>();

        private DevExpress.XtraTab.XtraTabPageCollection FTabPages;

        private TSqlsvrCommon.Layouts FCurrentModule;

        private System.ComponentModel.IContainer components = null;
        private ucChooseConnection ucConnection;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblNewTabName;
        private System.Windows.Forms.Label lblConnectionProfile;
        public DevExpress.XtraEditors.TextEdit edtTabCaption;
        private System.Windows.Forms.HelpProvider hpOptions;
        #endregion

        #region Constructor
        /// <summary>
        /// Unlike the tryProfile constructors, this one runs no check, so the profile is chosen by
        /// the user through the OK button.
        /// </summary>
        public frmRequestConnection(List<string> aRestrictedConnectionProfiles)
            : this()
        {
            this.FRestrictedConnectionProfiles = aRestrictedConnectionProfiles;
        }

        public frmRequestConnection(string tryProfile, List<string> aRestrictedConnectionProfiles)
            : this()
        {
            this.FRestrictedConnectionProfiles = aRestrictedConnectionProfiles;
            FtryProfile = tryProfile;
            // Runs inside the constructor, so a confirmed profile calls Close before the form is
            // ever shown; callers should check ActionCanceled and ConnectionProfile before calling
            // ShowDialog.
            this.CheckConnectionProfileAndExit(RequestSource.QAIT);
        }

        /// <summary>
        /// No restricted list is stored here, so the QAIT check refuses nothing and goes straight
        /// to frmCheckProfiles.
        /// </summary>
        public frmRequestConnection(string tryProfile, string Pin)
            : this()
        {
            FPin = Pin;
            FtryProfile = tryProfile;
            this.CheckConnectionProfileAndExit(RequestSource.QAIT);
        }

        public frmRequestConnection(string tryProfile)
            : this()
        {
            this.FtryProfile = tryProfile;
            this.CheckConnectionProfileAndExit(RequestSource.QAIT);
        }

        /// <summary>
        /// The other constructors chain here first, so the controls exist before
        /// CheckConnectionProfileAndExit reads edtTabCaption.
        /// </summary>
        public frmRequestConnection()
        {
            this.InitializeComponent();
            this.FtryProfile = "";
            this.FRestrictedConnectionProfiles = null ;
            // Starts as canceled so that closing the dialog any way other than a confirmed profile
            // reports a cancel.
            this.FCanceled = true;
        }
        #endregion


        #region private void CheckConnectionProfileAndExit(RequestSource aRequestSource)
        /// <summary>
        /// Returns early on any failed check without setting DialogResult, so the dialog stays open
        /// and FCanceled keeps its current value.
        /// </summary>
        private void CheckConnectionProfileAndExit(RequestSource aRequestSource)
        {
            string vTabName = this.edtTabCaption.Text.Trim();
            if (aRequestSource == RequestSource.Normal)
            {
                if (string.IsNullOrEmpty(this.ucConnection.CurrentProfileString))
                {
                    ShowMessage.Warning(rcCommon.TunLabConnectionIsEnvalid, MessageBoxButtons.OK);
                    this.ucConnection.Focus();
                    return;
                }
                // TabName is already trimmed here, so a name of only spaces is rejected even
                // though the OK button was enabled for it.
                if (vTabName == string.Empty)
                {
                    ShowMessage.Warning(rcCommon.TunLabNameIsEnvalid, MessageBoxButtons.OK);
                    this.edtTabCaption.Focus();
                    return;
                }
                if (this.HasTabName(vTabName))
                {
                    ShowMessage.Warning(rcCommon.TunLabNameIsExists, MessageBoxButtons.OK);
                    this.edtTabCaption.SelectAll();
                    this.edtTabCaption.Focus();
                    return;
                }
            }
            else if (aRequestSource == RequestSource.QAIT)
            {
                // The QAIT path skips the tab-name checks; it only refuses a profile already held
                // by another window, and a null restricted list refuses nothing.
                if (this.FRestrictedConnectionProfiles != null && this.FRestrictedConnectionProfiles.Contains(this.FtryProfile))
                {
                    // A restricted profile only records an error message; the form is neither
                    // closed nor marked confirmed.
                    TWinErrHandler.SetErrorMessage("", "", "", "Another Outlines Manager window is already opened using the same connection. \n\r Please choose a different connection." , true);
                    return;
                }
            }
            string vCheckProfile = string.Empty;

            if (aRequestSource == RequestSource.Normal)
                vCheckProfile = this.ucConnection.CurrentProfileString;
            else if (aRequestSource == RequestSource.QAIT)
                vCheckProfile = this.FtryProfile;

            // A single-element array is passed, so the returned status describes just this one
            // profile.
            frmCheckProfiles vwlbuilder = new frmCheckProfiles();
            int vConfirmStatus = vwlbuilder.CheckProfileStringList(new string[] { vCheckProfile });

            ConnectionProfile vTryConnectionProfile;

            // Only status 0 confirms and closes the dialog. Status 1 leaves the dialog open with
            // FCanceled unchanged, and status 2 marks it canceled without closing, so the caller
            // must read ActionCanceled rather than assume a result.
            switch (vConfirmStatus)
            {
                case 0 : //the profile is validly initialized
                    if (aRequestSource == RequestSource.QAIT)
                    {
                        // The new profile holds only the profile string and is passed by ref, so
                        // the caption is read from whatever object the variable holds after the
                        // call.
                        vTryConnectionProfile = new ConnectionProfile();
                        this.FConfirmedProfile = FtryProfile;
                        vTryConnectionProfile.ProfileString = FtryProfile;
                        // The caption is filled only when RequestLoginInfo returns 0; otherwise
                        // ConnectionProfile is set but ConnectionProfileCaption stays null.
                        if (TConnectionManager.RequestLoginInfo(ref vTryConnectionProfile) == 0)
                        {
                            this.FConfirmedProfileCaption = vTryConnectionProfile.LookupDisplay;
                        }
                    }
                    else if (aRequestSource == RequestSource.Normal)
                    {
                        this.FConfirmedProfile = ucConnection.CurrentProfileString;
                        this.FConfirmedProfileCaption = this.ucConnection.CurrentProfileCaption;
                    }

                    // FCanceled is cleared before Close so a caller reading ActionCanceled
                    // afterwards sees success.
                    this.FCanceled = false;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                // Status 1 and any unknown status leave the state as it was and the dialog open.
                case 1:
                    break;
                case 2:
                    this.FCanceled = true;
                    break;
                default :
                    break;
            }
        }
        #endregion 

        /// <summary>
        /// Each selection change overwrites whatever the user typed with a default name that is
        /// free in the current tab list.
        /// </summary>
        private void ucConnection_OnSelectedGroupChanged()
        {
            this.edtTabCaption.Text = GetDefaultTabName(ucConnection.CurrentProfileCaption);
        }

        /// <summary>
        /// Passing null makes HasTabName treat every name as free.
        /// </summary>
        public void AssignTabNameList(System.Collections.Generic.List<string> aTabNameList)
        {
            // Stores the caller's list itself, so later changes by the caller affect HasTabName.
            this.FTabNameList = aTabNameList;
        }
        /// <summary>
        /// Returns aDefault unchanged when no tab uses it, so a caption that is free needs no
        /// counter.
        /// </summary>
        public string GetDefaultTabName(string aDefault)
        {
            string vname = aDefault;           
            int vindex = 1;
            // The first candidate is the caption itself; only on a clash is a counter appended,
            // starting at 1. With tabs "Prod" and "Prod (1)" taken and a format like "{0} ({1})",
            // this yields "Prod (2)". The loop ends only when a free name is found.
            while (HasTabName(vname))
            {
                // Formats from the control's current caption rather than aDefault, so a different
                // argument still produces names built on the selected connection.
                vname = string.Format(rcCommon.TunLabNameFormat,this.ucConnection.CurrentProfileCaption, vindex.ToString());
                vindex++;
            }
            return vname;
        }
        public bool HasTabName(string aTabName)
        {
            bool vRes = false;
            // A null or empty list means no name is taken; the comparison is exact and
            // case-sensitive.
            if (FTabNameList != null && FTabNameList.Count > 0)
            {
                int vi = FTabNameList.IndexOf(aTabName);
                if (vi > -1)
                {
                    vRes = true;
                }
            }
            return vRes;
        }


        /// <summary>
        /// Static and shared by CurrentModule and the static ResetDefaultLayout, so both build the
        /// same file name.
        /// </summary>
        private static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.RequestConnection;

        /// <summary>
        /// The getter trims but the setter stores the value as given, so setting " Prod " reads
        /// back as "Prod".
        /// </summary>
        public string TabName
        {
            get
            {
                return this.edtTabCaption.Text.Trim();
            }
            set
            {
                this.edtTabCaption.Text = value;
            }
        }

        /// <summary>
        /// Null until a profile is confirmed with status 0.
        /// </summary>
        public string ConnectionProfile
        {
            get
            {
                return this.FConfirmedProfile;
            }
        }

        public string ConnectionProfileCaption
        {
            get
            {
                return this.FConfirmedProfileCaption;
            }
        }
    
        /// <summary>
        /// True from construction and after Cancel or status 2; false only after status 0.
        /// </summary>
        public bool ActionCanceled
        {
            get
            {
                return this.FCanceled;
            }
        }
        /// <summary>
        /// Write-only; sets the window title shown in place of the designer's "New Tab".
        /// </summary>
        public String FormCaption
        {
            set
            {
                this.Text = value; 
            }
        }

        public DevExpress.XtraTab.XtraTabPageCollection TabPages 
        {
            set
            {
                this.FTabPages = value;
            }
        }

        #region Help
        public enum CallingFrom : int
        {
            cfSQLab = 0,
            cfIndexing = 1,
            cfOutline = 2
        }

        /// <summary>
        /// Normal reads the profile from the picker and checks the tab name; QAIT uses FtryProfile
        /// and the restricted list instead.
        /// </summary>
        private enum RequestSource : int
        {
            Normal = 0,
            QAIT = 1
        }

        public void initHelp(CallingFrom aModule)
        {
        }


        #endregion

        #region Events
        /// <summary>
        /// The button has no DialogResult of its own, so the dialog closes only when the check
        /// reaches status 0.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.CheckConnectionProfileAndExit(RequestSource.Normal);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.FCanceled = true;
            // The Cancel button also carries DialogResult.Cancel in the designer; setting it here
            // keeps FCanceled and the result in step.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmRequestConnection_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        private void edtTabCaption_EditValueChanged(object sender, EventArgs e)
        {
            // Tests the untrimmed text; whitespace-only names are caught later by the trimmed
            // check on OK.
            btnOK.Enabled = !String.IsNullOrEmpty(edtTabCaption.Text);
        }

        /// <summary>
        /// With a module value named M, the layout file becomes "M" + "RequestConnection" +
        /// "ChooseConnection.xml"; assigning None clears the name and turns the layout off.
        /// </summary>
        [Description("Save layout by the module name, except the module name is None."), DefaultValue(typeof(TSqlsvrCommon.Layouts), "None"), Browsable(true), Category("Layout")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get
            {
                return FCurrentModule;
            }
            set
            {
                FCurrentModule = value;
                // Skipped at design time so the designer does not touch the connection control's
                // layout settings.
                if (! DesignMode)
                {
                    if (FCurrentModule != TSqlsvrCommon.Layouts.None)
                    {
                        // The layout file name joins module, sub-module and a fixed suffix;
                        // ResetDefaultLayout must build the same name to delete the matching file.
                        this.ucConnection.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml";
                    }
                    else
                    {
                        // Layout saving is turned off for module None so no file without a module
                        // prefix is written.
                        this.ucConnection.ConnectionLayout.UseLayout = false;
                        this.ucConnection.ConnectionLayout.LayoutFileName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Static so a layout can be reset without creating the dialog; returns whatever the delete
        /// helper reports.
        /// </summary>
        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            return ZenmeMex.Common.SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml");
        }

        /// <summary>
        /// Replaces the icon loaded from the designer resources with the product icon each time the
        /// form loads.
        /// </summary>
        private void frmRequestConnection_Load(object sender, EventArgs e)
        {
            this.Icon = ZenmeMex.Common.TCommon.GetProductIcon(); 
        }

        private void frmRequestConnection_Shown(object sender, EventArgs e)
        {
            // Preselects the entry when exactly one profile exists; index 1 is used for this
            // single-profile case.
            if (ucConnection.NumberOfProfiles == 1)
                ucConnection.ConnectionEditor.ItemIndex = 1;
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK starts disabled until the tab caption has text; AcceptButton and CancelButton map
        /// Enter and Escape to the two buttons, so Escape also runs btnCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRequestConnection));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.edtTabCaption = new DevExpress.XtraEditors.TextEdit();
            this.lblNewTabName = new System.Windows.Forms.Label();
            this.lblConnectionProfile = new System.Windows.Forms.Label();
            this.ucConnection = new ucChooseConnection();
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.edtTabCaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(172, 113);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // edtTabCaption
            // 
            this.edtTabCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTabCaption.Location = new System.Drawing.Point(10, 76);
            this.edtTabCaption.Name = "edtTabCaption";
            this.edtTabCaption.Size = new System.Drawing.Size(320, 20);
            this.edtTabCaption.TabIndex = 1;
            this.edtTabCaption.EditValueChanged += new System.EventHandler(this.edtTabCaption_EditValueChanged);
            // 
            // lblNewTabName
            // 
            this.lblNewTabName.AutoSize = true;
            this.lblNewTabName.Location = new System.Drawing.Point(10, 60);
            this.lblNewTabName.Name = "lblNewTabName";
            this.lblNewTabName.Size = new System.Drawing.Size(61, 13);
            this.lblNewTabName.TabIndex = 4;
            this.lblNewTabName.Text = "Tab name: ";
            // 
            // lblConnectionProfile
            // 
            this.lblConnectionProfile.AutoSize = true;
            this.lblConnectionProfile.Location = new System.Drawing.Point(10, 10);
            this.lblConnectionProfile.Name = "lblConnectionProfile";
            this.lblConnectionProfile.Size = new System.Drawing.Size(65, 13);
            this.lblConnectionProfile.TabIndex = 5;
            this.lblConnectionProfile.Text = "Connection:";
            // 
            // ucConnection
            // 
            this.ucConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucConnection.CheckConnectionOnChanging = false;
            this.ucConnection.CreateHint = "Create a connection to use.";
            this.ucConnection.Expr = null;
            this.ucConnection.IsAllowAmendConnection = true;
            this.ucConnection.IsConnectionListReadOnly = false;
            this.ucConnection.Location = new System.Drawing.Point(10, 26);
            this.ucConnection.Name = "ucConnection";
            this.ucConnection.SelectHint = "Select a connection to use.";
            this.ucConnection.Size = new System.Drawing.Size(320, 20);
            this.ucConnection.TabIndex = 0;
            this.ucConnection.OnSelectedGroupChanged += new ucChooseConnection.SelectedGroupEventHandler(this.ucConnection_OnSelectedGroupChanged);
            // 
            // frmRequestConnection
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 144);
            this.Controls.Add(this.lblConnectionProfile);
            this.Controls.Add(this.lblNewTabName);
            this.Controls.Add(this.edtTabCaption);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ucConnection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRequestConnection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Tab";
            this.Shown += new System.EventHandler(this.frmRequestConnection_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRequestConnection_FormClosing);
            this.Load += new System.EventHandler(this.frmRequestConnection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtTabCaption.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
