// Written for the build: no copy came with the source. The slice of ucBindVars that holds its constructor, fields,
// constants, validation hooks and the properties its hosts (014 frmBindVariablesForJob) set and read; the other
// slices use them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace ZenmeMex.Common.CommonUserCtrls
{
    public partial class ucBindVars
    {
        /// <summary>
        /// Fixed names for the saved layouts of the dock manager and the bind-variable grid, plus a
        /// base name for the drop-down table's layout.
        /// </summary>
        private const string LayoutFile_DockManager = "BindVarsDockManager.xml";
        private const string LayoutFile_BindVarGrid = "BindVarsGrid.xml";
        private const string LayoutFile_DropDownTable = "BindVarsDropDownTable";
        private readonly string C_ColName = "COLUMN_NAME";
        private readonly string C_IsCustomCol = "IsCustomCol";
        private readonly string separator = ", ";

        /// <summary>
        /// All three start as null and the constructor builds none of them, so any code that reads
        /// them must run after they are assigned.
        /// </summary>
        private DataTable dataTableColumnAvailable, dataTableColumnSelected, dataTableColumnOldSelected;
        /// <summary>
        /// The set is created once and its reference never changes, so it is cleared and refilled
        /// rather than replaced; adding the same name twice keeps one entry.
        /// </summary>
        private readonly HashSet<string> AllNonCustomVisibleColumn = new HashSet<string>();
        /// <summary>
        /// AllDataValid reads only this list's count, so any row that stays here keeps AllDataValid
        /// false until it is removed.
        /// </summary>
        private readonly List<DataRow> FNotValidDataRowList = new List<DataRow>();
        private DataTable FBroweDataResultColumns;
        /// <summary>
        /// In this declaration only FLayoutFilePix gets string.Empty; FColumnNameFiled and
        /// FTypeNameFiled start as null.
        /// </summary>
        private string FColumnNameFiled, FTypeNameFiled, FLayoutFilePix = string.Empty;
        /// <summary>
        /// All three start empty, and the public setters turn null into empty, so these never hold
        /// null.
        /// </summary>
        private string FNumberTypes = string.Empty, FByteTypes = string.Empty, FBoolTypes = string.Empty;
        /// <summary>
        /// FTypeAndValueIsMatch and FShowSelectedVarsInfo start true and FAllowCustomDrawGroupText
        /// starts false; FShowSelectedVarsInfo agrees with the DefaultValue(true) on
        /// ShowSelectedVarsInfo.
        /// </summary>
        private bool FTypeAndValueIsMatch = true, FAllowCustomDrawGroupText, FShowSelectedVarsInfo = true;
        private TValidationMode FValidationMode = TValidationMode.None;
        /// <summary>
        /// One editor item shared by the whole control; the constructor makes it read-only before
        /// anything uses it.
        /// </summary>
        private readonly RepositoryItemTextEdit textItem = new RepositoryItemTextEdit();
        private readonly SQLTextEditorCtrl EditorAddCustomColumn;

        public event delegate_ValidateDataTypeAndValue OnValidateTypeAndValueIsMatch;
        public event delegate_ConvertTypeAndValue OnConvertTypeAndValue;
        public event delegate_GetQuotaionOrBracketString OnGetQuotaionOrBracketString;
        public event delegate_GetQuotaionOrBracketString OnGetBracketString;
        public event delegate_GetQuotaionOrBracketString OnGetSpecialDataTypeString;
        public event delegate_CheckBindVarTypeIsValid OnCheckBindVarTypeIsValid;
        public event delegate_ValidDataTypeAndValueComplete OnDataValidComplete;

        public ucBindVars()
        {
            // InitializeComponent must come first because it creates PanelControlAddCustomColumn,
            // which the editor is added to below.
            InitializeComponent();
            textItem.ReadOnly = true;
            // The custom-column editor is built in code, docked to fill its panel and shown
            // without a toolbar; its text-change handler is wired before the editor is placed.
            EditorAddCustomColumn = new SQLTextEditorCtrl { Dock = DockStyle.Fill, ShowToolBar = false };
            EditorAddCustomColumn.syeSQLText.DocumentTextChanged += EditorAddCustomColumn_DocumentTextChanged;
            PanelControlAddCustomColumn.Controls.Add(EditorAddCustomColumn);
        }

        /// <summary>
        /// Text made only of whitespace counts as blank, as well as an empty editor.
        /// </summary>
        private bool IsEditorAddCustomColumnBlank { get { return string.IsNullOrWhiteSpace(EditorAddCustomColumn.SQLText); } }
        private string SelectTableName { get { return lkpDB.Text; } }
        /// <summary>
        /// Convert.ToString turns a null EditValue into an empty string instead of throwing.
        /// </summary>
        private string SelectStatementColumns { get { return System.Convert.ToString(selectColumns.EditValue); } }
        private string SelectWhereCondition { get { return edtWhere.Text; } }
        private string SelectOrderByCondition { get { return edtOrderBy.Text; } }

        /// <summary>
        /// Returns the data-source row behind the lookup's current choice as a plain object, so
        /// hosts cast it to the row type they bound.
        /// </summary>
        [Browsable(false)] public object QueryTableSelectedObject { get { return lkpDB.GetSelectedDataRow(); } }
        [Browsable(false)] public LookUpColumnInfoCollection StructOfQueryTables { get { return lkpDB.Properties.Columns; } }
        /// <summary>
        /// The focused row object of the bind-variable grid view; hosts cast it themselves.
        /// </summary>
        [Browsable(false)] public object SelectedBindVarObj { get { return grdViewInputBindVar.GetFocusedRow(); } }
        /// <summary>No row failed its latest type and value check.</summary>
        [Browsable(false)] public bool AllDataValid { get { return FNotValidDataRowList.Count == 0; } }

        /// <summary>
        /// These hand the grid's own column objects to hosts, so hosts can address cells by column.
        /// </summary>
        [Browsable(false)] public GridColumn BindVarID { get { return colcolVarID; } }
        [Browsable(false)] public GridColumn BindVarIsNull { get { return colcolIsNull; } }
        [Browsable(false)] public GridColumn BindVarName { get { return colcolVarName; } }
        [Browsable(false)] public GridColumn BindVarValue { get { return colcolVarValue; } }
        [Browsable(false)] public GridColumn BindVarOwner { get { return colcolOwnerName; } }
        [Browsable(false)] public GridColumn BindVarType { get { return colcolDataType; } }
        [Browsable(false)] public GridColumn BindVarPrevioesValue { get { return colcolPreviousVarValue; } }

        /// <summary>Comma lists of type names whose values are right-aligned, shown as hex, or shown as 1/0.</summary>
        public string NumberTypes { get { return FNumberTypes; } set { FNumberTypes = value ?? string.Empty; } }
        /// <summary>
        /// As with NumberTypes, a null value is stored as an empty string.
        /// </summary>
        public string ByteTypes { get { return FByteTypes; } set { FByteTypes = value ?? string.Empty; } }
        public string BoolTypes { get { return FBoolTypes; } set { FBoolTypes = value ?? string.Empty; } }

        /// <summary>
        /// DefaultValue only tells the designer which value not to serialize; it does not set the
        /// text.
        /// </summary>
        [DefaultValue("")]
        public string SQLText { get { return sqlEditor_SqlText.SQLText; } set { sqlEditor_SqlText.SQLText = value; } }

        public string TitleforSQLTextToolWindow { get { return tlwSqlText.Text; } set { tlwSqlText.Text = value; } }

        /// <summary>
        /// SelectedIndex 1 means AllSQLText; every other index, including -1 when nothing is
        /// chosen, means SingSQLText.
        /// </summary>
        [Browsable(false)]
        public TShowSQLTextMode ShowSQLTextMode { get { return radShowSQLText.SelectedIndex == 1 ? TShowSQLTextMode.AllSQLText : TShowSQLTextMode.SingSQLText; } }

        /// <summary>The caption of the single-SQL choice (the first radio item).</summary>
        [DefaultValue("")]
        public string CaptionforSQLTextViewSingleSQL
        {
            // Items[0] must exist, so the radio group needs at least one item before this is read
            // or set.
            get { return radShowSQLText.Properties.Items[0].Description; }
            set { radShowSQLText.Properties.Items[0].Description = value; }
        }

        [DefaultValue(true)]
        public bool ShowSQLTextRadioButtons { get { return radShowSQLText.Visible; } set { radShowSQLText.Visible = value; } }

        [DefaultValue(true)]
        public bool ShowPopulateSameValueCheckBox { get { return chkPopulateSameValue.Visible; } set { chkPopulateSameValue.Visible = value; } }

        [DefaultValue(true)]
        public bool ShowSelectedVarsInfo
        {
            get { return FShowSelectedVarsInfo; }
            // The chained assignment sets the field and the group's Visible together; the getter
            // returns the field, so it reports the chosen value even while a hidden parent makes
            // Visible read false.
            set { FShowSelectedVarsInfo = grpSelectedVarsInfo.Visible = value; }
        }

        /// <summary>Groups the bind variables by their owner (SQL), with group text the host may draw.</summary>
        [DefaultValue(false)]
        public bool IsGroupByOwner
        {
            get { return FAllowCustomDrawGroupText; }
            // GroupIndex 0 makes the owner column the grid's first grouping level and -1 removes
            // it; the same flag is also kept as FAllowCustomDrawGroupText.
            set { FAllowCustomDrawGroupText = value; colcolOwnerName.GroupIndex = value ? 0 : -1; }
        }
    }
}
