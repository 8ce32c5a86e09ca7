/*
 * A preferences page for six database session options (ANSI nulls, quoted identifiers, ANSI
 * padding, ANSI warnings, ANSI null default and cursor close on commit), whose values live in the
 * TParaDBSetting singleton. The constructor builds the controls and refills each of the six combo
 * boxes with its own resource-string choices. LoadSetting then shows the stored values and wires
 * up help, and SaveSetting copies the selected texts back and persists them. Both report failure
 * through a false result and the exception text instead of throwing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Preferences;
using static ZenmeMex.SQLSvr.Business.Common.TParaComm;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucPrefDBSetting : ucPrefBase
    {
        /// <summary>
        /// Any exception while filling the combos or setting up help is caught and returned as text
        /// with false; aErrMsg is empty only on success. Help is wired only after all six combos
        /// are set, so an earlier failure leaves it unassigned.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                SetComboBoxEdit(cmbAnsiNullOption, TParaDBSetting.Instance.AnsiNullOption);
                SetComboBoxEdit(cmbQuotedIdOption, TParaDBSetting.Instance.QuotedIdOption);
                SetComboBoxEdit(cbbSetAnsiPadding, TParaDBSetting.Instance.AnsiPaddingOption);
                SetComboBoxEdit(cbbSetAnsiWarnings, TParaDBSetting.Instance.AnsiWarningsOption);
                SetComboBoxEdit(cbbSetAnsiNullDeftOn, TParaDBSetting.Instance.AnsiNullDfltOnOption);
                SetComboBoxEdit(cbbSetCursorCloseOnCommit, TParaDBSetting.Instance.CursorCloseOnCommitOption);
                aErrMsg = "";
                initHelp();
                return true;
            }
            catch (Exception ex)
            {
                aErrMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Each option receives the combo's displayed text, not its index, so the stored value is
        /// the resource string the user saw. If any assignment throws, the later ones are skipped
        /// and SaveValuestoReg is not reached.
        /// </summary>
        public override bool SaveSetting(out string aErrMsg)
        {
            try
            {
                TParaDBSetting.Instance.AnsiNullOption.Value = cmbAnsiNullOption.Text;
                TParaDBSetting.Instance.QuotedIdOption.Value = cmbQuotedIdOption.Text;
                TParaDBSetting.Instance.AnsiPaddingOption.Value = cbbSetAnsiPadding.Text;
                TParaDBSetting.Instance.AnsiWarningsOption.Value = cbbSetAnsiWarnings.Text;
                TParaDBSetting.Instance.AnsiNullDfltOnOption.Value = cbbSetAnsiNullDeftOn.Text;
                TParaDBSetting.Instance.CursorCloseOnCommitOption.Value = cbbSetCursorCloseOnCommit.Text;
                
                TParaDBSetting.Instance.SaveValuestoReg();
                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                aErrMsg = ex.ToString();
                return false;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification="Control library integrated")]        
        private void InitComboBoxes()
        {
            // Clearing first drops the items the designer loaded, so each list holds exactly three
            // entries in a fixed order: on, off, then use database default. The reset handler
            // selects by index and depends on this order.
            cmbAnsiNullOption.Properties.Items.Clear();            
            cmbAnsiNullOption.Properties.Items.Add( rcCommon.Para_Value_SetAnsiNullOn );
            cmbAnsiNullOption.Properties.Items.Add( rcCommon.Para_Value_SetAnsiNullOff );
            cmbAnsiNullOption.Properties.Items.Add( rcCommon.Para_Value_UseDatabaseDefault );

            cmbQuotedIdOption.Properties.Items.Clear();            
            cmbQuotedIdOption.Properties.Items.Add(rcCommon.Para_Value_SetQuotedIdentifierOn);
            cmbQuotedIdOption.Properties.Items.Add(rcCommon.Para_Value_SetQuotedIdentifierOff );
            cmbQuotedIdOption.Properties.Items.Add(rcCommon.Para_Value_UseDatabaseDefault);

            cbbSetAnsiPadding.Properties.Items.Clear();
            cbbSetAnsiPadding.Properties.Items.Add(rcCommon.Para_Value_SetAnsiPaddingOn);
            cbbSetAnsiPadding.Properties.Items.Add(rcCommon.Para_Value_SetAnsiPaddingOff);
            cbbSetAnsiPadding.Properties.Items.Add(rcCommon.Para_Value_UseDatabaseDefault);

            cbbSetAnsiWarnings.Properties.Items.Clear();
            cbbSetAnsiWarnings.Properties.Items.Add(rcCommon.Para_Value_SetAnsiWarningsOn);
            cbbSetAnsiWarnings.Properties.Items.Add(rcCommon.Para_Value_SetAnsiWarningsOff);
            cbbSetAnsiWarnings.Properties.Items.Add(rcCommon.Para_Value_UseDatabaseDefault);

            cbbSetAnsiNullDeftOn.Properties.Items.Clear();
            cbbSetAnsiNullDeftOn.Properties.Items.Add(rcCommon.Para_Value_SetAnsiNullDfltOn);
            cbbSetAnsiNullDeftOn.Properties.Items.Add(rcCommon.Para_Value_SetAnsiNullDfltOff);
            cbbSetAnsiNullDeftOn.Properties.Items.Add(rcCommon.Para_Value_UseDatabaseDefault);

            cbbSetCursorCloseOnCommit.Properties.Items.Clear();
            cbbSetCursorCloseOnCommit.Properties.Items.Add(rcCommon.Para_Value_SetCursorCloseOnCommitOn);
            cbbSetCursorCloseOnCommit.Properties.Items.Add(rcCommon.Para_Value_SetCursorCloseOnCommitOff);
            cbbSetCursorCloseOnCommit.Properties.Items.Add(rcCommon.Para_Value_UseDatabaseDefault);
                                                               
        }

        private void initHelp()
        {
            // The help file path is taken from TSqlsvrCommon again on every load, before the topic
            // is bound to this page.
            hpDBSetting.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hpDBSetting, this, HelpTopics.Pref_Database_Setting_Options);
        }
#region init
        public ucPrefDBSetting()
        {
            // InitializeComponent must run first because it creates the combo boxes that
            // InitComboBoxes fills; reversing the calls would dereference null fields.
            this.InitializeComponent();
            InitComboBoxes();

        }
#endregion
        private void btnResetToDefault_Click(object sender, EventArgs e)
        {
            // Given the order from InitComboBoxes, index 0 is the "on" entry for the first five
            // options, while cursor close on commit gets index 2, use database default. This only
            // changes the controls; nothing is stored until SaveSetting runs.
            cmbAnsiNullOption.SelectedIndex = 0;
            cmbQuotedIdOption.SelectedIndex = 0;
            cbbSetAnsiPadding.SelectedIndex = 0;
            cbbSetAnsiWarnings.SelectedIndex = 0;
            cbbSetAnsiNullDeftOn.SelectedIndex = 0;
            cbbSetCursorCloseOnCommit.SelectedIndex = 2;
        }
    }
}
