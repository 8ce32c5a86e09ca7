/*
 * Maintains a list of SQL statements gathered by scanning clipboard text, a chosen file or a
 * database object, or read from workflow XML, and shows them in a DevExpress grid. The grid is
 * bound directly to the scannedSQLs list, so each add, remove or clear changes that list in place
 * and then calls RefreshDataSource. Every input path first asks the upper layer for a connection
 * string through BaseExecuteUIToUI and goes on only if CheckConnection passes. The three scan
 * paths then share Scan, which hosts the one reused ucScanMidUI1 in a frmScan dialog and copies
 * the chosen statements in with source labels numbered by SourceCount. FEnable, set by SetEnable,
 * is read by Endisable to decide which links work.
 */
namespace ZenmeMex.SQLSvr.UIA
{
  using System;
  using ZenmeMex.Common.Foundation.Utils;
  using System.Collections.Generic;
  using System.IO;
  using System.Windows.Forms;
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid.ViewInfo;
  using ZenmeMex.Common;
  using ZenmeMex.Common.Business;
  using ZenmeMex.SQLSvr.Business.Common;
  using ZenmeMex.SQLSvr.Common;
  using ZenmeMex.SQLSvr.SQLWorkload;
  using ZenmeMex.SQLWorkload;
  using TProductModule = ZenmeMex.Common.Business.TBaseCommon.ProductModule;

  public partial class ucUIAManualInputMidUI : UIAMidLvl
  {
    /// <summary>
    /// internal method to link other user controls in upper layer
    /// </summary>
    /// <param name="ucUIABaseUI"></param>
    internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
    {
      // Registers this control and the embedded scan control with the same upper-layer control
      // under two different UIAControl keys.
      RegisterBaseUserControl(ucUIABaseUI, UIAControl.ManualInput);
      ucScanMidUI1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.ManualScan);
    }

    /// <summary>
    /// Dispatches on the runtime type of aAction: a CommandReturn only refreshes the current page's
    /// enabled state, and ControllerAction.NewSetForWorkflow passes workflow XML to
    /// AddFromWorkflow. The result is always null.
    /// </summary>
    public override object ExecuteInUIFromUserControl(object aAction, object aObject)
    {
      object o = null;
      if (aAction is CommandReturn)
      {
        CommandReturn cr = aAction as CommandReturn;
        UIACommand c = cr.Command;
        CurrentPageEndisable();
      }
      else if (aAction is ControllerAction)
      {
        ControllerAction c = (ControllerAction) aAction;
        switch (c)
        {
          case ControllerAction.NewSetForWorkflow:
            // The cast requires aObject to be a WFSJobToUIA for this action; any other type throws
            // InvalidCastException.
            WFSJobToUIA to = (WFSJobToUIA)aObject;
            AddFromWorkflow(to.StatsXML, to.SourceModule);
            break;
        }
      }
      else if (aAction is UIToUI)
      {
        UIToUI e = (UIToUI)aAction;

      }
      return o;
    }

    /// <summary>
    /// The grid is bound to this instance in the constructor, so it must be changed in place rather
    /// than replaced, or the grid would keep showing the old list.
    /// </summary>
    List<ScannedSQL> scannedSQLs = new List<ScannedSQL>();
    ucPrefWorkloadScanOpt FScanOptionCtl;
    /// <summary>
    /// A single scan control is reused by every scan dialog; Scan removes it from each frmScan
    /// before that form is disposed.
    /// </summary>
    private ucUIAScanMidUI ucScanMidUI1 = new ucUIAScanMidUI();
    /// <summary>
    /// Per-source counters used by SourceCount to tell repeated additions from the same source
    /// apart.
    /// </summary>
    private Dictionary<string, int> DictAddCount = new Dictionary<string, int>();
    public ucUIAManualInputMidUI()
    {
      InitializeComponent();
      // Binding and option-control setup are skipped in the designer.
      if (!DesignMode)
      {
        ucManualInputUI1.ScannedSQLGridControl.DataSource = scannedSQLs;
        FScanOptionCtl = new ucPrefWorkloadScanOpt();
        ucManualInputUI1.SetScanOptionControl(FScanOptionCtl);
        ucManualInputUI1.ScanOptionsEditor.Visible = true;
        ucScanMidUI1.OnGoBackToDBBrower += ucScanMidUI1_OnGoBackToDBBrower;
      }
    }

