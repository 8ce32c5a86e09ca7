/*
 * Implements a header bar that shows a strip of module tabs next to a search box and three
 * buttons. Pages are identified by their Tag, which holds the module object passed to the
 * protected generic helpers; each lookup scans TabPages and matches with Tag.Equals, while the
 * public helpers work by position. The constructor picks one of two search UIs from
 * TCommon.DatabaseType. TDatabaseType.Oracle gets a grouped drop-down menu; every other type gets
 * a single editor whose engine is chosen from a popup and looked up in FEngineDict by the name
 * held in FSelectEngineName. Searches go to the host through OnDoSearch, except the web entry of
 * the grouped menu, which starts the browser itself. The bar's height is recomputed from DPI and
 * font size on every SizeChanged and after a custom font is applied.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace ZenmeMex.Common.TabComponent
{
    /// <summary>
    /// Subclasses add their module pages through the protected generic helpers and override the
    /// three empty button handlers. Outside code can still remove, hide, show and fetch pages by
    /// position.
    /// </summary>
    public class ucCommonTabControl : BaseXtraUserControl {
        #region Public Event
        /// <summary>
        /// The control builds the text, engine name and URL, and the handler decides what to do
        /// with them. For the single-engine editor, nothing happens at all if no handler is
        /// attached.
        /// </summary>
        public delegate void DoSearchEventHandler(object sender, DoSearchEventArgs e);
        public delegate void SearchEngineChangedEventHandler(object sender, SearchEngineChangedEventArgs e);
        /// <summary>
        /// Unlike the other two delegates, this one returns a value. The Load handler reads the
        /// returned string as the name of the engine to preselect.
        /// </summary>
        public delegate string SearchEngineLoadedEventHandler(object sender, SearchEngineChangedEventArgs e);

        #region DoSearchEventArgs
        /// <summary>
        /// Read-only once built: all three values are set in the constructor and exposed only
        /// through getters.
        /// </summary>
        public class DoSearchEventArgs : System.EventArgs
        {
            private string FSearchContent;
            private string FSearchEngName;
            private string FSearchEngUrl;

            /// <summary>
            /// Values are stored as passed, so a getter returns null if null was given.
            /// </summary>
            public DoSearchEventArgs(string aContent, string aSearchEngName, string aSearchEngUrl)
            {
                FSearchContent = aContent;
                FSearchEngName = aSearchEngName;
                FSearchEngUrl = aSearchEngUrl;
            }

            /// <summary>
            /// 搜尋Content
            /// </summary>
            public string SearchContent
            {
                get { return FSearchContent; }
            }

            /// <summary>
            /// 搜尋引擎名稱 
            /// (必須在ZenmeMex.Common.Business.CTSDefinitions定義中)
            /// </summary>
            public string SearchEngineName
            {
                get { return FSearchEngName; }
            }

            /// <summary>
            /// 搜尋引擎URL - 
            /// (推薦引擎中的URL,必須在ZenmeMex.Common.BusinessCTSDefinitions定義中)
            /// (其他搜尋引擎則需要給設定URL)
            /// </summary>
            public string SearchEngineUrl
            {
                get { return FSearchEngUrl; }
            }
        }
        #endregion DoSearchEventArgs

        #region SearchEngineChangedEventArgs
        /// <summary>
        /// Used both for engine changes and at load time. At load the control sends C_ToadWorld as
        /// the suggested name.
        /// </summary>
        public class SearchEngineChangedEventArgs : System.EventArgs
        {
            private string FSearchEngineName = string.Empty;

            public SearchEngineChangedEventArgs(string SearchEngineName)
            {
                this.FSearchEngineName = SearchEngineName;
            }

            /// <summary>
            /// 搜尋引擎名稱
            /// </summary>
            public string SearchEngineName
            {
                get { return FSearchEngineName; }
                // A handler of OnSearchEngineLoaded may change this, but the Load handler ignores
                // it and uses only the delegate's return value.
                set { FSearchEngineName = value; }
            }
        }
        #endregion SearchEngineChangedEventArgs
        #endregion Public Event

        #region Private Constants
        /// <summary>
        /// These are positions in buttonEditSearch.Properties.Buttons. buttonEdit1_ButtonClick
        /// compares the pressed button's Index with them: 0 runs the search and 1 opens the engine
        /// menu.
        /// </summary>
        private const int C_SearchButton_ID = 0;
        private const int C_ShowPopUpButton_ID = 1;
        private const int C_LeftButton_ID = 2;
        /// <summary>
        /// btnEdtSearch2014 has a single button, so index 0 there opens the grouped menu instead of
        /// searching.
        /// </summary>
        private const int C_ShowPopUpButton2014_ID = 0;

        /// <summary>
        /// These names serve as keys in FEngineDict, as the values stored in FSelectEngineName and
        /// as the names sent in events. The designer sets each engine menu item's Tag to the same
        /// literal. If one of these strings changes without the matching Tag, that item falls
        /// through to the last branch of HandleMenuClick.
        /// </summary>
        public static string C_Google = "Google";
        public static string C_KnowledgeXpert = "Knowledge Xpert";
        public static string C_ToadWorld = "Toad World";
        public static string C_SQLOptimizer = "SQL Optimizer Community";
        public static string C_Help = "Help";

        /// <summary>
        /// These are indexes into imageCollection1. HandleMenuClick and InitPopUp use them to pair
        /// each engine with its icon.
        /// </summary>
        private const int C_GoogleImageIndex = 4;
        private const int C_ToadWorldImageIndex = 0;
        private const int C_SQLOptimizerImageIndex = 1;
        private const int C_HelpImageIndex = 3;
        private const int C_KnowledgeXpertImageIndex = 2;

        /// <summary>
        /// Maps engine name to search URL, or to a help file path for C_Help. It is filled by
        /// InitEngineDict and extended by AddSearchEngine, and FireDoOnSearch reads it with
        /// FSelectEngineName as the key.
        /// </summary>
        private Dictionary<string, string> FEngineDict;
        /// <summary>
        /// Prefix for the editor's placeholder text. It is read once from rcCommon when the type
        /// initialises.
        /// </summary>
        private static string C_Search = rcCommon.Search;

        /// <summary>
        /// These keywords sit at the end of the C_KnowledgeXpert and C_ToadWorld URLs and are
        /// replaced with the search text in FireDoSearch.
        /// </summary>
        private const string C_SearchKeyWordForKnowledgeXpert = "SEARCHKEYWOARDFORKNOWLEDGEXPERT";
        private const string C_SearchKeyWordForToadWorld = "SEARCHKEYWOARDFORTOADWORLD";
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// Empty until the Load handler or a menu click sets it. While it is empty, a search from
        /// the single-engine editor has no dictionary key.
        /// </summary>
        private string FSelectEngineName = "";
        /// <summary>
        /// Starts at 38, the unscaled base of formHeight. HandleFontSizeAndDPI overwrites it with
        /// the content height it last resized for.
        /// </summary>
        private int prevDockHeight = 38;

        private IContainer components = null;
        /// <summary>
        /// pnlTop, tabHeaderControl and pnlSearch are protected so subclasses can reach the bar's
        /// layout.
        /// </summary>
        protected PanelControl pnlTop;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        protected XtraTabControl tabHeaderControl;
        private XtraTabPage tabOptimizeSQL;
        private XtraTabPage xtraTabPage2;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private ContextMenuStrip PopUpSearch;
        private ToolStripMenuItem toolStripMenuItem_Google;
        private ToolStripMenuItem toolStripMenuItem_ToadWorld;
        private ToolStripMenuItem toolStripMenuItem_SQLOptimizerCommunity;
        private ToolStripMenuItem toolStripMenuItem_Help;
        private ToolStripMenuItem toolStripMenuItem_KnowledgeXpert;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        protected PanelControl pnlSearch;
        private PictureBox pictureBoxSearch;
        private ButtonEdit buttonEditSearch;
        private DevExpressSimpleButton btnHelp;
        private DevExpressSimpleButton btnConnection;
        private DevExpressSimpleButton btnOptions;
        private BaseTableLayoutPanel tlpBar;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private ButtonEdit btnEdtSearch2014;
        private ContextMenuStrip PopUpSearch2014;
        private ImageList imageList2014;
        #endregion Private Fields

        #region Public Event
        public event DoSearchEventHandler OnDoSearch;
        public event SearchEngineChangedEventHandler OnSearchEngineChanged;
        public event SearchEngineLoadedEventHandler OnSearchEngineLoaded;
        #endregion Public Event

        #region Constructor
        /// <summary>
        /// The order matters. InitializeComponent must create the editors and menus before
        /// InitSearch2014 and InitEngineDict change their visibility, and InitPopUp needs the
        /// designer's menu items and imageCollection1.
        /// </summary>
        public ucCommonTabControl()
        {
            InitializeComponent();
            // Runs before InitEngineDict, so the choice between the two search UIs depends only on
            // the database type.
            InitSearch2014();
            InitEngineDict();
            InitPopUp();

            // The resource name is built from the namespace of the Fonts type, so it follows that
            // type's namespace rather than a fixed string.
            var aResNamespace = typeof(ZenmeMex.Common.Fonts).Namespace; //避免dll名稱改變而失去
            //load custome font
            aResNamespace = aResNamespace + ".Resources";
            try
            {
                // The font is registered under the alias CalibriEmbedded, and the next two lines
                // fetch it by that alias at size 12, regular for headers and bold for the active
                // header.
                ZenmeMex.Common.Fonts.LoadFontResource(string.Format("{0}.CalibriEmbedded",aResNamespace), "CalibriEmbedded");
                this.tabHeaderControl.AppearancePage.Header.Font = Fonts.GetEmbeddedFont("CalibriEmbedded", 12, FontStyle.Regular);
                this.tabHeaderControl.AppearancePage.HeaderActive.Font = Fonts.GetEmbeddedFont("CalibriEmbedded", 12, FontStyle.Bold);
                // The designer's sample pages are dropped here. Every page added later through
                // AddPage carries a Tag, and the lookups by module rely on that Tag.
                this.tabHeaderControl.TabPages.Clear();
                // UseFont is switched on only after both fonts were assigned without an exception.
                this.tabHeaderControl.Appearance.Options.UseFont = true;
            }
            catch (Exception aE)
            {
                // If loading the embedded font fails, the tab header falls back to the fonts set
                // in the designer.
                this.tabHeaderControl.Appearance.Options.UseFont = false;
                // The designer pages are cleared on this path too, so the tab strip starts empty
                // whichever way the font load ends.
                this.tabHeaderControl.TabPages.Clear();
                DebugLog.TLogMessage.SendLog(Business.DebugLog.LogCategory.Error, String.Format("Load Font Resources fail - {0}", aE.ToString()));
            }

            // The handler is added here rather than in the designer, and Dispose removes it again.
            this.tabHeaderControl.SelectedPageChanged += new TabPageChangedEventHandler(tabHeaderControl_SelectedPageChanged);
            // This subscription is paired with CustomFontUtil.Unsubscribe in Dispose.
            CustomFontUtil.Subscribe(CustomFontUserType.窗体承载控件, this);// 载入客户字体
        }
        #endregion Constructor

        #region Public Property
        [DefaultValue(false), Category("Quest")]
        [Description("Gets or sets whether a focus frame is displayed around the selected page header.")]
        [Browsable(false)]
        protected bool ShowHeaderFocus
        {
            // Only DefaultBoolean.True counts as true; Default and False both read as false.
            get { return this.tabHeaderControl.ShowHeaderFocus == DevExpress.Utils.DefaultBoolean.True; }
            set
            {
                // The setter only ever writes True or False, never Default.
                if (value)
                {
                    this.tabHeaderControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
                }
                else
                {
                    this.tabHeaderControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
                }
            }
        }
        #endregion Public Property

        #region   public void ucCommonTabControl_Dispose()
        /// <summary>
        /// Releases the font subscription, the page-changed handler and the designer components
        /// before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribe runs outside the disposing check, so the control leaves CustomFontUtil
            // on both dispose paths.
            CustomFontUtil.Unsubscribe(this);// 移除客户字体
            if (disposing)
            {
                // A new delegate instance can be removed this way because delegates compare equal
                // when they share the target and the method.
                this.tabHeaderControl.SelectedPageChanged
                    -= new TabPageChangedEventHandler(tabHeaderControl_SelectedPageChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Uses three scaled base heights: the header panel height, the control's own height and
        /// the tab strip height. The panel grows only as much as the search panel needs, and it
        /// returns to the base heights once the content fits again.
        /// </summary>
        public void HandleFontSizeAndDPI()
        {
            // The three base heights (38, 36 and 28) are scaled by the same factor, so their
            // differences scale along with them.
            int formHeight = ZenmeMex.MessageBox.DPI.Scale(38, this.QAutoScaleFactor, ZenmeMex.MessageBox.BoundsScale.Height);
            // dockHeight is what the control itself is set to. It is 2 below formHeight at the
            // base values, so pnlTop slightly overhangs the control.
            int dockHeight = ZenmeMex.MessageBox.DPI.Scale(36, this.QAutoScaleFactor, ZenmeMex.MessageBox.BoundsScale.Height);
            // Used only to place the tab strip at the bottom of pnlTop.
            int tabControlHeight = ZenmeMex.MessageBox.DPI.Scale(28, this.QAutoScaleFactor, ZenmeMex.MessageBox.BoundsScale.Height);

            // 计算实际需要的高度 = tlpBar控制器Top + tlpBar.Height + tlpBar的Top 
            int curButtonHeight= this.tlpBar.Top + this.pnlSearch.Height + this.pnlSearch.Top + 3;
            // curButtonHeight is the bottom of pnlSearch measured inside pnlTop, plus a 3-pixel
            // margin. For example, suppose the scaled heights come out as 38, 36 and 28 and the
            // content needs 44. Then delta is 6, pnlTop becomes 44, the control becomes 42,
            // prevDockHeight becomes 44, and the tab strip's Top becomes 44 - 28 = 16.
            bool needResize = false;
            if (curButtonHeight > formHeight)
            {
                int delta = curButtonHeight - formHeight;
                // pnlTop and the control grow by the same delta, so the 2-pixel gap between
                // formHeight and dockHeight is kept.
                this.pnlTop.Height = formHeight + delta;
                // Setting Height raises SizeChanged, which calls this method again. That second
                // pass computes the same values, so it settles instead of growing further.
                this.Height = dockHeight + delta;
                needResize = true;
            }
            // 如果按钮的高度变小了， 恢复到默认高度
            else if (prevDockHeight > formHeight)
            {
                // Reached only when the content fits and an earlier pass had grown the bar,
                // because prevDockHeight is then above formHeight. After this reset prevDockHeight
                // holds a height no larger than formHeight, so later passes change nothing until
                // the content grows again.
                this.pnlTop.Height = formHeight;
                this.Height = dockHeight;
                needResize = true;
            }
            // When neither branch ran, pnlTop, the control and the tab strip position are left as
            // they are.
            if (needResize)
            {
                // This stores the needed content height, not the dock height. The shrink branch
                // compares it against formHeight.
                prevDockHeight = curButtonHeight;
                // tabControl 的高度也要設定, 不然在adjust DPI时, 会出现叠加.
                this.tabHeaderControl.Top = this.pnlTop.Height - tabControlHeight;
            }
        }
        /// <summary>
        /// Also runs when HandleFontSizeAndDPI itself changes Height, which is why that method has
        /// to reach a fixed point.
        /// </summary>
        private void ucCommonTabControl_SizeChanged(object sender, EventArgs e)
        {
            HandleFontSizeAndDPI();
        }
        /// <summary>
        /// The font argument is not used. The italic font comes from CustomFontUtil for this
        /// control, and when that returns null nothing is changed.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            Font f = CustomFontUtil.GetItalicFont(type, this);
            if (f != null)
            {
                // The height is read before the font is assigned, because the ratio must compare
                // the old font with the new one.
                var oriHeight = this.buttonEditSearch.Height;
                // The editor height follows the font change by the same ratio. For example, a
                // 20-pixel editor with a ratio of 1.25 becomes 25 pixels high.
                double ratio = CustomFontUtil.Scale(this.buttonEditSearch.Font, f);
                // The height is set before assigning the font. If the font were assigned first,
                // the ratio would compare the new font with itself.
                this.buttonEditSearch.Height = (int)(oriHeight * ratio);
                buttonEditSearch.Font = f;
                // The taller editor may no longer fit the bar, so the bar height is recomputed
                // after the font is applied.
                HandleFontSizeAndDPI();
            }
        }

        /// <summary>
        /// 清除所有頁
        /// </summary>
        public void ClearPages()
        {
            // Removes the pages and their Tags, so AddPage afterwards creates fresh pages even for
            // modules seen before.
            tabHeaderControl.TabPages.Clear();
        }

        /// <summary>
        /// 取消選取中的頁
        /// </summary>
        public void CancelSelectedPage()
        {
            // Pages stay in place; only the selection is removed, so SelectedPage returns null
            // afterwards.
            this.tabHeaderControl.SelectedTabPage = null;
        }

        #region Protected Method
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // The tab strip's width follows the button bar's X position minus 10, so the tabs end
            // 10 pixels before the bar whatever the control's width.
            this.SuspendLayout();
            // 2018-04-08 修正伸縮視窗時 tab panel 左右跳動問題 
            this.tabHeaderControl.Size = new Size(this.tlpBar.Location.X - 10, this.tabHeaderControl.Size.Height);
            this.ResumeLayout();
        }

        /// <summary>
        /// 增加頁
        /// (aTabText是顯示在頁上的文字, aModule則會傳入命令處理類別)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aTabText"></param>
        /// <param name="aModule"></param>
        protected void AddPage<T>(string aTabText, T aModule)
        {
            // Pages are matched through Tag.Equals, so every page must carry a non-null Tag.
            // Adding a module that is already present does nothing, and the existing page keeps
            // its old text.
            bool lExists = false;
            // T is unconstrained, so value-type modules are boxed and Equals compares values. For
            // example, AddPage("A", 5) followed by AddPage("B", 5) leaves one page titled "A".
            foreach (XtraTabPage lPage in tabHeaderControl.TabPages)
                if (lPage.Tag.Equals(aModule))
                {
                    lExists = true;
                    break;
                }
            if (!lExists)
            {
                // New pages are appended, so the index-based helpers see them after all existing
                // pages.
                XtraTabPage lXtraTabPage = new XtraTabPage();
                lXtraTabPage.Text = aTabText;
                lXtraTabPage.Tag = aModule;
                tabHeaderControl.TabPages.Add(lXtraTabPage);
            }

        }

        /// <summary>
        /// 增加頁( with Hints)
        /// (aTabText是顯示在頁上的文字, aModuleHints則會滑鼠移動到TAB上顯示文字 aModule則會傳入命令處理類別)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aTabText"></param>
        /// <param name="aModuleHints"></param>
        /// <param name="aModule"></param>
        protected void AddPage<T>(string aTabText, string aModuleHints, T aModule)
        {
            // This uses the same duplicate rule as the other AddPage: a module already present is
            // skipped, and its tooltip is not updated.
            bool lExists = false;
            // The tooltip is shown through the tab control's ToolTipController, which the designer
            // sets to the default controller.
            foreach (XtraTabPage lPage in tabHeaderControl.TabPages)
                if (lPage.Tag.Equals(aModule))
                {
                    lExists = true;
                    break;
                }
            if (!lExists)
            {
                XtraTabPage lXtraTabPage = new XtraTabPage();
                lXtraTabPage.Text = aTabText;
                lXtraTabPage.Tag = aModule;
                lXtraTabPage.Tooltip = aModuleHints;

                tabHeaderControl.TabPages.Add(lXtraTabPage);

            }

        }

        /// <summary>
        /// 移除頁
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aModule"></param>
        protected void RemovePage<T>(T aModule)
        {

            // The loop stops right after Remove. Going on would move the enumerator over a
            // collection that has just changed.
            foreach (XtraTabPage lPage in tabHeaderControl.TabPages)
                if (lPage.Tag.Equals(aModule))
                {
                    // Only the first page whose Tag matches is removed; if none matches, nothing
                    // changes.
                    tabHeaderControl.TabPages.Remove(lPage);
                    break;
                }
        }
        #endregion Protected Method

        #region Public Method
        /// <summary>
        /// 移除頁
        /// </summary>
        /// <param name="aIndex"></param>
        public void RemovePage(int aIndex)
        {
            // An out-of-range index is ignored silently, with no exception.
            if (((aIndex > (tabHeaderControl.TabPages.Count - 1))
               || (aIndex < 0)))
                return;

            // Later pages shift down by one. For example, removing index 1 of three pages moves
            // the former index 2 to index 1.
            tabHeaderControl.TabPages.RemoveAt(aIndex);


        }

        #region HidePage
        /// <summary>
        /// 隱藏頁
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aModule"></param>
        protected void HidePage<T>(T aModule)
        {

            // Hiding keeps the page in TabPages, so indexes do not shift and GetPage still finds
            // it.
            for (int i = 0; i < tabHeaderControl.TabPages.Count; i++)

                if (tabHeaderControl.TabPages[i].Tag.Equals(aModule))
                {
                    tabHeaderControl.TabPages[i].PageVisible = false;
                    break;
                }
        }
        /// <summary>
        /// The index counts hidden pages as well as visible ones.
        /// </summary>
        public void HidePage(int aIndex)
        {
            // An out-of-range index is ignored silently.
            if (((aIndex > (tabHeaderControl.TabPages.Count - 1))
                || (aIndex < 0)))
                return;
            tabHeaderControl.TabPages[aIndex].PageVisible = false;

        }

        #endregion HidePage

        #region ShowPage
        /// <summary>
        /// 顯示頁
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aModule"></param>
        protected void ShowPage<T>(T aModule)
        {

            // Showing a page also selects it, which raises SelectedPageChanged and so
            // TabPageChanged.
            for (int i = 0; i < tabHeaderControl.TabPages.Count; i++)
                if (tabHeaderControl.TabPages[i].Tag.Equals(aModule))
                {
                    // Only the first matching page is shown; with no match neither visibility nor
                    // selection changes.
                    tabHeaderControl.TabPages[i].PageVisible = true;
                    tabHeaderControl.SelectedTabPage = tabHeaderControl.TabPages[i];
                    break;
                }


        }
        /// <summary>
        /// Index-based counterpart of the generic ShowPage; it too selects the page after making it
        /// visible.
        /// </summary>
        public void ShowPage(int aIndex)
        {

            // An out-of-range index is ignored; otherwise the page is made visible and selected.
            if (((aIndex > (tabHeaderControl.TabPages.Count - 1))
               || (aIndex < 0)))
                return;
            tabHeaderControl.TabPages[aIndex].PageVisible = true;
            tabHeaderControl.SelectedTabPage = tabHeaderControl.TabPages[aIndex];


        }
        #endregion ShowPage

        #region GetPage
        /// <summary>
        /// 提取頁
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aModule"></param>
        /// <returns></returns>
        protected XtraTabPage GetPage<T>(T aModule)
        {
            // Returns null when no page's Tag equals aModule.
            XtraTabPage lXtraPage = null;

            // The first page whose Tag matches wins, in TabPages order.
            for (int i = 0; i < tabHeaderControl.TabPages.Count; i++)

                if (tabHeaderControl.TabPages[i].Tag.Equals(aModule))
                {
                    lXtraPage = tabHeaderControl.TabPages[i];
                    break;
                }

            return lXtraPage;

        }
        /// <summary>
        /// Callers can check the result for null instead of validating the index themselves.
        /// </summary>
        public XtraTabPage GetPage(int aIndex)
        {
            // Returns null for an out-of-range index instead of throwing.
            if (((aIndex > (tabHeaderControl.TabPages.Count - 1))
              || (aIndex < 0)))
                return null;
            return tabHeaderControl.TabPages[aIndex];
        }

        #endregion

        /// <summary>
        /// 取出當選種的Page
        /// </summary>
        public XtraTabPage SelectedPage
        {
            // Null when nothing is selected, for example after CancelSelectedPage or ClearPages.
            get { return tabHeaderControl.SelectedTabPage; }
        }

        #region SelectedPageIndex
        /// <summary>
        /// 取回目前所選的Page 't索引
        /// </summary>
        protected int SelectedPageIndex<T>(T aModule)
        {
            // Despite its name, this returns the index of the page whose Tag equals aModule, not
            // of the selected page. It returns -1 when there is no match.
            int lIndex = -1;

            // The index counts hidden pages, so the result can be passed directly to the
            // index-based helpers.
            for (int i = 0; i < tabHeaderControl.TabPages.Count; i++)

                if (tabHeaderControl.TabPages[i].Tag.Equals(aModule))
                {
                    lIndex = i;
                    break;
                }

            return lIndex;
        }
        #endregion SelectedPageIndex
        #endregion

        #region Private Method
        /// <summary>
        /// Each database type gets only its own set of engines; only the C_Google entry is always
        /// present. The search path looks up the selected name in this dictionary, so a menu item
        /// should stay visible only when its name has an entry here.
        /// </summary>
        private void InitEngineDict()
        {
            // A new dictionary is built on each call, so entries added by AddSearchEngine before a
            // second call would be lost. The constructor calls it once.
            FEngineDict = new Dictionary<string, string>();
            // URLs that contain {0} are left unformatted; the host receiving OnDoSearch fills in
            // the text.
            FEngineDict.Add(C_Google, "https://www.google.com/search?hl=en&source=hp&q={0}&btnG=Google+Search&rlz=1R2ADFA_enHK359&aq=f&aqi=g10&oq=)");

            // For the TDatabaseType values whose cases are empty, the dictionary holds only the
            // C_Google entry.
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    // This URL ends in a placeholder keyword instead of {0}. FireDoSearch swaps
                    // that keyword for the search text before raising the event.
                    FEngineDict.Add(C_ToadWorld, "https://www.community.example/ToadWorldSearch/Default.aspx?TwRel=True &RefName=TDM&Query=" + C_SearchKeyWordForToadWorld);
                    // This URL keeps {0}, so FireDoSearch passes it on unchanged and the host
                    // fills in the text.
                    FEngineDict.Add(C_SQLOptimizer, "https://203.0.113.10/search?q={0}&searchoption=sqloptimizeroracle&site=sqloptimizeroracle&client=sqloptimizeroracle&proxystylesheet=sqloptimizeroracle&output=xml_no_dtd&filter=0&x=22&y=21");
                    FEngineDict.Add(C_KnowledgeXpert, "https://www.community.example/KnowledgeXpertSearch/Default.aspx?TwRel=True &RefName=TDM&Query=" + C_SearchKeyWordForKnowledgeXpert);
                    // For C_Help the value is a local help file path, not a web URL.
                    FEngineDict.Add(C_Help, TCommon.GetHelpLocation() + "QSOO_Help.chm");
                    break;

                case TDatabaseType.SQL_Server:
                    FEngineDict.Add(C_ToadWorld, "https://www.community.example/ToadWorldSearch/Default.aspx?TwRel=True &RefName=TDM&Query=" + C_SearchKeyWordForToadWorld);
                    // Item visibility is changed only in the SQL_Server and DB2ZOS cases; the
                    // Oracle case leaves every designer item as the designer set it.
                    this.toolStripMenuItem_KnowledgeXpert.Visible = false;
                    this.toolStripMenuItem_Help.Visible= true;
                    FEngineDict.Add(C_SQLOptimizer, "https://203.0.113.10/search?q={0}&searchoption=sqloptimizersqlserver&site=sqloptimizersqlserver&client=sqloptimizersqlserver&proxystylesheet=sqloptimizersqlserver&output=xml_no_dtd&filter=0&x=22&y=21");
                    this.toolStripMenuItem_SQLOptimizerCommunity.Visible = true;
                    FEngineDict.Add(C_Help, TCommon.GetHelpLocation() + "QSOSS_Help.chm");
                    break;
                // DB2ZOS gets no C_SQLOptimizer entry, and its menu item is hidden to match.
                case TDatabaseType.DB2ZOS:
                    FEngineDict.Add(C_ToadWorld, "https://www.community.example/ToadWorldSearch/Default.aspx?TwRel=True &RefName=TDM&Query=" + C_SearchKeyWordForToadWorld);
                    this.toolStripMenuItem_KnowledgeXpert.Visible = false;
                    this.toolStripMenuItem_SQLOptimizerCommunity.Visible = false;
                    FEngineDict.Add(C_Help, TCommon.GetHelpLocation() + "QSODB2ZOS_Help.chm");
                    break;
                case TDatabaseType.None:
                    break;
                case TDatabaseType.Sybase:
                    break;
                case TDatabaseType.MySQL:
                    break;
                case TDatabaseType.Common:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets each item's icon; AddSearchEngine items added later get no icon here.
        /// </summary>
        private void InitPopUp()
        {
            // The Items positions follow the designer's AddRange order (ToadWorld,
            // SQLOptimizerCommunity, KnowledgeXpert, Help, Google). The image constants use a
            // different order, so each item is paired with its image by name.
            this.PopUpSearch.Items[2].Image = imageCollection1.Images[C_KnowledgeXpertImageIndex];
            this.PopUpSearch.Items[4].Image = imageCollection1.Images[C_GoogleImageIndex];
            this.PopUpSearch.Items[0].Image = imageCollection1.Images[C_ToadWorldImageIndex];
            this.PopUpSearch.Items[1].Image = imageCollection1.Images[C_SQLOptimizerImageIndex];
            this.PopUpSearch.Items[3].Image = imageCollection1.Images[C_HelpImageIndex];
            // Gives the C_ToadWorld item the menu's highlight without clicking it; the selection
            // itself is made in the Load handler.
            this.PopUpSearch.Items[0].Select();
        }
        /// <summary>
        /// The designer wires the button's Click to this virtual method, so a subclass override
        /// runs on each click; the base does nothing.
        /// </summary>
        protected virtual void btnConnection_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnOptions_Click(object sender, EventArgs e)
        {
        }


        protected virtual void btnHelp_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// The sender is the ButtonEdit itself, which the overload of FireDoOnSearch taking object
        /// needs in order to read the typed text.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Index == C_SearchButton_ID)
                FireDoOnSearch(sender, e);
            else if (e.Button.Index == C_ShowPopUpButton_ID)
                ShowPopUpMenu();
        }

        /// <summary>
        /// Raised from the tab control's SelectedPageChanged and once more from the Load handler.
        /// </summary>
        public event TabPageChangedEventHandler TabPageChanged; 

        /// <summary>
        /// Virtual, so a subclass override that does not call the base stops TabPageChanged from
        /// being raised.
        /// </summary>
        protected virtual void tabHeaderControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (TabPageChanged != null)
            {
                this.TabPageChanged(sender, e); 
            }
        }

        /// <summary>
        /// e.Page is null when the pointer leaves all headers, so the cursor goes back to the
        /// default.
        /// </summary>
        private void tabHeaderControl_HotTrackedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page != null)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }
        private void ucCommonTabControl_Load(object sender, EventArgs e)
        {
            // The previous page is null because there was no earlier selection.
            TabPageChangedEventArgs lChangeEventArgs = new TabPageChangedEventArgs(null, this.tabHeaderControl.SelectedTabPage); 
            // This raises the page-changed notification once at load time, with a null previous
            // page, so the host syncs to whichever page starts selected.
            tabHeaderControl_SelectedPageChanged(this.tabHeaderControl,lChangeEventArgs );

            // The placeholder and image are set first, so they are already in place if the load
            // handler returns a blank name.
            this.pictureBoxSearch.Image = imageCollection1.Images[C_ToadWorldImageIndex];
            this.buttonEditSearch.Properties.NullText = C_Search + rcCommon.ToadWorld;
            // The host may return a stored engine name. Any name not recognised below selects
            // C_ToadWorld, and a blank result keeps the default placeholder and selects
            // C_ToadWorld.
            if (OnSearchEngineLoaded != null)
            {
                SearchEngineChangedEventArgs _event_args = new SearchEngineChangedEventArgs(C_ToadWorld);
                // If several handlers are attached, the multicast call returns the last handler's
                // string.
                var engine_name = OnSearchEngineLoaded(this, _event_args);
                // On a blank name, FSelectEngineName is set directly: OnSearchEngineChanged is not
                // raised and the tooltips stay unset.
                if (!string.IsNullOrWhiteSpace(engine_name))
                {
                    if (engine_name == C_Google)
                        this.toolStripMenuItem_Google.PerformClick();
                    else if (engine_name == C_Help)
                        this.toolStripMenuItem_Help.PerformClick();
                    else if (engine_name == C_SQLOptimizer)
                        this.toolStripMenuItem_SQLOptimizerCommunity.PerformClick();
                    else if (engine_name == C_KnowledgeXpert)
                        this.toolStripMenuItem_KnowledgeXpert.PerformClick();
                    else
                        this.toolStripMenuItem_ToadWorld.PerformClick();
                }
                else
                    FSelectEngineName = C_ToadWorld;
            }
            else
            {
                // Clicking the item, rather than setting fields directly, runs the same path as a
                // user's choice and so also raises OnSearchEngineChanged.
                this.toolStripMenuItem_ToadWorld.PerformClick();
            }
        }

        /// <summary>
        /// Returns false and leaves the menu unchanged when the name is already registered. The
        /// name is stored in Tag because HandleMenuClick selects by Tag.
        /// </summary>
        public bool AddSearchEngine(string aEngineName, string aEnginUrl)
        {
            // Keys are compared with the dictionary's default comparer, so AddSearchEngine with
            // C_Google returns false because InitEngineDict always adds that key.
            if (FEngineDict.ContainsKey(aEngineName))
                return false;

            FEngineDict.Add(aEngineName, aEnginUrl);
            ToolStripMenuItem tsmiItem = new ToolStripMenuItem();
            tsmiItem.Text = aEngineName;
            tsmiItem.Tag = aEngineName;
            // The item goes straight to HandleMenuClick. Its Tag is not one of the built-in names,
            // so the last branch shows the C_ToadWorld icon and placeholder, but FSelectEngineName
            // takes the new name and the search uses its URL.
            tsmiItem.Click += new EventHandler(HandleMenuClick);
            PopUpSearch.Items.Add(tsmiItem);

            return true;
        }

        /// <summary>
        /// Turns a menu choice into the selected engine and updates the placeholder, icon and
        /// tooltips to match.
        /// </summary>
        private void HandleMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmiItem = sender as ToolStripMenuItem;
            if (tsmiItem == null)
                return;

            // Tag must be non-null on every item that reaches this method; the designer items and
            // AddSearchEngine both set it.
            string sName = tsmiItem.Tag.ToString();
            // The placeholder uses the item's display Text, while sName, the key used for
            // selection, comes from Tag; the two can differ.
            string sText = string.Format(rcCommon.HandleMenuSearch, tsmiItem.Text);
            this.buttonEditSearch.Properties.NullText = sText;
            Image img = null;
            string toolTip = string.Empty;
            if (sName == C_Google)
            {
                img = imageCollection1.Images[C_GoogleImageIndex];
                toolTip = sText;
                FSelectEngineName = C_Google;
            }
            else if (sName == C_KnowledgeXpert)
            {
                img = imageCollection1.Images[C_KnowledgeXpertImageIndex];
                toolTip = sText;
                FSelectEngineName = C_KnowledgeXpert;
            }
            else if (sName == C_ToadWorld)
            {
                img = imageCollection1.Images[C_ToadWorldImageIndex];
                toolTip = sText;
                FSelectEngineName = C_ToadWorld;
            }
            else if (sName == C_SQLOptimizer)
            {
                img = imageCollection1.Images[C_SQLOptimizerImageIndex];
                toolTip = sText;
                FSelectEngineName = C_SQLOptimizer;
            }
            else if (sName == C_Help)
            {
                img = imageCollection1.Images[C_HelpImageIndex];
                toolTip = sText;
                FSelectEngineName = C_Help;
            }
            else
            {
                // The placeholder names C_ToadWorld here, while the tooltip still names the
                // clicked item and FSelectEngineName holds its Tag.
                this.buttonEditSearch.Properties.NullText = string.Format(rcCommon.HandleMenuSearch, C_ToadWorld);
                img = imageCollection1.Images[C_ToadWorldImageIndex];
                toolTip = sText;
                FSelectEngineName = sName;
            }

            // The picture box's tooltip goes through the tooltip controller, and the editor's
            // through its own ToolTip property.
            this.pictureBoxSearch.Image = img;
            defaultToolTipController1.SetToolTip(this.pictureBoxSearch, toolTip);
            this.buttonEditSearch.ToolTip = toolTip;

            if (OnSearchEngineChanged != null)
            {
                // The event carries the item's Tag, even for names that fell to the fallback
                // branch.
                SearchEngineChangedEventArgs _event_args = new SearchEngineChangedEventArgs(sName);
                // Raised after the selection has been stored, so a handler that reads state
                // through the control sees the new engine.
                OnSearchEngineChanged(this, _event_args);

            }
        }

        /// <summary>
        /// Protected, so subclasses can raise a search with any name and URL. The text is inserted
        /// as typed: for example, content "index" with C_ToadWorld replaces the trailing keyword so
        /// the URL ends in Query=index.
        /// </summary>
        protected void FireDoSearch(string aContent, string aEngineName, string aEngineUrl)
        {
            if (OnDoSearch != null)
            {
                // Only these two engines use a placeholder keyword; every other URL is passed on
                // unchanged, still holding {0}.
                if(aEngineName==C_KnowledgeXpert)
                    aEngineUrl = aEngineUrl.Replace(C_SearchKeyWordForKnowledgeXpert, aContent);
                else if(aEngineName == C_ToadWorld)
                    aEngineUrl = aEngineUrl.Replace(C_SearchKeyWordForToadWorld, aContent);

                DoSearchEventArgs eventArgs =
                    new DoSearchEventArgs(aContent, aEngineName, aEngineUrl);
                OnDoSearch(this, eventArgs);

            }
        }

        /// <summary>
        /// Used only by the single-engine editor; the grouped menu builds its own arguments in
        /// FireDoSearch2014.
        /// </summary>
        private void FireDoOnSearch(string aContent)
        {
            // FSelectEngineName must be a key of FEngineDict, otherwise the dictionary lookup
            // throws.
            FireDoSearch(aContent, FSelectEngineName, FEngineDict[FSelectEngineName]);
        }


        
        /// <summary>
        /// The text is passed untrimmed; only the blank check looks at whitespace.
        /// </summary>
        private void FireDoOnSearch(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            if (edit == null)
                return;

            // Blank or whitespace-only text never raises a search.
            if (!string.IsNullOrWhiteSpace(edit.Text))
                FireDoOnSearch(edit.Text);

        }

        /// <summary>
        /// Opens the engine popup below the single-engine editor; it is reached from the editor's
        /// button at index C_ShowPopUpButton_ID.
        /// </summary>
        private void ShowPopUpMenu()
        {
            Point pt = new Point();
            pt.X = this.buttonEditSearch.Left;
            pt.Y = this.buttonEditSearch.Bottom;


            // Point pt is in the editor's own coordinates, so the menu opens just below the
            // editor.
            this.PopUpSearch.Show(this.buttonEditSearch.PointToScreen(pt));
            this.PopUpSearch.Visible = true;
        }

        /// <summary>
        /// The five item handlers all forward to HandleMenuClick, which identifies the engine from
        /// the sender's Tag, not from which handler ran.
        /// </summary>
        private void toolStripMenuItem_Google_Click(object sender, EventArgs e)
        {
            HandleMenuClick(sender, e);
        }

        private void toolStripMenuItem_SQLOptimizerCommunity_Click(object sender, EventArgs e)
        {
            HandleMenuClick(sender, e);
        }

        private void toolStripMenuItem_ToadWorld_Click(object sender, EventArgs e)
        {
            HandleMenuClick(sender, e);

        }

        private void toolStripMenuItem_Help_Click(object sender, EventArgs e)
        {
            HandleMenuClick(sender, e);

        }

        private void toolStripMenuItem_KnowledgeXpert_Click(object sender, EventArgs e)
        {
            HandleMenuClick(sender, e);
        }

        private void buttonEditSearch_EditValueChanged(object sender, EventArgs e)
        {
            // Whitespace-only input is reset to null, so the NullText placeholder shows again and
            // the search handler sees no text.
            string input = (this.buttonEditSearch.EditValue as string) ?? string.Empty;
            // Null rather than an empty string is stored, because the editor shows NullText only
            // when its value is empty.
            if (string.IsNullOrWhiteSpace(input))
            {
                this.buttonEditSearch.EditValue = null; 
            }
        }

        /// <summary>
        /// Shared by the Help, Connection and Options buttons; the colour is set on every paint, so
        /// it follows the hover state as it changes.
        /// </summary>
        private void btn_Paint(object sender, PaintEventArgs e)
        {
            DevExpressSimpleButton btn = sender as DevExpressSimpleButton;
            // Hot (hovered) buttons draw black text, and all other states draw white text.
            if (btn.GetButtonViewInfo().State.HasFlag(DevExpress.Utils.Drawing.ObjectState.Hot))
            {
                btn.ForeColor = Color.Black;
            }
            else
            {
                btn.ForeColor = Color.White;
            }
        }

        private void buttonEditSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData must be exactly Enter, so Shift+Enter or Ctrl+Enter do not search.
            if (e.KeyData == Keys.Enter)
            {
                // Enter presses Buttons[0], which is the button matched by C_SearchButton_ID.
                this.buttonEditSearch.PerformClick(this.buttonEditSearch.Properties.Buttons[0]); 
            }
        }
        #endregion Private Method

        #region Search 2014

        /// <summary>
        /// ToolStripItem Clicked
        /// </summary>
        private void Search2014ToolStripItem_Click(object sender, EventArgs e)
        {
            // Space labels are ToolStripLabel, so only ToolStripMenuItem senders reach this
            // handler through the Click wiring below.
            ToolStripMenuItem tsmiItem = sender as ToolStripMenuItem;
            // Every item built in InitSearch2014 carries its Search2014Item in Tag, including the
            // Space labels.
            this.FireDoSearch2014(tsmiItem.Tag as Search2014Item);
        }

        /// <summary>
        /// 初始化 搜尋清單 (2014版本 UI)
        /// </summary>
        private void InitSearch2014()
        {
            // Only C_Oracle... rather, only dtOracle uses the grouped 2014 menu; every other type
            // keeps the picture box and the single-engine editor.
            if (TCommon.DatabaseType != TDatabaseType.Oracle)
            {
                // For these types the grouped editor is hidden and its menu is never filled.
                this.pictureBoxSearch.Visible = true;
                this.buttonEditSearch.Visible = true;

                this.btnEdtSearch2014.Visible = false;
            }
            else
            {
                this.pictureBoxSearch.Visible = false;
                this.buttonEditSearch.Visible = false;

                this.btnEdtSearch2014.Visible = true;

                // The list holds items only for TDatabaseType.Oracle, which is the only branch
                // that calls it.
                var lstItem2014 = DefineSearch2014();
                double maxTextWidth = 0;

                // The menu width is taken from the widest measured label, so long labels are not
                // cut off.
                foreach (Search2014Item item in lstItem2014)
                {
                    // The width is measured from Display alone, with the menu's font.
                    item.TextWidth = TCommon.MeasureString(item.Display, this.PopUpSearch2014.Font).Width;
                    maxTextWidth = Math.Max(maxTextWidth, item.TextWidth);
                }

                // Removes anything the designer put in the menu before the generated items are
                // added.
                this.PopUpSearch2014.Items.Clear();
                this.PopUpSearch2014.ImageList = this.imageList2014;

                foreach (Search2014Item item in lstItem2014)
                {
                    ToolStripItem tItem;
                    if (item.Type != Search2014Type.Space)
                    {
                        ToolStripMenuItem tItemMenu = new ToolStripMenuItem();
                        string txt = string.Empty;
                        if (item.IsHeadingGroup)
                        {
                            txt = item.Display;

                            // Headings stand out from their child entries through colour and bold
                            // text.
                            tItemMenu.ForeColor = Color.FromArgb(0, 64, 128);
                            tItemMenu.Font = FontExtension.ToBold(tItemMenu.Font, false);
                        }
                        else
                        {
                            // Child entries are indented with six spaces so they sit under their
                            // bold heading.
                            txt = string.Empty.PadRight(6, Convert.ToChar(" ")) + item.Display;
                        }
                        // The leading spaces are part of Text, so Text no longer equals Display
                        // for child entries.
                        tItemMenu.Text = txt;
                        tItemMenu.ImageIndex = item.ImageIndex;

                        tItemMenu.Click += Search2014ToolStripItem_Click;
                        tItem = tItemMenu;
                    }
                    else
                    {
                        // Space entries are non-clickable labels that act as gaps between groups.
                        tItem = new ToolStripLabel() { Text = Convert.ToChar(" ").ToString() };
                    }

                    // Tag is set on every item, including Space labels, because
                    // btnEdtSearch2014_KeyDown reads Tag from all items.
                    tItem.Tag = item;
                    this.PopUpSearch2014.Items.Add(tItem);
                }

                // Ceiling rounds a fractional width up, so 151.2 becomes 152 and the widest text
                // still fits.
                this.PopUpSearch2014.Width = (int)Math.Ceiling(maxTextWidth);
                // The chained assignment gives the button's tooltip and the placeholder the same
                // formatted string.
                this.btnEdtSearch2014.Properties.Buttons[0].ToolTip = this.btnEdtSearch2014.Properties.NullText = string.Format(rcCommon.HandleMenuSearch, rcCommon.Search_ToadWorld);
            }
        }

        /// <summary>
        /// 定義 搜尋清單 (2014版本 UI)
        /// </summary>
        private static List<Search2014Item> DefineSearch2014()
        {
            // For any database type other than dtOracle this returns an empty list.
            List<Search2014Item> lstItems = new List<Search2014Item>();
            // Builds nine entries in display order: the help heading with two children, a spacer,
            // the C_ToadWorld heading with two children, another spacer, and the web heading.
            if (TCommon.DatabaseType == TDatabaseType.Oracle)
            {
                // Help Documentation
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_HelpDocumentation, Type = Search2014Type.Help, ImageIndex = 0, IsHeadingGroup = true });
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_KnowledgeBase, Type = Search2014Type.Help_KB });
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_Help, Type = Search2014Type.Help_Help });
                lstItems.Add(new Search2014Item() { Type = Search2014Type.Space });

                // Toad World
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_ToadWorld, Type = Search2014Type.ToadWorld, ImageIndex = 1, IsHeadingGroup = true });
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_Forums, Type = Search2014Type.ToadWorld_Category, Argument = "forum" });
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_Blogs, Type = Search2014Type.ToadWorld_Category, Argument = "blog" });
                lstItems.Add(new Search2014Item() { Type = Search2014Type.Space });

                // Search Web
                lstItems.Add(new Search2014Item() { Display = rcCommon.Search_SearchWeb, Type = Search2014Type.Web, ImageIndex = 2, IsHeadingGroup = true });
            }
            return lstItems;
        }

        /// <summary>
        /// FireDoOnSearch (2014版本 UI)
        /// </summary>
        private void FireDoSearch2014(Search2014Item item)
        {
            // variable
            string C_Search_Help = string.Empty;
            // These locals stay empty or zero unless the database type matches below; the grouped
            // menu exists only for that type.
            string C_Search_KB = string.Empty;
            int C_Search_KB_Group = 0;
            string C_Search_Web = string.Empty;

            // variable (for Database Type)
            if (TCommon.DatabaseType == TDatabaseType.Oracle)
            {
                // Help uses the local help file and Help_KB uses the knowledge-base URL; both come
                // from the same branch.
                C_Search_Help = TCommon.GetHelpLocation() + "QSOO_Help.chm";
                C_Search_Web = @"https://support.vendor.example/sql-optimizer-for-oracle/kb?k={0}";
                C_Search_KB = @"https://www.community.example/search/default.aspx?q={0}";
                // Appended as a query part. The forum entry's URL becomes C_Search_KB followed by
                // &group=11&category=forum.
                C_Search_KB_Group = 11; // SqlOracle KB ID = 11
            }

            // Keyword
            string aKeyword = this.btnEdtSearch2014.Text;

            // Search combine
            string aSearchEngine = string.Empty;
            // Stays empty for any type with no case below, which is then sent to the host as an
            // empty URL.
            string aSearchUrl = string.Empty;

            // Web search opens the default browser directly, with the keyword URL-escaped, and
            // raises no OnDoSearch.
            if (item.Type == Search2014Type.Web)
            {
                // Uri.EscapeDataString turns a space in the keyword into %20, so a multi-word
                // search stays in one query value.
                Process.Start(string.Format(@"https://www.google.com/search?hl=en&q={0}", Uri.EscapeDataString(aKeyword ?? string.Empty)));
            }
            else
            {
                // Web is handled above, so this switch only assigns engine, URL and keyword for
                // the remaining types.
                switch (item.Type)
                {
                    // Help_Help keeps the typed keyword; only the heading clears it.
                    case Search2014Type.Help:
                    case Search2014Type.Help_Help:
                        aSearchEngine = C_Help;
                        aSearchUrl = C_Search_Help;
                        // Choosing the Help heading itself clears the keyword, so help opens
                        // without a search term.
                        if (item.Type == Search2014Type.Help)
                            aKeyword = string.Empty;
                        break;
                    // Help_KB sets a URL but no engine name, so the host receives an empty
                    // SearchEngineName.
                    case Search2014Type.Help_KB:
                        aSearchUrl = C_Search_Web;
                        break;
                    case Search2014Type.ToadWorld:
                    case Search2014Type.ToadWorld_Category:
                        aSearchEngine = C_ToadWorld;
                        // Only the forum entry adds the group and category query parts. The Blog
                        // entry and the ToadWorld heading (which has no Argument) leave the URL
                        // empty or set separately.
                        if (item.Argument == "forum")
                        {
                            // The heading has no Argument, so it never reaches this branch.
                            aSearchUrl = string.Concat(C_Search_KB, @"&group=", C_Search_KB_Group);
                            if (item.Type == Search2014Type.ToadWorld_Category)
                                aSearchUrl += @"&category=" + item.Argument;
                        }
                        else if (item.Argument == "blog")
                        {
                            // This URL keeps {0} for the host to fill in.
                            aSearchUrl = @"https://blog.community.example/hs-search-results?term={0}";
                        }
                        break;
                }
                // fire
                DoSearchEventArgs arg = new DoSearchEventArgs(aKeyword, aSearchEngine, aSearchUrl);
                // Raised for each non-web choice, including entries whose engine name or URL
                // stayed empty.
                OnDoSearch(this, arg);
            }
            // The menu is closed on every path, whether or not an event was raised.
            this.PopUpSearch2014.Close();
        }

        /// <summary>
        /// ButtonEditor KeyDown (2014版本 UI)
        /// </summary>
        private void btnEdtSearch2014_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike the single-engine editor, blank text is not filtered here, so Enter with an
            // empty box still raises a search.
            if (e.KeyData == Keys.Enter)
            {
                // Enter searches with the ToadWorld heading entry, the same as choosing that
                // heading from the menu.
                foreach (ToolStripItem tsmiItem in this.PopUpSearch2014.Items)
                {
                    // Every menu item carries its Search2014Item in Tag, so the scan finds the
                    // C_ToadWorld heading by its Type.
                    Search2014Item item = tsmiItem.Tag as Search2014Item;
                    if (item.Type == Search2014Type.ToadWorld)
                    {
                        this.FireDoSearch2014(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ButtonEditor Button Clicked (2014版本 UI)
        /// </summary>
        private void btnEdtSearch2014_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The editor has only the menu button; a search is started from the menu or with
            // Enter.
            if (e.Button.Index == C_ShowPopUpButton2014_ID)
                this.ShowPopUpMenu2014();
        }

        /// <summary>
        /// PopUp Menu (2014版本 UI)
        /// </summary>
        private void ShowPopUpMenu2014()
        {
            // Positions the menu at the editor's bottom-left corner.
            Point pt = new Point
            {
                X = this.btnEdtSearch2014.Left,
                Y = this.btnEdtSearch2014.Bottom
            };

            // The editor's Left and Bottom are in its parent's coordinates, so they are converted
            // through Parent.
            this.PopUpSearch2014.Show(this.btnEdtSearch2014.Parent.PointToScreen(pt));
            this.PopUpSearch2014.Visible = true;
        }

        /// <summary>
        /// ButtonEditor EditValueChanged (2014版本 UI)
        /// </summary>
        private void btnEdtSearch2014_EditValueChanged(object sender, EventArgs e)
        {
            // Whitespace-only input is reset to null, so the NullText placeholder shows again.
            string input = (this.btnEdtSearch2014.EditValue as string) ?? string.Empty;
            // Null is stored so the NullText set in InitSearch2014 shows again.
            if (string.IsNullOrWhiteSpace(input))
            {
                this.btnEdtSearch2014.EditValue = null;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer-built layout. pnlTop holds tlpBar and the tab control; tlpBar puts the search
        /// panel in column 0 and the Connection, Options and Help buttons in columns 1, 3 and 5,
        /// with labels in columns 2 and 4. Each engine item's Tag matches its name constant. The
        /// four sample tab pages are cleared again in the constructor. Load and SizeChanged are
        /// wired last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucCommonTabControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlTop = new PanelControl();
            this.tlpBar = new BaseTableLayoutPanel();
            this.btnHelp = new DevExpressSimpleButton();
            this.pnlSearch = new PanelControl();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel();
            this.pictureBoxSearch = new PictureBox();
            this.buttonEditSearch = new ButtonEdit();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController();
            this.PopUpSearch = new ContextMenuStrip();
            this.toolStripMenuItem_ToadWorld = new ToolStripMenuItem();
            this.toolStripMenuItem_SQLOptimizerCommunity = new ToolStripMenuItem();
            this.toolStripMenuItem_KnowledgeXpert = new ToolStripMenuItem();
            this.toolStripMenuItem_Help = new ToolStripMenuItem();
            this.toolStripMenuItem_Google = new ToolStripMenuItem();
            this.PopUpSearch2014 = new ContextMenuStrip();
            this.btnEdtSearch2014 = new ButtonEdit();
            this.labelControl1 = new LabelControl();
            this.btnConnection = new DevExpressSimpleButton();
            this.labelControl2 = new LabelControl();
            this.btnOptions = new DevExpressSimpleButton();
            this.tabHeaderControl = new XtraTabControl();
            this.tabOptimizeSQL = new XtraTabPage();
            this.xtraTabPage2 = new XtraTabPage();
            this.xtraTabPage3 = new XtraTabPage();
            this.xtraTabPage4 = new XtraTabPage();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
            this.imageList2014 = new ImageList();
            ((ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.tlpBar.SuspendLayout();
            ((ISupportInitialize)(this.pnlSearch)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.vsFlowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxSearch)).BeginInit();
            ((ISupportInitialize)(this.buttonEditSearch.Properties)).BeginInit();
            this.PopUpSearch.SuspendLayout();
            ((ISupportInitialize)(this.btnEdtSearch2014.Properties)).BeginInit();
            ((ISupportInitialize)(this.tabHeaderControl)).BeginInit();
            this.tabHeaderControl.SuspendLayout();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pnlTop, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlTop.AllowHtmlText"))));
            this.pnlTop.Appearance.BackColor = ((Color)(resources.GetObject("pnlTop.Appearance.BackColor")));
            this.pnlTop.Appearance.Options.UseBackColor = true;
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.tlpBar);
            this.pnlTop.Controls.Add(this.tabHeaderControl);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTop.Name = "pnlTop";
            // 
            // tlpBar
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tlpBar, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlpBar.AllowHtmlText"))));
            resources.ApplyResources(this.tlpBar, "tlpBar");
            this.tlpBar.Controls.Add(this.btnHelp, 5, 0);
            this.tlpBar.Controls.Add(this.pnlSearch, 0, 0);
            this.tlpBar.Controls.Add(this.labelControl1, 2, 0);
            this.tlpBar.Controls.Add(this.btnConnection, 1, 0);
            this.tlpBar.Controls.Add(this.labelControl2, 4, 0);
            this.tlpBar.Controls.Add(this.btnOptions, 3, 0);
            this.tlpBar.Name = "tlpBar";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Appearance.BackColor = ((Color)(resources.GetObject("btnHelp.Appearance.BackColor")));
            this.btnHelp.Appearance.BorderColor = ((Color)(resources.GetObject("btnHelp.Appearance.BorderColor")));
            this.btnHelp.Appearance.ForeColor = ((Color)(resources.GetObject("btnHelp.Appearance.ForeColor")));
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseBorderColor = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnHelp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Tag = "static";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            this.btnHelp.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // pnlSearch
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pnlSearch, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlSearch.AllowHtmlText"))));
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Appearance.BackColor = ((Color)(resources.GetObject("pnlSearch.Appearance.BackColor")));
            this.pnlSearch.Appearance.BorderColor = ((Color)(resources.GetObject("pnlSearch.Appearance.BorderColor")));
            this.pnlSearch.Appearance.Options.UseBackColor = true;
            this.pnlSearch.Appearance.Options.UseBorderColor = true;
            this.pnlSearch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlSearch.Controls.Add(this.vsFlowLayoutPanel1);
            this.pnlSearch.Name = "pnlSearch";
            // 
            // vsFlowLayoutPanel1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.vsFlowLayoutPanel1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("vsFlowLayoutPanel1.AllowHtmlText"))));
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.pictureBoxSearch);
            this.vsFlowLayoutPanel1.Controls.Add(this.buttonEditSearch);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnEdtSearch2014);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // pictureBoxSearch
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBoxSearch, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pictureBoxSearch.AllowHtmlText"))));
            resources.ApplyResources(this.pictureBoxSearch, "pictureBoxSearch");
            this.pictureBoxSearch.Name = "pictureBoxSearch";
            this.pictureBoxSearch.TabStop = false;
            // 
            // buttonEditSearch
            // 
            resources.ApplyResources(this.buttonEditSearch, "buttonEditSearch");
            this.buttonEditSearch.Name = "buttonEditSearch";
            this.buttonEditSearch.Properties.Appearance.BackColor = ((Color)(resources.GetObject("buttonEditSearch.Properties.Appearance.BackColor")));
            this.buttonEditSearch.Properties.Appearance.Font = ((Font)(resources.GetObject("buttonEditSearch.Properties.Appearance.Font")));
            this.buttonEditSearch.Properties.Appearance.ForeColor = ((Color)(resources.GetObject("buttonEditSearch.Properties.Appearance.ForeColor")));
            this.buttonEditSearch.Properties.Appearance.Options.UseBackColor = true;
            this.buttonEditSearch.Properties.Appearance.Options.UseFont = true;
            this.buttonEditSearch.Properties.Appearance.Options.UseForeColor = true;
            this.buttonEditSearch.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditSearch.Properties.AutoHeight")));
            this.buttonEditSearch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            serializableAppearanceObject1.Options.UseBackColor = true;
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            serializableAppearanceObject2.Options.UseBackColor = true;
            this.buttonEditSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditSearch.Properties.Buttons"))), resources.GetString("buttonEditSearch.Properties.Buttons1"), ((int)(resources.GetObject("buttonEditSearch.Properties.Buttons2"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons3"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons4"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditSearch.Properties.Buttons6"))), ((Image)(resources.GetObject("buttonEditSearch.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(Keys.Enter), serializableAppearanceObject1, resources.GetString("buttonEditSearch.Properties.Buttons8"), resources.GetObject("buttonEditSearch.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditSearch.Properties.Buttons10"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons11")))),
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditSearch.Properties.Buttons12"))), resources.GetString("buttonEditSearch.Properties.Buttons13"), ((int)(resources.GetObject("buttonEditSearch.Properties.Buttons14"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons15"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons16"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditSearch.Properties.Buttons18"))), ((Image)(resources.GetObject("buttonEditSearch.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut((Keys.Back | Keys.Space | Keys.Alt)), serializableAppearanceObject2, resources.GetString("buttonEditSearch.Properties.Buttons20"), resources.GetObject("buttonEditSearch.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditSearch.Properties.Buttons22"))), ((bool)(resources.GetObject("buttonEditSearch.Properties.Buttons23"))))});
            this.buttonEditSearch.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonEditSearch.Properties.NullText = resources.GetString("buttonEditSearch.Properties.NullText");
            this.buttonEditSearch.ToolTipController = this.defaultToolTipController1.DefaultController;
            this.buttonEditSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            this.buttonEditSearch.EditValueChanged += new EventHandler(this.buttonEditSearch_EditValueChanged);
            this.buttonEditSearch.KeyUp += new KeyEventHandler(this.buttonEditSearch_KeyUp);
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.AutoPopDelay = 7000;
            // 
            // PopUpSearch
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.PopUpSearch, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PopUpSearch.AllowHtmlText"))));
            this.PopUpSearch.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem_ToadWorld,
                this.toolStripMenuItem_SQLOptimizerCommunity,
                this.toolStripMenuItem_KnowledgeXpert,
                this.toolStripMenuItem_Help,
                this.toolStripMenuItem_Google});
            this.PopUpSearch.Name = "PopUpSearch";
            resources.ApplyResources(this.PopUpSearch, "PopUpSearch");
            // 
            // toolStripMenuItem_ToadWorld
            // 
            this.toolStripMenuItem_ToadWorld.Name = "toolStripMenuItem_ToadWorld";
            resources.ApplyResources(this.toolStripMenuItem_ToadWorld, "toolStripMenuItem_ToadWorld");
            this.toolStripMenuItem_ToadWorld.Tag = "Toad World";
            this.toolStripMenuItem_ToadWorld.Click += new EventHandler(this.toolStripMenuItem_ToadWorld_Click);
            // 
            // toolStripMenuItem_SQLOptimizerCommunity
            // 
            this.toolStripMenuItem_SQLOptimizerCommunity.Name = "toolStripMenuItem_SQLOptimizerCommunity";
            resources.ApplyResources(this.toolStripMenuItem_SQLOptimizerCommunity, "toolStripMenuItem_SQLOptimizerCommunity");
            this.toolStripMenuItem_SQLOptimizerCommunity.Tag = "SQL Optimizer Community";
            this.toolStripMenuItem_SQLOptimizerCommunity.Click += new EventHandler(this.toolStripMenuItem_SQLOptimizerCommunity_Click);
            // 
            // toolStripMenuItem_KnowledgeXpert
            // 
            this.toolStripMenuItem_KnowledgeXpert.Name = "toolStripMenuItem_KnowledgeXpert";
            resources.ApplyResources(this.toolStripMenuItem_KnowledgeXpert, "toolStripMenuItem_KnowledgeXpert");
            this.toolStripMenuItem_KnowledgeXpert.Tag = "Knowledge Xpert";
            this.toolStripMenuItem_KnowledgeXpert.Click += new EventHandler(this.toolStripMenuItem_KnowledgeXpert_Click);
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            resources.ApplyResources(this.toolStripMenuItem_Help, "toolStripMenuItem_Help");
            this.toolStripMenuItem_Help.Tag = "Help";
            this.toolStripMenuItem_Help.Click += new EventHandler(this.toolStripMenuItem_Help_Click);
            // 
            // toolStripMenuItem_Google
            // 
            this.toolStripMenuItem_Google.Name = "toolStripMenuItem_Google";
            resources.ApplyResources(this.toolStripMenuItem_Google, "toolStripMenuItem_Google");
            this.toolStripMenuItem_Google.Tag = "Google";
            this.toolStripMenuItem_Google.Click += new EventHandler(this.toolStripMenuItem_Google_Click);
            // 
            // PopUpSearch2014
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.PopUpSearch2014, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PopUpSearch2014.AllowHtmlText"))));
            this.PopUpSearch2014.BackColor = Color.White;
            this.PopUpSearch2014.Name = "PopUpSearch";
            resources.ApplyResources(this.PopUpSearch2014, "PopUpSearch2014");
            // 
            // btnEdtSearch2014
            // 
            resources.ApplyResources(this.btnEdtSearch2014, "btnEdtSearch2014");
            this.btnEdtSearch2014.Name = "btnEdtSearch2014";
            this.btnEdtSearch2014.Properties.Appearance.BackColor = ((Color)(resources.GetObject("btnEdtSearch2014.Properties.Appearance.BackColor")));
            this.btnEdtSearch2014.Properties.Appearance.Font = ((Font)(resources.GetObject("btnEdtSearch2014.Properties.Appearance.Font")));
            this.btnEdtSearch2014.Properties.Appearance.ForeColor = ((Color)(resources.GetObject("btnEdtSearch2014.Properties.Appearance.ForeColor")));
            this.btnEdtSearch2014.Properties.Appearance.Options.UseBackColor = true;
            this.btnEdtSearch2014.Properties.Appearance.Options.UseFont = true;
            this.btnEdtSearch2014.Properties.Appearance.Options.UseForeColor = true;
            this.btnEdtSearch2014.Properties.AutoHeight = ((bool)(resources.GetObject("btnEdtSearch2014.Properties.AutoHeight")));
            this.btnEdtSearch2014.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
            serializableAppearanceObject3.Options.UseBackColor = true;
            this.btnEdtSearch2014.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btnEdtSearch2014.Properties.Buttons"))), resources.GetString("btnEdtSearch2014.Properties.Buttons1"), ((int)(resources.GetObject("btnEdtSearch2014.Properties.Buttons2"))), ((bool)(resources.GetObject("btnEdtSearch2014.Properties.Buttons3"))), ((bool)(resources.GetObject("btnEdtSearch2014.Properties.Buttons4"))), ((bool)(resources.GetObject("btnEdtSearch2014.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("btnEdtSearch2014.Properties.Buttons6"))), ((Image)(resources.GetObject("btnEdtSearch2014.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut((Keys.Back | Keys.Space | Keys.Alt)), serializableAppearanceObject3, resources.GetString("btnEdtSearch2014.Properties.Buttons8"), resources.GetObject("btnEdtSearch2014.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btnEdtSearch2014.Properties.Buttons10"))), ((bool)(resources.GetObject("btnEdtSearch2014.Properties.Buttons11"))))});
            this.btnEdtSearch2014.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEdtSearch2014.Properties.NullText = resources.GetString("btnEdtSearch2014.Properties.NullText");
            this.btnEdtSearch2014.ToolTipController = this.defaultToolTipController1.DefaultController;
            this.btnEdtSearch2014.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEdtSearch2014_ButtonClick);
            this.btnEdtSearch2014.EditValueChanged += new EventHandler(this.btnEdtSearch2014_EditValueChanged);
            this.btnEdtSearch2014.KeyDown += new KeyEventHandler(this.btnEdtSearch2014_KeyDown);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.BorderColor = ((Color)(resources.GetObject("labelControl1.Appearance.BorderColor")));
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl1.Name = "labelControl1";
            // 
            // btnConnection
            // 
            resources.ApplyResources(this.btnConnection, "btnConnection");
            this.btnConnection.Appearance.BackColor = ((Color)(resources.GetObject("btnConnection.Appearance.BackColor")));
            this.btnConnection.Appearance.BorderColor = ((Color)(resources.GetObject("btnConnection.Appearance.BorderColor")));
            this.btnConnection.Appearance.ForeColor = ((Color)(resources.GetObject("btnConnection.Appearance.ForeColor")));
            this.btnConnection.Appearance.Options.UseBackColor = true;
            this.btnConnection.Appearance.Options.UseBorderColor = true;
            this.btnConnection.Appearance.Options.UseForeColor = true;
            this.btnConnection.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnConnection.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.Click += new EventHandler(this.btnConnection_Click);
            this.btnConnection.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.BorderColor = ((Color)(resources.GetObject("labelControl2.Appearance.BorderColor")));
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl2.Name = "labelControl2";
            // 
            // btnOptions
            // 
            resources.ApplyResources(this.btnOptions, "btnOptions");
            this.btnOptions.Appearance.BackColor = ((Color)(resources.GetObject("btnOptions.Appearance.BackColor")));
            this.btnOptions.Appearance.BorderColor = ((Color)(resources.GetObject("btnOptions.Appearance.BorderColor")));
            this.btnOptions.Appearance.ForeColor = ((Color)(resources.GetObject("btnOptions.Appearance.ForeColor")));
            this.btnOptions.Appearance.Options.UseBackColor = true;
            this.btnOptions.Appearance.Options.UseBorderColor = true;
            this.btnOptions.Appearance.Options.UseForeColor = true;
            this.btnOptions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnOptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Tag = "static";
            this.btnOptions.Click += new EventHandler(this.btnOptions_Click);
            this.btnOptions.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // tabHeaderControl
            // 
            this.tabHeaderControl.AppearancePage.Header.Font = ((Font)(resources.GetObject("tabHeaderControl.AppearancePage.Header.Font")));
            this.tabHeaderControl.AppearancePage.Header.ForeColor = ((Color)(resources.GetObject("tabHeaderControl.AppearancePage.Header.ForeColor")));
            this.tabHeaderControl.AppearancePage.Header.Options.UseFont = true;
            this.tabHeaderControl.AppearancePage.Header.Options.UseForeColor = true;
            this.tabHeaderControl.AppearancePage.HeaderActive.Font = ((Font)(resources.GetObject("tabHeaderControl.AppearancePage.HeaderActive.Font")));
            this.tabHeaderControl.AppearancePage.HeaderActive.ForeColor = ((Color)(resources.GetObject("tabHeaderControl.AppearancePage.HeaderActive.ForeColor")));
            this.tabHeaderControl.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabHeaderControl.AppearancePage.HeaderActive.Options.UseForeColor = true;
            resources.ApplyResources(this.tabHeaderControl, "tabHeaderControl");
            this.tabHeaderControl.LookAndFeel.SkinName = "SO_MainMenu";
            this.tabHeaderControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabHeaderControl.Name = "tabHeaderControl";
            this.tabHeaderControl.SelectedTabPage = this.tabOptimizeSQL;
            this.tabHeaderControl.TabPages.AddRange(new XtraTabPage[] {
                this.tabOptimizeSQL,
                this.xtraTabPage2,
                this.xtraTabPage3,
                this.xtraTabPage4});
            this.tabHeaderControl.ToolTipController = this.defaultToolTipController1.DefaultController;
            this.tabHeaderControl.HotTrackedPageChanged += new TabPageChangedEventHandler(this.tabHeaderControl_HotTrackedPageChanged);
            // 
            // tabOptimizeSQL
            // 
            resources.ApplyResources(this.tabOptimizeSQL, "tabOptimizeSQL");
            this.tabOptimizeSQL.Name = "tabOptimizeSQL";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Appearance.PageClient.ForeColor = ((Color)(resources.GetObject("xtraTabPage2.Appearance.PageClient.ForeColor")));
            this.xtraTabPage2.Appearance.PageClient.Options.UseForeColor = true;
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Name = "xtraTabPage4";
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(2, "qso_KnowledgeExpertOnline.png");
            // 
            // imageList2014
            // 
            this.imageList2014.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2014.ImageStream")));
            this.imageList2014.TransparentColor = Color.Transparent;
            this.imageList2014.Images.SetKeyName(0, "qso_ToadWorldSearch_Documentations.png");
            this.imageList2014.Images.SetKeyName(1, "qso_ToadWorldSearch_ToadWorld.png");
            this.imageList2014.Images.SetKeyName(2, "qso_ToadWorldSearch_SearchWeb.png");
            // 
            // ucCommonTabControl
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.Appearance.BackColor = ((Color)(resources.GetObject("ucCommonTabControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlTop);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ucCommonTabControl";
            this.Load += new EventHandler(this.ucCommonTabControl_Load);
            this.SizeChanged += new EventHandler(this.ucCommonTabControl_SizeChanged);
            ((ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tlpBar.ResumeLayout(false);
            this.tlpBar.PerformLayout();
            ((ISupportInitialize)(this.pnlSearch)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxSearch)).EndInit();
            ((ISupportInitialize)(this.buttonEditSearch.Properties)).EndInit();
            this.PopUpSearch.ResumeLayout(false);
            ((ISupportInitialize)(this.btnEdtSearch2014.Properties)).EndInit();
            ((ISupportInitialize)(this.tabHeaderControl)).EndInit();
            this.tabHeaderControl.ResumeLayout(false);
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
