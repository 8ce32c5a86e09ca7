/*
 * A scan-options preference page for the workload. It copies a ScanOptions object into its check
 * boxes and editors and reads them back out. Each SetSetting or GetSetting call also stores a
 * private copy of the values as a baseline. IsSettingChanged compares the live controls against
 * that baseline, so it reports false until one of those two calls has run. OptionTooltip turns the
 * active options into one text line each.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public partial class ucPrefWorkloadScanOpt : ZenmeMex.SQLSvr.Common.ucPrefBaseScanOpt
    {
        /// <summary>
        /// The baseline for IsSettingChanged. It is always a separate copy made by
        /// CloneNewScanOptions, so later edits to the caller's object do not move it.
        /// </summary>
        private ScanOptions FScanOptions;

        public override bool IsSettingChanged
        {
            get
            {
                Boolean lIsSettingChanged = false;
                // With no baseline yet, nothing counts as changed.
                if (FScanOptions != null)
                {
                    // The skip count is read through NumOfSkipCharEditorValue and the continuation
                    // character through SkipCharacterEditorValue, the same accessors GetSetting
                    // uses.
                    if (chkSkipComment.Checked != FScanOptions.SkipComment ||
                        chkSkipTables.Checked != FScanOptions.SkipTables ||
                        chkMatchKeyWord.Checked != FScanOptions.MatchKeyWord || 
                        this.NumOfSkipCharEditorValue != FScanOptions.NumOfSkipChar ||
                        this.SkipCharacterEditorValue != FScanOptions.ContinChar
                        )
                    {
                       lIsSettingChanged = true;
                    }
                }

                return lIsSettingChanged;
            }
        }

        public ucPrefWorkloadScanOpt()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Copies the five fields that this page edits into a new object. Other ScanOptions fields
        /// are left at their defaults in the copy.
        /// </summary>
        private ScanOptions CloneNewScanOptions(ScanOptions aOri)
        {
            ScanOptions lScanOptions = new ScanOptions();
            lScanOptions.SkipComment = aOri.SkipComment;
            lScanOptions.MatchKeyWord = aOri.MatchKeyWord;
            lScanOptions.SkipTables = aOri.SkipTables;
            lScanOptions.NumOfSkipChar = aOri.NumOfSkipChar;
            lScanOptions.ContinChar = aOri.ContinChar;
            return lScanOptions;
        }

        protected override void InitUI()
        {
            base.InitUI();
            // These inherited controls are hidden on this page, so the group's height shrinks
            // before the control sizes itself to it.
            this.chkScanJob.Visible = false;
            this.tlpTempTableOptions.Visible = false;
            this.grpContent.Update();
            this.Size = grpContent.Size;
        }

        protected override void CustomScaleControl(System.Drawing.SizeF aFactor, System.Windows.Forms.BoundsSpecified aSpecified)
        {
            // The width of 494 is scaled, and the height is left at 0, so horizontal scrolling
            // starts below that width and no vertical minimum is set.
            AutoScrollMinSize = DPI.Scale(new Size(494, 0), aFactor);
        }

       /// <summary>The options' control, for a page that shows them inside its own layout.</summary>
       public System.Windows.Forms.Control GetContent()
       {
           return this;
       }

       /// <summary>
       /// Fills the caller's object from the controls, then stores a copy as the new baseline so
       /// that IsSettingChanged is false right after saving.
       /// </summary>
       public void GetSetting(ScanOptions aScanOptions)
       {
           aScanOptions.SkipComment = this.chkSkipComment.Checked;
           aScanOptions.MatchKeyWord = this.chkMatchKeyWord.Checked;
           aScanOptions.SkipTables = this.chkSkipTables.Checked;
           aScanOptions.NumOfSkipChar = this.NumOfSkipCharEditorValue;
           aScanOptions.ContinChar = this.SkipCharacterEditorValue;

           // The copy is taken after the fields are written, so the baseline matches what was just
           // saved.
           this.FScanOptions = CloneNewScanOptions(aScanOptions);
       }

       /// <summary>
       /// Loads the controls from the given options and records them as the baseline. The skip
       /// count is written straight to speNumOfSkipChar.Value.
       /// </summary>
       public void SetSetting(ScanOptions aScanOptions)
       {
           this.chkSkipComment.Checked = aScanOptions.SkipComment;
           this.chkSkipTables.Checked = aScanOptions.SkipTables;
           this.chkMatchKeyWord.Checked = aScanOptions.MatchKeyWord;
           this.speNumOfSkipChar.Value = aScanOptions.NumOfSkipChar;
           this.SkipCharacterEditorValue = aScanOptions.ContinChar;

           this.FScanOptions = CloneNewScanOptions(aScanOptions);
       }

       /// <summary>
       /// Builds one line per active option, using each control's caption. For example, Skip
       /// Comment checked with a skip count of 2 gives chkSkipComment.Text, then
       /// labCharSkipped.Text followed by " 2".
       /// </summary>
       public string OptionTooltip
       {
           get
           {
               StringBuilder lOptionTooltip = new StringBuilder();

               if (this.chkSkipComment.Checked)
                   lOptionTooltip.AppendLine(this.chkSkipComment.Text);

               if (this.chkSkipTables.Checked)
                   lOptionTooltip.AppendLine(this.chkSkipTables.Text);

               if (this.chkMatchKeyWord.Checked)
                   lOptionTooltip.AppendLine(this.chkMatchKeyWord.Text);

               // A count of zero and an empty continuation string are both treated as unset and
               // left out.
               if (this.NumOfSkipCharEditorValue != 0)
                   lOptionTooltip.AppendLine(this.labCharSkipped.Text + " " + this.NumOfSkipCharEditorValue);

               if (this.SkipCharacterEditorValue != String.Empty)
                   lOptionTooltip.AppendLine(this.lblContinChar.Text + " " + this.SkipCharacterEditorValue);

               string lResult = lOptionTooltip.ToString();
               // Falls back to a fixed message when no option produced a line.
               if (lResult == String.Empty)
                   lResult = "No option seleted";

               return lResult;

           }
       }

       /// <summary>
       /// Increase the height of control when adding any controls to the panel  
       /// </summary>
       private void grpContent_SizeChanged(object sender, EventArgs e)
       {
           // Keeps the user control the same size as the group, so AutoScroll can show bars once
           // the content outgrows its host.
           this.Size = grpContent.Size;
       }
	}
}
