/*
 * Shows each entry of a bound IBindingList as a clickable hyperlink editor in a flow panel.
 * Editors are sized to the configured row count, and any editor that wraps below the panel is
 * disabled. When some items do not fit, a view-all link appears; it opens a popup grid that lists
 * only those hidden items. Clicking an editor, pressing Space on it, or picking a grid row raises
 * ItemClicked. A right-click records the clicked item in FPopupingManuItem so the menu's close
 * button can raise ItemClickClose. ListChanged events add, remove or rebuild editors, and
 * RefreshItemStatus keeps FVisibleItems and FIsVisibleItemsListChanged in step for the popup
 * filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    /// <summary>
    /// This class was written for files current opened session
    /// </summary>
    [DefaultEvent("ItemClicked")]
    public class ucViewSession : BaseXtraUserControl, IUseCustomFont
    {
        #region Private fields
        /// <summary>
        /// Maps each editor's window handle to its item, holding only editors whose bottom lies
        /// within the flow panel. The popup grid's row filter hides any row whose item appears
        /// here, so the popup lists just the overflowed items. Keying by handle means re-checking
        /// the same editor never adds it twice.
        /// </summary>
        private Dictionary<IntPtr, ISessionItem> FVisibleItems = new Dictionary<IntPtr, ISessionItem>();
        /// <summary>
        /// The bound list. Entries are cast to ISessionItem, and the child order of flpSession is
        /// kept equal to list order; the ItemDeleted and PropertyChanged handlers find editors by
        /// that shared index.
        /// </summary>
        private IBindingList FDataSouce;
        /// <summary>
        /// CustomScaleControl sets this to a DPI-scaled 120. It is applied to every editor as
        /// MaximumSize width, with height left unconstrained (0).
        /// </summary>
        private int FItemMaxWidth;       
        private Color FItemForeColor;
        private Font FItemFont;
        /// <summary>
        /// Number of item rows the control's height is computed for. The setter stores any value
        /// below 1 as 1.
        /// </summary>
        private Int32 FDisplayRowCount; 
        /// <summary>
        /// Set whenever FVisibleItems gains or loses an entry, or on a list reset. The view-all
        /// link checks it so the grid filter is re-run only when the hidden set may have changed,
        /// then clears it.
        /// </summary>
        private Boolean FIsVisibleItemsListChanged;
        private BarManager FEditorMenuManager;
        private PopupMenu FEditorPopupMenu;
        /// <summary>
        /// Item whose editor was right-clicked. It is set in QueryShowPopupMenu, read by the close
        /// button, and reset to null when either context menu closes.
        /// </summary>
        private ISessionItem FPopupingManuItem;

        private System.ComponentModel.IContainer components;
        private LabelControl lblCaption;
        private DevExpressPopupContainerControl pccViewAll;
        private System.Windows.Forms.FlowLayoutPanel flpSession;
        private DevExpressGridControl grdCtlViewAll;
        private DevExpressGridView grdViewViewAll;
        private DevExpressGridView devExpressGridView2;
        private DevExpressHyperLinkEdit hplViewAll;
        private GridColumn gclName;
        private DevExpressHyperLinkEdit hplTemp;
        private BarManager bmForMenu;
        private BarButtonItem btnClose;
        private PopupMenu pmDefault;
        private LayoutControl lcMainContianer;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem2;
        private ToolTipController toolTipController1;
        /// <summary>
        /// Outer panel that parents the layout control and the popup container; it is the only
        /// control added directly to this user control.
        /// </summary>
        private System.Windows.Forms.Panel pnlFixW2008x64HyperLinkLabelCannotDisplay;
        private LayoutControlItem lciViewAll;
        private LayoutControlItem layoutControlItem1;
        #endregion

        #region Public constants
        
        public const String PopupEditDefaultXML = "ViewSessionPopupEdit.xml";
        #endregion

        #region Public properties

        /// <summary>
       /// Customizing Size property to have a default width property.
       /// </summary>
       protected override Size DefaultSize
       {
           // A logical 150x30. Init scales this by QAutoScaleFactor. Once the handle exists,
           // SetBoundsCore replaces any height with CalculateRowHeight.
           get { return new Size(150, 30); }
       }
        /// <summary>
        /// Gets or sets the IBindingList object used as the data source for the current Grid control.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the IBindingList object used as the data source for the current Grid control.")]
        [DefaultValue(null)]
        [AttributeProvider(typeof(IListSource))]
        public IBindingList DataSource
        {
            get
            {
                return FDataSouce;
            }
            set
            {
                // Unhooks the old list, clears the visible map, rebinds the grid, rebuilds every
                // editor, then hooks the new list. Clearing first lets RefreshAllItemsStatus
                // re-add the fresh editors' handles. Subscribing last means the rebuild cannot
                // trigger ListChanged handling. Items present at assignment get no PropertyChanged
                // subscription here; their text is re-read in Editor_Paint.
                if (FDataSouce != value)
                {
                    if (FDataSouce != null)
                    {
                        FDataSouce.ListChanged -= FDataSouce_ListChanged;
                    }

                    FVisibleItems.Clear();

                    FDataSouce = value;
                    // The grid shares the same list, so its ListSourceRow values are indices into
                    // FDataSouce, which grdViewViewAll_CustomRowFilter relies on.
                    grdCtlViewAll.DataSource = value;

                    GenerateAllEditor();

                    if (FDataSouce != null)
                    {
                        FDataSouce.ListChanged += FDataSouce_ListChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ucViewSession caption. 
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the ucViewSession caption.")]
        [DefaultValue("Opened Session:")]
        [Localizable(true)]
        public String Caption
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                lblCaption.Text = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ucViewSession caption's foreground color.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the ucViewSession caption's foreground color.")]
        [DefaultValue(typeof(Color), "Black")]
        public Color CaptionForeColor
        {
            get
            {
                return lblCaption.ForeColor;
            }
            set
            {
                lblCaption.ForeColor = value;
            }
        }
        /// <summary>
        /// Gets or sets the font used to display the ucViewSession's caption.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the font used to display the ucViewSession's caption.")]
        [DefaultValue(typeof(Color), "Black")]
        public Font CaptionFont
        {
            get
            {
                return lblCaption.Font;
            }
            set
            {
                lblCaption.Font = value;
            }
        }
        /// <summary>
        /// Gets or sets the max width of the item.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the max width of the item.")]
        [DefaultValue(120)]
        public Int32 ItemMaxWidth
        {
            get
            {
                return FItemMaxWidth;
            }
            set
            {
                // Only a changed value is applied. RefreshAllItemsMaxWidth then sets both
                // MaximumSize and Width of each editor to this value, so short items are widened
                // until Editor_Paint refits them to their label.
                if (FItemMaxWidth != value)
                {
                    FItemMaxWidth = value;

                    RefreshAllItemsMaxWidth();
                }
            }
        }
        /// <summary>
        /// Gets or sets the ucViewSession item's foreground color.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the ucViewSession item's foreground color.")]
        [DefaultValue(typeof(Color), "Blue")]
        public Color ItemForeColor
        {
            get
            {
                return FItemForeColor;
            }
            set
            {
                // Pushes the color to existing editors; editors created later read FItemForeColor
                // in GenerateEditor.
                if (FItemForeColor != value)
                {
                    FItemForeColor = value;

                    RefreshAllItemsForeColor();
                }
            }
        }
        /// <summary>
        /// Gets or sets the font used to display the ucViewSession's item.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the font used to display the ucViewSession's item.")]
        [DefaultValue(typeof(Color), "Black")]
        public Font ItemFont
        {
            get
            {
                return FItemFont;
            }
            set
            {
                // Existing editors get this font immediately. GenerateEditor prefers the font from
                // CustomFontUtil and uses this one for new editors only when that call returns
                // null.
                if (FItemFont != value)
                {
                    FItemFont = value;

                    RefreshAllItemsFont();
                }
            }
        }
        /// <summary>
        /// Gets or sets the row count for display the item.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the row count for display the item.")]
        [DefaultValue(1)]
        public Int32 DisplayRowCount
        {
            get
            {
                return FDisplayRowCount;
            }
            set
            {
                // Clamped after storing, so 0 or -3 both become 1. The height is recomputed first,
                // then every editor's status is re-evaluated because more or fewer rows now fit.
                if (FDisplayRowCount != value)
                {
                    FDisplayRowCount = value;

                    if (FDisplayRowCount < 1)
                    {
                        FDisplayRowCount = 1;
                    }

                    Height = CalculateRowHeight();
                    RefreshAllItemsStatus();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the back color of the popup window.
        /// </summary>
        [Description("Gets or sets a value indicating the back color of the popup window.")]
        [Category("Quest")]
        [DefaultValue(typeof(Color), "249, 249, 251")]
        public Color PopupFormBackColor
        {
            get
            {
                return pccViewAll.CustomPopupFormBackColor;
            }
            set
            {
                pccViewAll.CustomPopupFormBackColor = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating the back color of the popup window.
        /// </summary>
        [Description("Gets or sets a value indicating the back color of the popup window.")]
        [Category("Quest")]
        [DefaultValue(typeof(Color), "White")]
        public Color PopupFormContentBackColor
        {
            get
            {
                return this.grdCtlViewAll.BackColor;
            }
            set
            {
                this.grdCtlViewAll.BackColor = value;
            }
        }
        /// <summary>
        /// Gets or sets an bar manager that controls the look and feel of the popup menus.
        /// </summary>
        [Description("Gets or sets an bar manager that controls the look and feel of the popup menus.")]
        [Category("Quest")]
        [DefaultValue(null)]
        public BarManager EditorMenuManager
        {
            get
            {
                return FEditorMenuManager;
            }
            set
            {
                // Moves the QueryShowPopupMenu subscription from the old manager to the new one.
                // It then clears EditorPopupMenu, because the EditorPopupMenu setter only accepts
                // a menu owned by the current manager. Clearing it makes IsUseDefaultMenu true, so
                // editors fall back to the default menu until a matching menu is assigned.
                if (FEditorMenuManager != value)
                {
                    if (FEditorMenuManager != null)
                    {
                        FEditorMenuManager.QueryShowPopupMenu -= EditorBarManagerForMenu_QueryShowPopupMenu;
                    }

                    FEditorMenuManager = value;
                    EditorPopupMenu = null;

                    if(FEditorMenuManager != null)
                    {
                        FEditorMenuManager.QueryShowPopupMenu += EditorBarManagerForMenu_QueryShowPopupMenu;
                    }
                }
            }
        }
        /// <summary>
        /// Displays a shortcut menu that can be display when right click the item editor.
        /// </summary>
        [Description("Displays a shortcut menu that can be display when right click the item editor.")]
        [Category("Quest")]
        [DefaultValue(null)]
        public PopupMenu EditorPopupMenu
        {
            get
            {
                return FEditorPopupMenu;
            }
            set
            {
                if (FEditorPopupMenu != value)
                {
                    // A menu from another manager is refused with a message box, and the current
                    // menu stays as it was. A null value is always accepted.
                    if (value != null && value.Manager != EditorMenuManager)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(rcCommon.EditorPopUpMenuException, value.Name));
                        return;
                    }

                    if (FEditorPopupMenu != null)
                    {
                        FEditorPopupMenu.CloseUp -= EditorPopupManu_CloseUp;
                    }

                    FEditorPopupMenu = value;

                    // Rewires every editor before CloseUp is hooked. Editors use the custom pair
                    // only while both EditorMenuManager and this menu are non-null; otherwise they
                    // get bmForMenu and pmDefault.
                    RefreshAllItemsPopupmenu();

                    if (FEditorPopupMenu != null)
                    {
                        FEditorPopupMenu.CloseUp += EditorPopupManu_CloseUp;
                    }
                }
            }
        }

        /// <summary>
        /// Item the open context menu was raised for; handlers of menu items can read it to know
        /// which session was targeted.
        /// </summary>
        [Browsable(false)]
        public ISessionItem PopupingManuItem
        {
            get { return FPopupingManuItem; }
        }
        #endregion

        #region Public event
        
        /// <summary>
        /// Occurs when click the Item. Raise by mouse left click the Item or press 'Space' key.
        /// </summary>
        [Description("Occurs when click the Item. Raise by mouse left click the Item or press 'Space' key.")]
        [Category("Quest")]
        public event RecentItemClickedEventHandler ItemClicked;
        /// <summary>
        /// Occurs when click the Item count changed.
        /// </summary>
        [Description("Occurs when click the Item count changed.")]
        [Category("Quest")]
        public event ItemCountChangedEventHandler ItemCountChanged;
        /// <summary>
        /// Occurs when close the Item by default menu. Raise by click the close button.
        /// </summary>
        [Description("Occurs when close the Item by default menu. Raise by click the close button.")]
        [Category("Quest")]
        public event RecentItemDeleteEventHandler ItemClickClose;
        #endregion
        
        #region Constructor & Dispose
        /// <summary>
        /// Init must follow InitializeComponent because it reads and hooks designer-created
        /// controls. CreateSampleData acts only when DesignMode is true. Subscribing to
        /// CustomFontUtil makes later font changes arrive through UseCustomFont.
        /// </summary>
        public ucViewSession() : base()
        {
            InitializeComponent();
            Init();

            CreateSampleData();

            CustomFontUtil.Subscribe(CustomFontUserType.CUSTOM_FONT_FOR_SESSION_TAB, this);
        }
        /// <summary>
        /// The custom-font unsubscription runs on every Dispose call, before the designer container
        /// is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: caption, flow panel and view-all link sit in one layout control. The
        /// popup container holds a grid with a single Name column and no headers or lines.
        /// bmForMenu and pmDefault are hooked to the same QueryShowPopupMenu and CloseUp handlers
        /// that a custom manager and menu receive.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucViewSession));
            this.flpSession = new System.Windows.Forms.FlowLayoutPanel();
            this.hplTemp = new DevExpressHyperLinkEdit(this.components);
            this.bmForMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.pmDefault = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.lcMainContianer = new DevExpress.XtraLayout.LayoutControl();
            this.hplViewAll = new DevExpressHyperLinkEdit(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciViewAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pccViewAll = new DevExpressPopupContainerControl(this.components);
            this.grdCtlViewAll = new DevExpressGridControl();
            this.grdViewViewAll = new DevExpressGridView();
            this.gclName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.devExpressGridView2 = new DevExpressGridView();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay = new System.Windows.Forms.Panel();
            this.flpSession.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hplTemp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmForMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMainContianer)).BeginInit();
            this.lcMainContianer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hplViewAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccViewAll)).BeginInit();
            this.pccViewAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCtlViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressGridView2)).BeginInit();
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpSession
            // 
            this.flpSession.Controls.Add(this.hplTemp);
            resources.ApplyResources(this.flpSession, "flpSession");
            this.flpSession.Name = "flpSession";
            this.flpSession.TabStop = true;
            // 
            // hplTemp
            // 
            resources.ApplyResources(this.hplTemp, "hplTemp");
            this.hplTemp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hplTemp.MenuManager = this.bmForMenu;
            this.hplTemp.Name = "hplTemp";
            this.bmForMenu.SetPopupContextMenu(this.hplTemp, this.pmDefault);
            this.hplTemp.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hplTemp.Properties.Appearance.BackColor")));
            this.hplTemp.Properties.Appearance.Options.UseBackColor = true;
            this.hplTemp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hplTemp.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hplTemp.UnderLineForeColor = System.Drawing.Color.Empty;
            // 
            // bmForMenu
            // 
            this.bmForMenu.DockingEnabled = false;
            this.bmForMenu.Form = this;
            this.bmForMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnClose});
            this.bmForMenu.MaxItemId = 1;
            this.bmForMenu.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.EditorBarManagerForMenu_QueryShowPopupMenu);
            // 
            // pmDefault
            // 
            this.pmDefault.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClose)});
            this.pmDefault.Manager = this.bmForMenu;
            this.pmDefault.Name = "pmDefault";
            this.pmDefault.CloseUp += new System.EventHandler(this.EditorPopupManu_CloseUp);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.StyleController = this.lcMainContianer;
            this.lblCaption.Click += new System.EventHandler(this.lblCaption_Click);
            // 
            // lcMainContianer
            // 
            this.lcMainContianer.AllowCustomizationMenu = false;
            resources.ApplyResources(this.lcMainContianer, "lcMainContianer");
            this.lcMainContianer.Controls.Add(this.lblCaption);
            this.lcMainContianer.Controls.Add(this.hplViewAll);
            this.lcMainContianer.Controls.Add(this.flpSession);
            this.lcMainContianer.Name = "lcMainContianer";
            this.lcMainContianer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(453, 346, 250, 350);
            this.lcMainContianer.OptionsFocus.AllowFocusControlOnActivatedTabPage = true;
            this.lcMainContianer.OptionsFocus.AllowFocusControlOnLabelClick = true;
            this.lcMainContianer.OptionsFocus.EnableAutoTabOrder = false;
            this.lcMainContianer.Root = this.layoutControlGroup1;
            // 
            // hplViewAll
            // 
            this.hplViewAll.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.hplViewAll, "hplViewAll");
            this.hplViewAll.Name = "hplViewAll";
            this.hplViewAll.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hplViewAll.Properties.Appearance.BackColor")));
            this.hplViewAll.Properties.Appearance.Options.UseBackColor = true;
            this.hplViewAll.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hplViewAll.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hplViewAll.StyleController = this.lcMainContianer;
            this.hplViewAll.UnderLineForeColor = System.Drawing.Color.Empty;
            this.hplViewAll.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hplViewAll_OpenLink);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.lciViewAll,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(553, 25);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.flpSession;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(85, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(415, 25);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // lciViewAll
            // 
            this.lciViewAll.Control = this.hplViewAll;
            this.lciViewAll.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            resources.ApplyResources(this.lciViewAll, "lciViewAll");
            this.lciViewAll.Location = new System.Drawing.Point(500, 0);
            this.lciViewAll.Name = "lciViewAll";
            this.lciViewAll.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 3, 0, 3);
            this.lciViewAll.Size = new System.Drawing.Size(53, 25);
            this.lciViewAll.TextSize = new System.Drawing.Size(0, 0);
            this.lciViewAll.TextToControlDistance = 0;
            this.lciViewAll.TextVisible = false;
            this.lciViewAll.TrimClientAreaToControl = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblCaption;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(85, 25);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // pccViewAll
            // 
            this.pccViewAll.Controls.Add(this.grdCtlViewAll);
            resources.ApplyResources(this.pccViewAll, "pccViewAll");
            this.pccViewAll.Name = "pccViewAll";
            this.pccViewAll.SizeGripPosition = PopupContainerFormSizeGripPosition.Left;
            // 
            // grdCtlViewAll
            // 
            resources.ApplyResources(this.grdCtlViewAll, "grdCtlViewAll");
            this.grdCtlViewAll.MainView = this.grdViewViewAll;
            this.grdCtlViewAll.Name = "grdCtlViewAll";
            this.grdCtlViewAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewViewAll,
            this.devExpressGridView2});
            // 
            // grdViewViewAll
            // 
            this.grdViewViewAll.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewViewAll.Appearance.Empty.BackColor")));
            this.grdViewViewAll.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewViewAll.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewViewAll.Appearance.HideSelectionRow.BackColor")));
            this.grdViewViewAll.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewViewAll.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewViewAll.Appearance.Row.BackColor")));
            this.grdViewViewAll.Appearance.Row.Options.UseBackColor = true;
            this.grdViewViewAll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewViewAll.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gclName});
            this.grdViewViewAll.GridControl = this.grdCtlViewAll;
            this.grdViewViewAll.Name = "grdViewViewAll";
            this.grdViewViewAll.OptionsBehavior.Editable = false;
            this.grdViewViewAll.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewViewAll.OptionsView.ColumnAutoWidth = true;
            this.grdViewViewAll.OptionsView.ShowColumnHeaders = false;
            this.grdViewViewAll.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewViewAll.OptionsView.ShowIndicator = false;
            this.grdViewViewAll.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewViewAll.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.grdViewViewAll_RowClick);
            this.grdViewViewAll.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.grdViewViewAll_CustomRowFilter);
            this.grdViewViewAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdViewViewAll_KeyUp);
            this.grdViewViewAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdViewViewAll_MouseDown);
            this.grdViewViewAll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdViewViewAll_MouseMove);
            // 
            // gclName
            // 
            resources.ApplyResources(this.gclName, "gclName");
            this.gclName.FieldName = "Name";
            this.gclName.Name = "gclName";
            // 
            // devExpressGridView2
            // 
            this.devExpressGridView2.GridControl = this.grdCtlViewAll;
            this.devExpressGridView2.Name = "devExpressGridView2";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 10000;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // pnlFixW2008x64HyperLinkLabelCannotDisplay
            // 
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.Controls.Add(this.lcMainContianer);
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.Controls.Add(this.pccViewAll);
            resources.ApplyResources(this.pnlFixW2008x64HyperLinkLabelCannotDisplay, "pnlFixW2008x64HyperLinkLabelCannotDisplay");
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.Name = "pnlFixW2008x64HyperLinkLabelCannotDisplay";
            // 
            // ucViewSession
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFixW2008x64HyperLinkLabelCannotDisplay);
            this.Name = "ucViewSession";
            this.flpSession.ResumeLayout(false);
            this.flpSession.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hplTemp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmForMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMainContianer)).EndInit();
            this.lcMainContianer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hplViewAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccViewAll)).EndInit();
            this.pccViewAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCtlViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressGridView2)).EndInit();
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Scales the default size, fills the layout control, and seeds the item color, font and
        /// row count to match their DefaultValue attributes. It also hooks flow-panel add and
        /// remove so ItemCountChanged fires.
        /// </summary>
        private void Init()
        {
            Size = DPI.Scale(DefaultSize, QAutoScaleFactor);
            lcMainContianer.Dock = DockStyle.Fill;
            
            FItemForeColor = Color.Blue;
            FItemFont = lblCaption.Font;
            FDisplayRowCount = 1;

            grdCtlViewAll.BackColor = Color.White;

            flpSession.ControlAdded += flpSession_ControlAdded;
            flpSession.ControlRemoved += flpSession_ControlRemoved;
        }
        /// <summary>
        /// Hides the view-all link only when every list entry is in FVisibleItems. For example,
        /// with 5 items of which 3 fit, 3 != 5, so the link is shown. Outside design mode it reads
        /// FDataSouce.Count, so it expects a bound list.
        /// </summary>
        private void CheckAndSetViewAllButton()
        {
            if (DesignMode)
                return;
            
            if (FVisibleItems.Count == FDataSouce.Count)
            {
                lciViewAll.Visibility = LayoutVisibility.Never;
                return;
            }
            
            lciViewAll.Visibility = LayoutVisibility.Always;
        }
        /// <summary>
        /// Returns the panel's vertical margin, plus the first child's height and vertical margin
        /// each multiplied by the row count, plus a scaled 2 when bordered. For example, with
        /// margin 6, an item 20 high with margin 6, and 2 rows: 6 + 40 + 12 = 58, or 60 with a
        /// border. With no children, a scaled 24 stands in for one row. Only the first child is
        /// measured.
        /// </summary>
        private Int32 CalculateRowHeight()
        {
            Int32 LTerm = 0;

            LTerm = flpSession.Margin.Vertical;

            if (flpSession.Controls.Count > 0)
            {
                LTerm += flpSession.Controls[0].Height * FDisplayRowCount;
                LTerm += flpSession.Controls[0].Margin.Vertical * FDisplayRowCount;
            }
            else
            {
                LTerm += DPI.Scale(24, QAutoScaleFactor, BoundsScale.Height);
            }
             
            if (BorderStyle != BorderStyles.NoBorder)
            {
                LTerm += DPI.Scale(2, QAutoScaleFactor, BoundsScale.Height);
            }
            return LTerm;
        }
        /// <summary>
        /// Marked Obsolete with error set to true, so any call to it fails to compile. Names are
        /// refreshed through ucViewSession_PropertyChanged and Editor_Paint instead.
        /// </summary>
        [Obsolete("Kim. This is a old design for update the editor display text. Now we will use the custom display to handle it.", true)]
        private void UpdateItemName(Int32 aSourceIndex, String aItemName)
        {
            InnerEdit LEdit = GetEditBySourceIndex(aSourceIndex);

            if (LEdit != null)
            {
                LEdit.EditValue = aItemName;

                TCommon.ManualAutosize(LEdit.InnerLable);

                LEdit.Width = LEdit.InnerLable.Width;

                return;
            }
            throw new Exception(rcCommon.UpdateItemNameException);
        }
        /// <summary>
        /// Returns the manager matching GetPopupMenu, so SetPopupContextMenu is always called on
        /// the manager that owns the menu.
        /// </summary>
        private BarManager GetMenuManager()
        {
            if (IsUseDefaultMenu)
            {
                return bmForMenu;
            }

            return FEditorMenuManager;
        }
        private PopupMenu GetPopupMenu()
        {
            if (IsUseDefaultMenu)
            {
                return pmDefault;
            }

            return FEditorPopupMenu;
        }
        /// <summary>
        /// True unless both a custom manager and a custom menu are set; assigning only one of them
        /// keeps the default close menu.
        /// </summary>
        private Boolean IsUseDefaultMenu
        {
            get
            {
                Boolean LIsUserDefault = true;

                if (FEditorMenuManager != null && FEditorPopupMenu != null)
                {
                    LIsUserDefault = false;
                }
                return LIsUserDefault;
            }
        }
        protected void DoItemClicked(ISessionItem aItem)
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, new RecentItemClickedEventArgs(aItem));
            }

        }
        protected void DoItemCountChanged(Int32 aCount)
        {
            if (ItemCountChanged != null)
            {
                ItemCountChanged(this, new ItemCountChangedEventArgs(aCount));
            }
        }
        protected void DoItemClose(ISessionItem aItem)
        {
            if (ItemClickClose != null)
            {
                ItemClickClose(this, new RecentItemClickedEventArgs(aItem));
            }
        }
        /// <summary>
        /// Once the handle exists, any requested height is replaced by CalculateRowHeight, so
        /// callers cannot size the height directly. Location and width pass through unchanged.
        /// Before handle creation, the designer's height is kept.
        /// </summary>
        protected override void SetBoundsCore(Int32 x, Int32 y, Int32 width, Int32 height, BoundsSpecified specified)
        {
            Int32 LHeight = height;
            if (IsHandleCreated)
                LHeight = CalculateRowHeight();

            base.SetBoundsCore(x, y, width, LHeight, specified);
        }
        /// <summary>
        /// Does not call the base scaling. It resets the maximum item width and the popup size to
        /// DPI-scaled logical values (120 and 170x120), which overwrites any earlier ItemMaxWidth.
        /// </summary>
        protected override void CustomScaleControl(SizeF aFactor, BoundsSpecified aSpecified)
        {
            FItemMaxWidth = DPI.Scale(120, QAutoScaleFactor, BoundsScale.Width);
            pccViewAll.Size = DPI.Scale(new Size(170, 120), QAutoScaleFactor);
        }
        #endregion

        #region IUseCustomFont Members
        /// <summary>
        /// Starts from the rounded-up height of one space in the new font. Each editor gets the
        /// font, and its label is pinned to the largest height seen so far. The panel height is
        /// then set to that maximum, the control height is recomputed, and statuses are refreshed
        /// because fewer or more items may now fit. The type argument is not consulted.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            FItemFont = font;
            Int32 maxHeight = (int) Math.Ceiling((double) TCommon.MeasureString(" ", font).Height);

            foreach (Control item in flpSession.Controls)
            {
                var editor = item as InnerEdit;
                if(editor == null)
                    continue;

                editor.Font = font;
                maxHeight = Math.Max(maxHeight, editor.Height);
                editor.ForceInnerHeight(maxHeight);
            }

            flpSession.Height = maxHeight;
            Height = CalculateRowHeight();

            RefreshAllItemsStatus();
        }
        #endregion
        #region Event handlers - private

        /// <summary>
        /// Re-runs the grid filter only if the hidden set changed since the last opening. It then
        /// focuses the first row and shows the popup at the link's bottom-right corner. Handled
        /// stops the hyperlink's default open action.
        /// </summary>
        private void hplViewAll_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (FIsVisibleItemsListChanged)
            {
                grdViewViewAll.RefreshData();
                FIsVisibleItemsListChanged = false;
            }

            grdViewViewAll.MoveFirst();
            pccViewAll.Show(new Point(hplViewAll.Right, hplViewAll.Bottom));
            e.Handled = true;
        }

        /// <summary>
        /// A row is shown only when its item has no visible editor, so the popup lists exactly the
        /// overflowed items. ContainsValue scans the whole map for each row.
        /// </summary>
        private void grdViewViewAll_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (FVisibleItems.ContainsValue(FDataSouce[e.ListSourceRow] as ISessionItem))
            {
                e.Visible = false;
            }
            else
            {
                e.Visible = true;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Only a left click acts: the popup closes before ItemClicked is raised with the clicked
        /// row's item.
        /// </summary>
        private void grdViewViewAll_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pccViewAll.ClosePopupByOwnerEdit();

                e.Handled = true;
                DoItemClicked(grdViewViewAll.GetRow(e.RowHandle) as ISessionItem);
            }
        }

        /// <summary>
        /// Marks right-clicks on rows as handled so the grid does not process them itself.
        /// </summary>
        private void grdViewViewAll_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo Info = grdViewViewAll.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right && Info.InRow)
            {
                DXMouseEventArgs args= DXMouseEventArgs.GetMouseArgs(e);
                if (args != null)
                    args.Handled = true;
            }
        }

        /// <summary>
        /// Focus follows the pointer, so a Space press in grdViewViewAll_KeyUp acts on the row
        /// under the mouse.
        /// </summary>
        private void grdViewViewAll_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo Info = grdViewViewAll.CalcHitInfo(new Point(e.X,e.Y));
            if (Info.InRowCell)
            {
                grdViewViewAll.FocusedRowHandle = Info.RowHandle;
            }
        }
        /// <summary>
        /// Height is recomputed when the first editor arrives, because CalculateRowHeight measures
        /// the first child. ItemCountChanged fires on every addition, so GenerateAllEditor raises
        /// it once per item.
        /// </summary>
        private void flpSession_ControlAdded(object sender, ControlEventArgs e)
        {
            if (flpSession.Controls.Count == 1)
            {
                Height = CalculateRowHeight();
            }

            DoItemCountChanged(flpSession.Controls.Count);
        }
        private void flpSession_ControlRemoved(object sender, ControlEventArgs e)
        {
            DoItemCountChanged(flpSession.Controls.Count);
        }
        /// <summary>
        /// Raises ItemClickClose for the right-clicked item and leaves the list untouched; removing
        /// the item is up to the handler.
        /// </summary>
        private void btnClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoItemClose(PopupingManuItem);
        }
        /// <summary>
        /// The tooltip source may be the editor itself or its inner label. In either case the
        /// tooltip shows the editor's full ActualDisplayText.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            InnerEdit LEdit = null;

            
            if (e.SelectedControl is InnerEdit)
            {
                LEdit = ((InnerEdit) e.SelectedControl);
            }

            else if (e.SelectedControl is LabelControl)
            {
                LabelControl LTempLbl = ((LabelControl)e.SelectedControl);

                if (LTempLbl.Parent is InnerEdit)
                {
                    LEdit = ((InnerEdit) LTempLbl.Parent);
                }

                
            }

            if (LEdit != null)
            {
                e.ToolTip = LEdit.ActualDisplayText;
            }
        }
        #endregion

        #region Event handlers - FDataSouce
        /// <summary>
        /// ItemAdded creates an editor and moves it to the same child index as the list entry,
        /// keeping both orders equal. ItemDeleted uses e.NewIndex to find the editor at that
        /// position. Reset disposes every editor and rebuilds. Other change types are not handled
        /// here; name changes arrive through PropertyChanged and Editor_Paint.
        /// </summary>
        private void FDataSouce_ListChanged(object sender, ListChangedEventArgs e)
        {
            Control LEditControl = null;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                {
                    ((ISessionItem)FDataSouce[e.NewIndex]).PropertyChanged += ucViewSession_PropertyChanged;
                    LEditControl = GenerateEditor((ISessionItem)FDataSouce[e.NewIndex], e.NewIndex);
                    flpSession.Controls.Add(LEditControl);
                    flpSession.Controls.SetChildIndex(LEditControl, e.NewIndex);
                    LEditControl.TabIndex = e.NewIndex;
                    CheckAndSetViewAllButton();
                    RefreshItemStatus(LEditControl as InnerEdit);
                }
                    break;
                case ListChangedType.ItemDeleted:
                {
                    // The handle is dropped before removal, so the view-all check just after sees
                    // the reduced map. The removed editor is taken out of the panel but not
                    // disposed here.
                    FVisibleItems.Remove( flpSession.Controls[e.NewIndex].Handle);
                    flpSession.Controls.RemoveAt(e.NewIndex);
                    CheckAndSetViewAllButton();
                }
                    break;
                case ListChangedType.Reset:
                    TCommon.DisposeChildControls(flpSession);
                    FVisibleItems.Clear();
                    FIsVisibleItemsListChanged = true;
                    GenerateAllEditor();
                    break;
            }
        }
        /// <summary>
        /// Finds the editor by the item's list index, which matches child order. Text and width
        /// change only when the name differs. Senders not in the list (IndexOf returns -1) are
        /// ignored.
        /// </summary>
        public void ucViewSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Int32 LSourceIndex = FDataSouce.IndexOf(sender as ISessionItem);

            if (LSourceIndex >= 0)
            {

                InnerEdit LEdit = (InnerEdit) flpSession.Controls[LSourceIndex];

                if (LEdit.EditValue.ToString() != (sender as ISessionItem).ItemName)
                {
                    LEdit.EditValue = (sender as ISessionItem).ItemName;

                    TCommon.ManualAutosize(LEdit.InnerLable);

                    LEdit.Width = LEdit.InnerLable.Width;
                }
            }
        }
        #endregion

        #region Private method
        /// <summary>
        /// Disposes existing editors, then adds one per list entry with layout suspended, so
        /// positions are computed once. Statuses are refreshed only after PerformLayout, because
        /// RefreshItemStatus compares editor positions. Tab indices start at 1, since each is the
        /// child count after adding.
        /// </summary>
        private void GenerateAllEditor()
        {
            TCommon.DisposeChildControls(flpSession);

            //關掉Layout效果
            flpSession.SuspendLayout();

            for (Int32 i = 0; FDataSouce != null && i < FDataSouce.Count; i++)
            {
                Control LEdit = GenerateEditor(FDataSouce[i] as ISessionItem, i);
                flpSession.Controls.Add(LEdit);
                LEdit.TabIndex = flpSession.Controls.Count;
            }

            //開啓Layout效果
            flpSession.ResumeLayout(false);
            flpSession.PerformLayout();

            RefreshAllItemsStatus();
        }
        /// <summary>
        /// Builds a transparent, borderless editor using the custom font when available and capped
        /// at FItemMaxWidth. The shared tooltip controller is set on both the editor and its inner
        /// label. Location, link, key and paint handlers are hooked. The menu manager and context
        /// menu come from the same pair chosen by IsUseDefaultMenu.
        /// </summary>
        private InnerEdit GenerateEditor(ISessionItem aItem, Int32 aSourceIndex)
        {
            InnerEdit LEdit = new InnerEdit(aItem, aSourceIndex);

            //必須關掉,不然會DesignCode會抓size為0
            LEdit.AutoSize = false;
            LEdit.Properties.AllowFocused = true;
            LEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            LEdit.Properties.Appearance.BackColor = Color.Transparent;
            LEdit.Properties.Appearance.Options.UseBackColor = true;
            var customFont = CustomFontUtil.GetFont(CustomFontUserType.CUSTOM_FONT_FOR_SESSION_TAB, this);
            LEdit.Font = customFont ?? FItemFont;
            LEdit.ForeColor = FItemForeColor;
            LEdit.MaximumSize = new Size(FItemMaxWidth, 0);
            LEdit.ToolTipController = toolTipController1;
            LEdit.InnerLable.ToolTipController = toolTipController1;
            LEdit.TabStop = true;
            LEdit.LocationChanged += Editor_LocationChanged;
            LEdit.OpenLink += Editor_OpenLink;
            LEdit.KeyDown += Editor_KeyDown;
            LEdit.Paint += Editor_Paint;
            //如果不同時設置 MenuManager 跟 context 會導致 Link Popup Menu 無法運作
            LEdit.MenuManager = GetMenuManager();
            GetMenuManager().SetPopupContextMenu(LEdit, GetPopupMenu());

            return LEdit;
        }

        /// <summary>
        /// On every paint, the text is reloaded from the item's current name and the width is refit
        /// to the label, still capped by MaximumSize. Editors whose EditValue is null are left
        /// alone.
        /// </summary>
        private void Editor_Paint(object sender, PaintEventArgs e)
        {
            InnerEdit LEdit = sender as InnerEdit;

            if (LEdit.EditValue != null)
            {
                LEdit.EditValue = LEdit.Item.ItemName;

                TCommon.ManualAutosize(LEdit.InnerLable);

                LEdit.Width = LEdit.InnerLable.Width;
            }
        }

        /// <summary>
        /// The flow panel moves editors when they wrap or the panel resizes, so each move re-checks
        /// whether the editor still fits.
        /// </summary>
        private void Editor_LocationChanged(object sender, EventArgs e)
        {
            RefreshItemStatus(sender as InnerEdit);
        }
        
        private void Editor_OpenLink(object sender, OpenLinkEventArgs e)
        {
            InnerEdit LEdit = sender as InnerEdit;

            DoItemClicked(LEdit.Item);

            e.Handled = true;
        }
        /// <summary>
        /// Space on a focused editor raises ItemClicked just like a link click.
        /// </summary>
        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                InnerEdit LEdit = sender as InnerEdit;
                DoItemClicked(LEdit.Item);
            }
        }
        private void EditorPopupManu_CloseUp(object sender, EventArgs e)
        {
            FPopupingManuItem = null;
        }
        private void EditorBarManagerForMenu_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            // The right-click target may be the inner label, whose parent is the editor, or the
            // editor itself; any other control is ignored.
            if (e.Control.Parent != null)
            {
                if (e.Control.Parent is InnerEdit)
                {
                    InnerEdit LPopupEdit = (InnerEdit)e.Control.Parent;
                    FPopupingManuItem = LPopupEdit.Item;
                }
                else if (e.Control is InnerEdit)
                {
                    InnerEdit LPopupEdit = (InnerEdit)e.Control;
                    FPopupingManuItem = LPopupEdit.Item;
                }
            }
        }
        /// <summary>
        /// Sets every editor's width to the maximum, not just the cap, with layout suspended so the
        /// panel reflows once.
        /// </summary>
        private void RefreshAllItemsMaxWidth()
        {
            flpSession.SuspendLayout();

            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    Control LEdit = item;
                    LEdit.MaximumSize = new Size(FItemMaxWidth, 0);
                    LEdit.Width = FItemMaxWidth;
                }
            }

            flpSession.ResumeLayout(false);
            flpSession.PerformLayout();
        }
        private void RefreshAllItemsForeColor()
        {
            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    ((Control)item).ForeColor = FItemForeColor;
                }
            }
        }
        private void RefreshAllItemsFont()
        {
            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    ((Control)item).Font = FItemFont;
                }
            }
        }
        /// <summary>
        /// Re-checks each editor's fit; called after a layout, row-count or font change.
        /// </summary>
        private void RefreshAllItemsStatus()
        {
            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    RefreshItemStatus((InnerEdit)item);
                }
            }
        }
        /// <summary>
        /// Needed when the menu choice changes, because editors keep whatever manager and menu they
        /// were given in GenerateEditor.
        /// </summary>
        private void RefreshAllItemsPopupmenu()
        {
            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    InnerEdit LEdit = (InnerEdit)item;

                    //如果不同時設置 MenuManager 跟 context 會導致 Link Popup Menu 無法運作
                    LEdit.MenuManager = GetMenuManager();
                    GetMenuManager().SetPopupContextMenu(LEdit, GetPopupMenu());

                }
            }
        }

        /// <summary>
        /// An editor whose Bottom exceeds flpSession.Bottom is disabled and dropped from the map;
        /// otherwise it is enabled and added. For example, a panel bottom of 30 and an editor
        /// bottom of 50 means the editor is hidden, so it shows up in the popup. The flag is set
        /// only when the map actually changes.
        /// </summary>
        private void RefreshItemStatus(InnerEdit sourceEdit)
        {
            if (sourceEdit.Bottom > flpSession.Bottom)
            {
                sourceEdit.Enabled = false;

                if (FVisibleItems.ContainsKey(sourceEdit.Handle))
                {
                    FVisibleItems.Remove(sourceEdit.Handle);
                    FIsVisibleItemsListChanged = true;
                }
            }
            else
            {
                sourceEdit.Enabled = true;

                if (!FVisibleItems.ContainsKey(sourceEdit.Handle))
                {
                    //以Key-Item模式將Edit加入清單避免添加重複項目
                    FVisibleItems[sourceEdit.Handle] = sourceEdit.Item;
                    FIsVisibleItemsListChanged = true;
                }
            }
            CheckAndSetViewAllButton();
        }
        /// <summary>
        /// Linear search on the index stored at creation. That index is not updated when items are
        /// inserted or deleted later.
        /// </summary>
        private InnerEdit GetEditBySourceIndex(Int32 aSourceIndex)
        {
            foreach (Control item in flpSession.Controls)
            {
                if (item is InnerEdit)
                {
                    InnerEdit LEdit = (InnerEdit)item;
                    if (LEdit.ItemSourceIndex == aSourceIndex)
                    {
                        return LEdit;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// At design time, replaces the children with one sample editor so the control previews
        /// with content.
        /// </summary>
        private void CreateSampleData()
        {
            if (DesignMode)
            {
                TCommon.DisposeChildControls(flpSession);
                
                Control LEdit = GenerateEditor(new SampleItem("Sample Item"), 0);
                flpSession.Controls.Add(LEdit);
                flpSession.Controls.SetChildIndex(LEdit, 0);

                CheckAndSetViewAllButton();
            }
        }
        
        /// <summary>
        /// Gets Popup's ILookUpEditLayout object.
        /// </summary>
        [Browsable(false)]
        public ILookUpEditLayout PopupEditLayout
        {
            get { return pccViewAll.EditLayout; }
        }

        #endregion

        #region Protected classs
        /// <summary>
        /// Hyperlink editor that carries its item and the list index it was created for. The
        /// constructor sizes it to its label's text, and ToolTipOnlyWhenTextEllipsis limits the
        /// item-name tooltip to truncated items.
        /// </summary>
        protected class InnerEdit : DevExpressHyperLinkEdit
        {
            private ISessionItem FItem;
            public ISessionItem Item
            {
                get
                {
                    return FItem;
                }
                set
                {
                    FItem = value;
                }
            }
            public Int32 ItemSourceIndex
            {
                get
                {
                    return FItemSourceIndex;
                }
                set
                {
                    FItemSourceIndex = value;
                }

            }
            private Int32 FItemSourceIndex = -1;
            public InnerEdit(ISessionItem aItem, Int32 aIteSourceIndex)
            {
                FItem = aItem;
                FItemSourceIndex = aIteSourceIndex;
                EditValue = aItem.ItemName;

                TCommon.ManualAutosize(InnerLable);

                Width = InnerLable.Width;

                //工具提示對於控制項的大小是採用 bounds ，也就是控制的完整長和寬，所以必須指派 Label ，而直接指派給控制項來包含 label 無法運作
                ToolTip = Item.ItemName;
                ToolTipOnlyWhenTextEllipsis = true;
            }

            /// <summary>
            /// Pins the inner label to the top with the given height; UseCustomFont uses this to
            /// align items to the tallest height seen so far.
            /// </summary>
            public void ForceInnerHeight(int h)
            {
                this.InnerLable.Top = 0;
                this.InnerLable.Height = h;
            }
        }
        #endregion

        /// <summary>
        /// Space in the popup closes it and raises ItemClicked for the focused row, which
        /// grdViewViewAll_MouseMove keeps under the pointer.
        /// </summary>
        private void grdViewViewAll_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                pccViewAll.ClosePopupByOwnerEdit();

                DoItemClicked(grdViewViewAll.GetRow(grdViewViewAll.FocusedRowHandle) as ISessionItem);
            }
        }
        
        private void lblCaption_Click(object sender, EventArgs e)
        {

        }

        #region Private class
        /// <summary>
        /// Minimal ISessionItem used only for the design-time preview. Its setter raises
        /// PropertyChanged directly when the name changes.
        /// </summary>
        private class SampleItem : ISessionItem
        {
            public String ItemName
            {
                get
                {
                    return FName;
                }
                set
                {
                    if (FName != value)
                    {
                        FName = value;
                        PropertyChanged(this, new PropertyChangedEventArgs("ItemName"));
                    }
                }
            }
            private String FName = String.Empty;

            public SampleItem(){}
            public SampleItem(String aName)
            {
                FName = aName;
            }

            #region ISessionItem 成員

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
        }
        #endregion
    }
}
