using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using System.Diagnostics.CodeAnalysis;


using Torritix.Tuning.Common.ConnectionPool;
using Torritix.Tuning.Common.ProgressHelper;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Resources;
using Torritix.Tuning.Common.SQLHelper;
using Torritix.Tuning.Common.Highlight;
using Torritix.Tuning.SQLSvr.Business;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Common;


namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    /// <summary>
    /// frmScan is the base form for selecting SQL statements.
    /// </summary>
    public class frmScan : BaseXtraForm
    {
        /// <summary>
        /// A delegate for the frmScan CanClose event
        /// </summary>
        public delegate bool CanCloseHandler();

        /// <summary>
        /// The frmScan CanClose event
        /// </summary>
        public event CanCloseHandler CanClose;

        #region Windows Form Designer generated code
        private System.Windows.Forms.HelpProvider hlpScanSQLForm;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected frmScan()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Constructor that takes the help topic as a parameter.
        /// </summary>
        /// <param name="aTopic">The help topic.</param>
        public frmScan(HelpTopics aTopic)
            : this()
        {
            // Help is wired only when not in design mode, so the designer never has to resolve the
            // help file.
            if (!DesignMode)
            {
                InitHelp(aTopic);
            }
        }

        /// <summary>
        /// Initializes the help on the form.
        /// </summary>
        /// <param name="aTopic">The help topic.</param>
        public void InitHelp(HelpTopics aTopic)
        {
            // HelpNamespace is the help file that F1 opens on this form. The topic assigned next
            // is shown from that file.
            hlpScanSQLForm.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hlpScanSQLForm, this, aTopic);
        }


        /// <summary>
        /// In FormClosing, set Cancel property.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Parameters provided by framework.</param>
        private void frmScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no subscriber the form always closes. If several handlers are attached, only
            // the last one's return value decides, because a multicast delegate returns the last
            // result.
            if (CanClose != null)
                e.Cancel = !CanClose();
        }

        /// <summary>
        /// Validates if the given ScannedSQL is valid or not. A valid scanned sql has a classification or a temp table in it
        /// </summary>
        /// <param name="aSQL">ScannedSQL object</param>
        /// <returns>Boolean</returns>
        public bool IsSQLValidate(ScannedSQL aSQL)
        {
            bool IsSQLValid = false;
            // A null statement is rejected. A statement with any temp table passes whatever its
            // classification. Without temp tables, only a classification other than Other passes.
            if ((aSQL != null) && (TCommon.HasElement(aSQL.TempTableList) || aSQL.Classification.ClassificationType != TClassificationType.Other))
                IsSQLValid = true;
            return IsSQLValid;
        }
        #endregion

        /// <summary>
        /// Override the Dispose function to release the resources.
        /// </summary>
        /// <param name="disposing">Boolean.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form main control.
        /// </summary>
        private void InitializeComponent()
        {
            this.hlpScanSQLForm = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // frmScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 468);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScan";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL Selector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScan_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
