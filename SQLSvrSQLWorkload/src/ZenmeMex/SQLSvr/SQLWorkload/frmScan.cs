using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using ZenmeMex.SQLSvr.Common;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
	/// <summary>
	/// Form for selecting scanned SQL.
	/// </summary>
	public class frmScan : ZenmeMex.Common.BaseXtraForm
	{
        #region Instance Variables

        private CanCloseHandler FCanClose;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.HelpProvider hlpScanSQLForm;

        #endregion Instance Variables

        #region Public Events

        /// <summary>
        /// Which determines whether the form can be allowed to close
        /// </summary>
        public event CanCloseHandler CanClose
        {
            // Handlers are chained into one multicast delegate. Invoking it returns only the last
            // handler's result, so with several subscribers only the last one decides whether the
            // form closes.
            add { FCanClose = (CanCloseHandler)System.Delegate.Combine(FCanClose, value); }
            remove { FCanClose = (CanCloseHandler)System.Delegate.Remove(FCanClose, value); }
        }

        /// <summary>
        /// Determines whether THIS form can close
        /// </summary>
        public delegate bool CanCloseHandler();

        #endregion Public Events
		
		#region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        protected frmScan() 
            : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aTopic"></param>
        public frmScan(HelpTopics aTopic)
            : this()
		{
            if (!DesignMode)  // make sure we are NOT in design mode
            {
                InitHelp(aTopic);
            }
        }

        #endregion Public Constructors

        #region Public Methods


        /// <summary>
        /// Initialises the help.
        /// </summary>
        /// <param name="aTopic">A topic.</param>
        public void InitHelp(HelpTopics aTopic)
        {
            hlpScanSQLForm.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hlpScanSQLForm, this, aTopic);
        }

        #endregion Public Methods

		#region Event Handlers
        /// <summary>
        /// Verifies if all required data fields are entered before closing a form
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Detemines if form can close</param>
        private void frmScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no subscriber the form always closes.
            if (FCanClose != null)
            {
                // Closing is cancelled whenever the handler returns false.
                e.Cancel = !FCanClose();
            }
        }

        /// <summary>
        /// A null statement is never valid. A statement with any temp table is accepted whatever
        /// its classification. Otherwise it is accepted only when its classification is not
        /// Unsupported.
        /// </summary>
        public bool IsSQLValidate(ScannedSQL aSQL)
        {
            bool result = false;
            if (aSQL != null) {
                if (TCommon.HasElement(aSQL.TempTableList)) {
                    result = true;
                } else if (aSQL.Classification.ClassificationType != TClassificationType.Invalid) {
                    result = true;
                }
            }
            return result;
        }
		#endregion Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
        #endregion
    }
}
