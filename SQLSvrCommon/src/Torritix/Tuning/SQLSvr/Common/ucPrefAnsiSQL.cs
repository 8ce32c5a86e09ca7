/*
 * Shows one preferences page with a checkbox and a level combo box holding Entry, Intermediate and
 * Full, where the combo box is enabled only while the checkbox is checked. LoadSetting copies
 * ComTo and Lev from the TParaComm.TParaAnsSQL.Instance object into the controls. SaveSetting
 * writes the control values back to that object and then persists them with SaveValuestoReg.
 * ParseControlXml instead fills the controls from XML child nodes matched by control name. Load
 * and save report failure through the out message and a false return rather than by throwing.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Summary description for ucPrefAnsiSQL.
    /// </summary>
    public class ucPrefAnsiSQL : ZenmeMex.Preferences.ucPrefBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Define a constant.
        /// </summary>
        private const string ControlName = "Name";
        /// <summary>
        /// Define a constant.
        /// </summary>
        private const string ControlValue = "Value";
        /// <summary>
        /// ComboBox "Lev".
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbLev;
        /// <summary>
        /// Its checked state drives cmbLev's Enabled state and is saved as ComTo.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkComTo;
        /// <summary>
        /// SQLSVR help provider.
        /// </summary>
        private HelpProvider hpAnsiSQL;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Read from global variants and load the data.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                TParaComm.TParaAnsSQL theTParaAnsSQL = TParaComm.TParaAnsSQL.Instance;

                SetCheckBox(chkComTo, theTParaAnsSQL.ComTo);
                SetComboBoxEdit(cmbLev, theTParaAnsSQL.Lev);

                // Called explicitly after both values are set, so cmbLev's Enabled state matches
                // the loaded checkbox value whether or not setting it raised CheckedChanged.
                checkComTo();
                aErrMsg = "";
                // Help is wired up only on a load that got this far without an exception.
                initHelp();
                return true;
            }
            catch (Exception x)
            {
                // The full exception text is returned to the caller, and false signals the
                // failure.
                aErrMsg = x.ToString();
                return false;
            }
        }

        /// <summary>
        /// Save the data to local variants.
        /// </summary>
        public override bool SaveSetting(out string aErrMsg)
        {
            try
            {
                TParaComm.TParaAnsSQL theTParaAnsSQL = TParaComm.TParaAnsSQL.Instance;

                theTParaAnsSQL.ComTo.Value = chkComTo.Checked;
                // The combo text is stored even when the checkbox is unchecked and the combo box
                // is disabled, so the level survives being switched off and on.
                theTParaAnsSQL.Lev.Value = cmbLev.Text;

                // The values are assigned before persisting, so if this call throws, the instance
                // already holds the new values even though false is returned.
                theTParaAnsSQL.SaveValuestoReg();

                aErrMsg = "";
                return true;
            }
            catch (Exception x)
            {
                aErrMsg = x.ToString();
                return false;
            }
        }

        /// <summary>
        /// Parse preferences values from XML.
        /// </summary>
        protected override void ParseControlXml(XmlNode aXmlNode, Control theControl)
        {
            // Only CheckEdit and ComboBoxEdit controls are handled; any other control passed in is
            // left unchanged.
            if (theControl is DevExpress.XtraEditors.CheckEdit)
            {
                DevExpress.XtraEditors.CheckEdit theCheckBox;
                theCheckBox = (DevExpress.XtraEditors.CheckEdit)theControl;
                for (int i = 0; i < aXmlNode.ChildNodes.Count; i++)
                {
                    // The loop stops at the first child node whose Name attribute equals the
                    // control's name.
                    if (theCheckBox.Name == aXmlNode.ChildNodes[i].Attributes[ControlName].Value.ToString())
                    {
                        // Only the exact lowercase text "true" checks the box; "True" or "1" leave
                        // it unchecked.
                        theCheckBox.Checked = aXmlNode.ChildNodes[i].Attributes[ControlValue].Value.ToString() == "true" ? true : false;
                        break;
                    }
                }
            }
            else if (theControl is DevExpress.XtraEditors.ComboBoxEdit)
            {
                DevExpress.XtraEditors.ComboBoxEdit theComboBox;
                theComboBox = (DevExpress.XtraEditors.ComboBoxEdit)theControl;
                for (int i = 0; i < aXmlNode.ChildNodes.Count; i++)
                {
                    if (theComboBox.Name == aXmlNode.ChildNodes[i].Attributes[ControlName].Value.ToString())
                    {
                        // A value that is not one of the combo box items falls back to index 2.
                        // With the items added in InitializeComponent, Value="Basic" gives "Full".
                        if (theComboBox.Properties.Items.Contains(aXmlNode.ChildNodes[i].Attributes[ControlValue].Value))
                        {
                            theComboBox.Text = aXmlNode.ChildNodes[i].Attributes[ControlValue].Value.ToString();
                        }
                        else
                        {
                            theComboBox.Text = theComboBox.Properties.Items[2].ToString();
                        }
                        break;
                    }
                }
            }
        }

        public ucPrefAnsiSQL()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The function is used to check event in class library.
        /// </summary>
        private void chkComTo_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps cmbLev usable only while the box is checked.
            checkComTo();
        }

        /// <summary>
        /// The function is used to check statues of controls in class library.
        /// </summary>
        private void checkComTo()
        {
            if (chkComTo.Checked)
            {
                cmbLev.Enabled = true;
            }
            else
            {
                cmbLev.Enabled = false;
            }
        }

        private void initHelp()
        {
            // The help file path is set before the topic is assigned to this page.
            hpAnsiSQL.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hpAnsiSQL, this, HelpTopics.Pref_ANSI_SQL_Options);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose and only when it
            // exists; the base class is disposed in every case.
            if (disposing == true && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table with the checkbox at about 73% width on the left and the
        /// combo box on the right. The combo box's text editor is disabled, so users can only pick
        /// one of the three items.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkComTo = new DevExpress.XtraEditors.CheckEdit();
            this.cmbLev = new DevExpress.XtraEditors.ComboBoxEdit();
            this.hpAnsiSQL = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkComTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLev.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.tableLayoutPanel1);
            this.grpContent.Padding = new System.Windows.Forms.Padding(4, 6, 10, 6);
            this.hpAnsiSQL.SetShowHelp(this.grpContent, true);
            this.grpContent.Size = new System.Drawing.Size(432, 421);
            this.grpContent.Text = "ANSI-SQL";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Location = new System.Drawing.Point(0, 421);
            this.hpAnsiSQL.SetShowHelp(this.pnlSpace, true);
            this.pnlSpace.Size = new System.Drawing.Size(432, 0);
            // 
            // chkComTo
            // 
            this.chkComTo.AutoSizeInLayoutControl = true;
            this.chkComTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkComTo.Location = new System.Drawing.Point(3, 3);
            this.chkComTo.Name = "chkComTo";
            this.chkComTo.Properties.Caption = "Check compatibility to S&QL-92 standard Level:";
            this.hpAnsiSQL.SetShowHelp(this.chkComTo, true);
            this.chkComTo.Size = new System.Drawing.Size(297, 19);
            this.chkComTo.TabIndex = 0;
            this.chkComTo.CheckedChanged += new System.EventHandler(this.chkComTo_CheckedChanged);
            // 
            // cmbLev
            // 
            this.cmbLev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLev.Location = new System.Drawing.Point(306, 3);
            this.cmbLev.Name = "cmbLev";
            this.cmbLev.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLev.Properties.Appearance.Options.UseFont = true;
            this.cmbLev.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbLev.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmbLev.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbLev.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbLev.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbLev.Properties.AppearanceFocused.Options.UseFont = true;
            this.cmbLev.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLev.Properties.Items.AddRange(new object[] {
            "Entry",
            "Intermediate",
            "Full"});
            this.cmbLev.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpAnsiSQL.SetShowHelp(this.cmbLev, true);
            this.cmbLev.Size = new System.Drawing.Size(105, 20);
            this.cmbLev.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.29975F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.70025F));
            this.tableLayoutPanel1.Controls.Add(this.chkComTo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbLev, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(414, 27);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // ucPrefAnsiSQL
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ucPrefAnsiSQL";
            this.hpAnsiSQL.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(432, 421);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkComTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLev.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
