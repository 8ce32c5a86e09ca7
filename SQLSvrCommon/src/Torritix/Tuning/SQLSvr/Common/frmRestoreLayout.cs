/*
 * Modal dialog where the user picks window layouts to restore, either every module or only the
 * ticked ones. Choosing the radio option locks or unlocks the five module checkboxes. Each radio
 * or checkbox change re-evaluates whether Apply is enabled. Clicking Apply runs ApplyReset, which
 * sets IsRestoreAll and fills ResetLayouts, and the button's OK result then closes the form.
 * Callers should read both members only after ShowDialog returns OK; on Cancel, ResetLayouts stays
 * empty and IsRestoreAll stays false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Dialog that collects which module layouts to restore; the caller reads IsRestoreAll and
    /// ResetLayouts after it closes with OK.
    /// </summary>
    public class frmRestoreLayout : BaseXtraForm
    {
        #region Designer Fields

        private IContainer components;
        private RadioGroup grpRestore;
        private Label labDesc;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private CheckEdit chkScanner;
        private CheckEdit chkSQLab;
        private CheckEdit chkManagePlanGuide;
        private CheckEdit chkUIA;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckEdit chkFindSQL;

        #endregion

        #region Constructors

        public frmRestoreLayout()
        {
            InitializeComponent();
            // Set after InitializeComponent because the designer code assigns its own resource
            // icon near its end, which would otherwise replace this one.
            Icon = TCommon.GetProductIcon();
            // Index 0 is "Restore All", so the dialog opens with every module chosen.
            grpRestore.SelectedIndex = 0;
        }

        #endregion

        #region Public Proprerties

        /// <summary>
        /// Filled only by ApplyReset, in the fixed order below, with eALL last when everything is
        /// restored.
        /// </summary>
        public List<TBaseCommon.ProductModule> ResetLayouts = new List<TBaseCommon.ProductModule>();

        #endregion

        #region Public properties

        /// <summary>
        /// True only when the radio group is on index 0 at the moment Apply is clicked.
        /// </summary>
        public bool IsRestoreAll { get; private set; }
        #endregion

        #region Method

        /// <summary>
        /// Changes only Enabled, not Checked, so ticks made in selected mode reappear when the user
        /// switches back from Restore All.
        /// </summary>
        private void EnableAll(bool aEnable)
        {
            chkScanner.Enabled = aEnable;
            chkSQLab.Enabled = aEnable;
            chkManagePlanGuide.Enabled = aEnable;
            chkUIA.Enabled = aEnable;
            chkFindSQL.Enabled = aEnable;
        }

        /// <summary>
        /// Runs from the Apply click before the OK result closes the form. In Restore All mode
        /// every module is added whatever its checkbox shows.
        /// </summary>
        private void ApplyReset()
        {
            // Reset first so the flag follows the current radio choice rather than any earlier
            // value.
            IsRestoreAll = false;
            if (grpRestore.SelectedIndex == 0)
            {
                IsRestoreAll = true;
            }

            // Example: in selected mode with Optimize SQL and Scan SQL ticked, the list ends as
            // [SQLab, Scanner]. In Restore All mode it holds all five modules followed by None.
            if (chkSQLab.Checked || IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.SQLab);
            }

            if (chkUIA.Checked || IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.UIA);
            }

            if (chkFindSQL.Checked || IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.FindSQL);
            }

            if (chkScanner.Checked || IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.Scanner);
            }

            if (chkManagePlanGuide.Checked || IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.SQLsvr_ManagePlanGuides);
            }

            // None (all modules) comes after the individual modules, so consumers get both the per-module
            // entries and the all marker.
            if (IsRestoreAll)
            {
                ResetLayouts.Add(TBaseCommon.ProductModule.None);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Checkboxes are locked in Restore All mode because their state is ignored there.
        /// </summary>
        private void grpRestore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (grpRestore.SelectedIndex == 0)
            {
                EnableAll(false);
            }
            else
            {
                EnableAll(true);
            }

            // Needed because switching modes changes the rule: an empty selection is fine for
            // Restore All but not for selected mode.
            CheckApplyEnable();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // ShowDialog returns only after this handler has run, so the results are filled before
            // the caller reads them.
            ApplyReset();
        }

        /// <summary>
        /// Apply is always allowed for Restore All; in selected mode at least one module must be
        /// checked, so an empty selection can never be applied.
        /// </summary>
        private void CheckApplyEnable()
        {
            if (grpRestore.SelectedIndex == 0)
            {
                btnOk.Enabled = true;
                return;
            }

            // One ticked module is enough to allow Apply.
            if (chkScanner.Checked || chkSQLab.Checked || chkManagePlanGuide.Checked || chkUIA.Checked || chkFindSQL.Checked)
            {
                btnOk.Enabled = true;
                return;
            }

            btnOk.Enabled = false;
        }

        /// <summary>
        /// Shared by all five module checkboxes so Apply tracks every change.
        /// </summary>
        private void chkAssistant_CheckedChanged(object sender, EventArgs e)
        {
            CheckApplyEnable();
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an outer three-column table that holds the options table across the top and Apply
        /// and Cancel in its second row. The inner two-column table holds the description, the
        /// radio group and the checkboxes. EditValue "RestoreAll" matches item 0 of the radio
        /// group. AcceptButton and CancelButton bind Enter and Esc to Apply and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRestoreLayout));
            grpRestore = new RadioGroup();
            labDesc = new Label();
            btnCancel = new SimpleButton();
            btnOk = new SimpleButton();
            chkScanner = new CheckEdit();
            chkSQLab = new CheckEdit();
            chkManagePlanGuide = new CheckEdit();
            chkUIA = new CheckEdit();
            tableLayoutPanel1 = new TableLayoutPanel();
            chkFindSQL = new CheckEdit();
            tableLayoutPanel2 = new TableLayoutPanel();
            ((ISupportInitialize)grpRestore.Properties).BeginInit();
            ((ISupportInitialize)chkScanner.Properties).BeginInit();
            ((ISupportInitialize)chkSQLab.Properties).BeginInit();
            ((ISupportInitialize)chkManagePlanGuide.Properties).BeginInit();
            ((ISupportInitialize)chkUIA.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)chkFindSQL.Properties).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // grpRestore
            // 
            tableLayoutPanel1.SetColumnSpan(grpRestore, 2);
            grpRestore.Dock = DockStyle.Fill;
            grpRestore.EditValue = "RestoreAll";
            grpRestore.Location = new Point(3, 16);
            grpRestore.Name = "grpRestore";
            grpRestore.Properties.Appearance.BackColor = Color.Transparent;
            grpRestore.Properties.Appearance.Options.UseBackColor = true;
            grpRestore.Properties.BorderStyle = BorderStyles.NoBorder;
            grpRestore.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem("RestoreAll", "&Restore All"),
                new RadioGroupItem("RestoreSelected", "R&estore selected layouts")
            });
            grpRestore.Size = new Size(404, 43);
            grpRestore.TabIndex = 0;
            grpRestore.SelectedIndexChanged += new EventHandler(grpRestore_SelectedIndexChanged);
            // 
            // labDesc
            // 
            labDesc.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labDesc, 2);
            labDesc.Dock = DockStyle.Fill;
            labDesc.Font = new Font("Tahoma", 8.25f);
            labDesc.Location = new Point(3, 0);
            labDesc.Name = "labDesc";
            labDesc.Size = new Size(404, 13);
            labDesc.TabIndex = 6;
            labDesc.Text = "Select options to restore default window layout.";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(338, 146);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(257, 146);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "&Apply";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // chkScanner
            // 
            chkScanner.Dock = DockStyle.Fill;
            chkScanner.Location = new Point(214, 90);
            chkScanner.Margin = new Padding(9, 3, 3, 3);
            chkScanner.Name = "chkScanner";
            chkScanner.Properties.Caption = "&Scan SQL";
            chkScanner.Size = new Size(193, 19);
            chkScanner.TabIndex = 4;
            chkScanner.CheckedChanged += new EventHandler(chkAssistant_CheckedChanged);
            // 
            // chkSQLab
            // 
            chkSQLab.Dock = DockStyle.Fill;
            chkSQLab.Location = new Point(9, 65);
            chkSQLab.Margin = new Padding(9, 3, 3, 3);
            chkSQLab.Name = "chkSQLab";
            chkSQLab.Properties.Caption = "&Optimize SQL";
            chkSQLab.Size = new Size(193, 19);
            chkSQLab.TabIndex = 1;
            chkSQLab.CheckedChanged += new EventHandler(chkAssistant_CheckedChanged);
            // 
            // chkManagePlanGuide
            // 
            chkManagePlanGuide.Dock = DockStyle.Fill;
            chkManagePlanGuide.Location = new Point(9, 115);
            chkManagePlanGuide.Margin = new Padding(9, 3, 3, 3);
            chkManagePlanGuide.Name = "chkManagePlanGuide";
            chkManagePlanGuide.Properties.Caption = "&Manage Plan Guides";
            chkManagePlanGuide.Size = new Size(193, 19);
            chkManagePlanGuide.TabIndex = 5;
            chkManagePlanGuide.CheckedChanged += new EventHandler(chkAssistant_CheckedChanged);
            // 
            // chkUIA
            // 
            chkUIA.Dock = DockStyle.Fill;
            chkUIA.Location = new Point(214, 65);
            chkUIA.Margin = new Padding(9, 3, 3, 3);
            chkUIA.Name = "chkUIA";
            chkUIA.Properties.Caption = "Optimize &Indexes";
            chkUIA.Size = new Size(193, 19);
            chkUIA.TabIndex = 2;
            chkUIA.CheckedChanged += new EventHandler(chkAssistant_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel2.SetColumnSpan(tableLayoutPanel1, 3);
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Controls.Add(chkFindSQL, 0, 3);
            tableLayoutPanel1.Controls.Add(grpRestore, 0, 1);
            tableLayoutPanel1.Controls.Add(chkManagePlanGuide, 0, 4);
            tableLayoutPanel1.Controls.Add(chkUIA, 1, 2);
            tableLayoutPanel1.Controls.Add(labDesc, 0, 0);
            tableLayoutPanel1.Controls.Add(chkSQLab, 0, 2);
            tableLayoutPanel1.Controls.Add(chkScanner, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(410, 137);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // chkFindSQL
            // 
            chkFindSQL.Dock = DockStyle.Fill;
            chkFindSQL.Location = new Point(9, 90);
            chkFindSQL.Margin = new Padding(9, 3, 3, 3);
            chkFindSQL.Name = "chkFindSQL";
            chkFindSQL.Properties.Caption = "&Find SQL";
            chkFindSQL.Size = new Size(193, 19);
            chkFindSQL.TabIndex = 3;
            chkFindSQL.CheckedChanged += new EventHandler(chkAssistant_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(tableLayoutPanel1, 0, 0);
            tableLayoutPanel2.Controls.Add(btnOk, 1, 1);
            tableLayoutPanel2.Controls.Add(btnCancel, 2, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(8, 8);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(416, 172);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // frmRestoreLayout
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            CancelButton = btnCancel;
            ClientSize = new Size(432, 188);
            Controls.Add(tableLayoutPanel2);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRestoreLayout";
            Padding = new Padding(8);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Restore Layouts";
            ((ISupportInitialize)grpRestore.Properties).EndInit();
            ((ISupportInitialize)chkScanner.Properties).EndInit();
            ((ISupportInitialize)chkSQLab.Properties).EndInit();
            ((ISupportInitialize)chkManagePlanGuide.Properties).EndInit();
            ((ISupportInitialize)chkUIA.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)chkFindSQL.Properties).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
