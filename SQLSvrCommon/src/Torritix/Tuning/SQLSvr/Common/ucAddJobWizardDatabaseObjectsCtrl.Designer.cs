namespace Torritix.Tuning.SQLSvr.Common
{
    partial class ucAddJobWizardDatabaseObjectsCtrl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddJobWizardDatabaseObjectsCtrl));
            this.trvDatabaseObjects = new Torritix.Tuning.Common.DevExpressTreeList(this.components);
            this.DatabaseObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Node_Type = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TDBobj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.DatabaseObjectTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.grdSelectedObject = new DevExpress.XtraGrid.GridControl();
            this.DatabaseObjectDataSet = new System.Data.DataSet();
            this.tblSelectedObject = new System.Data.DataTable();
            this.SelectedObject = new System.Data.DataColumn();
            this.IncludeDependents = new System.Data.DataColumn();
            this.Node = new System.Data.DataColumn();
            this.Database = new System.Data.DataColumn();
            this.Schema = new System.Data.DataColumn();
            this.ObjectName = new System.Data.DataColumn();
            this.ObjectType = new System.Data.DataColumn();
            this.gridViewSelectedObject = new Torritix.Tuning.Common.DevExpressGridView();
            this.colSelectedObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncludeDependents = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSchema = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btbBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblConnection = new DevExpress.XtraEditors.LabelControl();
            this.ucChooseConnection = new Torritix.Tuning.SQLSvr.Common.ucChooseConnection();
            this.lblSelectCaptured = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trvDatabaseObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseObjectDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSelectedObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedObject)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvDatabaseObjects
            // 
            this.trvDatabaseObjects.AllowDrop = true;
            resources.ApplyResources(this.trvDatabaseObjects, "trvDatabaseObjects");
            this.trvDatabaseObjects.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.trvDatabaseObjects.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.DatabaseObject,
            this.Node_Type,
            this.TDBobj});
            this.trvDatabaseObjects.ImageIndexFieldName = ResConversion.C_Cobol_VCoc_Title;
            this.trvDatabaseObjects.Name = "trvDatabaseObjects";
            this.trvDatabaseObjects.OptionsBehavior.AutoChangeParent = false;
            this.trvDatabaseObjects.OptionsBehavior.DragNodes = true;
            this.trvDatabaseObjects.OptionsBehavior.ExpandNodeOnDrag = false;
            this.trvDatabaseObjects.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.trvDatabaseObjects.OptionsBehavior.SmartMouseHover = false;
            this.trvDatabaseObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trvDatabaseObjects.OptionsSelection.MultiSelect = true;
            this.trvDatabaseObjects.OptionsView.ShowHorzLines = false;
            this.trvDatabaseObjects.OptionsView.ShowIndicator = false;
            this.trvDatabaseObjects.OptionsView.ShowPreview = true;
            this.trvDatabaseObjects.OptionsView.ShowVertLines = false;
            this.trvDatabaseObjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.trvDatabaseObjects.StateImageList = this.DatabaseObjectTreeImageList;
            this.trvDatabaseObjects.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            this.trvDatabaseObjects.SelectionChanged += new System.EventHandler(this.trvDatabaseObjects_SelectionChanged);
            this.trvDatabaseObjects.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.trvDatabaseObjects_AfterCollapse);
            this.trvDatabaseObjects.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.trvDatabaseObjects_AfterExpand);
            this.trvDatabaseObjects.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trvDatabaseObjects_FocusedNodeChanged);
            this.trvDatabaseObjects.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.trvDatabaseObjects_BeforeCollapse);
            this.trvDatabaseObjects.DragLeave += new System.EventHandler(this.trvDatabaseObjects_DragLeave);
            this.trvDatabaseObjects.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.trvDatabaseObjects_BeforeExpand);
            this.trvDatabaseObjects.DoubleClick += new System.EventHandler(this.trvDatabaseObjects_DoubleClick);
            this.trvDatabaseObjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvDatabaseObjects_DragDrop);
            // 
            // DatabaseObject
            // 
            this.DatabaseObject.AppearanceCell.Options.UseFont = true;
            this.DatabaseObject.AppearanceCell.Options.UseImage = true;
            resources.ApplyResources(this.DatabaseObject, "DatabaseObject");
            this.DatabaseObject.FieldName = "DatabaseObject";
            this.DatabaseObject.Name = "DatabaseObject";
            this.DatabaseObject.OptionsColumn.AllowEdit = false;
            this.DatabaseObject.OptionsColumn.AllowMove = false;
            this.DatabaseObject.OptionsColumn.FixedWidth = true;
            this.DatabaseObject.OptionsColumn.ReadOnly = true;
            // 
            // Node_Type
            // 
            this.Node_Type.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.Node_Type, "Node_Type");
            this.Node_Type.FieldName = "Node_Type";
            this.Node_Type.Name = "Node_Type";
            this.Node_Type.OptionsColumn.AllowSort = false;
            this.Node_Type.OptionsColumn.ReadOnly = true;
            this.Node_Type.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TDBobj
            // 
            this.TDBobj.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.TDBobj, "TDBobj");
            this.TDBobj.FieldName = "TDBobj";
            this.TDBobj.Name = "TDBobj";
            this.TDBobj.OptionsColumn.AllowSort = false;
            this.TDBobj.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit1.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemTextEdit1.AppearanceFocused.BackColor")));
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseFont = true;
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // DatabaseObjectTreeImageList
            // 
            this.DatabaseObjectTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DatabaseObjectTreeImageList.ImageStream")));
            this.DatabaseObjectTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DatabaseObjectTreeImageList.Images.SetKeyName(0, "qso_Folder.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(1, "qso_open.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(2, "SQL Server MS.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(3, "Inline Functions.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(4, "");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(5, "");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(6, "database.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(7, "Procedures.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(8, "");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(9, "Triggers.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(10, "");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(11, "view.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(12, "");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(13, "Scalar Functions.png");
            this.DatabaseObjectTreeImageList.Images.SetKeyName(14, "table function.png");
            // 
            // grdSelectedObject
            // 
            this.grdSelectedObject.AllowDrop = true;
            resources.ApplyResources(this.grdSelectedObject, "grdSelectedObject");
            this.grdSelectedObject.DataSource = this.DatabaseObjectDataSet;
            this.grdSelectedObject.EmbeddedNavigator.AllowDrop = true;
            this.grdSelectedObject.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.grdSelectedObject.MainView = this.gridViewSelectedObject;
            this.grdSelectedObject.Name = "grdSelectedObject";
            this.grdSelectedObject.UseEmbeddedNavigator = true;
            this.grdSelectedObject.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectedObject});
            this.grdSelectedObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdSelectedObject_DragDrop);
            this.grdSelectedObject.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdSelectedObject_DragEnter);
            // 
            // DatabaseObjectDataSet
            // 
            this.DatabaseObjectDataSet.DataSetName = "DatabaseObjectDataSet";
            this.DatabaseObjectDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblSelectedObject});
            // 
            // tblSelectedObject
            // 
            this.tblSelectedObject.Columns.AddRange(new System.Data.DataColumn[] {
            this.SelectedObject,
            this.IncludeDependents,
            this.Node,
            this.Database,
            this.Schema,
            this.ObjectName,
            this.ObjectType});
            this.tblSelectedObject.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "SelectedObject"}, true)});
            this.tblSelectedObject.PrimaryKey = new System.Data.DataColumn[] {
        this.SelectedObject};
            this.tblSelectedObject.TableName = "tblSelectedObject";
            // 
            // SelectedObject
            // 
            this.SelectedObject.AllowDBNull = false;
            this.SelectedObject.Caption = "";
            this.SelectedObject.ColumnName = "SelectedObject";
            this.SelectedObject.ReadOnly = true;
            // 
            // IncludeDependents
            // 
            this.IncludeDependents.Caption = "";
            this.IncludeDependents.ColumnName = "IncludeDependents";
            this.IncludeDependents.DataType = typeof(bool);
            // 
            // Node
            // 
            this.Node.Caption = "";
            this.Node.ColumnName = "Node";
            this.Node.DataType = typeof(object);
            this.Node.DefaultValue = "";
            // 
            // Database
            // 
            this.Database.ColumnName = "Database";
            // 
            // Schema
            // 
            this.Schema.ColumnName = "Schema";
            // 
            // ObjectName
            // 
            this.ObjectName.ColumnName = "ObjectName";
            // 
            // ObjectType
            // 
            this.ObjectType.ColumnName = "ObjectType";
            // 
            // gridViewSelectedObject
            // 
            this.gridViewSelectedObject.ActiveFilterEnabled = false;
            this.gridViewSelectedObject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.gridViewSelectedObject.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelectedObject,
            this.colIncludeDependents,
            this.colNode,
            this.colDatabase,
            this.colSchema,
            this.colObjectType,
            this.colObjectName});
            this.gridViewSelectedObject.GridControl = this.grdSelectedObject;
            this.gridViewSelectedObject.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewSelectedObject.Name = "gridViewSelectedObject";
            this.gridViewSelectedObject.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSelectedObject.OptionsSelection.MultiSelect = true;
            this.gridViewSelectedObject.OptionsView.ColumnAutoWidth = false;
            this.gridViewSelectedObject.OptionsView.ShowGroupPanel = false;
            this.gridViewSelectedObject.OptionsView.ShowHorzLines = false;
            this.gridViewSelectedObject.OptionsView.ShowIndicator = false;
            this.gridViewSelectedObject.OptionsView.ShowVertLines = false;
            this.gridViewSelectedObject.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewSelectedObject_SelectionChanged);
            this.gridViewSelectedObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewSelectedObject_MouseDown);
            // 
            // colSelectedObject
            // 
            this.colSelectedObject.AppearanceHeader.Options.UseFont = true;
            this.colSelectedObject.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colSelectedObject.FieldName = "SelectedObject";
            this.colSelectedObject.Name = "colSelectedObject";
            this.colSelectedObject.OptionsColumn.AllowEdit = false;
            this.colSelectedObject.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSelectedObject.OptionsColumn.AllowIncrementalSearch = false;
            this.colSelectedObject.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colSelectedObject.OptionsColumn.AllowMove = false;
            this.colSelectedObject.OptionsColumn.ReadOnly = true;
            this.colSelectedObject.OptionsColumn.ShowInCustomizationForm = false;
            this.colSelectedObject.UnboundType = DevExpress.Data.UnboundColumnType.String;
            resources.ApplyResources(this.colSelectedObject, "colSelectedObject");
            // 
            // colIncludeDependents
            // 
            this.colIncludeDependents.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colIncludeDependents, "colIncludeDependents");
            this.colIncludeDependents.FieldName = "IncludeDependents";
            this.colIncludeDependents.Name = "colIncludeDependents";
            this.colIncludeDependents.OptionsColumn.AllowMove = false;
            this.colIncludeDependents.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIncludeDependents.OptionsFilter.AllowAutoFilter = false;
            this.colIncludeDependents.OptionsFilter.AllowFilter = false;
            this.colIncludeDependents.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.colIncludeDependents.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // colNode
            // 
            this.colNode.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colNode, "colNode");
            this.colNode.FieldName = "Node";
            this.colNode.Name = "colNode";
            // 
            // colDatabase
            // 
            this.colDatabase.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colDatabase, "colDatabase");
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.OptionsColumn.AllowFocus = false;
            this.colDatabase.OptionsColumn.ReadOnly = true;
            this.colDatabase.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // colSchema
            // 
            this.colSchema.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colSchema, "colSchema");
            this.colSchema.FieldName = "Schema";
            this.colSchema.Name = "colSchema";
            this.colSchema.OptionsColumn.AllowEdit = false;
            this.colSchema.OptionsColumn.AllowFocus = false;
            this.colSchema.OptionsColumn.ReadOnly = true;
            this.colSchema.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // colObjectType
            // 
            this.colObjectType.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colObjectType, "colObjectType");
            this.colObjectType.FieldName = "ObjectType";
            this.colObjectType.Name = "colObjectType";
            this.colObjectType.OptionsColumn.AllowEdit = false;
            this.colObjectType.OptionsColumn.AllowFocus = false;
            this.colObjectType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // colObjectName
            // 
            this.colObjectName.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colObjectName, "colObjectName");
            this.colObjectName.FieldName = "ObjectName";
            this.colObjectName.Name = "colObjectName";
            this.colObjectName.OptionsColumn.AllowEdit = false;
            this.colObjectName.OptionsColumn.AllowFocus = false;
            this.colObjectName.OptionsColumn.ReadOnly = true;
            this.colObjectName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btbBrowse
            // 
            this.btbBrowse.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.btbBrowse, "btbBrowse");
            this.btbBrowse.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btbBrowse.Name = "btbBrowse";
            this.btbBrowse.Click += new System.EventHandler(this.btbBrowse_Click);
            // 
            // lblConnection
            // 
            resources.ApplyResources(this.lblConnection, "lblConnection");
            this.lblConnection.Name = "lblConnection";
            // 
            // ucChooseConnection
            // 
            this.ucChooseConnection.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucChooseConnection, "ucChooseConnection");
            this.ucChooseConnection.Name = "ucChooseConnection";
            this.ucChooseConnection.OnSelectedGroupChanged += new Torritix.Tuning.SQLSvr.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnection_OnSelectedGroupChanged);
            // 
            // lblSelectCaptured
            // 
            this.lblSelectCaptured.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectCaptured.Appearance.Font")));
            this.lblSelectCaptured.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSelectCaptured.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSelectCaptured, "lblSelectCaptured");
            this.lblSelectCaptured.Name = "lblSelectCaptured";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblConnection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.ucChooseConnection);
            this.panelControl3.Name = "panelControl3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelControl2, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnRemove, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnAdd, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.trvDatabaseObjects);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.grdSelectedObject);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btbBrowse, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // ucAddJobWizardDatabaseObjectsCtrl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddJobWizardDatabaseObjectsCtrl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblSelectCaptured);
            this.Name = "ucAddJobWizardDatabaseObjectsCtrl";
            this.Load += new System.EventHandler(this.ucAddJobWizardDatabaseObjectsCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trvDatabaseObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseObjectDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSelectedObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedObject)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private const int C_NodeText = 0;
        private const int C_NodeType = 1;
        private const int C_NodeData = 2;
        private string strPointer = "->";
        private string strAll = "All";
        private System.ComponentModel.IContainer components;
        private Tuning.Common.DevExpressTreeList trvDatabaseObjects;
        private DevExpress.XtraGrid.GridControl grdSelectedObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Node_Type;
        private Tuning.Common.DevExpressGridView gridViewSelectedObject;
        private DevExpress.XtraGrid.Columns.GridColumn colSelectedObject;
        private DevExpress.XtraGrid.Columns.GridColumn colIncludeDependents;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btbBrowse;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DatabaseObject;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TDBobj;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn colSchema;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectName;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectType;
        private DevExpress.XtraGrid.Columns.GridColumn colNode;
        private System.Windows.Forms.ImageList DatabaseObjectTreeImageList;
        private System.Data.DataSet DatabaseObjectDataSet;
        private System.Data.DataTable tblSelectedObject;
        private System.Data.DataColumn SelectedObject;
        private System.Data.DataColumn IncludeDependents;
        private System.Data.DataColumn Node;
        private System.Data.DataColumn Database;
        private System.Data.DataColumn Schema;
        private System.Data.DataColumn ObjectName;
        private System.Data.DataColumn ObjectType;
        private DevExpress.XtraEditors.LabelControl lblConnection;
        private ucChooseConnection ucChooseConnection;
        public DevExpress.XtraEditors.LabelControl lblSelectCaptured;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
    }
}
