/*
 * Edits workload scan options: comment and table skipping, keyword matching, a count of characters
 * to skip and a continuation character, on the layout inherited from ucPrefBaseScanOpt. SetSetting
 * loads a ScanOptions into the controls, and GetSetting writes the controls back into one. Each of
 * these two calls also stores a private copy as a baseline. IsSettingChanged compares the current
 * controls with that baseline, so it reports false until one of them has run. OptionTooltip turns
 * the current control state into a text summary, and the control keeps its size matched to the
 * content group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Torritix.Tuning.SQLSvr.Common;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class ucPrefWorkloadScanOpt : ucPrefBaseScanOpt
    {
        #region Variables and Properties

        /// <summary>
        /// Baseline copy of the options last loaded or saved. It is null until SetSetting or
        /// GetSetting runs, and it is a separate object, so later edits to the caller's ScanOptions
        /// don't move it.
        /// </summary>
        private ScanOptions FScanOptions;
        private IContainer components;

        /// <summary>
        /// True when any of the five edited values differs from the baseline. For example, after
        /// SetSetting with SkipComment false, ticking chkSkipComment makes it true, and unticking
        /// it makes it false again. It is always false while no baseline exists.
        /// </summary>
        public override bool IsSettingChanged
        {
            get
            {
                Boolean result = false;
                if (FScanOptions != null)
                {
                    if ((chkSkipComment.Checked != FScanOptions.SkipComment)
                        || (chkSkipTables.Checked != FScanOptions.SkipTables)
                        || (chkMatchKeyWord.Checked != FScanOptions.MatchKeyWord)
                        || (NumOfSkipCharEditorValue != FScanOptions.NumOfSkipChar)
                        || (SkipCharacterEditorValue != FScanOptions.ContinChar))
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        #endregion

        #region Constructor

        public ucPrefWorkloadScanOpt()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the five options field by field into a new object, so the baseline never shares
        /// the caller's instance.
        /// </summary>
        private ScanOptions CloneNewScanOptions(ScanOptions aOri)
        {
            ScanOptions Result = new ScanOptions();

            Result.SkipComment = aOri.SkipComment;
            Result.MatchKeyWord = aOri.MatchKeyWord;
            Result.SkipTables = aOri.SkipTables;
            Result.NumOfSkipChar = aOri.NumOfSkipChar;
            Result.ContinChar = aOri.ContinChar;

            return Result;
        }

        #endregion

        /// <summary>
        /// Hides the job-scan checkbox and the temp-table options inherited from the base layout.
        /// It then updates grpContent and sizes the whole control to match the group.
        /// </summary>
        protected override void InitUI()
        {
            base.InitUI();
            chkScanJob.Visible = false;

            tlpTempTableOptions.Visible = false;
            grpContent.Update();
            Size = grpContent.Size;
        }

        #region CustomScaleControl

        protected override void CustomScaleControl(SizeF aFactor, BoundsSpecified aSpecified)
        {
            // Sets a minimum scroll width of 494 scaled by aFactor. With AutoScroll on, a host
            // narrower than that shows a horizontal scrollbar.
            AutoScrollMinSize = MessageBox.DPI.Scale(new Size(494, 0), aFactor);           
        }

        #endregion

        #region SettingsPage Interface Methods

        /// <summary>
        /// Writes the control values into the caller's object, then records a copy as the new
        /// baseline, so IsSettingChanged reads false right after saving.
        /// </summary>
        public void GetSetting(ScanOptions aScanOptions)
        {
            aScanOptions.SkipComment = chkSkipComment.Checked;
            aScanOptions.MatchKeyWord = chkMatchKeyWord.Checked;
            aScanOptions.SkipTables = chkSkipTables.Checked;
            aScanOptions.NumOfSkipChar = NumOfSkipCharEditorValue;
            aScanOptions.ContinChar = SkipCharacterEditorValue;
            FScanOptions = CloneNewScanOptions(aScanOptions);
        }

        /// <summary>
        /// Loads the options into the controls, then records a copy as the baseline for
        /// IsSettingChanged.
        /// </summary>
        public void SetSetting(ScanOptions aScanOptions)
        {
            chkSkipComment.Checked = aScanOptions.SkipComment;
            chkSkipTables.Checked = aScanOptions.SkipTables;
            chkMatchKeyWord.Checked = aScanOptions.MatchKeyWord;
            speNumOfSkipChar.Value = aScanOptions.NumOfSkipChar;
            SkipCharacterEditorValue = aScanOptions.ContinChar;
            FScanOptions = CloneNewScanOptions(aScanOptions);
        }

        #endregion

        #region ScanOptions PackageOptionTooltip

        /// <summary>
        /// Adds one line, ending in a line break, for each active option. A checked box adds its
        /// caption, the skip count is added only when nonzero, and the continuation character only
        /// when non-empty, each after its label text. For example, SkipComment checked with a count
        /// of 2 gives the checkbox caption, then the skip label followed by a space and 2. When
        /// nothing is active the text is empty, and the fixed fallback message is returned instead.
        /// </summary>
        public string OptionTooltip
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                if (chkSkipComment.Checked)
                {
                    sb.AppendLine(chkSkipComment.Text);
                }

                if (chkSkipTables.Checked)
                {
                    sb.AppendLine(chkSkipTables.Text);
                }

                if (chkMatchKeyWord.Checked)
                {
                    sb.AppendLine(chkMatchKeyWord.Text);
                }

                if (NumOfSkipCharEditorValue != 0)
                {
                    sb.AppendLine(labCharSkipped.Text + " " + NumOfSkipCharEditorValue.ToString());
                }

                if (SkipCharacterEditorValue != string.Empty)
                {
                    sb.AppendLine(lblContinChar.Text + " " + SkipCharacterEditorValue);
                }

                string result = sb.ToString();
                if (result == string.Empty)
                {
                    result = "No option seleted";
                }

                return result;
            }
        }

        #endregion
        /// <summary>
        /// Wired in InitializeComponent. Whenever the top-docked group resizes, the control takes
        /// the same size, so the scroll area follows the content.
        /// </summary>
        private void grpContent_SizeChanged(object sender, System.EventArgs e)
        {
            Size = grpContent.Size;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on explicit disposal; the base class
            // receives the call in every case.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContent.ShowCaption = false;
            this.grpContent.Size = new System.Drawing.Size(416, 283);
            this.grpContent.SizeChanged += new System.EventHandler(this.grpContent_SizeChanged);
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Location = new System.Drawing.Point(0, 331);
            this.pnlSpace.Size = new System.Drawing.Size(416, 0);
            // 
            // ucPrefWorkloadScanOpt
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.Name = "ucPrefWorkloadScanOpt";
            this.Size = new System.Drawing.Size(416, 331);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
