/*
 * Provides a pair of lookup editors for choosing a SQL Server database and then a user or schema
 * in it. Each editor is backed by a two-column DataTable whose first row is an empty-value
 * placeholder. Both lists load on demand: the first popup of an editor checks the connection,
 * through the CheckConnectionWindow delegate or the access helper depending on
 * NeedToPopCheckPasswordWindow, then loads the names and restores the earlier selections. Choosing
 * a database asks the helper to switch to it, reloads the user or schema list and raises
 * SelectedDBChanged; choosing a user asks the helper to set it and raises SelectedSchemaChanged;
 * either failure shows the error and reverts the editor. Code that sets values itself wraps them
 * in BeginUpdatingData/EndUpdatingData so the change handlers skip these checks, while the layout
 * properties move the two pairs between a stacked and a side-by-side arrangement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common; 

 
namespace ZenmeMex.SQLSvr.Common
{
   public partial class ucDBSchemaList : BaseXtraUserControl
    {
       /// <summary>
       /// Chooses which label/editor pairs are shown. RefreshEditorLocation hides the other pair
       /// and collapses its rows or columns, and RefreshRowSpace sets the spacing to 0 unless both
       /// pairs are shown. In Databse mode InitSchemaUserList also returns without loading
       /// anything.
       /// </summary>
       public enum EditorDisplayMode
       {
           DatabaseAndUser,
           Databse,
           User
       }
       
       #region window check password

       /// <summary>
       /// Callback that reports whether the connection is usable. When NeedToPopCheckPasswordWindow
       /// is false it replaces DBAccessHelper.CheckConnection in the popup and reload paths, and a
       /// null callback counts as a failed check.
       /// </summary>
       public delegate bool CheckConnectionInConnectionWindow();
       public CheckConnectionInConnectionWindow CheckConnectionWindow;

       /// <summary>
       /// When true (the default), connection checks go through the access helper; when false, they
       /// go through CheckConnectionWindow instead.
       /// </summary>
       private bool mc_NeedToPopCheckPasswordWindow = true;
       [Description("Gets or sets a value whether let the checkpasswordWindow pop or not when connect failed.")]
       [DefaultValue(true)]
       [Browsable(true)]
       [Category("Quest")]
       public bool NeedToPopCheckPasswordWindow
       {
           get
           {
               return mc_NeedToPopCheckPasswordWindow;
           }
           set
           {
               mc_NeedToPopCheckPasswordWindow = value;
           }
       }
       #endregion


       /// <summary>
       /// Column indexes of the layout panel: caption and editor for the database pair, a spacer
       /// column, then caption and editor for the user pair when the pairs sit side by side.
       /// </summary>
       private const int C_Position_Column_First_Caption = 0;
       private const int C_Position_Column_First_Editor = 1;
       private const int C_Position_Column_Space = 2;
       private const int C_Position_Column_Second_Caption = 3;
       private const int C_Position_Column_Second_Editor = 4;

       /// <summary>
       /// Row indexes: the database row, a spacer row whose height is RowSpace in the stacked
       /// layout, and the user row used by the stacked layout.
       /// </summary>
       private const int C_Position_Row_Databses = 0;
       private const int C_Position_Row_Space = 1;
       private const int C_Position_Row_Users = 2;

       /// <summary>
       /// These table and column names must match the ones set in InitializeComponent; the Name
       /// columns hold the editor values and the Display columns hold the shown text.
       /// </summary>
       private const string cDatabases = "Databases";
       private const string cUsers = "Users";
       private const string cUserName = "UserName";
       private const string cUserNameDisp = "UserNameDisplay";

       private const string cDBName = "DBName";
       private const string cDBNameDisp = "DBNameDisplay";


       private const int C_DefaultSpaceBetweenCaptionAndEditor = 6;
       /// <summary>
       /// Source of the database, user and schema names and of the connection checks. Most load and
       /// change paths dereference it, so it must be assigned before the lists are opened or values
       /// are chosen.
       /// </summary>
       private TDBAccessHelper FDBAccessHelper;
       /// <summary>
       /// Set once the matching list has been loaded from the server and cleared by ResetDBSchema.
       /// While false, a popup triggers a load and the change handlers skip their server calls.
       /// </summary>
       private bool FHadInitDBList;
       private bool FHadInitSchameList;
       private bool FIsSchemaList;
       private bool FHorizontal;
       private int FRowSpace = 3;
       private string FErrorMessage;
       /// <summary>
       /// True between BeginUpdatingData and EndUpdatingData. The EditValueChanged handlers then
       /// only recolor the editor, so values set by code do not call the server or raise events.
       /// </summary>
       private bool FUpdatingData;
       private EditorDisplayMode FEditorDisplay;

       /// <summary>
       /// Raised after a successful database change, once the user list has been reloaded for that
       /// database.
       /// </summary>
       public event EventHandler SelectedDBChanged;
       /// <summary>
       /// Raised after a user passes TryToSetUser, or after any change in schema mode, including a
       /// change back to the empty placeholder value.
       /// </summary>
       public event EventHandler SelectedSchemaChanged;

       /// <summary>
       /// Suffix of the layout file names built in SetDBSchemaLayout and ResetDefaultLayout.
       /// </summary>
       private const string FileDefaultXML = "ucDBSchemaList.xml";
       private TSqlsvrCommon.Layouts FCurrentModule;
       private TSqlsvrCommon.TLayoutsSubName FCurrentSubModule;

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       public TDBAccessHelper DBAccessHelper
       {
           // Write-only. Assigning a helper immediately resets both lists to the placeholder row
           // alone, so the next popup reloads from the new connection.
           set
           {
               FDBAccessHelper = value;
               // Clears both lists and sets the database editor to the helper's ConnectToDatabase,
               // so no names loaded through a previous helper remain.
               ResetDBSchema();
           }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       public string MajorVersionforDisplay
       {
           // Reads straight from the helper, so it throws NullReferenceException if DBAccessHelper
           // has not been assigned.
           get { return FDBAccessHelper.SQLSvrMajorVersionforDisplay; }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       [DefaultValue(false)]
       public bool IsSchemaList
       {
           get { return FIsSchemaList; }
           set
           {
               FIsSchemaList = value;
               // Only the label text changes here. InitSchemaUserList and the user change handler
               // read IsSchemaList each time they run, so a switch takes effect at the next load
               // or selection.
               LableUserText = value ? rcCommon.strSchema : rcCommon.strUser;
           }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       [DefaultValue("")]
       public string SelectedDatabase
       {
           get
           {
               // Concatenating with an empty string turns a null EditValue into an empty string,
               // so both null and the placeholder value return string.Empty.
               if (!string.IsNullOrEmpty("" + lueDatabases.EditValue))
                   return lueDatabases.EditValue.ToString();
               return string.Empty;
           }
           set
           {

               // Null is stored as string.Empty, the value of the placeholder row, so the editor
               // shows the placeholder rather than having no value.
               if (string.IsNullOrEmpty(value))
               {
                   lueDatabases.EditValue = string.Empty;
               }
               else
               {
                   lueDatabases.EditValue = value;
               }
           }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       [DefaultValue("")]
       public string SelectedUser
       {
           get
           {
               // Same null-to-empty handling as SelectedDatabase.
               if (!string.IsNullOrEmpty("" + lueUsers.EditValue))
                   return lueUsers.EditValue.ToString();
               return string.Empty;
           }
           set
           {
               if (string.IsNullOrEmpty(value))
               {
                   lueUsers.EditValue = string.Empty;
               }
               else
               {
                   lueUsers.EditValue = value;
               }
           }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       [DefaultValue("")]
       public string ErrorMessage
       {
           // Filled by the access helper through a ref argument in the change handlers, and shown
           // when a database or user cannot be used.
           get { return FErrorMessage; }
           set { FErrorMessage = value; }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       public DevExpressLookUpEdit DatabaseEditor
       {
           // Exposes the editor itself. Values set on it directly still go through the change
           // handlers unless they are wrapped in BeginUpdatingData.
           get { return lueDatabases; }
       }

       [Browsable(false)]
       [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
       public DevExpressLookUpEdit UserEditor
       {
           get { return lueUsers; }
       }


       [Category("Quest")]
       public bool Enabled
       {
           get
           {
               // True only when both editors are enabled. The database change handler disables the
               // user editor on failure, which also makes this read false.
               return (lueDatabases.Enabled && lueUsers.Enabled);
           }
           set
           {
               // Affects only the two editors, not the labels or the control itself.
               lueDatabases.Enabled = value;
               lueUsers.Enabled = value;
           }

       }


       [Description("Gets or sets the text of Database Label.")]
        [DefaultValue("Database:")]
        [Browsable(true)]
        [Category("Quest")]
       [Localizable(true)]
       public string LableDatabaseText
       {
           get
           {
               return lblDatabases.Text;
           }
           set
           {
               lblDatabases.Text = value;
           }
       }
       [Description("Gets or sets the text of User Label.")]
       [DefaultValue("Set User:")]
       [Browsable(true)]
       [Category("Quest")]
       [Localizable(true)]
       public string LableUserText
       {
           get
           {
               return lblUsers.Text;
           }
           set
           {
               lblUsers.Text = value;
           }
       }

       [Description("Gets or sets whether the controls are located on after another or one above another.")]
       [Browsable(true)]
       [Category("Quest")]
       [DefaultValue(false)]
       public bool Horizontal
       {
           get { return FHorizontal; }
           set
           {
               // The layout is refreshed only on an actual change. The constructor does not call
               // RefreshEditorLocation, so the cell positions stay as set in InitializeComponent
               // until Horizontal or EditorDisplay changes.
               if (FHorizontal != value)
               {
                   FHorizontal = value;
                   RefreshEditorLocation();
                   RefreshRowSpace();
               }
           }
       }
       [Description("Gets or sets a value whether the textes are align to right or left.")]
       [Browsable(true)]
       [Category("Quest")]
       [DefaultValue(false)]
       public bool LableAnchorRight
       {
           get {
               // Reads only the database label; the setter keeps both labels the same.
               return lblDatabases.Anchor == AnchorStyles.Right;
           }
           set { lblDatabases.Anchor = lblUsers.Anchor =
               (value? AnchorStyles.Right:AnchorStyles.Left); }
       }
       [Description("Gets or sets a space of the row.")]
       [Browsable(true)]
       [Category("Quest")]
       [DefaultValue(3)]
       public int RowSpace
       {
           get { return FRowSpace; }
           set
           {
               // Stored even when it has no visible effect, because RefreshRowSpace applies 0
               // unless both pairs are shown.
               FRowSpace = value;
               RefreshRowSpace();
           }
       }

       [Description("Gets or sets a space between the caption and editor control.")]
       [Browsable(true)]
       [Category("Quest")]
       [DefaultValue(C_DefaultSpaceBetweenCaptionAndEditor)]
       public int SpaceBetweenCaptionAndEditor
       {
           // The setter replaces each label's whole margin with (0, 0, value, 0), so only the
           // right margin is kept. The getter reads it back from the database label.
           get { return lblDatabases.Margin.Right; }
           set
           {
               lblDatabases.Margin = lblUsers.Margin =
                   new Padding(0, 0, value, 0);
           }
       }

       [Description("Gets or sets a value indicate how to display the editor.")]
       [Browsable(true)]
       [Category("Quest")]
       [DefaultValue(EditorDisplayMode.DatabaseAndUser)]
       public EditorDisplayMode EditorDisplay
       {
           get { return FEditorDisplay; }
           set
           {
               if (FEditorDisplay != value)
               {
                   FEditorDisplay = value;
                   RefreshEditorLocation();
                   RefreshRowSpace();
               }
           }
       }

       [Browsable(false)]
       public DevExpressLookUpEdit LueDatabse
       {
           // Returns the same editor as DatabaseEditor, under a second name.
           get { return lueDatabases; }
       }

       public ucDBSchemaList()
       {
           InitializeComponent();

           // Applies the default RowSpace of 3 to the spacer row before any property is set.
           RefreshRowSpace();
           // Setting the property rather than a field applies the default 6-pixel right margin to
           // both labels.
           SpaceBetweenCaptionAndEditor = C_DefaultSpaceBetweenCaptionAndEditor;
           // The display-text handlers are hooked only outside the designer. They show the raw
           // value, so a database name that is not in the loaded list, such as one set by
           // ResetDBSchema, still appears.
           if (!DesignMode)
           {

               lueUsers.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(lueUsers_CustomDisplayText);
               lueDatabases.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(lueDatabases_CustomDisplayText);
           }
       }

       /// <summary>
       /// Shows the placeholder in gray and any real choice in black. Gray needs both an empty
       /// value and the placeholder text, so an empty value that displays any other text stays
       /// black.
       /// </summary>
       private void SetLookUpEditForeColor(LookUpEdit aLookUpEdit)
       {
           if (string.IsNullOrEmpty("" + aLookUpEdit.EditValue) && rcCommon.DefaultInDBSchemaList.Equals(aLookUpEdit.Text))
           {
               aLookUpEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
           }
           else
           {
               aLookUpEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
           }
       }

       private void RefreshRowSpace()
       {
           // Spacing applies only between two visible pairs. Example: RowSpace 3 with both pairs
           // shown gives a 3-pixel spacer row when stacked or a 3-pixel spacer column when side by
           // side, and the other spacer is set to 0. In Databse or User mode both spacers are 0.
           int vRelSpace = FRowSpace;
           if (FEditorDisplay != EditorDisplayMode.DatabaseAndUser)
           {
               vRelSpace = 0;
           }
           if (Horizontal)
           {
 
               tlpDBSchemaList.RowStyles[C_Position_Row_Space].Height = 0;
               tlpDBSchemaList.ColumnStyles[C_Position_Column_Space].Width = vRelSpace;
           }
           else
           {
               tlpDBSchemaList.ColumnStyles[C_Position_Column_Space].Width = 0;
               tlpDBSchemaList.RowStyles[C_Position_Row_Space].Height = vRelSpace;
           }
 
       }

       private void RefreshEditorLocation()
       {
 
           // Visibility is set first, then cell positions and sizes, so a hidden pair also takes
           // no space.
           bool vVisibleDatabase = (FEditorDisplay == EditorDisplayMode.DatabaseAndUser || FEditorDisplay == EditorDisplayMode.Databse );
           bool vVisibleUser = ( FEditorDisplay == EditorDisplayMode.DatabaseAndUser || FEditorDisplay == EditorDisplayMode.User);

           lblDatabases.Visible = vVisibleDatabase;
           lueDatabases.Visible = vVisibleDatabase;
           lblUsers.Visible = vVisibleUser;
           lueUsers.Visible = vVisibleUser;

           if (FHorizontal)
           {
               // Side by side, the user pair moves into row 0 next to the database pair, and row 2
               // is collapsed to zero height.
               tlpDBSchemaList.SetCellPosition(lblUsers, new TableLayoutPanelCellPosition(C_Position_Column_Second_Caption, C_Position_Row_Databses));
               tlpDBSchemaList.SetCellPosition(lueUsers, new TableLayoutPanelCellPosition(C_Position_Column_Second_Editor, C_Position_Row_Databses));

               tlpDBSchemaList.RowStyles[C_Position_Row_Databses].SizeType = SizeType.AutoSize;
               tlpDBSchemaList.RowStyles[C_Position_Row_Databses].Height = 100;
               tlpDBSchemaList.RowStyles[C_Position_Row_Users].SizeType = SizeType.Absolute;
               tlpDBSchemaList.RowStyles[C_Position_Row_Users].Height = 0;

               
               // Each visible pair gets an auto-sized caption and a 50% editor column, and a
               // hidden pair's two columns get absolute zero width. Percent columns share the
               // space that is left in proportion, so a single visible editor takes all of it.
               if (FEditorDisplay == EditorDisplayMode.DatabaseAndUser||
                   FEditorDisplay == EditorDisplayMode.Databse)
               {
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Caption].SizeType = SizeType.AutoSize;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].SizeType = SizeType.Percent;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].Width = 50;

               }
               else
               {
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Caption].SizeType = SizeType.Absolute;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Caption].Width = 0;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].SizeType = SizeType.Absolute;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].Width = 0;
 

               }

               if (FEditorDisplay == EditorDisplayMode.DatabaseAndUser ||
                   FEditorDisplay == EditorDisplayMode.User )
               {
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Caption].SizeType = SizeType.AutoSize;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].SizeType = SizeType.Percent;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].Width = 50;
               }
               else
               {
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Caption].SizeType = SizeType.Absolute;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Caption].Width = 0;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].SizeType = SizeType.Absolute;
                   tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].Width = 0;
               }
               

           }
           else
           {
               // Stacked, the user pair goes back to row 2 under the database pair. The first
               // editor column takes all the percent width and the second editor column gets 0%.
               tlpDBSchemaList.SetCellPosition(lblUsers, new TableLayoutPanelCellPosition(0, C_Position_Row_Users));
               tlpDBSchemaList.SetCellPosition(lueUsers, new TableLayoutPanelCellPosition(C_Position_Column_First_Editor, C_Position_Row_Users));


               tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].SizeType = SizeType.Percent;
               tlpDBSchemaList.ColumnStyles[C_Position_Column_First_Editor].Width = 100;
               tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].SizeType = SizeType.Percent;
               tlpDBSchemaList.ColumnStyles[C_Position_Column_Second_Editor].Width = 0;

               // Rows of hidden pairs are collapsed to zero height, and rows of visible pairs
               // auto-size.
               if (FEditorDisplay == EditorDisplayMode.DatabaseAndUser ||
                   FEditorDisplay == EditorDisplayMode.Databse)
               {
                   tlpDBSchemaList.RowStyles[C_Position_Row_Databses].SizeType = SizeType.AutoSize;
               }
               else
               {
                   tlpDBSchemaList.RowStyles[C_Position_Row_Databses].SizeType = SizeType.Absolute;
                   tlpDBSchemaList.RowStyles[C_Position_Row_Databses].Height = 0;
               }

                if (FEditorDisplay == EditorDisplayMode.DatabaseAndUser ||
                    FEditorDisplay == EditorDisplayMode.User)
                {
                    tlpDBSchemaList.RowStyles[C_Position_Row_Users].SizeType = SizeType.AutoSize;
                   
                }
                else
                {
                    tlpDBSchemaList.RowStyles[C_Position_Row_Users].SizeType = SizeType.Absolute;
                    tlpDBSchemaList.RowStyles[C_Position_Row_Users].Height = 0;
                }
 
           }
       }

       /// <summary>
       /// Loads every database name from the helper into the Databases table after an empty-value
       /// placeholder row. It binds the table to the editor with the display column shown, marks
       /// the list loaded and resets the selection to the placeholder. Callers run it inside
       /// BeginUpdatingData and restore the earlier value afterwards.
       /// </summary>
       private void InitDatabaseList()
       {
           this.Cursor = Cursors.WaitCursor;
           dsData.Tables[cDatabases].Clear();
           List<string> vDatabaseList = FDBAccessHelper.GetDatabases();
           // The placeholder row has an empty value, which is what SelectedDatabase returns when
           // nothing is chosen.
           dsData.Tables[cDatabases].Rows.Add(string.Empty, rcCommon.DefaultInDBSchemaList);
           foreach (string vDatabaseName in vDatabaseList)
           {
               dsData.Tables[cDatabases].Rows.Add(vDatabaseName, vDatabaseName);
           }
           this.Cursor = Cursors.Default;
           lueDatabases.Properties.DataSource = dsData.Tables[cDatabases];
           lueDatabases.Properties.ForceInitialize();
           // PopulateColumns creates one popup column per table column; the value column is then
           // hidden so only the display names are listed.
           lueDatabases.Properties.PopulateColumns();
           lueDatabases.Properties.Columns[cDBName].Visible = false;
           lueDatabases.Properties.DisplayMember = cDBNameDisp;
           lueDatabases.Properties.ValueMember = cDBName;


           // Set before the value is cleared. Outside BeginUpdatingData that clear would therefore
           // run the full change handler, reloading users and raising SelectedDBChanged.
           FHadInitDBList = true;
           lueDatabases.EditValue = string.Empty;
           SetLookUpEditForeColor(lueDatabases);
       }

       /// <summary>
       /// Loads user or schema names, depending on IsSchemaList, for the selected database, or for
       /// the helper's CurrentDatabase when the placeholder is selected. It then binds them the
       /// same way as InitDatabaseList and clears the selection.
       /// </summary>
       private void InitSchemaUserList()
       {
           // In database-only mode nothing is loaded and the list stays marked as not loaded.
           if (EditorDisplay == EditorDisplayMode.Databse )
           {
               return;
           }
           this.Cursor = Cursors.WaitCursor;
           dsData.Tables[cUsers].Clear();

           List<string> vUserList;
            // Example: with a database named Sales selected, the names come from Sales; with the
            // placeholder selected, they come from CurrentDatabase.
            string vConnectToDatabase = FDBAccessHelper.CurrentDatabase;
            if (this.SelectedDatabase != string.Empty)
            {
                vConnectToDatabase = this.SelectedDatabase;
            }
           if (IsSchemaList)
               vUserList = FDBAccessHelper.GetSchemas(vConnectToDatabase);
           else
               vUserList = FDBAccessHelper.GetUsers(vConnectToDatabase);
            dsData.Tables[cUsers].Rows.Add(string.Empty, rcCommon.DefaultInDBSchemaList);

           foreach ( string vUser in vUserList)
           {
               dsData.Tables[cUsers].Rows.Add(vUser, vUser);
           }
           this.Cursor = Cursors.Default;
           lueUsers.Properties.DataSource = dsData.Tables[cUsers];

           lueUsers.Properties.ForceInitialize();
           lueUsers.Properties.PopulateColumns();
           lueUsers.Properties.Columns[cUserName].Visible = false;
           lueUsers.Properties.DisplayMember = cUserNameDisp;
           lueUsers.Properties.ValueMember = cUserName;

           FHadInitSchameList = true;

               // When updates are not suspended and the value changes, this clear runs
               // lueUsers_EditValueChanged. No user is set for the empty value, but
               // SelectedSchemaChanged is still raised.
               lueUsers.EditValue = string.Empty;

           SetLookUpEditForeColor(lueUsers);
       
       }


       /// <summary>
       /// Used by ResetDBSchema to preselect the helper's ConnectToDatabase, or the placeholder
       /// when there is no helper or the name is empty.
       /// </summary>
       private void SetDatabaseEditorValue()
       {
           if (FDBAccessHelper != null && !string.IsNullOrEmpty(FDBAccessHelper.ConnectToDatabase))
           {
               lueDatabases.EditValue = FDBAccessHelper.ConnectToDatabase;
           }
           else
           {
               lueDatabases.EditValue = string.Empty;
           }
       }

       /// <summary>
       /// Users are loaded before databases because InitSchemaUserList reads the current database
       /// selection and InitDatabaseList then clears it. In the reverse order, users would always
       /// be loaded for the helper's CurrentDatabase. Both lists end on the placeholder.
       /// </summary>
       public void InitialDBAndSechemaList()
       {
           BeginUpdatingData();
           try
           {
               InitSchemaUserList();
               InitDatabaseList();
           }
           finally
           {
               EndUpdatingData();
           }
       }

       /// <summary>
       /// Checks the connection, through CheckConnectionWindow when NeedToPopCheckPasswordWindow is
       /// false and through the helper otherwise. On success it reloads both lists, puts back the
       /// previous selections and returns true; if the check fails or there is nothing to check
       /// with, it returns false and leaves the lists unchanged.
       /// </summary>
       public bool InitialDBAndSchemaListWithCheckConnection()
       {
           bool retvalue = false;
           // Saved as strings before the reload, because the two loaders reset the editors to the
           // placeholder.
           string vSelectedDB = "" + lueDatabases.EditValue;
           string vSelectedUser = ""+lueUsers.EditValue;
           if (!mc_NeedToPopCheckPasswordWindow)
           {
               if (CheckConnectionWindow != null && CheckConnectionWindow())
               {
                   BeginUpdatingData();
                   try
                   {
                       InitSchemaUserList();
                       InitDatabaseList();
                       // Restored inside the update block, so the restored database is not passed
                       // to TryToUseDatabase again and no change events are raised.
                       lueDatabases.EditValue = vSelectedDB;
                       lueUsers.EditValue = vSelectedUser;
                   }
                   finally
                   {
                       EndUpdatingData();
                   }
                   retvalue = true;
               }
               else retvalue = false;
           }
           else
           {
               if (FDBAccessHelper != null && FDBAccessHelper.CheckConnection())
               {
                   BeginUpdatingData();
                   try
                   {
                       InitSchemaUserList();
                       InitDatabaseList();
                       lueDatabases.EditValue = vSelectedDB;
                       lueUsers.EditValue = vSelectedUser;
                   }
                   finally
                   {
                       EndUpdatingData();
                   }
                   retvalue = true;

               }
               else
               {
                   this.Cursor = Cursors.Default;
                   retvalue = false;
               }
           }
           return retvalue;
       }

       /// <summary>
       /// Drops both lists back to the placeholder row alone without contacting the server, so the
       /// next popup reloads them. The flags are cleared before the editor values change, which
       /// makes the change handlers skip TryToUseDatabase and TryToSetUser even though no update
       /// block is open.
       /// </summary>
       public void ResetDBSchema()
       { 
           FHadInitDBList = false;
           FHadInitSchameList = false;
           
           dsData.Tables[cDatabases].Clear();
           dsData.Tables[cUsers].Clear();
           dsData.Tables[cDatabases].Rows.Add(string.Empty, rcCommon.DefaultInDBSchemaList);
           dsData.Tables[cUsers].Rows.Add(string.Empty, rcCommon.DefaultInDBSchemaList);

           // Rebinding keeps the editors on the same tables, with the value and display members
           // the loaders use.
           lueDatabases.Properties.DataSource = dsData.Tables[cDatabases];
           lueUsers.Properties.DataSource = dsData.Tables[cUsers];
           lueDatabases.Properties.DisplayMember = cDBNameDisp;
           lueDatabases.Properties.ValueMember = cDBName;
           lueUsers.Properties.DisplayMember = cUserNameDisp;
           lueUsers.Properties.ValueMember = cUserName;

           lueUsers.EditValue = string.Empty;
           SetDatabaseEditorValue();
       }

       /// <summary>
       /// A single flag, not a counter: in a nested Begin/End pair, the first End turns suspension
       /// off.
       /// </summary>
       public void BeginUpdatingData()
       {
           FUpdatingData = true;
       }

       public void EndUpdatingData()
       {
           // Throws when suspension is not active, including a second End after nested Begin
           // calls.
           if (!FUpdatingData) throw new Exception("Calling EndUpdatingData before you already call BeginUpdatingData.");
           FUpdatingData = false;
       }



        private void ucDBSchemaList_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // Empty or null values show the shared placeholder text, the same text held in the
            // placeholder rows' display column.
            lueUsers.Properties.NullText = rcCommon.DefaultInDBSchemaList;
            lueDatabases.Properties.NullText = rcCommon.DefaultInDBSchemaList;
            SetLookUpEditForeColor(lueUsers);
            SetLookUpEditForeColor(lueDatabases);
        }

        /// <summary>
        /// Shows the raw value, which is the database name itself, and the placeholder text for an
        /// empty or null value.
        /// </summary>
        private void lueDatabases_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (!string.IsNullOrEmpty("" + e.Value))
            {
                e.DisplayText = e.Value.ToString();
            }
            else e.DisplayText = rcCommon.DefaultInDBSchemaList;
        }

        /// <summary>
        /// Same rule as the database editor.
        /// </summary>
        private void lueUsers_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (!string.IsNullOrEmpty("" + e.Value))
            {
                e.DisplayText = e.Value.ToString();
            }
            else e.DisplayText = rcCommon.DefaultInDBSchemaList;
        }

        /// <summary>
        /// Handles a database choice once the list is loaded. A non-empty choice is checked with
        /// TryToUseDatabase, except in database-only mode. On success it enables the user editor,
        /// reloads it for the new database and raises SelectedDBChanged; on failure it disables the
        /// user editor, shows the helper's message and reverts to the previous value.
        /// </summary>
        public void lueDatabases_EditValueChanged(object sender, EventArgs e)
        {
            if (!FUpdatingData)
            {

                LookUpEdit vEdit = sender as LookUpEdit;
               
                if (FHadInitDBList)
                {

                    bool vTryResult = true;
                    FErrorMessage = string.Empty;

                    // Choosing the placeholder skips the check and counts as success, so the user
                    // list reloads for CurrentDatabase. Example: if TryToUseDatabase returns false
                    // for a chosen name, FErrorMessage holds the helper's text, which is shown
                    // below.
                    if (!string.IsNullOrEmpty("" + vEdit.EditValue) && EditorDisplay != EditorDisplayMode.Databse)
                        vTryResult = FDBAccessHelper.TryToUseDatabase(vEdit.EditValue.ToString(), ref FErrorMessage);

                    if (vTryResult)
                    {
                        lueUsers.Enabled = true;
                        InitSchemaUserList();
                        if (SelectedDBChanged != null)
                        {
                            SelectedDBChanged(sender, e);
                        }
                    }
                    else
                    {
                        lueUsers.Enabled = false;
                        ZenmeMex.MessageBox.ShowMessage.Error(ErrorMessage, MessageBoxButtons.OK);
                        // The revert runs with updates suspended, so setting the old value does
                        // not re-enter this handler and repeat the check.
                        BeginUpdatingData();
 
                        try
                        {
                            vEdit.Undo();
                            vEdit.EditValue = vEdit.OldEditValue;
                        }
                        finally
                        {
                            EndUpdatingData();
                        }
                    }
                }
            }
            // Runs even while updates are suspended, so values set by code are recolored too.
            SetLookUpEditForeColor(lueDatabases);
        }

        /// <summary>
        /// Handles a user or schema choice once the list is loaded. In user mode a non-empty choice
        /// must pass TryToSetUser for the selected database before SelectedSchemaChanged is raised;
        /// otherwise the error is shown and the value reverted. Unlike the database handler, this
        /// one does not disable the other editor on failure.
        /// </summary>
        public void lueUsers_EditValueChanged(object sender, EventArgs e)
        {
            if (!FUpdatingData)
            {
                LookUpEdit vEdit = sender as LookUpEdit;
                // In schema mode nothing is checked; a new schema only raises SelectedSchemaChanged.
                if (FHadInitSchameList && !IsSchemaList)
                {
                    bool vTryResult = true;
                    FErrorMessage = string.Empty;
                    // The placeholder is not sent to the helper and is accepted, so
                    // SelectedSchemaChanged is raised for it as well.
                    if (!string.IsNullOrEmpty("" + vEdit.EditValue))
                    {
                        vTryResult = FDBAccessHelper.TryToSetUser(SelectedDatabase, vEdit.EditValue.ToString(), ref FErrorMessage);
                    }
                    if (!vTryResult)
                    {
                        ZenmeMex.MessageBox.ShowMessage.Error(ErrorMessage, MessageBoxButtons.OK);
                        // Suspended for the same reason as the database revert.
                        BeginUpdatingData();
                        try
                        {
                            vEdit.Undo();
                            vEdit.EditValue = vEdit.OldEditValue;
                        }
                        finally
                        {
                            EndUpdatingData();
                        }
                    }
                    else if (SelectedSchemaChanged != null)
                    {
                        SelectedSchemaChanged(sender, e);
                    }
                }
                else if (FHadInitSchameList && SelectedSchemaChanged != null)
                {
                    SelectedSchemaChanged(sender, e);
                }
            }
            SetLookUpEditForeColor(lueUsers);
        }

       /// <summary>
       /// Loads the database list on the first popup after construction or a reset. A failed check,
       /// or no means of checking, cancels the popup and leaves the list unloaded, so the next
       /// popup tries again. Once the list is loaded, popups show the cached names.
       /// </summary>
       public void lueDatabases_QueryPopUp(object sender, CancelEventArgs e)
       {
           if (!FHadInitDBList)
           {
               // Both selections are kept because InitDatabaseList resets the database editor to
               // the placeholder; both are written back after the load.
               string tmpSelectedDB = "" + lueDatabases.EditValue;
               string tmpSelectedUser = "" + lueUsers.EditValue;
               
               if (!mc_NeedToPopCheckPasswordWindow)
               {
                   if (CheckConnectionWindow != null && CheckConnectionWindow())
                   {
                       BeginUpdatingData();
                       try
                       {
                           InitDatabaseList();
                           lueDatabases.EditValue = tmpSelectedDB;
                           lueUsers.EditValue = tmpSelectedUser;
                       }
                       finally
                       {
                           EndUpdatingData();
                       }
                   }
                   else
                   {
                       e.Cancel = true;
                   }
               }
               else
               {
                   if (FDBAccessHelper != null && FDBAccessHelper.CheckConnection())
                   {
                       BeginUpdatingData();
                       try
                       {
                           InitDatabaseList();
                           lueDatabases.EditValue = tmpSelectedDB;
                           lueUsers.EditValue = tmpSelectedUser;
                       }
                       finally
                       {
                           EndUpdatingData();
                       }
                   }
                   else
                   {
                       this.Cursor = Cursors.Default;
                       e.Cancel = true;
                   }
               }
           }
       }

       /// <summary>
       /// Loads the user or schema list the same way, for the database selected when the popup
       /// opens. In database-only mode InitSchemaUserList loads nothing, so the list stays unloaded
       /// and each popup repeats the connection check.
       /// </summary>
       public void lueUsers_QueryPopUp(object sender, CancelEventArgs e)
       {
           if (!FHadInitSchameList)
           {
               string tmpSelectedUser = "" + lueUsers.EditValue;
               if (!mc_NeedToPopCheckPasswordWindow)
               {
                   if (CheckConnectionWindow != null && CheckConnectionWindow())
                   {
                       BeginUpdatingData();
                       try
                       {
                           InitSchemaUserList();
                           lueUsers.EditValue = tmpSelectedUser;
                       }
                       finally
                       {
                           EndUpdatingData();
                       }
                   }
                   else
                   {
                       e.Cancel = true;
                   }
               }
               else
               {
                   if (FDBAccessHelper != null && FDBAccessHelper.CheckConnection())
                   {
                       BeginUpdatingData();
                       try
                       {
                           InitSchemaUserList();
                           lueUsers.EditValue = tmpSelectedUser;
                       }
                       finally
                       {
                           EndUpdatingData();
                       }
                   }
                   else
                   {
                       this.Cursor = Cursors.Default;
                       e.Cancel = true;
                   }
               }
           }
       }
       /// <summary>
       /// Read-only here; it is set only through SetDBSchemaLayout, together with CurrentSubModule.
       /// </summary>
       [Browsable(true)]
       [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
       [Category("Layout")]
       [Description("Save layout by the module name, except the module name is None.")]
       public TSqlsvrCommon.Layouts CurrentModule
       {
           get
           {
               return FCurrentModule;
           }
       }

       [Browsable(true)]
       [Description("Save layout by the sub module name, except the sub module name is None.")]
       [Category("Layout")]
       [DefaultValue(typeof(TSqlsvrCommon.TLayoutsSubName), "None")]
       public TSqlsvrCommon.TLayoutsSubName CurrentSubModule
       {
           get
           {
               return FCurrentSubModule;
           }
       }

       /// <summary>
       /// Records the module pair and builds each editor's layout file name from it. Example: for
       /// module and sub module values named A and B, the database editor uses
       /// ABFirstucDBSchemaList.xml and the user editor uses ABSeconducDBSchemaList.xml. With
       /// module None the layouts are turned off and the names cleared; otherwise UseLayout is left
       /// unchanged.
       /// </summary>
       public void SetDBSchemaLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
       {
           FCurrentModule = aModule;
           FCurrentSubModule = aSubModule;
           // set all the parameters of xmls...
           if (FCurrentModule != TSqlsvrCommon.Layouts.None)
           {
               lueDatabases.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() +
                   TSqlsvrCommon.TLayoutsSubName.First.ToString() + FileDefaultXML;
               lueUsers.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() +
                   TSqlsvrCommon.TLayoutsSubName.Second.ToString() + FileDefaultXML;
           }
           else
           {
               lueDatabases.UseLayout = false;
               lueDatabases.LayoutFileName = string.Empty;
               lueUsers.UseLayout = false;
               lueUsers.LayoutFileName = string.Empty;
           }
       }

       /// <summary>
       /// Deletes both layout files, named the same way as in SetDBSchemaLayout. The result of
       /// deleting the database editor's file is discarded, so the return value reflects only the
       /// user editor's file.
       /// </summary>
       public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
       {
           ZenmeMex.Common.SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + aSubModule.ToString() +
                   TSqlsvrCommon.TLayoutsSubName.First.ToString() + FileDefaultXML);
           return ZenmeMex.Common.SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + aSubModule.ToString() +
                   TSqlsvrCommon.TLayoutsSubName.Second.ToString() + FileDefaultXML);
       }

    }
}