    void ucScanMidUI1_OnGoBackToDBBrower(object sender, EventArgs e)
    {
    }



    private bool FEnable;
    public void SetEnable(bool b)
    {
      FEnable = b;
      Endisable();
    }

    /// <summary>
    /// Resetting DictAddCount means the next addition from any source gets a label with no number
    /// again.
    /// </summary>
    public void Clear()
    {
      //Manual
      ucManualInputUI1.SQLTextEditor.SQLText = string.Empty;
      DictAddCount.Clear();
      ClearManual(ucManualInputUI1.ScannedSQLGridControl);
    }

    private void ClearManual(DevExpress.XtraGrid.GridControl gc)
    {
      // Clears whatever list the grid is bound to, which here is scannedSQLs; the grid's data
      // source must be an IList.
      System.Collections.IList dl = gc.DataSource as System.Collections.IList;
      dl.Clear();
      gc.RefreshDataSource();
    }

    /// <summary>
    /// Shows the focused row's SQL in the editor, or empties the editor when no row is focused.
    /// Remove also calls this directly with null arguments.
    /// </summary>
    private void ucManualInputUI1_OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      ScannedSQL ssql = ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ScannedSQL;
      if (ssql != null)
      {
        ucManualInputUI1.SQLTextEditor.SQLText = ssql.SQLText;
      }
      else
      { ucManualInputUI1.SQLTextEditor.SQLText = ""; }
    }

    public override void Endisable()
    {
      bool b = FEnable;
      ucManualInputUI1.hypClipboard.Enabled = ucManualInputUI1.hypDBObject.Enabled = ucManualInputUI1.hypFile.Enabled = ucManualInputUI1.ScanOptionsEditor.Enabled = b;
      // Int32.MinValue is the DevExpress invalid row handle, so Remove is enabled only when a row
      // is focused.
      ucManualInputUI1.hypRemove.Enabled = b && !(ucManualInputUI1.ScannedSQLGridView.FocusedRowHandle == Int32.MinValue);
      // The spin editor is editable only while the set is in SetupCriteria; otherwise it is
      // read-only. Nothing changes when there is no current set.
      if (CurrentSet != null)
      {
        ucManualInputUI1.repositoryItemSpinEdit1.TextEditStyle = CurrentSet.State == SetState.SetupCriteria ? TextEditStyles.Standard : TextEditStyles.DisableTextEditor;
        ucManualInputUI1.repositoryItemSpinEdit1.ReadOnly = !(CurrentSet.State == SetState.SetupCriteria);
      }
    }

    public bool CanCollect()
    {
      // Collection is possible once at least one statement has been added.
      return (scannedSQLs.Count > 0);
    }

    private void ucManualInputUI1_OnClickPasteFromClipboard(object sender, OpenLinkEventArgs e)
    {
      if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string))
      {
        ScanClipboard(ScanCriteria.NewClipboard(), Clipboard.GetText(), null);
        Endisable();
      }
    }

    private void ucManualInputUI1_OnClickOpenFile(object sender, OpenLinkEventArgs e)
    {
      if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null)as string))
      {
        using (OpenFileDialog fileDialog = new OpenFileDialog())
        {
          // All three filter entries match *.* and differ only in label; FilterIndex is 1-based,
          // so the first entry is preselected.
          fileDialog.Filter = "Text/Binary|*.*|PL*SQL|*.*|Cobol|*.*";

          //Set the property values
          fileDialog.FilterIndex = 1;
          fileDialog.Multiselect = false;   // false to select one file, true to select multiple files
          fileDialog.RestoreDirectory = true;

          DialogResult drs = fileDialog.ShowDialog();

          if (drs == DialogResult.OK)
          {
            ScanFile(ScanCriteria.NewFile(fileDialog.FileName), "", null);
            Endisable();
          }
        }
      }
    }

    private void ucManualInputUI1_OnClickBrowseDatabaseObject(object sender, OpenLinkEventArgs e)
    {
      ShowDBObjectForm();
    }

    private void ShowDBObjectForm()
    {
      if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string))
      {
        try
        {
          // The finally block restores the cursor even if the dialog or the scan throws.
          this.Cursor = Cursors.WaitCursor;
          using (frmDBObj df = new frmDBObj(HelpTopics.HowtoCollect_DBBrowser_SQLSvr, BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string))
          {
            // DDL requests from the browser dialog are answered by GetDDL through the handler
            // below.
            df.OnGetDLL += ucUIABrowseDBObjMidUI1_OnGetDLL;

            DialogResult dr = df.ShowDialog();
            if (dr == DialogResult.OK)
            {
              // The DDL text shown in the dialog becomes the text that Scan works on.
              ScanDBObject(df.GetScanCriteria(), df.GetDisplayedDDLText(), null);
            }
          }
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
        Endisable();
      }
    }

    private string ucUIABrowseDBObjMidUI1_OnGetDLL(string s1, ScanCriteria sc)
    {
      return GetDDL(s1, sc);
    }

    /// <summary>
    /// Reads SQL from workflow XML in the old format first and tries the new format only if nothing
    /// came back. Each statement gets REF 1 when it was 0, an ID equal to its index in this batch,
    /// Line and Column of -1, and a source label built from the module's localized name.
    /// </summary>
    private void AddFromWorkflow(string aXML, TProductModule module)
    {
      if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string))
      {
        //sanity check: XML contains SQL
        List<ScannedSQL> _scannedSQLs;
        SQLWorkloadSQLServerCommon.ReadOldCIAXML(aXML, out _scannedSQLs);
        if (!_scannedSQLs.HasElement())
        {
          SQLWorkloadSQLServerCommon.ReadNewCIAXML(aXML, out _scannedSQLs);
        }
        if (_scannedSQLs.HasElement())
        {
          string source = TProductModule_LangTran.Text(module, System.Threading.Thread.CurrentThread.CurrentUICulture);
          // For a module whose text is "M", the first batch is labelled "M" and the second "M
          // (2)".
          string sourceindex = source + SourceCount(source);
          for (int i = 0; i < _scannedSQLs.Count; ++i)
          {
            ScannedSQL ssql = _scannedSQLs[i];
            if (ssql.REF == 0) { ssql.REF = 1; }
            ssql.ID = i.ToString();
            ssql.Line = -1;
            ssql.Column = -1;
            ssql.Source = sourceindex;
            ssql.SourceType = source;
            scannedSQLs.Add(ssql);
          }
          ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
        }
        Endisable();
        CurrentPageEndisable();
      }
    }

    /// <summary>
    /// Increments and returns the counter suffix for key, with null treated as "". For "Clipboard",
    /// successive calls return "", " (2)", " (3)". File keys are full paths and database keys are
    /// type-schema-name, so equal display names from different folders or schemas count separately.
    /// </summary>
    private string SourceCount(string key)
    {
      key = key ?? "";
      if (!DictAddCount.ContainsKey(key))
      {
        DictAddCount[key] = 0;
      }

      DictAddCount[key]++;

      if (DictAddCount[key] > 1)
      {
        return " (" + DictAddCount[key] + ")";
      }
      return "";
    }

    /// <summary>
    /// Resets the shared scan control, docks it in a new frmScan and fills sc.Options from the
    /// option control. It then starts the scan and shows the dialog; OK tags the selected
    /// statements with source details and appends them, and Retry reopens the database object
    /// browser.
    /// </summary>
    private void Scan(ScanCriteria sc, string aSource, string optionalWorkflowModuleName, List<ScannedSQL> REFs)
    {
      using (frmScan fScan = new frmScan(HelpTopics.HowtoCollect_Scan_SQLSvr))
      {
        ucScanMidUI1.Clear();
        ucScanMidUI1.Dock = DockStyle.Fill;
        ucScanMidUI1.CurrentScanType = sc.Type;
        fScan.CancelButton = ucScanMidUI1.ucScanUI1.btnCancel;
        fScan.CanClose -= ucScanMidUI1.CanClose;
        fScan.CanClose += ucScanMidUI1.CanClose;
        fScan.Controls.Add(ucScanMidUI1);
        // A fresh snapshot of the option control is taken on each scan, so option edits apply to
        // the next scan.
        sc.Options = new ScanOptions();
        FScanOptionCtl.GetSetting(sc.Options);

        // The scan is started before the dialog is shown.
        ucScanMidUI1.Scan(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string, sc, aSource, REFs);
        DialogResult dr = fScan.ShowDialog();
        if (dr == DialogResult.OK)
        {
          string source = "";
          string stype = "";
          string owner = "";
          string obj = "";
          // For file C:\a\b.sql this gives source "b.sql", type "File", owner "C:\a" and object
          // "b.sql".
          switch (sc.Type)
          {
            case ScanType.Clipboard:
              source = "Clipboard" + SourceCount("Clipboard");
              stype = "Clipboard";
              break;
            case ScanType.File:
              source = Path.GetFileName(sc.FileName) + SourceCount(sc.FileName);
              stype = "File";
              owner = Path.GetDirectoryName(sc.FileName);
              obj = Path.GetFileName(sc.FileName);
              break;
            case ScanType.DBObject:
              source = sc.DBObjName + SourceCount(sc.DBObjType + "-" + sc.DBObjSchema + "-" + sc.DBObjName);
              stype = sc.DBObjType;
              owner = sc.DBObjSchema;
              obj = sc.DBObjName;
              break;
          }
          foreach (ScannedSQL ssql in ucScanMidUI1.SelectedSQLs)
          {
            ssql.Source = source;
            ssql.SourceType = stype;
            ssql.PathOrOwner = owner;
            ssql.FileOrObject = obj;
            scannedSQLs.Add(ssql);
          }
          ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
          CurrentPageEndisable();
        }
        else if (dr == DialogResult.Retry)
        {
          // Reopening the browser can start another Scan while this dialog is still inside its
          // using block.
          ShowDBObjectForm();
        }
        // Detaching keeps the shared control from being disposed along with the form's child
        // controls.
        fScan.Controls.Remove(ucScanMidUI1);
      }
    }

    /// <summary>
    /// Removes the focused row from the bound list, refreshes the grid, then resyncs the SQL editor
    /// and the Remove link's enabled state.
    /// </summary>
    private void ucManualInputUI1_OnClickRemove(object sender, OpenLinkEventArgs e)
    {
      ScannedSQL ssql = ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ScannedSQL;
      if (ssql != null)
      {
        (ucManualInputUI1.ScannedSQLGridView.DataSource as List<ScannedSQL>).Remove(ssql);
        ucManualInputUI1.ScannedSQLGridView.GridControl.RefreshDataSource();
        ucManualInputUI1_OnGridViewFocusedRowChanged(null, null);
      }
      Endisable();
    }

    /// <summary>
    /// Replaces the list contents with ssqls (null leaves it empty), loads the set's scan options
    /// or the defaults into the option control, and rebuilds the tooltip. CurrentSet must be
    /// non-null here.
    /// </summary>
    internal void LoadContent(ScannedSQLs ssqls)
    {
      //Common
      ClearManual(ucManualInputUI1.ScannedSQLGridControl);
      if (ssqls != null)
      {
        scannedSQLs.AddRange(ssqls);
      }
      ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();

      ScanOptions o = null;
      if (CurrentSet.CollectCriteria.ScanOptions != null)
      {
        o = CurrentSet.CollectCriteria.ScanOptions;
      }
      else
      {
        o = UIAUtil.LoadDefaultOptions();
      }
      FScanOptionCtl.SetSetting(o);

      DefineScanOptionTooltip();

      Endisable();
    }

    /// <summary>
    /// Yields from the live list lazily; changing the list during enumeration makes List&lt;T&gt;
    /// throw InvalidOperationException.
    /// </summary>
    public IEnumerable<ScannedSQL> ScannedSQLs
    {
      get
      {
        foreach (ScannedSQL ssql in scannedSQLs)
        {
          yield return ssql;
        }
      }
    }

    /// <summary>
    /// Each read builds a new ScanOptions from the option control's current settings.
    /// </summary>
    public ScanOptions ScanOption
    {
      get
      {
        ScanOptions o = new ScanOptions();
        FScanOptionCtl.GetSetting(o);
        return o;
      }
    }

    /// <summary>
    /// Hit-tests the current mouse position and shows the FileOrObject hint only over a Source
    /// column cell that has one; otherwise any hint is hidden.
    /// </summary>
    private void ucManualInputUI1_OnMouseMoveOnGrid(object sender, MouseEventArgs e)
    {
      bool objnameshown = false;
      GridHitInfo info = ucManualInputUI1.ScannedSQLGridView.CalcHitInfo(this.ucManualInputUI1.ScannedSQLGridControl.PointToClient(Control.MousePosition));
      if (info.InRow && (info.Column == ucManualInputUI1.gridColumnSource))
      {
        ScannedSQL ssql = ucManualInputUI1.ScannedSQLGridView.GetRow(info.RowHandle) as ScannedSQL;
        if (ssql != null && !string.IsNullOrEmpty(ssql.FileOrObject))
        {
          ucManualInputUI1.toolTipController1.ShowHint(ssql.FileOrObject, Control.MousePosition);
          objnameshown = true;
        }
      }
      if (!objnameshown) { ucManualInputUI1.toolTipController1.HideHint(); }
    }

    private void ucManualInputUI1_OnMouseLeaveOnGrid(object sender, EventArgs e)
    {
      ucManualInputUI1.toolTipController1.HideHint();
    }
    #region ================= Scan ====================

    /// <summary>
    /// All three scan wrappers forward to Scan with no REF list.
    /// </summary>
    private void ScanClipboard(ScanCriteria sc, string aSource, string optionalWorkflowModuleName)
    {
      Scan(sc, aSource, optionalWorkflowModuleName, null);
    }

    private void ScanFile(ScanCriteria sc, string aSource, string optionalWorkflowModuleName)
    {
      Scan(sc, aSource, optionalWorkflowModuleName, null);
    }

    private void ScanDBObject(ScanCriteria sc, string aSource, string optionalWorkflowModuleName)
    {
      Scan(sc, aSource, optionalWorkflowModuleName, null);
    }

    #endregion

    /// <summary>
    /// Persists the options to TParaUIA.Instance.UIAScanOptions and refreshes the tooltip only when
    /// the editor reports a change.
    /// </summary>
    private void ucManualInputUI1_OnScanOptionClosed()
    {
      if (FScanOptionCtl.IsSettingChanged)
      {
        ScanOptions o = new ScanOptions();
        FScanOptionCtl.GetSetting(o);
        TParaUIA.Instance.UIAScanOptions = SQLWorkloadSQLServerCommon.Write(o);
        DefineScanOptionTooltip();
      }
    }

    private void DefineScanOptionTooltip()
    {
      // A new SuperToolTip replaces the old one on each call, so items never pile up.
      ucManualInputUI1.ScanOptionsEditor.SuperTip = new SuperToolTip();

      ToolTipTitleItem titleItem1 = new ToolTipTitleItem();
      titleItem1.Text = "Scan Option(s) selected:";
      ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(titleItem1);

      ToolTipItem itemTip = new ToolTipItem();
      itemTip.LeftIndent = 6;
      itemTip.Text = FScanOptionCtl.OptionTooltip;
      ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(itemTip);
    }
  }
}
