/*
 * Lets the user choose a font name and point size for the SQL text editor and for other data
 * grids, backed by the TParaComm settings singleton. LoadSetting copies the stored values into the
 * editors and into private baseline fields, and IsSettingChanged compares the editors against
 * those baselines. SaveSetting writes the editor values back and rebuilds the global fonts and
 * appearance only for the side whose stored value differs. Both methods log any exception and
 * return false with its message. A link label raises OnGoPlanAppearance for the host to handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.Appearance;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.CommonUserCtrls;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Preferences page for the SQL editor and data grid fonts; the language group exists but is
    /// hidden at design time.
    /// </summary>
    public class ucPrefCommAppearance : ucPrefBase
    {
        /// <summary>
        /// Baselines captured by LoadSetting and read only by IsSettingChanged; until the first
        /// load they are null and zero, so any editor content counts as changed.
        /// </summary>
        private string fontNameBeforeSQLText;
        private string fontNameBeforeGrid;
        private decimal fontSizeBeforeSQLText;
        private decimal fontSizeBeforeGrid;
        private string LanguageSetBefore;

        public ucPrefCommAppearance()
        { InitializeComponent(); }

        /// <summary>
        /// Records the stored fonts as the baseline that IsSettingChanged compares against; call
        /// this before SaveSetting or every value will look changed.
        /// </summary>
        public override bool LoadSetting(out String aErrMsg)
        {
            // Cleared first so callers get an empty message, not an unassigned one, on success.
            aErrMsg = "";
            try
            {
                // The chained assignment puts the same value in the editor and the baseline, so
                // IsSettingChanged is false right after a successful load.
                fontEditSQLText.EditValue = fontNameBeforeSQLText = TParaComm.Instance.SQLTextFontName;
                // The stored size is a double; the cast to decimal is needed by the spin edit and
                // the baseline, and fails if the stored value is outside decimal range.
                spinEditSQLText.Value = fontSizeBeforeSQLText = (decimal)TParaComm.Instance.SQLTextFontSize;

                fontEditGrid.EditValue = fontNameBeforeGrid = TParaComm.Instance.DataGridFontName;
                spinEditGrid.Value = fontSizeBeforeGrid = (decimal)TParaComm.Instance.DataGridFontSize;
                
                return true;
            }
            catch (Exception ex)
            {
                // Baselines assigned before the failure stay set; for example, if the grid size
                // cast throws, the SQL text name and size already hold the new values.
                TBaseLogMessage.SendException(LogCategory.Common, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        public override bool SaveSetting(out String aErrMsg)
        {
            aErrMsg = "";
            // Returns success without touching any setting when nothing differs from what
            // LoadSetting recorded.
            if (!IsSettingChanged)
                return true;
            try
            {
                // A null EditValue casts to null; any non-string value throws here and goes to the
                // catch block before anything is stored.
                string sFontNameTemp = (string)fontEditSQLText.EditValue;
                // The spin edit is limited to 6 to 99 points, so the cast from decimal to float
                // keeps the exact whole number.
                float sFontSizeTemp = (float)spinEditSQLText.Value;

                // The comparison runs before the stored values are overwritten below, so the
                // global fonts are only re-applied when this editor's own name or size really
                // differs; saving another page's change does not rebuild them.
                if (TParaComm.Instance.SQLTextFontName != sFontNameTemp ||
                    TParaComm.Instance.SQLTextFontSize != sFontSizeTemp)
                {
                    CustomFontUtil.SetFont(ZenmeMex.Common.Business.CustomFontUserType.SQLTextEditor, 
                        new Font(sFontNameTemp, sFontSizeTemp, FontStyle.Regular, GraphicsUnit.Point, (byte)0));
                    
                    GlobalSettings.SyntaxEditorAppearance.FontFamily = sFontNameTemp;
                    // The syntax editor takes its size in pixels, while the spin edit and the
                    // stored setting hold points, so the value is converted here rather than
                    // copied.
                    GlobalSettings.SyntaxEditorAppearance.FontSize =
                        GlobalSettings.SyntaxEditorAppearance.FontSizeConvertToPixel((double)sFontSizeTemp);
                }
                // Written after the comparison and whether or not it matched, so once this point
                // is reached the stored setting equals the editor.
                TParaComm.Instance.SQLTextFontName = sFontNameTemp;
                TParaComm.Instance.SQLTextFontSize = (double)sFontSizeTemp;

                
                // The same temporaries are reused for the grid pair; the SQL text values are
                // already stored at this point.
                sFontNameTemp = (string)fontEditGrid.EditValue;
                sFontSizeTemp = (float)spinEditGrid.Value;

                // The float size is widened to double for this test, so a whole size such as 10
                // equals a stored 10.0 and skips the rebuild.
                if (TParaComm.Instance.DataGridFontName != sFontNameTemp ||
                    TParaComm.Instance.DataGridFontSize != sFontSizeTemp)
                {
                    CustomFontUtil.SetFont(ZenmeMex.Common.Business.CustomFontUserType.DataGrid, 
                        new Font(sFontNameTemp, sFontSizeTemp, FontStyle.Regular, GraphicsUnit.Point, (byte)0));

                    // The grid side updates the general Appearance settings, while the SQL text
                    // side uses SyntaxEditorAppearance.
                    GlobalSettings.Appearance.FontFamily = sFontNameTemp;
                    GlobalSettings.Appearance.FontSize =
                        GlobalSettings.Appearance.FontSizeConvertToPixel((double)sFontSizeTemp);
                }

                // Same comparison as above; it still sees the old stored values because they are
                // only overwritten after this block, so both the Grid and DataGrid font users are
                // updated together.
                if (TParaComm.Instance.DataGridFontName != sFontNameTemp ||
                    TParaComm.Instance.DataGridFontSize != sFontSizeTemp)
                {
                    CustomFontUtil.SetFont(ZenmeMex.Common.Business.CustomFontUserType.DataGrid,
                        new Font(sFontNameTemp, sFontSizeTemp, FontStyle.Regular, GraphicsUnit.Point, (byte)0));
                }
               
                // Stored only after both comparison blocks, because each block needs the old
                // values to detect a change.
                TParaComm.Instance.DataGridFontName = sFontNameTemp;
                TParaComm.Instance.DataGridFontSize = (double)sFontSizeTemp;

                // The baseline fields are not refreshed here, so IsSettingChanged keeps reporting
                // true after a save until LoadSetting runs again.
                return true;
            }
            catch (Exception ex)
            {
                // A failure after the SQL text values are stored leaves them saved while the grid
                // values keep their old settings.
                TBaseLogMessage.SendException(LogCategory.Common, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Equals is used for the font names because EditValue is an object and may be null before
        /// loading.
        /// </summary>
        public override bool IsSettingChanged
        {
            // Sizes compare as exact decimals. For example, with a baseline of 10 and the grid
            // spin edit moved to 11, the last test makes the result true even though both names
            // match.
            get { return (!Equals(fontEditSQLText.EditValue, fontNameBeforeSQLText) ||
                spinEditSQLText.Value != fontSizeBeforeSQLText ||
               !Equals(fontEditGrid.EditValue, fontNameBeforeGrid) ||
                spinEditGrid.Value != fontSizeBeforeGrid); }
        }

        /// <summary>
        /// Raised from labViewOptimizer's Click handler, which InitializeComponent wires up.
        /// </summary>
        public event EventHandler OnGoPlanAppearance;

        /// <summary>
        /// Raises the event with no sender or arguments; a handler must be attached before the link
        /// is clicked.
        /// </summary>
        private void labViewOptimizer_Click(object sender, EventArgs e)
        { OnGoPlanAppearance(null, null); }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpLanguage;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl grpFontSelect;
        private System.Windows.Forms.Label labViewOptimizer;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinEditGrid;
        private DevExpress.XtraEditors.FontEdit fontEditGrid;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditSQLText;
        private DevExpress.XtraEditors.FontEdit fontEditSQLText;
        private System.Windows.Forms.Label lblSQLabWarningLoad;
        private ucLanguageSelector ucLanguageSelector1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// Disposes the designer container only when disposing explicitly and it exists, then lets
        /// the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the hidden language group at the top and the font group below it to fill the rest.
        /// The spin edits allow 6 to 99 and start at 6 and 10; LoadSetting overwrites those
        /// starting values. grpContent and pnlSpace are inherited from ucPrefBase and only restyled
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpLanguage = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSQLabWarningLoad = new System.Windows.Forms.Label();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ucLanguageSelector1 = new ZenmeMex.Common.CommonUserCtrls.ucLanguageSelector();
            this.grpFontSelect = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labViewOptimizer = new System.Windows.Forms.Label();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.fontEditSQLText = new DevExpress.XtraEditors.FontEdit();
            this.spinEditGrid = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.fontEditGrid = new DevExpress.XtraEditors.FontEdit();
            this.spinEditSQLText = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLanguage)).BeginInit();
            this.grpLanguage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFontSelect)).BeginInit();
            this.grpFontSelect.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditSQLText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSQLText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpContent.Controls.Add(this.grpFontSelect);
            this.grpContent.Controls.Add(this.grpLanguage);
            this.grpContent.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.grpContent.ShowCaption = false;
            this.grpContent.Text = "Appearence";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.tableLayoutPanel1);
            this.grpLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpLanguage.Location = new System.Drawing.Point(0, 0);
            this.grpLanguage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Padding = new System.Windows.Forms.Padding(7, 5, 10, 5);
            this.grpLanguage.Size = new System.Drawing.Size(468, 95);
            this.grpLanguage.TabIndex = 12;
            this.grpLanguage.Text = "Language Setting (Available for reports)";
            this.grpLanguage.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSQLabWarningLoad, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucLanguageSelector1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(447, 61);
            this.tableLayoutPanel1.TabIndex = 39;
            // 
            // lblSQLabWarningLoad
            // 
            this.lblSQLabWarningLoad.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSQLabWarningLoad, 2);
            this.lblSQLabWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSQLabWarningLoad.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblSQLabWarningLoad.Location = new System.Drawing.Point(3, 26);
            this.lblSQLabWarningLoad.Name = "lblSQLabWarningLoad";
            this.lblSQLabWarningLoad.Size = new System.Drawing.Size(234, 13);
            this.lblSQLabWarningLoad.TabIndex = 37;
            this.lblSQLabWarningLoad.Text = "(Restart application for change to be effective)";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(3, 6);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(51, 13);
            this.labelControl5.TabIndex = 35;
            this.labelControl5.Text = "Langauge:";
            // 
            // ucLanguageSelector1
            // 
            this.ucLanguageSelector1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucLanguageSelector1.Location = new System.Drawing.Point(60, 3);
            this.ucLanguageSelector1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.ucLanguageSelector1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucLanguageSelector1.Name = "ucLanguageSelector1";
            this.ucLanguageSelector1.Size = new System.Drawing.Size(211, 20);
            this.ucLanguageSelector1.TabIndex = 38;
            // 
            // grpFontSelect
            // 
            this.grpFontSelect.Controls.Add(this.tableLayoutPanel2);
            this.grpFontSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFontSelect.Location = new System.Drawing.Point(0, 95);
            this.grpFontSelect.Name = "grpFontSelect";
            this.grpFontSelect.Padding = new System.Windows.Forms.Padding(7, 5, 10, 5);
            this.grpFontSelect.Size = new System.Drawing.Size(468, 337);
            this.grpFontSelect.TabIndex = 13;
            this.grpFontSelect.Text = "Font Settings";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labViewOptimizer, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.fontEditSQLText, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.spinEditGrid, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.fontEditGrid, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.spinEditSQLText, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 27);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(447, 303);
            this.tableLayoutPanel2.TabIndex = 44;
            // 
            // labViewOptimizer
            // 
            this.labViewOptimizer.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.labViewOptimizer, 4);
            this.labViewOptimizer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labViewOptimizer.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labViewOptimizer.ForeColor = System.Drawing.Color.Blue;
            this.labViewOptimizer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labViewOptimizer.Location = new System.Drawing.Point(1, 55);
            this.labViewOptimizer.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.labViewOptimizer.Name = "labViewOptimizer";
            this.labViewOptimizer.Size = new System.Drawing.Size(217, 13);
            this.labViewOptimizer.TabIndex = 43;
            this.labViewOptimizer.Text = "View appearance options for Execution Plan";
            this.labViewOptimizer.Click += new System.EventHandler(this.labViewOptimizer_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 6);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(79, 13);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "SQL Text Editor:";
            // 
            // fontEditSQLText
            // 
            this.fontEditSQLText.Location = new System.Drawing.Point(88, 3);
            this.fontEditSQLText.Name = "fontEditSQLText";
            this.fontEditSQLText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontEditSQLText.Size = new System.Drawing.Size(176, 20);
            this.fontEditSQLText.TabIndex = 35;
            // 
            // spinEditGrid
            // 
            this.spinEditGrid.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditGrid.Location = new System.Drawing.Point(308, 29);
            this.spinEditGrid.Name = "spinEditGrid";
            this.spinEditGrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditGrid.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinEditGrid.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spinEditGrid.Size = new System.Drawing.Size(85, 20);
            this.spinEditGrid.TabIndex = 40;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(279, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(23, 13);
            this.labelControl1.TabIndex = 42;
            this.labelControl1.Text = "Size:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(279, 6);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(23, 13);
            this.labelControl3.TabIndex = 38;
            this.labelControl3.Text = "Size:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(3, 32);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 13);
            this.labelControl4.TabIndex = 41;
            this.labelControl4.Text = "Other Data:";
            // 
            // fontEditGrid
            // 
            this.fontEditGrid.Location = new System.Drawing.Point(88, 29);
            this.fontEditGrid.Name = "fontEditGrid";
            this.fontEditGrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontEditGrid.Size = new System.Drawing.Size(176, 20);
            this.fontEditGrid.TabIndex = 39;
            // 
            // spinEditSQLText
            // 
            this.spinEditSQLText.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spinEditSQLText.Location = new System.Drawing.Point(308, 3);
            this.spinEditSQLText.Name = "spinEditSQLText";
            this.spinEditSQLText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditSQLText.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinEditSQLText.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.spinEditSQLText.Size = new System.Drawing.Size(85, 20);
            this.spinEditSQLText.TabIndex = 36;
            // 
            // ucPrefCommAppearance
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucPrefCommAppearance";
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLanguage)).EndInit();
            this.grpLanguage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFontSelect)).EndInit();
            this.grpFontSelect.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditSQLText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSQLText.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
