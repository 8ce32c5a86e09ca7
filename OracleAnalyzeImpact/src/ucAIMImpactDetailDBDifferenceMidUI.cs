/*
 * Shows how two database connections differ, for the current impact, in a banded grid. It has one
 * item column, and a Before band and an After band that each hold one column per unique column
 * name. LoadPageContent calls LoadContent, which asks the controller for difference results and
 * merges them into CurrentImpact.DBDifferenceDetails. Populate(details) then fills the category
 * combo, and setting its value fires SelectedValueChanged. That handler, or the NLS tab change,
 * finds the matching detail and calls Populate(detail) to rebuild the columns. The grid's
 * display-text and draw handlers read FDetail, so it must be set before rows are bound.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
  /// <summary>
  /// Represents the compare-to's DB Difference details.
  /// </summary>
  public partial class ucAIMImpactDetailDBDifferenceMidUI : AIMImpactDetailMidLvl
  {
    /// <summary>
    /// Width of every column; each band is this times the unique column count, e.g. 4 names give
    /// 1000 per band.
    /// </summary>
    const int WIDTH_COLUMN = 250;
    /// <summary>
    /// Set by Populate(details) and searched by FindDetail; null after Clear.
    /// </summary>
    private DBDifferenceDetails FDetails;
    /// <summary>
    /// The detail now on screen; the grid's display-text and draw handlers read its lookup tables.
    /// </summary>
    private DBDifferenceDetail FDetail;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ucAIMImpactDetailDBDifferenceMidUI()
    {
      InitializeComponent();

      CustomFontUtil.Subscribe(CustomFontUserType.AnalyzeImpact, advBandedGridView1);
      // The popup menu attached here is the one advBandedGridView1_PopupMenuShowing opens.
      TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, advBandedGridView1);
    }

    /// <summary>
    /// Receives information from controller
    /// </summary>
    public override object ExecuteInUIFromUserControl(object aAction, object aObject)
    {
      if (aAction is CommandReturn)
      {
        CommandReturn cr = aAction as CommandReturn;
        AIMCommand cmd = cr.Command;
        return null;
      }

      if (aAction is UIToUI)
      {
        UIToUI actionUI = (UIToUI)aAction;
      }

      return null;
    }

    /// <summary>
    /// Loader
    /// </summary>
    public override void LoadPageContent()
    {
      // Reloads only when a load is pending and both the set and the impact exist;
      // base.LoadPageContent runs in every case.
      if (NeedLoad && CurrentSet != null && CurrentImpact != null)
      {
        Clear();
        LoadContent();
      }
      base.LoadPageContent();
    }

    /// <summary>
    /// Loader
    /// </summary>
    public void LoadContent()
    {
      // ID=0 is a flag
      // Ask controller per ID for DBDifference

      Set set = CurrentSet.IDCopy();
      // The request carries the current set's identity with exactly one impact in place of the
      // real ones.
      set.Impacts = new Impacts();
      Impact impact = new Impact();
      impact.ID = "0";
      set.Impacts.Add(impact);

      this.Cursor = Cursors.WaitCursor;
      List<Set> sets = ExecuteInController.Invoke(AIMCommand.LoadImpactDBDifference, set) as List<Set>;
      foreach (Set resultSet in sets)
      {
        // Accepts only results for the current set and impact that carry details; only the first
        // detail of each result is merged.
        if (IsCurrent(resultSet) && 
            TCommon.HasElement(resultSet.Impacts) && 
            IsCurrentImpact(resultSet.Impacts[0]) && 
            resultSet.Impacts[0].DBDifferenceDetails != null)
        {
          // Creates the collection on first use so the merge has a target.
          CurrentImpact.DBDifferenceDetails = CurrentImpact.DBDifferenceDetails ?? new DBDifferenceDetails();
          // An existing matching detail is replaced; otherwise the new one is added.
          CurrentImpact.DBDifferenceDetails.Store(resultSet.Impacts[0].DBDifferenceDetails[0], Found.Replace, NotFound.Add);
        }
      }
      // With nothing merged, the grid stays as Clear left it.
      if (CurrentImpact.DBDifferenceDetails != null)
      {
        Populate(CurrentImpact.DBDifferenceDetails);
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Clear
    /// </summary>
    public void Clear()
    {
      FDetail = null;
      FDetails = null;
      gridControl1.DataSource = null;
      imageComboBoxEdit1.EditValue = null;
      imageComboBoxEdit1.Properties.Items.Clear();
      // Populate(detail) later sets this from the detail's error texts.
      picWarn.Visible = true;
      gridBandBefore.Caption = gridBandAfter.Caption = string.Empty;
    }

    public void Populate(DBDifferenceDetails details)
    {
      Clear();
      FDetails = details;
      // The band captions also prefix the tooltip's error lines in Message, so they must be set
      // before any detail is shown.
      gridBandBefore.Caption = CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.ReverseConnectionString(CurrentSet.ValidateSQLConnProfile);
      gridBandAfter.Caption = CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.ReverseConnectionString(CurrentSet.ComparedConnProfile);

      // The sorted dictionary keeps one entry per category in enum order, e.g. three NLS details
      // (database, instance, session) give one NLSParameters entry.
      SortedDictionary<DBDifferenceCategory, string> dictionary = new SortedDictionary<DBDifferenceCategory, string>();
      foreach (DBDifferenceDetail detail in details)
      {
        // Put in a dictionary to have unique Category
        dictionary[detail.Category] = AIMString.ToDisplayText(detail.Category, false);
      }

      foreach (KeyValuePair<DBDifferenceCategory, string> KV in dictionary)
      {
        imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem(KV.Value, KV.Key));
      }

      // Trigger the display of details of the first category
      if (imageComboBoxEdit1.Properties.Items.Count > 0)
      {
        // Setting the value fires SelectedValueChanged, which shows the first category's detail.
        imageComboBoxEdit1.EditValue = (imageComboBoxEdit1.Properties.Items[0] as ImageComboBoxItem).Value;
      }
    }

    /// <summary>
    /// Returns null for any type other than Before or After.
    /// </summary>
    private GridBand GetBand(DBDifferenceType type)
    {
      switch (type)
      {
        case DBDifferenceType.Before: return gridBandBefore;
        case DBDifferenceType.After: return gridBandAfter;
        default:
          return null;
      }
    }

    private void NewColumn(DBDifferenceType type, string caption)
    {
      // Create a new column.
      BandedGridColumn column = new BandedGridColumn();
      // Uses the current column count to keep names distinct, e.g. with the item column and two
      // added columns the next one is BandedGridColumn3.
      column.Name = string.Format("BandedGridColumn{0}", advBandedGridView1.Columns.Count);
      // FieldName keeps the raw column name, the key CustomColumnDisplayText uses; only the
      // caption is turned into display text.
      column.FieldName = caption;
      caption = AIMString.ToDBDiffereceColumnDisplayText(caption, false);
      column.Caption = caption;
      column.OptionsColumn.AllowEdit = false;
      column.OptionsColumn.ReadOnly = true;
      column.Width = WIDTH_COLUMN;
      column.Visible = true;
      // The tag records the side, which CustomColumnDisplayText reads to choose before or after
      // values.
      column.Tag = type;
      advBandedGridView1.Columns.Add(column);
      GetBand(type).Columns.Add(column);
    }

    /// <summary>
    /// Maps a category, plus a subcategory for NLS parameters only, to the resource text used as
    /// the tooltip title; other combinations give an empty string.
    /// </summary>
    private static string GetName(DBDifferenceCategory cat, DBDifferenceSubCategory subcat)
    {
      if (cat == DBDifferenceCategory.Database)
      {
        return rcAIM.V_DATABASE;
      }
      if (cat == DBDifferenceCategory.Instance)
      {
        return rcAIM.V_INSTANCE;
      }
      if (cat == DBDifferenceCategory.NLSParameters && subcat == DBDifferenceSubCategory.NLSParamDatabase)
      {
        return rcAIM.NLS_DATABASE_PARAMETERS;
      }
      if (cat == DBDifferenceCategory.NLSParameters && subcat == DBDifferenceSubCategory.NLSParamInstance)
      {
        return rcAIM.NLS_INSTANCE_PARAMETERS;
      }
      if (cat == DBDifferenceCategory.NLSParameters && subcat == DBDifferenceSubCategory.NLSParamSession)
      {
        return rcAIM.NLS_SESSION_PARAMETERS;
      }
      if (cat == DBDifferenceCategory.Option)
      {
        return rcAIM.V_OPTION;
      }
      if (cat == DBDifferenceCategory.Parameters)
      {
        return rcAIM.V_PARAMETER;
      }
      if (cat == DBDifferenceCategory.SGAInfo)
      {
        return rcAIM.V_SGAINFO;
      }
      if (cat == DBDifferenceCategory.StatLevel)
      {
        return rcAIM.V_STATISTICS_LEVEL;
      }
      if (cat == DBDifferenceCategory.Version)
      {
        return rcAIM.PRODUCT_COMPONENT_VERSION;
      }
      // Should not be here
      return "";
    }

    /// <summary>
    /// No error gives empty text; otherwise "conn: error" plus a newline, so both sides stack in
    /// one tooltip, e.g. "A: x\nB: y\n".
    /// </summary>
    private string Message(string conn, string error)
    {
      if (string.IsNullOrEmpty(error))
      {
        return string.Empty;
      }
      return string.Format("{0}: {1}", conn, error) + Environment.NewLine;
    }

    public void Populate(DBDifferenceDetail detail)
    {
      FDetail = detail;

      // The warning icon shows when either side reported an error.
      picWarn.Visible = !string.IsNullOrEmpty(detail.ErrorOld) || !string.IsNullOrEmpty(detail.ErrorNew);
      toolTipController1.SetTitle(picWarn, GetName(detail.Category, detail.SubCategory));
      toolTipController1.SetToolTip(picWarn, Message(gridBandBefore.Caption, detail.ErrorOld) + Message(gridBandAfter.Caption, detail.ErrorNew));

      // Remove existing columns, the first item column is not removed
      while (advBandedGridView1.Columns.Count > 1)
      {
        // Remove from the last
        BandedGridColumn column = advBandedGridView1.Columns[advBandedGridView1.Columns.Count - 1];
        if (column != bandedGridColumnItem)
        {
          advBandedGridView1.Columns.Remove(column);
        }
      }

      // Use actual column names in DB
      detail.BuildUniqueColumnNames();

      // Update the band width
      gridBandBefore.Width = gridBandAfter.Width = WIDTH_COLUMN * detail.UniqueColumnNames.Count;
      // Create the columns for Before and After conn
      foreach (string columnName in detail.UniqueColumnNames)
      {
        // Columns are created in pairs so both bands get the same names in the same order.
        NewColumn(DBDifferenceType.Before, columnName);
        NewColumn(DBDifferenceType.After, columnName);
      }
      // Also resets the item column to the common width.
      foreach (BandedGridColumn column in advBandedGridView1.Columns)
      {
        column.Width = WIDTH_COLUMN;
      }

      // Update the band width
      gridBandBefore.Width = gridBandAfter.Width = WIDTH_COLUMN * detail.UniqueColumnNames.Count;

      // Upate the items
      detail.BuildUniqueItemNames();
      // Each row's data item is a string, which both grid handlers rely on.
      gridControl1.DataSource = detail.UniqueItemNames;
    }

    private void imageComboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
    {
      // After Clear the value is null, so this type check skips it.
      if (imageComboBoxEdit1.EditValue is DBDifferenceCategory)
      {
        DBDifferenceCategory cat = (DBDifferenceCategory)imageComboBoxEdit1.EditValue;
        DBDifferenceSubCategory subcat = DBDifferenceSubCategory.None;

        // NLS parameters have three subcategories shown as tabs; the selected tab decides which
        // detail appears.
        if (cat == DBDifferenceCategory.NLSParameters)
        {
          tabControl_SelectedPageChanged(null, null);
          return;
        }

        DBDifferenceDetail detail = FindDetail(cat, subcat);

        if (detail != null)
        {
          // The tabs are only shown for NLS parameters.
          tabControl.Visible = false;
          Populate(detail);
        }
      }
    }

    /// <summary>
    /// Returns the first detail matching both keys, or null; needs FDetails set by
    /// Populate(details).
    /// </summary>
    private DBDifferenceDetail FindDetail(DBDifferenceCategory cat, DBDifferenceSubCategory subcat)
    {
      foreach (DBDifferenceDetail item in FDetails)
      {
        if (item.Category == cat && item.SubCategory == subcat)
        {
          return item;
        }
      }
      return null;
    }

    private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      // Also called from the combo handler with null arguments; neither argument is read.
      DBDifferenceDetail detail = FindDetail(DBDifferenceCategory.NLSParameters, PageToSubCat(tabControl.SelectedTabPage));
      if (detail != null)
      {
        tabControl.Visible = true;
        Populate(detail);
      }
    }

    private DBDifferenceSubCategory PageToSubCat(XtraTabPage page)
    {
      if (page == pageDatabase)
      {
        return DBDifferenceSubCategory.NLSParamDatabase;
      }
      if (page == pageInstance)
      {
        return DBDifferenceSubCategory.NLSParamInstance;
      }
      if (page == pageSession)
      {
        return DBDifferenceSubCategory.NLSParamSession;
      }
      // None matches no NLS detail, so nothing is repopulated.
      return DBDifferenceSubCategory.None;
    }

    private void advBandedGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
      // Stays as the empty marker when the item or its value is missing.
      e.DisplayText = rcAIM.ColumnDisplay_Empty;
      // Indexes the bound string list by list-source row.
      string item = ((List<string>)advBandedGridView1.DataSource)[e.ListSourceRowIndex];
      if (item != null)
      {
        if (e.Column == bandedGridColumnItem)
        {
          e.DisplayText = item;
        }
        else if (e.Column.Tag is DBDifferenceType)
        {
          // This is either before or after column
          DBDifferenceType type = (DBDifferenceType)e.Column.Tag;

          // Use the actual column name in DB
          Dictionary < string, Dictionary < string, string >> columnToItemToValue = FDetail.GetColumnToItemToValue(type);
          Dictionary<string, string> itemToValue;
          string columnName = e.Column.FieldName;
          string value;
          // Shows a value only when that side has the column and the item, e.g. column "VALUE",
          // item "X" reads columnToItemToValue["VALUE"]["X"].
          if (columnToItemToValue.TryGetValue(columnName, out itemToValue) && itemToValue.TryGetValue(item, out value))
          {
            value = DisplayFormat.ToTryParseDisplay(value);

            e.DisplayText = value;
          }
        }
      }
    }

    private void advBandedGridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      // The focused row keeps its default colors.
      bool focused = e.RowHandle == advBandedGridView1.FocusedRowHandle;
      string item = advBandedGridView1.GetRow(e.RowHandle) as string;
      bool diff;
      if (item != null && !focused && FDetail.ItemToDiff.TryGetValue(item, out diff))
      {
        // Differing items are blue and equal ones black; items missing from ItemToDiff keep the
        // default color.
        e.Appearance.ForeColor = diff ? System.Drawing.Color.Blue : System.Drawing.Color.Black;
      }
    }

    public void Set(Impact aImp)
    {
      // Only assigns the impact; nothing is loaded here.
      CurrentImpact = aImp;
    }

    private void advBandedGridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // Opens at the mouse position the menu attached in the constructor.
      TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, Control.MousePosition, false, false);
    }
  }
}
