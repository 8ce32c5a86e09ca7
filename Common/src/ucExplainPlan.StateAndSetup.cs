/*
 * Holds the state and setup side of a plan-viewer user control. String fields cache plan XML and
 * DBMS_XPLAN text for each plan kind, flags gate update popups, and properties send warning,
 * caption and visibility changes on to the embedded explain-plan component and the tab pages. The
 * constructor picks captions, tab visibility and toolbar items from TCommon.DatabaseType, then
 * hooks visibility and HTML plan-panel events. SetExplainPlanLanguage, UpdateActions and
 * UpdateColumnStyleButtonStatus all key on FCurrentViewType: which panel and render mode are
 * shown, which check items mirror that, and which border and column-style buttons apply, ending in
 * UpdatePopupMenu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;

using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using DevExpress.XtraBars;
using QExplain4;

using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Properties;
using ZenmeMex.MessageBox;


namespace ZenmeMex.Common
{
	public partial class ucExplainPlan : BaseXtraUserControl
{
	private string FCurXML = "";

	private string FCustomNoDBMSXPlanMsg = "";

	/// <summary>
	/// Actual, SGA and virtual plans each keep an XML form and a DBMS_XPLAN text form in paired
	/// fields, while the executed-plan kind below has only an XML field.
	/// </summary>
	private string FActualPlanXML = "";

	private string FActualDBMSXPlan = "";

	private string FSGAPlanXML = "";

	private string FSGADBMSXPlan = "";

	private string FVirtualPlanXML = "";

	private string FVirtualDBMSXPlan = "";

	private string FActExecutionPlanXML = "";

	/// <summary>
	/// Other instances of this control; the HashSet holds each instance at most once.
	/// </summary>
	private HashSet<ucExplainPlan> FSynchPlans = new HashSet<ucExplainPlan>();

	private ZenmeMex.Common.Business.TDatabaseType FDBType = ZenmeMex.Common.Business.TDatabaseType.Oracle;

	/// <summary>
	/// Both image dimensions start at -1, which is not a real pixel size.
	/// </summary>
	private int FImageHeight = -1;

	private int FImageWidth = -1;

	private string FUserPreferenceXML = string.Empty;

	private string FDefaultUserPreference = string.Empty;

	private bool FIsRewrite = true;

	private LabModeInPlan FLabModeInPlan = LabModeInPlan.None;

	/// <summary>
	/// Update-popup flags all default to true and are changed only through the set-only properties
	/// further down.
	/// </summary>
	private bool FIsShowActualPlanUpdatePopup = true;

	private bool FIsShowVirtualPlanUpdatePopup = true;

	private bool FIsShowSGAPlanUpdatePopup = true;

	private bool FIsShowActExecutionPlanUpdatePopup = true;

	private bool FIsShowBaselinePopup = true;

	private string FMainCaption = rcPlan.Plan;

	/// <summary>
	/// VirtualPlanTabVisible clears this while it selects or hides tabs itself and sets it again
	/// before refreshing, so the flag reads false during those changes.
	/// </summary>
	private bool FUserChanging = true;

	/// <summary>
	/// Curr is the DBMS_XPLAN style whose button UpdateColumnStyleButtonStatus presses; it starts
	/// as Typical, while the Last values start as OperatorArgument and Advanced.
	/// </summary>
	private TxViewShowColumnStyle LastViewShowColumnStyle = TxViewShowColumnStyle.scsOperatorArgument;

	private DBMSXPlanFormattedViewStyle CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsTypical;

	private DBMSXPlanFormattedViewStyle LastDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsAdvanced;

	private string FPageId = "";

	/// <summary>
	/// Tab and tooltip captions default to execution-plan wording, and the constructor overwrites
	/// them per database type.
	/// </summary>
	private string C_ActualPlan_Click = rcPlan.ClickToViewExecutionPlan;

	private string C_VirtualPlan_Click = rcPlan.ClickToViewVirtualPlan;

	private string C_ActualPlan = rcPlan.ExecutionPlan;

	private string C_VirtualPlan = rcPlan.VirtualPlan;

	private string C_PlanDifferencePercentageColumn = rcPlan.AERowsRelativeDiscrepancy;

	private string FHighlightPlanDifferencePercentage_XML_Content_Negative = string.Empty;

	private string FHighlightPlanDifferencePercentage_XML_Content_Positive = string.Empty;

	private string FHighlightIndexName_XML_Content = string.Empty;

	/// <summary>
	/// The setter reacts only to a real change, and it refreshes the warning strip only while the
	/// actual plan is shown; the second argument ORs the baseline flag with this flag, so with a
	/// baselined plan the second argument stays true even after this flag is cleared.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool ExplainOtherWarning
	{
		get
		{
			return this.FExplainOtherWarning;
		}
		set
		{
			if (this.FExplainOtherWarning != value)
			{
				this.FExplainOtherWarning = value;
				if (this.CurrentPlanType == TPlanType.ActualPlan)
				{
					this.ToggleHasSecondaryPlanWarning(this.FActualPlanOutdated, this.FHasBaselinedPlan || this.FExplainOtherWarning);
				}
			}
		}
	}

	/// <summary>
	/// Same pattern for the SGA plan: it refreshes only while the SGA plan is current and ORs in
	/// the SGA baseline flag.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool SGAOtherWarning
	{
		get
		{
			return this.FSGAOtherWarning;
		}
		set
		{
			if (this.FSGAOtherWarning != value)
			{
				this.FSGAOtherWarning = value;
				if (this.CurrentPlanType == TPlanType.SGAPlan)
				{
					this.ToggleHasSecondaryPlanWarning(this.FSGAPlanOutdated, this.FSGAHasBaselinedPlan || this.FSGAOtherWarning);
				}
			}
		}
	}

	/// <summary>
	/// For the executed plan, the plan-guide flag takes the place of the baseline flag in the OR.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool ActExecutionOtherWarning
	{
		get
		{
			return this.FActExecutionOtherWarning;
		}
		set
		{
			if (this.FActExecutionOtherWarning != value)
			{
				this.FActExecutionOtherWarning = value;
				if (this.CurrentPlanType == TPlanType.ExecutionPlan)
				{
					this.ToggleHasSecondaryPlanWarning(this.FActExecutionPlanOutdated, this.FActExecutionHasPlanGuidePlan || this.FActExecutionOtherWarning);
				}
			}
		}
	}

	/// <summary>
	/// The virtual plan has no baseline or plan-guide flag, so only the outdated flag and this flag
	/// are passed.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool VirtualOtherWarning
	{
		get
		{
			return this.FVirtualOtherWarning;
		}
		set
		{
			if (this.FVirtualOtherWarning != value)
			{
				this.FVirtualOtherWarning = value;
				if (this.CurrentPlanType == TPlanType.VirtualPlan)
				{
					this.ToggleHasSecondaryPlanWarning(this.FVirtualPlanOutdated, this.FVirtualOtherWarning);
				}
			}
		}
	}

	/// <summary>
	/// Reads and writes the same backing field as ActExecutionOtherWarning, so setting either one
	/// changes both; this setter passes the other-warning flag alone, without the plan-guide flag.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool EstimatedOtherWarning
	{
		get
		{
			return this.FActExecutionOtherWarning;
		}
		set
		{
			if (this.FActExecutionOtherWarning != value)
			{
				this.FActExecutionOtherWarning = value;
				if (this.CurrentPlanType == TPlanType.ExecutionPlan)
				{
					this.ToggleHasSecondaryPlanWarning(this.FActExecutionPlanOutdated, this.FActExecutionOtherWarning);
				}
			}
		}
	}

	/// <summary>
	/// The popup switches below are set-only; assigning the current value leaves the field as it
	/// is.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsShowActualPlanUpdatePopup
	{
		set
		{
			if (this.FIsShowActualPlanUpdatePopup != value)
			{
				this.FIsShowActualPlanUpdatePopup = value;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsShowVirtualPlanUpdatePopup
	{
		set
		{
			if (this.FIsShowVirtualPlanUpdatePopup != value)
			{
				this.FIsShowVirtualPlanUpdatePopup = value;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsShowSGAPlanUpdatePopup
	{
		set
		{
			if (this.FIsShowSGAPlanUpdatePopup != value)
			{
				this.FIsShowSGAPlanUpdatePopup = value;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsShowActExecutionPlanUpdatePopup
	{
		set
		{
			if (this.FIsShowActExecutionPlanUpdatePopup != value)
			{
				this.FIsShowActExecutionPlanUpdatePopup = value;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsShowBaselinePopup
	{
		set
		{
			if (this.FIsShowBaselinePopup != value)
			{
				this.FIsShowBaselinePopup = value;
			}
		}
	}

	/// <summary>
	/// The caption is stored first and copied to FExplainPlan only when that component exists;
	/// while it is null, the value is only kept in the field.
	/// </summary>
	[Category("Quest")]
	[DefaultValue("Plan")]
	[Description("Gets or sets the caption of the QExplain main column.")]
	[Localizable(true)]
	public string MainCaption
	{
		get
		{
			return this.FMainCaption;
		}
		set
		{
			if (this.FMainCaption != value)
			{
				this.FMainCaption = value;
				if (this.FExplainPlan != null)
				{
					this.FExplainPlan.Caption = this.FMainCaption;
				}
			}
		}
	}

	/// <summary>
	/// Hides or shows the virtual-plan tab; the refresh at the end runs only when PageVisible
	/// actually flips, so assigning the current value changes nothing on screen.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool VirtualPlanTabVisible
	{
		get
		{
			return this.tabPageVirtualPlan.PageVisible;
		}
		set
		{
			this.FUserChanging = false;
			bool virtualTabSelected = this.tabExplainPlan.SelectedTabPage == this.tabPageVirtualPlan;
			bool visibilityChanged = !(this.tabPageVirtualPlan.PageVisible == value);
			switch (TCommon.DatabaseType)
			{
			case ZenmeMex.Common.Business.TDatabaseType.SQL_Server:
			case ZenmeMex.Common.Business.TDatabaseType.Oracle:
				// Hiding the page while it is selected would leave the selection on a hidden page,
				// so the actual-plan tab is selected first; for example, on Oracle with the
				// virtual tab open, setting false moves to the actual tab, hides the virtual one,
				// and then refreshes the tooltips and the shown tab.
				if (virtualTabSelected && !value)
				{
					this.tabExplainPlan.SelectedTabPage = this.tabPageActualPlan;
				}
				this.tabPageVirtualPlan.PageVisible = value;
				break;
			// Other database types also toggle PanlTabVisable together with the page.
			default:
				this.tabPageVirtualPlan.PageVisible = value;
				this.PanlTabVisable = value;
				break;
			}
			this.FUserChanging = true;
			// FUserChanging is restored before these calls, so the tooltip and tab refresh run
			// with it set to true.
			if (visibilityChanged)
			{
				this.UpdateTabHeaderTooltip();
				this.ShowDecidedTab();
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool SGAPlanTabVisible
	{
		get
		{
			return this.tabPageSGAPlan.PageVisible;
		}
		set
		{
			this.tabPageSGAPlan.PageVisible = value;
		}
	}

	[Obsolete("Remove it later. Sam Doe")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool PlanInformationPanelVisible
	{
		get
		{
			return this.pnlPlanNotes.Visible;
		}
		set
		{
			this.pnlPlanNotes.Visible = value;
		}
	}

	/// <summary>
	/// The field is updated on the calling thread at once; the component is updated on the UI
	/// thread, queued with BeginInvoke when the caller is on another thread, and the early return
	/// stops it from being set a second time here.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	protected bool WarningPanelVisible
	{
		get
		{
			return this.FWarningPanelVisible;
		}
		set
		{
			if (this.FWarningPanelVisible != value)
			{
				this.FWarningPanelVisible = value;
				if (base.InvokeRequired)
				{
					base.BeginInvoke(new MethodInvoker(delegate()
					{
						this.FExplainPlan.WarningPanelVisible = value;
					}));
					return;
				}
				this.FExplainPlan.WarningPanelVisible = value;
			}
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	protected bool WarningVisible
	{
		get
		{
			return this.FWarningVisible;
		}
		set
		{
			this.FWarningVisible = value;
		}
	}

	/// <summary>
	/// Has no backing field of its own: it compares against the component's current XML, and each
	/// assignment sets the line limit before the content.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	protected string WarningPanelXML
	{
		get
		{
			return this.FExplainPlan.WarningPanelXML;
		}
		set
		{
			if (this.FExplainPlan.WarningPanelXML != value)
			{
				if (base.InvokeRequired)
				{
					base.BeginInvoke(new MethodInvoker(delegate()
					{
						this.FExplainPlan.WarningPanelMaxLines = OutdatedPlanWarningMaxLines;
						this.FExplainPlan.WarningPanelXML = value;
					}));
					return;
				}
				this.FExplainPlan.WarningPanelMaxLines = OutdatedPlanWarningMaxLines;
				this.FExplainPlan.WarningPanelXML = value;
			}
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	protected string WarningText
	{
		get
		{
			return this.FWarningText;
		}
		set
		{
			if (this.FWarningText != value)
			{
				this.FWarningText = value;
			}
		}
	}

	protected bool IsWarningText
	{
		get
		{
			return this.FIsWarningText;
		}
		set
		{
			if (this.FIsWarningText != value)
			{
				this.FIsWarningText = value;
			}
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string PageId
	{
		get
		{
			return this.FPageId;
		}
		set
		{
			if (this.FPageId != value)
			{
				this.FPageId = value;
			}
		}
	}

	/// <summary>
	/// The XML browser is built once, the first time this is set to true; setting false later
	/// stores the flag but leaves the browser, its toolbar changes and its handler in place, and
	/// the null check keeps DocumentCompleted from being attached twice.
	/// </summary>
	[Category("Quest")]
	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool AllowXMLPlan
	{
		get
		{
			return this.FAllowXMLPlan;
		}
		set
		{
			this.FAllowXMLPlan = value;
			if (this.FXMLPlanEditor == null && this.FAllowXMLPlan)
			{
				// Starts hidden on a blank page and fills pnlPlanDetails; SetExplainPlanLanguage
				// shows it only for the XML view.
				this.FXMLPlanEditor = new System.Windows.Forms.WebBrowser();
				this.FXMLPlanEditor.Visible = false;
				this.FXMLPlanEditor.IsWebBrowserContextMenuEnabled = false;
				this.FXMLPlanEditor.AllowWebBrowserDrop = false;
				this.FXMLPlanEditor.Url = new Uri("about:blank");
				this.FXMLPlanEditor.Dock = DockStyle.Fill;
				this.pnlPlanDetails.Controls.Add(this.FXMLPlanEditor);
				// Enabling XML plans shows the XML view item and Save As, and hides plain Save.
				this.chkAsXMLPlan.Visibility = BarItemVisibility.Always;
				this.btnSave.Visibility = BarItemVisibility.Never;
				this.btnSaveAs.Visibility = BarItemVisibility.Always;
				this.FXMLPlanEditor.DocumentCompleted += this.FXMLPlanEditor_DocumentCompleted;
			}
		}
	}

	/// <summary>
	/// XML plans can be shown only when allowed and when the database type is SQL Server.
	/// </summary>
	private bool CanXMLPlanVisible
	{
		get
		{
			return this.FAllowXMLPlan && TCommon.DatabaseType == ZenmeMex.Common.Business.TDatabaseType.SQL_Server;
		}
	}

	/// <summary>
	/// True only when the browser exists and is currently shown, which SetExplainPlanLanguage sets
	/// for the XML view.
	/// </summary>
	private bool IsXMLPlanVisible
	{
		get
		{
			return this.CanXMLPlanVisible && this.FXMLPlanEditor != null && this.FXMLPlanEditor.Visible;
		}
	}

	/// <summary>
	/// When XML plans are allowed, each new value is written to disk and the browser is sent to
	/// that file; an empty value is still written, but the browser is not sent to it. The browser
	/// exists here because AllowXMLPlan creates it whenever FAllowXMLPlan turns true.
	/// </summary>
	[Category("Quest")]
	[DefaultValue("")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string ExecutionPlanXML
	{
		get
		{
			return this.FExecutionPlanXML;
		}
		set
		{
			if (this.FExecutionPlanXML != value)
			{
				this.FExecutionPlanXML = value;
				if (this.FAllowXMLPlan)
				{
					string planFile = this.SaveToXMLFile(value);
					if (File.Exists(planFile) && !string.IsNullOrEmpty(value))
					{
						this.FXMLPlanEditor.Navigate(planFile);
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks the directory from the registry application path, or from application data when that
	/// is empty, adds a Temp subfolder and creates it if missing, then overwrites one fixed file
	/// name as UTF-16 and returns its full path; every call and every instance writes that same
	/// file.
	/// </summary>
	private string SaveToXMLFile(string aXMLContent)
	{
		string path = TCommon.GetApplicationPathFromRegedit();
		if (string.IsNullOrEmpty(path))
		{
			path = TCommon.GetApplicationData();
		}
		path = Path.Combine(path, "Temp");
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		path = Path.Combine(path, "FindSQLExecutionPlanXML.xml");
		using (StreamWriter streamWriter = new StreamWriter(path, false, Encoding.Unicode))
		{
			streamWriter.Write(aXMLContent);
			streamWriter.Close();
		}
		return path;
	}

	/// <summary>
	/// Loads the XSLT stylesheet from the resource string on first use and caches it in FXslt;
	/// CheckCharacters false lets the reader accept characters that would otherwise stop parsing.
	/// </summary>
	private System.Xml.Xsl.XslCompiledTransform Xslt
	{
		get
		{
			if (this.FXslt == null)
			{
				this.FXslt = new System.Xml.Xsl.XslCompiledTransform();
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
				xmlReaderSettings.NameTable = (xmlReaderSettings.NameTable ?? new NameTable());
				xmlReaderSettings.CheckCharacters = false;
				using (StringReader stringReader = new StringReader(this.rsSQLTextEditorCtrl.xml_pretty_print))
				{
					using (XmlReader xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
					{
						this.FXslt.Load(xmlReader);
					}
				}
			}
			return this.FXslt;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	protected DevExpressRichTextEdit PlanNotesEditor
	{
		get
		{
			return this.edtPlanNotes;
		}
	}

	/// <summary>
	/// The notes panel is visible only when it is both requested and allowed by the notes button,
	/// and the getter checks the same pair.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool ShowPlanNoteEditor
	{
		get
		{
			return this.pnlPlanNotes.Visible && this.AllowShowPlanNoteEditor;
		}
		set
		{
			this.pnlPlanNotes.Visible = (value && this.AllowShowPlanNoteEditor);
		}
	}

	/// <summary>
	/// Backed by the notes button's checked state; a change recomputes panel visibility through
	/// CheckIsPlanNoteEditorVisible.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool AllowShowPlanNoteEditor
	{
		get
		{
			return this.btnPlanNotes.Checked;
		}
		set
		{
			if (this.btnPlanNotes.Checked != value)
			{
				this.btnPlanNotes.Checked = value;
				this.ShowPlanNoteEditor = this.CheckIsPlanNoteEditorVisible();
			}
		}
	}

	/// <summary>
	/// Database type decides captions and which tabs and toolbar items exist: Oracle and SQL Server
	/// show the SGA tab, MySQL hides both the SGA tab and the notes button, and only Oracle shows
	/// the DBMS_XPLAN items.
	/// </summary>
	public ucExplainPlan()
	{
		this.InitializeComponent();
		switch (TCommon.DatabaseType)
		{
		case ZenmeMex.Common.Business.TDatabaseType.Oracle:
			this.C_ActualPlan_Click = rcPlan.ClickToViewDefaultPlan;
			this.C_ActualPlan = rcPlan.DefaultPlan;
			this.tabPageSGAPlan.PageVisible = true;
			this.btnViewInManagePlan.Caption = rcPlan.ViewInManagePlan;
			this.btnUpdateActualPlan.Caption = rcPlan.UpdateDefaultPlan;
			this.btnUpdateSGAPlan.Caption = rcPlan.TestRunSQL;
			this.btnPlanNotes.Visibility = BarItemVisibility.Always;
			this.btnPlanNotes.Checked = true;
			// The notes button is checked, so notes are allowed, but the panel itself starts
			// hidden.
			this.ShowPlanNoteEditor = false;
			this.chkAsDBMSXPlan.Visibility = BarItemVisibility.Always;
			this.chkAsDBMSXPlanRaw.Visibility = BarItemVisibility.Always;
			// The chained assignment gives the collapse, submenu and expand items the same
			// visibility.
			this.btnDBMSXPlanCollapseAll.Visibility = (this.barSubItemDBMSXPLAN.Visibility = (this.btnDBMSXPlanExpandAll.Visibility = BarItemVisibility.Always));
			break;
		case ZenmeMex.Common.Business.TDatabaseType.SQL_Server:
			this.C_ActualPlan_Click = rcPlan.ClickToViewExecutionPlan;
			this.C_ActualPlan = rcPlan.EstimatedPlan;
			this.btnUpdateActualPlan.Caption = rcPlan.UpdateEstimatedPlan;
			this.tabPageSGAPlan.PageVisible = true;
			this.btnPlanNotes.Visibility = BarItemVisibility.Always;
			this.btnPlanNotes.Checked = true;
			this.ShowPlanNoteEditor = false;
			this.chkAsDBMSXPlan.Visibility = BarItemVisibility.Never;
			this.chkAsDBMSXPlanRaw.Visibility = BarItemVisibility.Never;
			this.btnDBMSXPlanCollapseAll.Visibility = (this.barSubItemDBMSXPLAN.Visibility = (this.btnDBMSXPlanExpandAll.Visibility = BarItemVisibility.Never));
			break;
		case ZenmeMex.Common.Business.TDatabaseType.MySQL:
			this.C_ActualPlan_Click = rcPlan.ClickToViewExecutionPlan;
			this.btnUpdateActualPlan.Caption = rcPlan.UpdateEstimatedPlan;
			this.C_ActualPlan = rcPlan.EstimatedPlan;
			this.tabPageSGAPlan.PageVisible = false;
			this.btnPlanNotes.Visibility = BarItemVisibility.Never;
			this.btnPlanNotes.Checked = false;
			this.ShowPlanNoteEditor = false;
			this.chkAsDBMSXPlan.Visibility = BarItemVisibility.Never;
			this.chkAsDBMSXPlanRaw.Visibility = BarItemVisibility.Never;
			this.btnDBMSXPlanCollapseAll.Visibility = (this.barSubItemDBMSXPLAN.Visibility = (this.btnDBMSXPlanExpandAll.Visibility = BarItemVisibility.Never));
			break;
		default:
			this.C_ActualPlan_Click = rcPlan.ClickToViewExecutionPlan;
			this.C_ActualPlan = rcPlan.ExecutionPlan;
			this.tabPageSGAPlan.PageVisible = false;
			this.btnPlanNotes.Visibility = BarItemVisibility.Always;
			this.btnPlanNotes.Checked = true;
			this.ShowPlanNoteEditor = false;
			this.chkAsDBMSXPlan.Visibility = BarItemVisibility.Never;
			this.chkAsDBMSXPlanRaw.Visibility = BarItemVisibility.Never;
			this.btnDBMSXPlanCollapseAll.Visibility = (this.barSubItemDBMSXPLAN.Visibility = (this.btnDBMSXPlanExpandAll.Visibility = BarItemVisibility.Never));
			break;
		}
		// The first plan type is the actual plan, so among the warning setters only the
		// actual-plan one refreshes the strip until the plan type changes.
		this.SpecificNoPlanMessage = PlanPanelMsgType.None;
		this.tabPageActualPlan.Text = this.C_ActualPlan;
		this.FCurrentPlanType = TPlanType.ActualPlan;
		this.VisibleChanged += this.ucExplainPlan_VisibleChanged;
		this.UpdateTabHeaderTooltip();
		// The HTML DBMS_XPLAN panel's popup, expand-collapse and help events are wired here once
		// for the control's lifetime.
		this.htmlDBMSXPlanInfo1.OnShowPopup += this.ShowPopupPlan;
		this.htmlDBMSXPlanInfo1.OnExpandCollapseStateChanged += this.htmlDBMSXPlanInfo1_OnExpandCollapseStateChanged;
		this.htmlDBMSXPlanInfo1.OnHelpRequested += this.PlanHelpRequested;
	}

	/// <summary>
	/// Obsolete with error set to true, so any call to these two methods fails to compile; they
	/// read and write the preference XML at UserPrefFullPath.
	/// </summary>
	[Obsolete("Old load user preference logic.", true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	private void LoadPlanUserPreference()
	{
		if (File.Exists(this.UserPrefFullPath))
		{
			this.FExplainPlan.UserPreferences = File.ReadAllText(this.UserPrefFullPath);
		}
	}

	[Obsolete("Old save user preference logic.", true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	private void SavePlanUserPreference()
	{
		if (!Directory.Exists(Path.GetDirectoryName(this.UserPrefFullPath)))
		{
			Directory.CreateDirectory(Path.GetDirectoryName(this.UserPrefFullPath));
		}
		File.WriteAllText(this.UserPrefFullPath, this.FExplainPlan.UserPreferences);
	}

	/// <summary>
	/// Hides the XML browser first whenever it may be used, so that only the XML case below shows
	/// it again; the first switch chooses the DBMS_XPLAN panel or the details panel, and the second
	/// sets the render flags.
	/// </summary>
	private void SetExplainPlanLanguage()
	{
		if (this.CanXMLPlanVisible)
		{
			this.FExplainPlan.Visible = true;
			this.FXMLPlanEditor.Visible = false;
		}
		switch (this.FCurrentViewType)
		{
		case PanlViewType.DBMSXPlanView:
		case PanlViewType.DBMSXPlanViewRaw:
			this.pnlDBMSXPlan.Visible = true;
			this.panExplainPlanDetails.Visible = false;
			this.pnlDBMSXPlan.BringToFront();
			break;
		default:
			this.pnlDBMSXPlan.Visible = false;
			this.panExplainPlanDetails.Visible = true;
			this.panExplainPlanDetails.BringToFront();
			break;
		}
		// Each view sets all three render flags; for example GraphicView gives Graphic true and
		// PlainLanguage and MSGraphic false, while TreeView is all three false. The DBMS_XPLAN
		// views fall to default and keep their earlier flags.
		switch (this.FCurrentViewType)
		{
		case PanlViewType.GraphicView:
			this.FExplainPlan.PlainLanguage = false;
			this.FExplainPlan.Graphic = true;
			this.FExplainPlan.MSGraphic = false;
			return;
		case PanlViewType.MSGraphicView:
			this.FExplainPlan.PlainLanguage = false;
			this.FExplainPlan.Graphic = false;
			this.FExplainPlan.MSGraphic = true;
			return;
		case PanlViewType.PlanLanguageView:
			this.FExplainPlan.PlainLanguage = true;
			this.FExplainPlan.Graphic = false;
			this.FExplainPlan.MSGraphic = false;
			return;
		case PanlViewType.TreeView:
			this.FExplainPlan.PlainLanguage = false;
			this.FExplainPlan.Graphic = false;
			this.FExplainPlan.MSGraphic = false;
			return;
		case PanlViewType.XMLView:
			if (this.CanXMLPlanVisible)
			{
				this.FExplainPlan.Visible = false;
				this.FXMLPlanEditor.Visible = true;
			}
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// The DBMS_XPLAN views set the check items directly; every other view derives them from the
	/// component's render flags, so tree view is checked exactly when all three flags are false.
	/// </summary>
	private void UpdateActions()
	{
		switch (this.FCurrentViewType)
		{
		case PanlViewType.DBMSXPlanView:
			this.chkAsDBMSXPlan.Checked = true;
			this.chkAsDBMSXPlanRaw.Checked = false;
			this.chkAsTreePlan.Checked = false;
			this.chkAsPlainPlan.Checked = false;
			this.chkAsGraphicPlan.Checked = false;
			this.chkAsMsGraphicPlan.Checked = false;
			break;
		case PanlViewType.DBMSXPlanViewRaw:
			this.chkAsDBMSXPlan.Checked = false;
			this.chkAsDBMSXPlanRaw.Checked = true;
			this.chkAsTreePlan.Checked = false;
			this.chkAsPlainPlan.Checked = false;
			this.chkAsGraphicPlan.Checked = false;
			this.chkAsMsGraphicPlan.Checked = false;
			break;
		default:
			this.chkAsTreePlan.Checked = (!this.FExplainPlan.PlainLanguage && !this.FExplainPlan.Graphic && !this.FExplainPlan.MSGraphic);
			this.chkAsPlainPlan.Checked = this.FExplainPlan.PlainLanguage;
			this.chkAsGraphicPlan.Checked = this.FExplainPlan.Graphic;
			this.chkAsMsGraphicPlan.Checked = this.FExplainPlan.MSGraphic;
			this.chkAsDBMSXPlan.Checked = false;
			this.chkAsDBMSXPlanRaw.Checked = false;
			break;
		}
		// Bar visibility and column-style buttons are refreshed after the check items so they
		// follow the final view.
		this.SetExplainPlanBarVisable();
		this.UpdateColumnStyleButtonStatus();
	}

	/// <summary>
	/// Tree view drops the border and presses the button for the current column style, with
	/// scsSimple mapping to btnFullView; the formatted DBMS_XPLAN view presses the button for
	/// CurrDBMSXPlanViewStyle, and the raw view changes nothing. Every path ends in
	/// UpdatePopupMenu.
	/// </summary>
	private void UpdateColumnStyleButtonStatus()
	{
		switch (this.FCurrentViewType)
		{
		case PanlViewType.TreeView:
			this.FExplainPlan.Borderstyle = TxBorderStyle.bsNone;
			switch (this.FExplainPlan.ShowColumnStyle)
			{
			case TxViewShowColumnStyle.scsSimple:
				this.btnFullView.Down = true;
				break;
			case TxViewShowColumnStyle.scsOperator:
				this.btnOperator.Down = true;
				break;
			case TxViewShowColumnStyle.scsOperatorArgument:
				this.btnOperatorArgument.Down = true;
				break;
			case TxViewShowColumnStyle.scsOperatorStatistics:
				this.btnOperatorStatistics.Down = true;
				break;
			}
			break;
		case PanlViewType.DBMSXPlanView:
			this.DBMSXPlanViewStyleToButton(this.CurrDBMSXPlanViewStyle).Down = true;
			break;
		case PanlViewType.DBMSXPlanViewRaw:
			break;
		default:
			this.FExplainPlan.Borderstyle = TxBorderStyle.bsSingle;
			break;
		}
		this.UpdatePopupMenu();
	}

	/// <summary>
	/// Any style not listed falls back to the Typical button, which matches the default value of
	/// CurrDBMSXPlanViewStyle.
	/// </summary>
	private DevExpress.XtraBars.BarCheckItem DBMSXPlanViewStyleToButton(DBMSXPlanFormattedViewStyle style)
	{
		switch (style)
		{
		case DBMSXPlanFormattedViewStyle.vsBasic:
			return this.btnBasic;
		case DBMSXPlanFormattedViewStyle.vsSerial:
			return this.btnSerial;
		case DBMSXPlanFormattedViewStyle.vsTypical:
			return this.btnTypical;
		case DBMSXPlanFormattedViewStyle.vsAdvanced:
			return this.btnAdvanced;
		case DBMSXPlanFormattedViewStyle.vsAll:
			return this.btnAll;
		default:
			return this.btnTypical;
		}
	}

	/// <summary>
	/// Maps each view type to its check item; a type not listed falls back to the tree-view item.
	/// </summary>
	private DevExpress.XtraBars.BarCheckItem PlanViewTypeToButton(PanlViewType type)
	{
		switch (type)
		{
		case PanlViewType.TreeView:
			return this.chkAsTreePlan;
		case PanlViewType.PlanLanguageView:
			return this.chkAsPlainPlan;
		case PanlViewType.GraphicView:
			return this.chkAsGraphicPlan;
		case PanlViewType.MSGraphicView:
			return this.chkAsMsGraphicPlan;
		case PanlViewType.XMLView:
			return this.chkAsXMLPlan;
		case PanlViewType.DBMSXPlanView:
			return this.chkAsDBMSXPlan;
		case PanlViewType.DBMSXPlanViewRaw:
			return this.chkAsDBMSXPlanRaw;
		default:
			return this.chkAsTreePlan;
		}
	}
}
}
