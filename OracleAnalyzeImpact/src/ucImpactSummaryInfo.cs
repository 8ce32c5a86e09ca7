/*
 * Shows the results of an impact analysis as a two-column table of counts: analyzed SQL, four
 * outcome rows, two cost-transition rows and the completion date. Populate first calls Clear,
 * which resets every value to NotAvailable and drops the stored impact, then fills values from the
 * Set and, when present, the Impact summary. Endisable then shows either hyperlinks or plain
 * labels for the four outcome counts, depending on whether OpenLink has subscribers. Clicking a
 * hyperlink raises OpenLink with an outcome enum in place of the link value. FShowPopup and
 * FImpact, both written by Populate, decide whether hovering a cost-transition label opens a popup
 * that splits its total into structure and cost-only parts.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
  using ZenmeMex.Common;
  using ZenmeMex.Oracle.Common;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  
  /// <summary>
  /// It shows a summary of the impact analysis results.
  /// </summary>
  public class ucImpactSummaryInfo : BaseXtraUserControl
  {
		#region Fields (2)

    /// <summary>
    /// Whether a breakdown popup is shown when hovering over the cost change labels.
    /// </summary>
    private bool FShowPopup;

    /// <summary>
    /// Impact for the current set
    /// </summary>
    private Impact FImpact;

		#endregion Fields

		#region Events (1)

    /// <summary>
    /// Link clicked event from hyperlinks.
    /// </summary>
    public event DevExpress.XtraEditors.Controls.OpenLinkEventHandler OpenLink;
    
		#endregion Events

		#region Constructors (1)

    /// <summary>
    /// Constructor: Initializes new instance of the class.
    /// </summary>
    public ucImpactSummaryInfo()
      : base()
    {
      // Until Clear or Populate first runs, the value labels keep the designer's "-" text and
      // Endisable has not yet chosen between hyperlinks and labels.
      this.InitializeComponent();
    }

		#endregion Constructors

		#region Methods (8)

		// Public Methods (2) 

    /// <summary>
    /// Clears the impact content.
    /// </summary>
    public void Clear()
    {
      // Paired with the ResumeLayoutCascade call at the end of this method, so all twelve text
      // changes below happen while layout is suspended.
      TCommon.SuspendLayoutCascade(this);
      // One chained assignment gives all twelve value texts the same NotAvailable string. That
      // covers the four hyperlinks and their four matching labels, so whichever of each pair
      // Endisable shows is reset.
      this.hypImpacted.Text = this.hypCostDIff.Text = this.hypInvalid.Text = this.hypNoChange.Text
        = this.lblNumOfAnalyzedSQLValue.Text = this.lblNumOfImpactedSQLValue.Text
        = this.lblAnalysisCompletedOnValue.Text = this.lblNumOfCostDiffValue.Text = this.lblNumOfInvalidValue.Text = this.lblNumOfNoChangeValue.Text
        = this.lblHasCostToNoCostValue.Text = this.lblNoCostToHasCostValue.Text = rcAIM.NotAvailable;
      // With FImpact null, lbl_MouseHover opens no popup until a later Populate stores a summary.
      this.FImpact = null;
      this.Endisable();
      TCommon.ResumeLayoutCascade(this);
    }
    
    /// <summary>
    /// Populates the impact content.
    /// </summary>
    public void Populate(Set set, Impact imp, bool aShowPopup)
    {
      // set must not be null, because its LastEnd is read without a check; imp may be null.
      // FShowPopup is set before Clear and Clear never touches it, so the value holds until the
      // next Populate.
      this.FShowPopup = aShowPopup;
      // Clearing first sets every value to NotAvailable, so anything not filled below, such as the
      // date or all impact values when imp is null, never shows stale numbers. Row visibility is
      // left as the last Populate set it.
      this.Clear();
      TCommon.SuspendLayoutCascade(this);
      // A LastEnd equal to DEFAULT_DATETIME leaves the completion date as NotAvailable.
      if (set.LastEnd != TOracleCommon.DEFAULT_DATETIME)
      {
        this.lblAnalysisCompletedOnValue.Text = DisplayFormat.ToDisplay(set.LastEnd);
      }
      if (imp != null && imp.Summary != null)
      {
        // FImpact is stored only when Summary is non-null, so the hover handler can read
        // FImpact.Summary without a null check.
        this.FImpact = imp;
        ImpactSummary impSum = imp.Summary;
        // Each outcome count goes to both the hyperlink and its matching label, so switching
        // between them in Endisable never needs to copy text.
        this.hypImpacted.Text = this.lblNumOfImpactedSQLValue.Text = DisplayFormat.ToDisplay(impSum.Structure);
        this.hypCostDIff.Text = this.lblNumOfCostDiffValue.Text = DisplayFormat.ToDisplay(impSum.CostOnly);
        this.hypInvalid.Text = this.lblNumOfInvalidValue.Text = DisplayFormat.ToDisplay(impSum.Invalid);
        this.hypNoChange.Text = this.lblNumOfNoChangeValue.Text = DisplayFormat.ToDisplay(impSum.NoChange);
        // Here the analyzed count comes from the summary; only in the no-summary branch is it read
        // from set.SQLCounters.UsedSQL.
        this.lblNumOfAnalyzedSQLValue.Text = DisplayFormat.ToDisplay(impSum.AnalyzedSQL);
        // Structure and cost-only counts are summed, so StructureBecomeNoCost 2 plus
        // CostOnlyBecomeNoCost 3 shows 5. The hover popup shows the two parts.
        this.lblHasCostToNoCostValue.Text = DisplayFormat.ToDisplay(impSum.StructureBecomeNoCost + impSum.CostOnlyBecomeNoCost);
        this.lblNoCostToHasCostValue.Text = DisplayFormat.ToDisplay(impSum.StructureBecomeHasCost + impSum.CostOnlyBecomeHasCost);
        // Rows with a zero count are hidden, and the structure-change row is always shown.
        this.lblNumOfCostDiff.Visible = this.pnlCostDiff.Visible = impSum.CostOnly > 0;
        this.lblNumOfInvalid.Visible = this.pnlInvalid.Visible = impSum.Invalid > 0;
        this.lblNumOfNoChange.Visible = this.pnlNoChange.Visible = impSum.NoChange > 0;
        // Both cost-transition rows share one condition, so they appear and hide together. With 0
        // to no cost and 2 to has cost, both rows show and one reads 0.
        this.lblHasCostToNoCostValue.Visible = this.lblHasCostToNoCost.Visible = impSum.StructureBecomeNoCost + impSum.CostOnlyBecomeNoCost
          + impSum.StructureBecomeHasCost + impSum.CostOnlyBecomeHasCost > 0;
        this.lblNoCostToHasCostValue.Visible = this.lblNoCostToHasCost.Visible = impSum.StructureBecomeNoCost + impSum.CostOnlyBecomeNoCost
          + impSum.StructureBecomeHasCost + impSum.CostOnlyBecomeHasCost > 0;
      }
      else if (set.SQLCounters != null)
      {
        // With no summary, only the analyzed SQL count is known, and it comes from the set's
        // counters.
        this.lblNumOfAnalyzedSQLValue.Text = DisplayFormat.ToDisplay(set.SQLCounters.UsedSQL);
      }
      this.Endisable();
      TCommon.ResumeLayoutCascade(this);
    }

		// Private Methods (7) 

    /// <summary>
    /// Enable and Disable any control base on some criteria
    /// </summary>
    private void Endisable()
    {
      // Hyperlinks show only while someone subscribes to OpenLink, and plain value labels show
      // otherwise. This is checked only when Clear or Populate runs, so subscribing later has no
      // effect until the next call.
      this.hypImpacted.Visible = this.hypCostDIff.Visible = this.hypInvalid.Visible = this.hypNoChange.Visible = this.OpenLink != null;
      this.lblNumOfImpactedSQLValue.Visible = this.lblNumOfCostDiffValue.Visible = this.lblNumOfInvalidValue.Visible = this.lblNumOfNoChangeValue.Visible = this.OpenLink == null;
    }

    /// <summary>
    /// Mouse Hover event handler for label
    /// </summary>
    private void lbl_MouseHover(object sender, EventArgs e)
    {
      // Both gates must pass: the caller enabled popups in Populate, and a summary was stored.
      // After Clear, hovering does nothing here.
      if (this.FShowPopup && this.FImpact != null)
      {
        Point pos = Cursor.Position;
        pos.Offset(0, 0);
        // The breakdown rows are hidden first, so labels other than the two cost-transition ones
        // leave them hidden and open no popup.
        this.lblStructureChangeLabel.Visible = this.lblStructureChangeValue.Visible
          = this.lblCostChangedOnlyLabel.Visible = this.lblCostChangedOnlyValue.Visible = false;
        // The caption label and its value label both match, so hovering either one opens the same
        // breakdown.
        if (sender == this.lblHasCostToNoCost || sender == this.lblHasCostToNoCostValue)
        {
          // One popup panel serves both directions, so each branch rewrites the hint and both
          // values before showing it.
          this.lblHint.Text = rcAIM.NumberOfSQLChangedFromHavingCostToNoCost;
          // With StructureBecomeNoCost 2 and CostOnlyBecomeNoCost 3, the popup shows 2 and 3, the
          // two parts of the 5 shown in lblHasCostToNoCostValue.
          this.lblStructureChangeValue.Text = DisplayFormat.ToDisplay(this.FImpact.Summary.StructureBecomeNoCost);
          this.lblCostChangedOnlyValue.Text = DisplayFormat.ToDisplay(this.FImpact.Summary.CostOnlyBecomeNoCost);
          this.lblStructureChangeLabel.Visible = this.lblStructureChangeValue.Visible
            = this.lblCostChangedOnlyLabel.Visible = this.lblCostChangedOnlyValue.Visible = true;
          // Cursor.Position is in screen coordinates and is converted to this control's client
          // coordinates for the popup.
          this.popupCtrlCostOnly.Show(this.PointToClient(pos));
        }
        else if(sender == this.lblNoCostToHasCost || sender == this.lblNoCostToHasCostValue)
        {
          // Mirrors the branch above, using the two BecomeHasCost counts that are summed into
          // lblNoCostToHasCostValue.
          this.lblHint.Text = rcAIM.NumberOfSQLChangedFromNoCostToHaveCost;
          this.lblStructureChangeValue.Text = DisplayFormat.ToDisplay(this.FImpact.Summary.StructureBecomeHasCost);
          this.lblCostChangedOnlyValue.Text = DisplayFormat.ToDisplay(this.FImpact.Summary.CostOnlyBecomeHasCost);
          this.lblStructureChangeLabel.Visible = this.lblStructureChangeValue.Visible
            = this.lblCostChangedOnlyLabel.Visible = this.lblCostChangedOnlyValue.Visible = true;
          // pnl_MouseLeave is attached only to the four value panels, not to the cost-transition
          // labels, so leaving those labels does not run that handler.
          this.popupCtrlCostOnly.Show(this.PointToClient(pos));
        }
      }
      // This runs on every hover, including when no popup opened, because WinForms raises
      // MouseHover only once per entry into a control.
      TWin32APIResetMouseHover.ResetMouseHover(sender as Control);
    }

    /// <summary>
    /// MouseLeave event handler for panel
    /// </summary>
    private void pnl_MouseLeave(object sender, EventArgs e)
    {
      // Leaving any value panel closes the breakdown popup.
      this.popupCtrlCostOnly.ClosePopupByOwnerEdit();
    }

    /// <summary>
    /// Open link event handler for hyperlink.
    /// </summary>
    private void hypImpacted_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      // Each link handler raises this control's OpenLink with the control itself as sender, not
      // the hyperlink, and replaces the link value with an outcome enum so subscribers can tell
      // the rows apart.
      if (this.OpenLink != null)
      {
        // The structure-change link reports ImpactSQLOutcome.Normal.
        this.OpenLink(this, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(ImpactSQLOutcome.Normal));
      }
      // Marking the event handled keeps the hyperlink from running its own open action, and this
      // happens even with no subscriber.
      e.Handled = true;
    }

    /// <summary>
    /// Open link event handler for hyperlink.
    /// </summary>
    private void hypCostDIff_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      // The cost-only link belongs to the row captioned "No Structure Change:" and reports
      // ImpactSQLOutcome.CostOnly.
      if (this.OpenLink != null)
      {
        this.OpenLink(this, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(ImpactSQLOutcome.CostOnly));
      }
      e.Handled = true;
    }

    /// <summary>
    /// Open link event handler for hyperlink.
    /// </summary>
    private void hypInvalid_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      // The invalid-row link reports ImpactSQLOutcome.Invalid.
      if (this.OpenLink != null)
      {
        this.OpenLink(this, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(ImpactSQLOutcome.Invalid));
      }
      e.Handled = true;
    }

    /// <summary>
    /// Open link event handler for hyperlink.
    /// </summary>
    private void hypNoChange_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      if (this.OpenLink != null)
      {
        // No Change passes ImpactSummaryOutcome.NoImpact, while the other three links pass
        // ImpactSQLOutcome values, so OpenLink handlers must accept both types.
        this.OpenLink(this, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(ImpactSummaryOutcome.NoImpact));
      }
      e.Handled = true;
    }

		#endregion Methods

    /// <summary>
    /// Disposes the designer container when it is set, then lets the base control dispose itself
    /// and its child controls.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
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
      this.lblNumOfInvalid = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfCostDiff = new DevExpress.XtraEditors.LabelControl();
      this.lblAnalysisCompletedOn = new DevExpress.XtraEditors.LabelControl();
      this.lblAnalysisCompletedOnValue = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfAnalyzedSQL = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfAnalyzedSQLValue = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfImpactedSQL = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfImpactedSQLValue = new DevExpress.XtraEditors.LabelControl();
      this.popupCtrlCostOnly = new ZenmeMex.Common.DevExpressPopupContainerControl();
      this.baseTableLayoutPanel2 = new ZenmeMex.Common.BaseTableLayoutPanel();
      this.lblCostChangedOnlyValue = new DevExpress.XtraEditors.LabelControl();
      this.lblCostChangedOnlyLabel = new DevExpress.XtraEditors.LabelControl();
      this.lblStructureChangeValue = new DevExpress.XtraEditors.LabelControl();
      this.lblStructureChangeLabel = new DevExpress.XtraEditors.LabelControl();
      this.lblHint = new DevExpress.XtraEditors.LabelControl();
      this.pnlCostDiff = new DevExpress.XtraEditors.PanelControl();
      this.hypCostDIff = new ZenmeMex.Common.DevExpressHyperLinkEdit();
      this.lblNumOfCostDiffValue = new DevExpress.XtraEditors.LabelControl();
      this.pnlInvalid = new DevExpress.XtraEditors.PanelControl();
      this.hypInvalid = new ZenmeMex.Common.DevExpressHyperLinkEdit();
      this.lblNumOfInvalidValue = new DevExpress.XtraEditors.LabelControl();
      this.pnlImpactedSQL = new DevExpress.XtraEditors.PanelControl();
      this.hypImpacted = new ZenmeMex.Common.DevExpressHyperLinkEdit();
      this.pnlNoChange = new DevExpress.XtraEditors.PanelControl();
      this.hypNoChange = new ZenmeMex.Common.DevExpressHyperLinkEdit();
      this.lblNumOfNoChangeValue = new DevExpress.XtraEditors.LabelControl();
      this.lblNumOfNoChange = new DevExpress.XtraEditors.LabelControl();
      this.lblNoCostToHasCostValue = new DevExpress.XtraEditors.LabelControl();
      this.lblNoCostToHasCost = new DevExpress.XtraEditors.LabelControl();
      this.lblHasCostToNoCostValue = new DevExpress.XtraEditors.LabelControl();
      this.lblHasCostToNoCost = new DevExpress.XtraEditors.LabelControl();
      this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.popupCtrlCostOnly)).BeginInit();
      this.popupCtrlCostOnly.SuspendLayout();
      this.baseTableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCostDiff)).BeginInit();
      this.pnlCostDiff.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypCostDIff.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlInvalid)).BeginInit();
      this.pnlInvalid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypInvalid.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlImpactedSQL)).BeginInit();
      this.pnlImpactedSQL.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypImpacted.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlNoChange)).BeginInit();
      this.pnlNoChange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypNoChange.Properties)).BeginInit();
      this.baseTableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblNumOfInvalid
      // 
      this.lblNumOfInvalid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNumOfInvalid.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfInvalid.Appearance.Options.UseForeColor = true;
      this.lblNumOfInvalid.Location = new System.Drawing.Point(3, 65);
      this.lblNumOfInvalid.Name = "lblNumOfInvalid";
      this.lblNumOfInvalid.Size = new System.Drawing.Size(169, 14);
      this.lblNumOfInvalid.TabIndex = 3;
      this.lblNumOfInvalid.Text = "Invalid:";
      this.lblNumOfInvalid.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblNumOfCostDiff
      // 
      this.lblNumOfCostDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNumOfCostDiff.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfCostDiff.Appearance.Options.UseForeColor = true;
      this.lblNumOfCostDiff.Location = new System.Drawing.Point(3, 47);
      this.lblNumOfCostDiff.Name = "lblNumOfCostDiff";
      this.lblNumOfCostDiff.Size = new System.Drawing.Size(169, 14);
      this.lblNumOfCostDiff.TabIndex = 5;
      this.lblNumOfCostDiff.Text = "No Structure Change:";
      this.lblNumOfCostDiff.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblAnalysisCompletedOn
      // 
      this.lblAnalysisCompletedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblAnalysisCompletedOn.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblAnalysisCompletedOn.Appearance.Options.UseForeColor = true;
      this.lblAnalysisCompletedOn.Location = new System.Drawing.Point(3, 137);
      this.lblAnalysisCompletedOn.Name = "lblAnalysisCompletedOn";
      this.lblAnalysisCompletedOn.Size = new System.Drawing.Size(169, 14);
      this.lblAnalysisCompletedOn.TabIndex = 12;
      this.lblAnalysisCompletedOn.Text = "Analysis Completed On:";
      // 
      // lblAnalysisCompletedOnValue
      // 
      this.lblAnalysisCompletedOnValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblAnalysisCompletedOnValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblAnalysisCompletedOnValue.Appearance.Options.UseForeColor = true;
      this.lblAnalysisCompletedOnValue.Location = new System.Drawing.Point(178, 137);
      this.lblAnalysisCompletedOnValue.Name = "lblAnalysisCompletedOnValue";
      this.lblAnalysisCompletedOnValue.Size = new System.Drawing.Size(190, 14);
      this.lblAnalysisCompletedOnValue.TabIndex = 13;
      this.lblAnalysisCompletedOnValue.Text = "-";
      // 
      // lblNumOfAnalyzedSQL
      // 
      this.lblNumOfAnalyzedSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNumOfAnalyzedSQL.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfAnalyzedSQL.Appearance.Options.UseForeColor = true;
      this.lblNumOfAnalyzedSQL.Location = new System.Drawing.Point(3, 11);
      this.lblNumOfAnalyzedSQL.Name = "lblNumOfAnalyzedSQL";
      this.lblNumOfAnalyzedSQL.Size = new System.Drawing.Size(169, 14);
      this.lblNumOfAnalyzedSQL.TabIndex = 14;
      this.lblNumOfAnalyzedSQL.Text = "Number of Analyzed SQL:";
      // 
      // lblNumOfAnalyzedSQLValue
      // 
      this.lblNumOfAnalyzedSQLValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNumOfAnalyzedSQLValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfAnalyzedSQLValue.Appearance.Options.UseForeColor = true;
      this.lblNumOfAnalyzedSQLValue.Location = new System.Drawing.Point(178, 11);
      this.lblNumOfAnalyzedSQLValue.Name = "lblNumOfAnalyzedSQLValue";
      this.lblNumOfAnalyzedSQLValue.Size = new System.Drawing.Size(190, 14);
      this.lblNumOfAnalyzedSQLValue.TabIndex = 15;
      this.lblNumOfAnalyzedSQLValue.Text = "-";
      // 
      // lblNumOfImpactedSQL
      // 
      this.lblNumOfImpactedSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNumOfImpactedSQL.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfImpactedSQL.Appearance.Options.UseForeColor = true;
      this.lblNumOfImpactedSQL.Location = new System.Drawing.Point(3, 29);
      this.lblNumOfImpactedSQL.Name = "lblNumOfImpactedSQL";
      this.lblNumOfImpactedSQL.Size = new System.Drawing.Size(169, 14);
      this.lblNumOfImpactedSQL.TabIndex = 16;
      this.lblNumOfImpactedSQL.Text = "Structure Change:";
      // 
      // lblNumOfImpactedSQLValue
      // 
      this.lblNumOfImpactedSQLValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNumOfImpactedSQLValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfImpactedSQLValue.Appearance.Options.UseForeColor = true;
      this.lblNumOfImpactedSQLValue.Location = new System.Drawing.Point(0, 0);
      this.lblNumOfImpactedSQLValue.Name = "lblNumOfImpactedSQLValue";
      this.lblNumOfImpactedSQLValue.Size = new System.Drawing.Size(190, 14);
      this.lblNumOfImpactedSQLValue.TabIndex = 17;
      this.lblNumOfImpactedSQLValue.Text = "-";
      // 
      // popupCtrlCostOnly
      // 
      this.popupCtrlCostOnly.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.popupCtrlCostOnly.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.popupCtrlCostOnly.Appearance.Options.UseBackColor = true;
      this.popupCtrlCostOnly.AutoSetPopupFormMinWidth = false;
      this.popupCtrlCostOnly.Controls.Add(this.baseTableLayoutPanel2);
      this.popupCtrlCostOnly.Location = new System.Drawing.Point(328, 64);
      this.popupCtrlCostOnly.Name = "popupCtrlCostOnly";
      this.popupCtrlCostOnly.PopupFormMinSize = new System.Drawing.Size(224, 70);
      this.popupCtrlCostOnly.PopupFormSize = new System.Drawing.Size(224, 70);
      this.popupCtrlCostOnly.PopupSizeable = false;
      this.popupCtrlCostOnly.ShowPopupCloseButton = false;
      this.popupCtrlCostOnly.Size = new System.Drawing.Size(37, 29);
      this.popupCtrlCostOnly.TabIndex = 21;
      // 
      // baseTableLayoutPanel2
      // 
      this.baseTableLayoutPanel2.ColumnCount = 2;
      this.baseTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.baseTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.baseTableLayoutPanel2.Controls.Add(this.lblCostChangedOnlyValue, 1, 2);
      this.baseTableLayoutPanel2.Controls.Add(this.lblCostChangedOnlyLabel, 0, 2);
      this.baseTableLayoutPanel2.Controls.Add(this.lblStructureChangeValue, 1, 1);
      this.baseTableLayoutPanel2.Controls.Add(this.lblStructureChangeLabel, 0, 1);
      this.baseTableLayoutPanel2.Controls.Add(this.lblHint, 0, 0);
      this.baseTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
      this.baseTableLayoutPanel2.RowCount = 3;
      this.baseTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.baseTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
      this.baseTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
      this.baseTableLayoutPanel2.Size = new System.Drawing.Size(202, 53);
      this.baseTableLayoutPanel2.TabIndex = 0;
      // 
      // lblCostChangedOnlyValue
      // 
      this.lblCostChangedOnlyValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCostChangedOnlyValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblCostChangedOnlyValue.Appearance.Options.UseForeColor = true;
      this.lblCostChangedOnlyValue.Location = new System.Drawing.Point(104, 38);
      this.lblCostChangedOnlyValue.Name = "lblCostChangedOnlyValue";
      this.lblCostChangedOnlyValue.Size = new System.Drawing.Size(17, 14);
      this.lblCostChangedOnlyValue.TabIndex = 14;
      this.lblCostChangedOnlyValue.Text = "-";
      // 
      // lblCostChangedOnlyLabel
      // 
      this.lblCostChangedOnlyLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCostChangedOnlyLabel.Location = new System.Drawing.Point(3, 38);
      this.lblCostChangedOnlyLabel.Name = "lblCostChangedOnlyLabel";
      this.lblCostChangedOnlyLabel.Size = new System.Drawing.Size(78, 14);
      this.lblCostChangedOnlyLabel.TabIndex = 15;
      this.lblCostChangedOnlyLabel.Text = "No Structure Change:";
      // 
      // lblStructureChangeValue
      // 
      this.lblStructureChangeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblStructureChangeValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblStructureChangeValue.Appearance.Options.UseForeColor = true;
      this.lblStructureChangeValue.Location = new System.Drawing.Point(104, 22);
      this.lblStructureChangeValue.Name = "lblStructureChangeValue";
      this.lblStructureChangeValue.Size = new System.Drawing.Size(17, 14);
      this.lblStructureChangeValue.TabIndex = 12;
      this.lblStructureChangeValue.Text = "-";
      // 
      // lblStructureChangeLabel
      // 
      this.lblStructureChangeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblStructureChangeLabel.Location = new System.Drawing.Point(3, 22);
      this.lblStructureChangeLabel.Name = "lblStructureChangeLabel";
      this.lblStructureChangeLabel.Size = new System.Drawing.Size(71, 14);
      this.lblStructureChangeLabel.TabIndex = 13;
      this.lblStructureChangeLabel.Text = "Structure Change:";
      // 
      // lblHint
      // 
      this.baseTableLayoutPanel2.SetColumnSpan(this.lblHint, 2);
      this.lblHint.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblHint.Location = new System.Drawing.Point(3, 3);
      this.lblHint.Name = "lblHint";
      this.lblHint.Size = new System.Drawing.Size(196, 14);
      this.lblHint.TabIndex = 11;
      // 
      // pnlCostDiff
      // 
      this.pnlCostDiff.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.pnlCostDiff.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pnlCostDiff.Appearance.Options.UseBackColor = true;
      this.pnlCostDiff.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlCostDiff.Controls.Add(this.hypCostDIff);
      this.pnlCostDiff.Controls.Add(this.lblNumOfCostDiffValue);
      this.pnlCostDiff.Location = new System.Drawing.Point(175, 43);
      this.pnlCostDiff.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
      this.pnlCostDiff.Name = "pnlCostDiff";
      this.pnlCostDiff.Size = new System.Drawing.Size(196, 14);
      this.pnlCostDiff.TabIndex = 18;
      this.pnlCostDiff.MouseLeave += new System.EventHandler(this.pnl_MouseLeave);
      // 
      // hypCostDIff
      // 
      this.hypCostDIff.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.hypCostDIff.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hypCostDIff.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
      this.hypCostDIff.Location = new System.Drawing.Point(0, 0);
      this.hypCostDIff.Name = "hypCostDIff";
      this.hypCostDIff.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.hypCostDIff.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.hypCostDIff.Properties.Appearance.Options.UseFont = true;
      this.hypCostDIff.Properties.Appearance.Options.UseForeColor = true;
      this.hypCostDIff.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hypCostDIff.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
      this.hypCostDIff.Size = new System.Drawing.Size(191, 14);
      this.hypCostDIff.TabIndex = 19;
      this.hypCostDIff.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypCostDIff_OpenLink);
      // 
      // lblNumOfCostDiffValue
      // 
      this.lblNumOfCostDiffValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNumOfCostDiffValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfCostDiffValue.Appearance.Options.UseForeColor = true;
      this.lblNumOfCostDiffValue.Location = new System.Drawing.Point(0, 0);
      this.lblNumOfCostDiffValue.Name = "lblNumOfCostDiffValue";
      this.lblNumOfCostDiffValue.Size = new System.Drawing.Size(17, 14);
      this.lblNumOfCostDiffValue.TabIndex = 18;
      this.lblNumOfCostDiffValue.Text = "-";
      this.lblNumOfCostDiffValue.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // pnlInvalid
      // 
      this.pnlInvalid.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.pnlInvalid.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pnlInvalid.Appearance.Options.UseBackColor = true;
      this.pnlInvalid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlInvalid.Controls.Add(this.hypInvalid);
      this.pnlInvalid.Controls.Add(this.lblNumOfInvalidValue);
      this.pnlInvalid.Location = new System.Drawing.Point(175, 61);
      this.pnlInvalid.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
      this.pnlInvalid.Name = "pnlInvalid";
      this.pnlInvalid.Size = new System.Drawing.Size(196, 14);
      this.pnlInvalid.TabIndex = 20;
      this.pnlInvalid.MouseLeave += new System.EventHandler(this.pnl_MouseLeave);
      // 
      // hypInvalid
      // 
      this.hypInvalid.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.hypInvalid.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hypInvalid.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
      this.hypInvalid.Location = new System.Drawing.Point(0, 0);
      this.hypInvalid.Name = "hypInvalid";
      this.hypInvalid.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.hypInvalid.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.hypInvalid.Properties.Appearance.Options.UseFont = true;
      this.hypInvalid.Properties.Appearance.Options.UseForeColor = true;
      this.hypInvalid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hypInvalid.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
      this.hypInvalid.Size = new System.Drawing.Size(191, 14);
      this.hypInvalid.TabIndex = 19;
      this.hypInvalid.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypInvalid_OpenLink);
      // 
      // lblNumOfInvalidValue
      // 
      this.lblNumOfInvalidValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNumOfInvalidValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfInvalidValue.Appearance.Options.UseForeColor = true;
      this.lblNumOfInvalidValue.Location = new System.Drawing.Point(0, 0);
      this.lblNumOfInvalidValue.Name = "lblNumOfInvalidValue";
      this.lblNumOfInvalidValue.Size = new System.Drawing.Size(17, 14);
      this.lblNumOfInvalidValue.TabIndex = 18;
      this.lblNumOfInvalidValue.Text = "-";
      this.lblNumOfInvalidValue.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // pnlImpactedSQL
      // 
      this.pnlImpactedSQL.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.pnlImpactedSQL.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pnlImpactedSQL.Appearance.Options.UseBackColor = true;
      this.pnlImpactedSQL.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlImpactedSQL.Controls.Add(this.hypImpacted);
      this.pnlImpactedSQL.Controls.Add(this.lblNumOfImpactedSQLValue);
      this.pnlImpactedSQL.Location = new System.Drawing.Point(175, 25);
      this.pnlImpactedSQL.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
      this.pnlImpactedSQL.Name = "pnlImpactedSQL";
      this.pnlImpactedSQL.Size = new System.Drawing.Size(196, 14);
      this.pnlImpactedSQL.TabIndex = 19;
      this.pnlImpactedSQL.MouseLeave += new System.EventHandler(this.pnl_MouseLeave);
      // 
      // hypImpacted
      // 
      this.hypImpacted.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.hypImpacted.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hypImpacted.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
      this.hypImpacted.Location = new System.Drawing.Point(0, 0);
      this.hypImpacted.Name = "hypImpacted";
      this.hypImpacted.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.hypImpacted.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.hypImpacted.Properties.Appearance.Options.UseFont = true;
      this.hypImpacted.Properties.Appearance.Options.UseForeColor = true;
      this.hypImpacted.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hypImpacted.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
      this.hypImpacted.Size = new System.Drawing.Size(191, 14);
      this.hypImpacted.TabIndex = 19;
      this.hypImpacted.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypImpacted_OpenLink);
      // 
      // pnlNoChange
      // 
      this.pnlNoChange.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.pnlNoChange.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pnlNoChange.Appearance.Options.UseBackColor = true;
      this.pnlNoChange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlNoChange.Controls.Add(this.hypNoChange);
      this.pnlNoChange.Controls.Add(this.lblNumOfNoChangeValue);
      this.pnlNoChange.Location = new System.Drawing.Point(175, 79);
      this.pnlNoChange.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
      this.pnlNoChange.Name = "pnlNoChange";
      this.pnlNoChange.Size = new System.Drawing.Size(196, 14);
      this.pnlNoChange.TabIndex = 21;
      this.pnlNoChange.MouseLeave += new System.EventHandler(this.pnl_MouseLeave);
      // 
      // hypNoChange
      // 
      this.hypNoChange.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.hypNoChange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hypNoChange.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
      this.hypNoChange.Location = new System.Drawing.Point(0, 0);
      this.hypNoChange.Name = "hypNoChange";
      this.hypNoChange.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.hypNoChange.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.hypNoChange.Properties.Appearance.Options.UseFont = true;
      this.hypNoChange.Properties.Appearance.Options.UseForeColor = true;
      this.hypNoChange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hypNoChange.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
      this.hypNoChange.Size = new System.Drawing.Size(191, 14);
      this.hypNoChange.TabIndex = 19;
      this.hypNoChange.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypNoChange_OpenLink);
      // 
      // lblNumOfNoChangeValue
      // 
      this.lblNumOfNoChangeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNumOfNoChangeValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfNoChangeValue.Appearance.Options.UseForeColor = true;
      this.lblNumOfNoChangeValue.Location = new System.Drawing.Point(0, 0);
      this.lblNumOfNoChangeValue.Name = "lblNumOfNoChangeValue";
      this.lblNumOfNoChangeValue.Size = new System.Drawing.Size(17, 14);
      this.lblNumOfNoChangeValue.TabIndex = 18;
      this.lblNumOfNoChangeValue.Text = "-";
      this.lblNumOfNoChangeValue.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblNumOfNoChange
      // 
      this.lblNumOfNoChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNumOfNoChange.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNumOfNoChange.Appearance.Options.UseForeColor = true;
      this.lblNumOfNoChange.Location = new System.Drawing.Point(3, 83);
      this.lblNumOfNoChange.Name = "lblNumOfNoChange";
      this.lblNumOfNoChange.Size = new System.Drawing.Size(169, 14);
      this.lblNumOfNoChange.TabIndex = 20;
      this.lblNumOfNoChange.Text = "No Change:";
      this.lblNumOfNoChange.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblNoCostToHasCostValue
      // 
      this.lblNoCostToHasCostValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblNoCostToHasCostValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNoCostToHasCostValue.Appearance.Options.UseForeColor = true;
      this.lblNoCostToHasCostValue.Location = new System.Drawing.Point(178, 119);
      this.lblNoCostToHasCostValue.Name = "lblNoCostToHasCostValue";
      this.lblNoCostToHasCostValue.Size = new System.Drawing.Size(190, 14);
      this.lblNoCostToHasCostValue.TabIndex = 23;
      this.lblNoCostToHasCostValue.Text = "-";
      this.lblNoCostToHasCostValue.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblNoCostToHasCost
      // 
      this.lblNoCostToHasCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNoCostToHasCost.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblNoCostToHasCost.Appearance.Options.UseForeColor = true;
      this.lblNoCostToHasCost.Location = new System.Drawing.Point(3, 119);
      this.lblNoCostToHasCost.Name = "lblNoCostToHasCost";
      this.lblNoCostToHasCost.Size = new System.Drawing.Size(169, 14);
      this.lblNoCostToHasCost.TabIndex = 22;
      this.lblNoCostToHasCost.Text = "No Cost -> Has Cost:";
      this.lblNoCostToHasCost.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblHasCostToNoCostValue
      // 
      this.lblHasCostToNoCostValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblHasCostToNoCostValue.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblHasCostToNoCostValue.Appearance.Options.UseForeColor = true;
      this.lblHasCostToNoCostValue.Location = new System.Drawing.Point(178, 101);
      this.lblHasCostToNoCostValue.Name = "lblHasCostToNoCostValue";
      this.lblHasCostToNoCostValue.Size = new System.Drawing.Size(190, 14);
      this.lblHasCostToNoCostValue.TabIndex = 17;
      this.lblHasCostToNoCostValue.Text = "-";
      this.lblHasCostToNoCostValue.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // lblHasCostToNoCost
      // 
      this.lblHasCostToNoCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.lblHasCostToNoCost.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblHasCostToNoCost.Appearance.Options.UseForeColor = true;
      this.lblHasCostToNoCost.Location = new System.Drawing.Point(3, 101);
      this.lblHasCostToNoCost.Name = "lblHasCostToNoCost";
      this.lblHasCostToNoCost.Size = new System.Drawing.Size(169, 14);
      this.lblHasCostToNoCost.TabIndex = 20;
      this.lblHasCostToNoCost.Text = "Has Cost -> No Cost:";
      this.lblHasCostToNoCost.MouseHover += new System.EventHandler(this.lbl_MouseHover);
      // 
      // baseTableLayoutPanel1
      // 
      this.baseTableLayoutPanel1.ColumnCount = 2;
      this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.baseTableLayoutPanel1.Controls.Add(this.lblAnalysisCompletedOn, 0, 7);
      this.baseTableLayoutPanel1.Controls.Add(this.lblAnalysisCompletedOnValue, 1, 7);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNoCostToHasCost, 0, 6);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNoCostToHasCostValue, 1, 6);
      this.baseTableLayoutPanel1.Controls.Add(this.lblHasCostToNoCost, 0, 5);
      this.baseTableLayoutPanel1.Controls.Add(this.lblHasCostToNoCostValue, 1, 5);
      this.baseTableLayoutPanel1.Controls.Add(this.pnlInvalid, 1, 3);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfInvalid, 0, 3);
      this.baseTableLayoutPanel1.Controls.Add(this.pnlNoChange, 1, 4);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfNoChange, 0, 4);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfCostDiff, 0, 2);
      this.baseTableLayoutPanel1.Controls.Add(this.pnlCostDiff, 1, 2);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfImpactedSQL, 0, 1);
      this.baseTableLayoutPanel1.Controls.Add(this.pnlImpactedSQL, 1, 1);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfAnalyzedSQL, 0, 0);
      this.baseTableLayoutPanel1.Controls.Add(this.lblNumOfAnalyzedSQLValue, 1, 0);
      this.baseTableLayoutPanel1.Location = new System.Drawing.Point(5, 3);
      this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
      this.baseTableLayoutPanel1.RowCount = 8;
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
      this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.baseTableLayoutPanel1.Size = new System.Drawing.Size(372, 158);
      this.baseTableLayoutPanel1.TabIndex = 22;
      // 
      // ucImpactSummaryInfo
      // 
      this.Appearance.BackColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.popupCtrlCostOnly);
      this.Controls.Add(this.baseTableLayoutPanel1);
      this.MinimumSize = new System.Drawing.Size(372, 0);
      this.Name = "ucImpactSummaryInfo";
      ((System.ComponentModel.ISupportInitialize)(this.popupCtrlCostOnly)).EndInit();
      this.popupCtrlCostOnly.ResumeLayout(false);
      this.popupCtrlCostOnly.PerformLayout();
      this.baseTableLayoutPanel2.ResumeLayout(false);
      this.baseTableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCostDiff)).EndInit();
      this.pnlCostDiff.ResumeLayout(false);
      this.pnlCostDiff.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypCostDIff.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlInvalid)).EndInit();
      this.pnlInvalid.ResumeLayout(false);
      this.pnlInvalid.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypInvalid.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlImpactedSQL)).EndInit();
      this.pnlImpactedSQL.ResumeLayout(false);
      this.pnlImpactedSQL.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypImpacted.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlNoChange)).EndInit();
      this.pnlNoChange.ResumeLayout(false);
      this.pnlNoChange.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypNoChange.Properties)).EndInit();
      this.baseTableLayoutPanel1.ResumeLayout(false);
      this.baseTableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// InitializeComponent never assigns this container, so the Dispose check finds it null unless
    /// it is set elsewhere.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.LabelControl lblNumOfInvalid;
    private DevExpress.XtraEditors.LabelControl lblNumOfCostDiff;
    private DevExpress.XtraEditors.LabelControl lblAnalysisCompletedOn;
    private DevExpress.XtraEditors.LabelControl lblAnalysisCompletedOnValue;
    private DevExpress.XtraEditors.LabelControl lblNumOfAnalyzedSQL;
    private DevExpress.XtraEditors.LabelControl lblNumOfAnalyzedSQLValue;
    private DevExpress.XtraEditors.LabelControl lblNumOfImpactedSQL;
    private DevExpress.XtraEditors.LabelControl lblNumOfImpactedSQLValue;
    /// <summary>
    /// Holds baseTableLayoutPanel2 with the hint and the two breakdown rows. lbl_MouseHover shows
    /// it at the cursor and pnl_MouseLeave closes it.
    /// </summary>
    private DevExpressPopupContainerControl popupCtrlCostOnly;
    private DevExpress.XtraEditors.LabelControl lblHint;
    private DevExpress.XtraEditors.PanelControl pnlCostDiff;
    private DevExpress.XtraEditors.PanelControl pnlInvalid;
    private DevExpress.XtraEditors.PanelControl pnlImpactedSQL;
    private DevExpress.XtraEditors.PanelControl pnlNoChange;
    private DevExpress.XtraEditors.LabelControl lblNumOfNoChangeValue;
    private DevExpress.XtraEditors.LabelControl lblNumOfNoChange;
    private DevExpress.XtraEditors.LabelControl lblNoCostToHasCostValue;
    private DevExpress.XtraEditors.LabelControl lblNoCostToHasCost;
    private DevExpress.XtraEditors.LabelControl lblHasCostToNoCostValue;
    private DevExpress.XtraEditors.LabelControl lblHasCostToNoCost;
    /// <summary>
    /// The four hyperlinks sit at the same spot inside their panels as the matching value labels,
    /// and Endisable makes only one of each pair visible.
    /// </summary>
    private DevExpressHyperLinkEdit hypImpacted;
    private DevExpressHyperLinkEdit hypCostDIff;
    private DevExpress.XtraEditors.LabelControl lblNumOfCostDiffValue;
    private DevExpressHyperLinkEdit hypInvalid;
    private DevExpress.XtraEditors.LabelControl lblNumOfInvalidValue;
    private DevExpressHyperLinkEdit hypNoChange;
    /// <summary>
    /// An eight-row table: analyzed SQL, structure change, no structure change, invalid, no change,
    /// the two cost transitions, and the completion date in a taller last row.
    /// </summary>
    private BaseTableLayoutPanel baseTableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl lblStructureChangeValue;
    private DevExpress.XtraEditors.LabelControl lblCostChangedOnlyLabel;
    private DevExpress.XtraEditors.LabelControl lblCostChangedOnlyValue;
    private DevExpress.XtraEditors.LabelControl lblStructureChangeLabel;
    /// <summary>
    /// A three-row table inside the popup: the hint across both columns, then the structure-change
    /// and cost-only rows.
    /// </summary>
    private BaseTableLayoutPanel baseTableLayoutPanel2;
  }
}
