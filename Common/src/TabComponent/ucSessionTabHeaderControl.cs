/*
 * Draws the header strip for a set of session tabs: a DevExpress tab control whose pages carry
 * only a caption and a Tag object, with command buttons on the left and a standalone toolbar on
 * the right. The last page of the tab control is the designer-made newTab placeholder, and every
 * real page is inserted just before it. Most lookups stop one short of the end so the placeholder
 * is never reported. Create, open, rename, close and delete requests are raised as events whose
 * CommonActionEventArgs handlers may fill in or cancel, and the control changes its own pages only
 * after those events return. Selection changes pass through SelectedPageChanging, which blocks
 * moves onto the placeholder, and SelectedPageChanged, which refreshes button states. Resizing
 * places the tab strip by hand between the left buttons and the right bar, using DPI-specific top
 * offsets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.TabComponent
{
	public class ucSessionTabHeaderControl : BaseXtraUserControl
	{
		/// <summary>
		/// Vertical offsets in pixels that ManualMoveTabHeaderLocationAndSize uses, through the two
		/// spacing helpers, to set the tab strip's Top.
		/// </summary>
		private const int C_SpaceLetHeaderTabCloseToTheHeaderLine = 1;
		private const int C_SpaceForHeaderLine = 2;

		#region Enum, Private Class, Event Handler, ...
		/// <summary>
		/// Caption and Tag of a page, copied into event arguments so handlers never receive the
		/// XtraTabPage itself.
		/// </summary>
		public class TabPageObject
		{
			#region Private Fields
			private string FTabName;
			private Object FTagObject;
			#endregion

			#region Constructor & Destructor
			public TabPageObject()
			{
				FTabName = "";
				FTagObject = null;
			}

			public TabPageObject(string aTabName, Object aTab0bject)
			{
				FTabName = aTabName;
				FTagObject = aTab0bject;
			}
			#endregion

			#region Properties
			public string TabName
			{
				get { return FTabName; }
				set { FTabName = value; }
			}

			public Object TagObject
			{
				get { return FTagObject; }
				set { FTagObject = value; }
			}
			#endregion
		}

		/// <summary>
		/// Argument passed to most events: handlers read or replace TabName and TagObject and set
		/// Cancel to stop the control's own follow-up step, such as adding or removing the page.
		/// </summary>
		public class CommonActionEventArgs : EventArgs
		{
			#region Private Fields
			private TabPageObject FSelectedTab;
			private bool FCancel;
			#endregion

			#region Constructor & Destructor
			/// <summary>
			/// The default constructor leaves TabName as an empty string and TagObject as null.
			/// btnOpen_Click adds a page with those values if the handler changes nothing.
			/// </summary>
			public CommonActionEventArgs()
			{
				FSelectedTab = new TabPageObject();
				FCancel = false;
			}

			public CommonActionEventArgs(string aTabName, Object aTagObject)
			{
				FSelectedTab = new TabPageObject(aTabName, aTagObject);
				FCancel = false;
			}

			public CommonActionEventArgs(string aTabName, Object aTagObject, bool aCancel)
			{
				FSelectedTab = new TabPageObject(aTabName, aTagObject);
				FCancel = aCancel;
			}
			#endregion

			#region Properties
			public string TabName
			{
				get { return FSelectedTab.TabName; }
				set { FSelectedTab.TabName = value; }
			}
			public Object TagObject
			{
				get { return FSelectedTab.TagObject; }
				set { FSelectedTab.TagObject = value; }
			}
			public bool Cancel
			{
				get { return FCancel; }
				set { FCancel = value; }
			}
			#endregion
		}

		/// <summary>
		/// Before/after snapshot for selection events. PreSelectedTab is an empty TabPageObject,
		/// not null, when there was no previous page.
		/// </summary>
		public class TabPageChangedEventArgs : EventArgs
		{
			#region Private Fields
			private TabPageObject FSelectedTab;
			private TabPageObject FPreSelectedTab;
			#endregion

			#region Properties
			public TabPageObject SelectedTab
			{
				get { return FSelectedTab; }
				set { FSelectedTab = value; }
			}

			public TabPageObject PreSelectedTab
			{
				get { return FPreSelectedTab; }
				set { FPreSelectedTab = value; }
			}
			#endregion
		}
		#endregion

		#region Events
		/// <summary>
		/// The create events follow one pattern: the first event may rename, tag or cancel, the
		/// page is added unless Cancel is set, and the After event fires whether or not the page
		/// was added.
		/// </summary>
		public event CreateTabEventHandler OnCreateTab;
		public delegate void CreateTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterCreateTabEventHandler OnAfterCreateTab;
		public delegate void AfterCreateTabEventHandler(object sender, CommonActionEventArgs e);

		public event CancelEventHandler OnBeforeCreateSessionPopup;
		public delegate void CancelEventHandler(object sender, System.ComponentModel.CancelEventArgs e);

		/// <summary>
		/// RemoveAllTab raises these three events in turn, all with the same list. Any entry left
		/// with Cancel set aborts the whole removal.
		/// </summary>
		public event BeforeRemoveAllTabEventHandler OnBeforeRemoveAllTab;
		public delegate void BeforeRemoveAllTabEventHandler(object sender, List<CommonActionEventArgs> e);

		public event RemoveAllTabEventHandler OnRemoveAllTab;
		public delegate void RemoveAllTabEventHandler(object sender, List<CommonActionEventArgs> e);

		public event AfterRemoveAllTabEventHandler OnAfterRemoveAllTab;
		public delegate void AfterRemoveAllTabEventHandler(object sender, List<CommonActionEventArgs> e);

		/// <summary>
		/// Remove and Delete both end in RemovePage. Their After events fire only when the first
		/// event did not cancel.
		/// </summary>
		public event RemoveTabEventHandler OnRemoveTab;
		public delegate void RemoveTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterRemoveTabEventHandler OnAfterRemoveTab;
		public delegate void AfterRemoveTabEventHandler(object sender, CommonActionEventArgs e);

		public event CreateRewriteTabEventHandler OnCreateRewriteTab;
		public delegate void CreateRewriteTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterCreateRewriteTabEventHandler OnAfterCreateRewriteTab;
		public delegate void AfterCreateRewriteTabEventHandler(object sender, CommonActionEventArgs e);

		public event CreateBaselineTabEventHandler OnCreateBaselineTab;
		public delegate void CreateBaselineTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterCreateBaselineTabEventHandler OnAfterCreateBaselineTab;
		public delegate void AfterCreateBaselineTabEventHandler(object sender, CommonActionEventArgs e);

		public event CreatePlanExplorerTabEventHandler OnCreatePlanExplorerTab;
		public delegate void CreatePlanExplorerTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterCreatePlanExplorerTabEventHandler OnAfterCreatePlanExplorerTab;
		public delegate void AfterCreatePlanExplorerTabEventHandler(object sender, CommonActionEventArgs e);

		public event SetCreateTabDefaultMode OnSetCreateTabDefaultMode;
		public delegate void SetCreateTabDefaultMode(object sender, CommonActionEventArgs e);

		public event DeleteTabEventHandler OnDeleteTab;
		public delegate void DeleteTabEventHandler(object sender, CommonActionEventArgs e);

		public event AfterDeleteTabEventHandler OnAfterDeleteTab;
		public delegate void AfterDeleteTabEventHandler(object sender, CommonActionEventArgs e);

		public event RenameTabEventHandler OnRenameTab;
		public delegate void RenameTabEventHandler(object sender, CommonActionEventArgs e);

		/// <summary>
		/// With a bool or string return type, only the return value of the last subscribed handler
		/// is used when several are attached.
		/// </summary>
		public event AllowRenameTabEventHandler OnAllowRenameTab;
		public delegate bool AllowRenameTabEventHandler(object sender, CommonActionEventArgs e);

		public event SetTabNameEventHandler OnSetTabName;
		public delegate void SetTabNameEventHandler(object sender, CommonActionEventArgs e);

		public event GetTabNameEventHandler OnGetTabName;
		public delegate string GetTabNameEventHandler(object sender, CommonActionEventArgs e);

		public event OpenSessionEventHandler OnOpenSession;
		public delegate void OpenSessionEventHandler(object sender, CommonActionEventArgs e);

		public event SaveSessionEventHandler OnSaveSession;
		public delegate void SaveSessionEventHandler(object sender, CommonActionEventArgs e);

		public event ChangedConnectionEventHandler OnChangedConnection;
		public delegate void ChangedConnectionEventHandler(object sender, EventArgs e);

		public event TabSelectedPageChangingEventHandler OnTabSelectedPageChanging;
		public delegate void TabSelectedPageChangingEventHandler(object sender, TabPageChangedEventArgs e);

		public event TabSelectedPageChangeEventHandler OnTabSelectedPageChanged;
		public delegate void TabSelectedPageChangeEventHandler(object sender, TabPageChangedEventArgs e);

		/// <summary>
		/// Called first in SelectedPageChanging. Returning false vetoes the page change before any
		/// other rule is checked.
		/// </summary>
		public event delegate_Bool_aTabPageChangingEventArgs OnCustomVerifyTabChange;
		public delegate bool delegate_Bool_aTabPageChangingEventArgs(TabPageChangingEventArgs e);
		#endregion

		#region Private Fields
		private ImageList FTabImagList;
		/// <summary>
		/// Index that AsyncSelectTab applies. AddPage and RemovePage set it just before requesting
		/// the selection.
		/// </summary>
		private int FTabIndexToSelect = -1;
		/// <summary>
		/// Hit test from the first click of a mouse press. The click, double-click, close-button
		/// and context-menu handlers all read it, and it can still be null before any press.
		/// </summary>
		private XtraTabHitInfo FMouseHitInfo;
		/// <summary>
		/// Guard that stops the resize handler from re-entering itself while it moves the tab
		/// strip, since that move raises Layout again.
		/// </summary>
		private bool FIsMovingTabHeaderLocationAndSize = false;
		#endregion

		#region View Components
		private System.ComponentModel.IContainer components;
		private BarManager barManager;
		private StandaloneBarDockControl panelRightSide;
		private Bar barRight;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		public BarButtonItem popRenameTab;
		private BarAndDockingController barAndDockingController;
		private XtraTabControl tabHeaderControl;
		private XtraTabPage newTab;
		private PopupMenu popupTabHeader;
		private PanelControl panelHeaderControl;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private BarButtonItem barBtnCloseSession;
		public BarButtonItem btnDeleteSession;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private PopupMenu popCreateSessionWithMode;
		public BarButtonItem btnCreateSessionRewrite;
		public BarButtonItem btnCreateSessionBaseline;
		public BarButtonItem btnSetCreateSessionDefaultMode;
		private XtraTabControl tabNoHeader;
		public DropDownButton btnCreatePopup;
		public SimpleButton btnCreate;
		public SimpleButton btnSave;
		public SimpleButton btnOpen;
		private FlowLayoutPanel panelLeftSide;
		private ToolTipController toolTipController1;
		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
		private PanelControl panelHeaderLineHost;
		public SimpleButton btnCreatePlanExplorer;

		public BarManager BarManager
		{
			get { return barManager; }
		}

		[Browsable(false)]
		public Bar RightBar
		{
			get { return barRight; }
		}

		public ImageList TabImageList
		{
			get { return FTabImagList; }
			set { FTabImagList = value; }
		}

		[Category("Appearance")]
		[Description("Gets or sets the tab control's skin")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true), DefaultValue(false)]
		public string SkinName
		{
			get
			{
				return tabHeaderControl.LookAndFeel.SkinName;
			}
			set
			{
				tabHeaderControl.LookAndFeel.SkinName = value;
				Invalidate();
			}
		}
		#endregion

		#region Virtual Fields
		public int PageCount
		{
			// Subtracts one for the newTab placeholder, so a control holding only the placeholder
			// reports 0.
			get { return tabHeaderControl.TabPages.Count - 1; }
		}

		/// <summary>
		/// Uses GetTabPage(int), so an index pointing at the placeholder or out of range returns
		/// null instead of throwing.
		/// </summary>
		public XtraTabPage this[int aIndex]
		{
			get { return GetTabPage(aIndex); }
		}

		[DefaultValue((string)null), Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XtraTabPage SelectedPage
		{
			get
			{
				// Reports null while the placeholder is selected, as it is right after
				// construction, so callers only ever see real pages.
				if (tabHeaderControl.SelectedTabPage != (XtraTabPage)newTab)
					return tabHeaderControl.SelectedTabPage;
				else
					return null;
			}
			set
			{
				// Pages that do not belong to the tab control are ignored rather than raising an
				// error.
				if (tabHeaderControl.TabPages.Contains(value))
					tabHeaderControl.SelectedTabPage = value;
			}
		}
		#endregion

		/// <summary>
		/// Captions handed to RenameDialog. Public fields, so a host can replace them before a
		/// rename or save prompt appears.
		/// </summary>
		public string SESSION_NAME = rcCommon.SessionName;
		public string RENAME_TEXT = rcCommon.RenameOptimizationSession;
		public string SAVE_TEXT = rcCommon.SaveOptimizationSession;

		/// <summary>
		/// ForceInitialize must run before barRight.Offset is set so the bar already belongs to its
		/// dock. The large Offset overrides the designer value of 1000 and moves the bar as far
		/// along its row as allowed. CheckButtionsStatus then disables Save and Close, because the
		/// placeholder is the selected page at start.
		/// </summary>
		public ucSessionTabHeaderControl()
		{
			InitializeComponent();
			ProvideDesignModeUI();
			barManager.ForceInitialize();
			barRight.Offset = int.MaxValue;
			CheckButtionsStatus();
			CustomFontUtil.Subscribe(CustomFontUserType.SessionHeader, this);
		}

		#region De-constructor
		private void ProvideDesignModeUI()
		{
			// The page added here exists only at design time, next to the placeholder.
			if (DesignMode == true)
			{
				// Add Dummy Page For Design-Time Housekeeping Functionality
				XtraTabPage page = new XtraTabPage();
				page.Text = "Dummy Page";
				tabHeaderControl.TabPages.Add(page);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes before disposing so the font utility keeps no reference to a disposed
			// control.
			CustomFontUtil.Unsubscribe(this);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private Methods
		private bool RenameTab()
		{
			return RenameTab(true);
		}
		/// <summary>
		/// Assumes a selected page exists. The OnAllowRenameTab handler can veto before the dialog
		/// opens, and OnGetTabName can supply the text shown in it; otherwise the page caption is
		/// used. The same dialog serves Rename and Save, with only its header text differing. The
		/// page caption changes only when the user presses OK and no OnRenameTab handler sets
		/// Cancel. OnSetTabName runs before the caption is set, so a handler can still change
		/// args.TabName. Returns true only in that success case.
		/// </summary>
		private bool RenameTab(bool IsShowRenameDialog)
		{
			bool Result = true;

			// Fire a request for renaming the tab
			string strOldName = tabHeaderControl.SelectedTabPage.Text;
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = tabHeaderControl.SelectedTabPage.Text;
			args.TagObject = tabHeaderControl.SelectedTabPage.Tag;

			bool allowRename = true;
			if (OnAllowRenameTab != null)
				allowRename = OnAllowRenameTab(this, args);
			if (allowRename == false)
				return Result = false;

			if (OnGetTabName != null)
				strOldName = OnGetTabName(this, args);

			String strHeader = String.Empty;
			if (IsShowRenameDialog)
			{
				strHeader = RENAME_TEXT;
			}
			else
			{
				strHeader = SAVE_TEXT;
			}
			// Show Rename Dialog
			using (RenameDialog dlg = new RenameDialog(strHeader, SESSION_NAME, strOldName))
			{
				// Process it only if user pressed OK on the dialog
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// Fire a event to save file
					args.TabName = dlg.RenameText;
					// The Tag is re-read after the dialog closes rather than reused from the
					// earlier args.
					args.TagObject = tabHeaderControl.SelectedTabPage.Tag;
					if (OnRenameTab != null)
						OnRenameTab(this, args);

					// Set Tab name whether Action was cancelled or not, either way revert to the actual name
					if (!args.Cancel)
					{
						if (OnSetTabName != null)
							OnSetTabName(this, args);
						// The caption comes from args.TabName after all handlers have run, which
						// may differ from what the user typed.
						tabHeaderControl.SelectedTabPage.Text = args.TabName;
					}
					Result = !args.Cancel;
				}
				else
					Result = false;
			}

			return Result;
		}
		#endregion
		// Selection of the Tab is being carried out via the "Invoke" Method on the UI thread. Since XtraTabPage is not a Control, there is no invokeRequired to invoke
		// the Tab is selected asynchronously and not synchronously. We desire to Select the Tab after it is created, but unfortunately this triggers im the calling thread
		// that no longer intend to create the Tab. This Architecture guarantees a Tab Selection.
		private void AsyncSelectTab()
		{
			// Applies the index stored by AddPage or RemovePage. With the page set unchanged this
			// re-selects the current page.
			tabHeaderControl.SelectedTabPageIndex = FTabIndexToSelect;
		}

		private void AsyncSelectTabWithInvoke()
		{
			// Without a window handle nothing is selected, so pages added before the control is
			// shown keep the current selection. Invoke waits for the UI thread to finish before
			// returning.
			if (true == IsHandleCreated)
			{
				if (InvokeRequired)
				{
					Invoke(new delegate_General(this.AsyncSelectTab));
				}
				else
				{
					AsyncSelectTab();
				}
			}
		}

		/// <summary>
		/// Save and Close are off, and header close buttons use the default mode, whenever only the
		/// placeholder can be selected. Otherwise every page header shows a close button.
		/// </summary>
		private void CheckButtionsStatus()
		{
			// Event Time to disable the Save button and enable it later
			if (tabHeaderControl.TabPages.Count < 1 || tabHeaderControl.SelectedTabPage == newTab)
			{
				btnSave.Enabled = false;
				barBtnCloseSession.Enabled = false;
				tabHeaderControl.ClosePageButtonShowMode = ClosePageButtonShowMode.Default;
			}
			else
			{
				btnSave.Enabled = true;
				barBtnCloseSession.Enabled = true;
				tabHeaderControl.ClosePageButtonShowMode = ClosePageButtonShowMode.InAllTabPageHeaders;
			}
		}

		#region Public Methods
		/// <summary>
		/// Default caption counts every page including the placeholder: with two real pages the
		/// count is 3, so the name is "Tab " followed by 3 in display form. The new page is
		/// inserted before the placeholder and selected by AddPage.
		/// </summary>
		public void CreateTab()
		{
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = "Tab " + DisplayFormat.ToDisplay(tabHeaderControl.TabPages.Count);

			if (OnCreateTab != null)
				OnCreateTab(this, args);
			if (!args.Cancel)
				AddPage(args.TabName, args.TagObject);
			if (OnAfterCreateTab != null)
				OnAfterCreateTab(this, args);
		}
		/// <summary>
		/// Builds one entry per page in the collection, carrying only the Tag with TabName left
		/// empty. All three events see the same list, and a single entry with Cancel set stops
		/// every removal.
		/// </summary>
		public void RemoveAllTab()
		{
			List<CommonActionEventArgs> targs = new List<CommonActionEventArgs>();
			foreach (XtraTabPage tPage in tabHeaderControl.TabPages)
			{
				CommonActionEventArgs targ = new CommonActionEventArgs();
				targ.Cancel = false;
				targ.TagObject = tPage.Tag;
				targs.Add(targ);
			}
			// Fire BEFORE Event
			if (OnBeforeRemoveAllTab != null)
				OnBeforeRemoveAllTab(this, targs);
			// Fire the Event
			if (OnRemoveAllTab != null)
				OnRemoveAllTab(this, targs);
			// Fire AFTER Event
			if (OnAfterRemoveAllTab != null)
				OnAfterRemoveAllTab(this, targs);
			// Now finally delete if no one cancelled the process
			foreach (CommonActionEventArgs targ in targs)
			{
				if (targ.Cancel)
					// Just jump out, one cancelled the fate
					return;
			}
			foreach (CommonActionEventArgs targ in targs)
			{
				// Each entry's Tag is searched among real pages only, and every page with an equal
				// Tag is removed.
				for (int iIndex = 0; iIndex < (tabHeaderControl.TabPages.Count - 1); iIndex++)
				{
					// Object.Equals tolerates a null Tag on either side, as in
					// GetTabPage(Object).
					if (Object.Equals(tabHeaderControl.TabPages[iIndex].Tag, targ.TagObject))
						RemovePage(tabHeaderControl.TabPages[iIndex]);
				}
			}
		}

		public void CreateBaselineTab()
		{
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = "Tab " + DisplayFormat.ToDisplay(tabHeaderControl.TabPages.Count);

			if (OnCreateBaselineTab != null)
				OnCreateBaselineTab(this, args);
			if (!args.Cancel)
				AddPage(args.TabName, args.TagObject);
			if (OnAfterCreateBaselineTab != null)
				OnAfterCreateBaselineTab(this, args);
		}

		public void CreatePlanExplorerTab()
		{
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = "Tab " + DisplayFormat.ToDisplay(tabHeaderControl.TabPages.Count);

			if (OnCreatePlanExplorerTab != null)
				OnCreatePlanExplorerTab(this, args);
			if (!args.Cancel)
				AddPage(args.TabName, args.TagObject);
			if (OnAfterCreatePlanExplorerTab != null)
				OnAfterCreatePlanExplorerTab(this, args);
		}

		public void CreateRewriteTab()
		{
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = "Tab " + DisplayFormat.ToDisplay(tabHeaderControl.TabPages.Count);

			if (OnCreateRewriteTab != null)
				OnCreateRewriteTab(this, args);
			if (!args.Cancel)
				AddPage(args.TabName, args.TagObject);
			if (OnAfterCreateRewriteTab != null)
				OnAfterCreateRewriteTab(this, args);
		}

		/// <summary>
		/// Inserts at Count - 1 so the placeholder stays last: with pages [A, new] the new page
		/// lands at index 1, giving [A, page, new], and is then selected.
		/// </summary>
		public XtraTabPage AddPage(string aTabText, Object aTagObject)
		{
			XtraTabPage page = new XtraTabPage();
			page.Text = aTabText;
			page.Tag = aTagObject;
			tabHeaderControl.TabPages.Insert(tabHeaderControl.TabPages.Count - 1, page);

			FTabIndexToSelect = tabHeaderControl.TabPages.IndexOf(page);
			AsyncSelectTabWithInvoke();

			return page;
		}

		/// <summary>
		/// Inserts before the placeholder like the other overload, but does not change the
		/// selection.
		/// </summary>
		public void AddPage(XtraTabPage aPage)
		{
			tabHeaderControl.TabPages.Insert(tabHeaderControl.TabPages.Count - 1, aPage);
		}

		/// <summary>
		/// Removes only the first real page whose Tag equals aTagObject, comparing with
		/// Object.Equals, so a null Tag matches a null argument. Returns false when nothing
		/// matches.
		/// </summary>
		public bool RemovePage(Object aTagObject)
		{
			bool Result = false;
			for (int iIndex = 0; iIndex < (tabHeaderControl.TabPages.Count - 1); iIndex++)
			{
				if (Object.Equals(tabHeaderControl.TabPages[iIndex].Tag, aTagObject))
				{
					Result = RemovePage(tabHeaderControl.TabPages[iIndex]);
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// A different page is selected before removal when the removed page is selected. For [A,
		/// B, C, new] with B selected, index 1 gives index 0 (A). With A selected, index 0 gives
		/// index 1 (B), which becomes index 0 once A is gone. If another page is selected, its own
		/// index is re-applied. Returns false for a page not in the control.
		/// </summary>
		public bool RemovePage(XtraTabPage aTabPage)
		{
			if (tabHeaderControl.TabPages.Contains(aTabPage))
			{
				// To avoid control's IndexOutofBounds Except, you must select another tab prior to removing..
				FTabIndexToSelect = tabHeaderControl.SelectedTabPageIndex;

				if (tabHeaderControl.SelectedTabPage == aTabPage)
				{
					int index = tabHeaderControl.TabPages.IndexOf(aTabPage);
					if (index > 0)
						FTabIndexToSelect = Math.Max(0, index - 1);
					else if (tabHeaderControl.TabPages.Count > index + 1)
						FTabIndexToSelect = Math.Max(0, index + 1);
				}
				AsyncSelectTabWithInvoke();
				// Remove the Page
				tabHeaderControl.TabPages.Remove(aTabPage);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Close path: OnRemoveTab may cancel, and the result is true only when the page was really
		/// removed.
		/// </summary>
		public bool FireRemovePage(XtraTabPage aTabPage)
		{
			bool Result = false;
			// Yup Time to Close the tab
			// Even the event wants to close it
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = aTabPage.Text;
			args.TagObject = aTabPage.Tag;
			if (OnRemoveTab != null)
				OnRemoveTab(this, args);
			if (!args.Cancel)
			{
				Result = RemovePage(aTabPage);
				if (OnAfterRemoveTab != null)
					OnAfterRemoveTab(this, args);
			}
			return Result;
		}

		/// <summary>
		/// Same flow as FireRemovePage, but raises the delete events. The control itself treats
		/// deleting and closing alike and only removes the page.
		/// </summary>
		public bool FireDeletePage(XtraTabPage aTabPage)
		{
			bool Result = false;
			// Yup Time to Close the tab
			// Even the event wants to close it
			CommonActionEventArgs args = new CommonActionEventArgs();
			args.TabName = aTabPage.Text;
			args.TagObject = aTabPage.Tag;
			if (OnDeleteTab != null)
				OnDeleteTab(this, args);
			if (!args.Cancel)
			{
				Result = RemovePage(aTabPage);
				if (OnAfterDeleteTab != null)
					OnAfterDeleteTab(this, args);
			}
			return Result;
		}

		public void FireCreatePage()
		{
			CreateTab();
		}

		public bool FireRenameTab()
		{
			return RenameTab();
		}

		public bool FireSaveNameTab()
		{
			return RenameTab(false);
		}

		/// <summary>
		/// Valid indexes run from 0 to Count - 2, so the placeholder at Count - 1 can't be fetched:
		/// with [A, B, new], 0 and 1 succeed and 2 returns null.
		/// </summary>
		public XtraTabPage GetTabPage(int aIndex)
		{
			if (aIndex < 0 || aIndex > tabHeaderControl.TabPages.Count - 2)
				return null;
			return tabHeaderControl.TabPages[aIndex];
		}

		/// <summary>
		/// Linear search over real pages using Object.Equals, so a null Tag matches a null
		/// argument. Returns the first match, or null.
		/// </summary>
		public XtraTabPage GetTabPage(Object aTagObject)
		{
			XtraTabPage Result = null;
			for (int iIndex = 0; iIndex < (tabHeaderControl.TabPages.Count - 1); iIndex++)
			{
				if (Object.Equals(tabHeaderControl.TabPages[iIndex].Tag, aTagObject))
				{
					Result = tabHeaderControl.TabPages[iIndex];
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Same search as GetTabPage(Object) but returns the index, or -1 when no real page
		/// matches.
		/// </summary>
		public int IndexOf(Object aTagObject)
		{
			int Result = -1;
			for (int iIndex = 0; iIndex < (tabHeaderControl.TabPages.Count - 1); iIndex++)
			{
				if (Object.Equals(tabHeaderControl.TabPages[iIndex].Tag, aTagObject))
				{
					Result = iIndex;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Compares by reference and skips the placeholder, which gives -1, unlike GetVisibleIndex.
		/// </summary>
		public int IndexOf(XtraTabPage aPage)
		{
			int Result = -1;
			for (int iIndex = 0; iIndex < (tabHeaderControl.TabPages.Count - 1); iIndex++)
			{
				if (tabHeaderControl.TabPages[iIndex] == aPage)
				{
					Result = iIndex;
					break;
				}
			}
			return Result;
		}

		public void SetTabIcon(int aIconIdx, int aPageIndex)
		{
			XtraTabPage page = GetTabPage(aPageIndex);
			if (page != null)
				SetTabIcon(aIconIdx, page);
		}

		public void SetTabIcon(int aIconIdx, Object TagObject)
		{
			XtraTabPage page = GetTabPage(TagObject);
			if (page != null)
				SetTabIcon(aIconIdx, page);
		}

		/// <summary>
		/// Does nothing when no image list is set or the index is outside it, so callers may pass
		/// -1 to leave the icon unchanged.
		/// </summary>
		public void SetTabIcon(int aIconIdx, XtraTabPage aPage)
		{
			if (FTabImagList != null && aIconIdx >= 0 && aIconIdx < FTabImagList.Images.Count)
				aPage.Image = FTabImagList.Images[aIconIdx];
		}

		/// <summary>
		/// The font argument is not used. The header always gets the bold variant from
		/// CustomFontUtil for the session-header type.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			Font boldFont = CustomFontUtil.GetBoldFont(CustomFontUserType.SessionHeader, this);
			tabHeaderControl.AppearancePage.Header.Font = boldFont;
		}
		#endregion

		#region View Events
		/// <summary>
		/// Walks up from this control to the first ancestor whose BackColor is not transparent,
		/// then paints the bar, dock, buttons and panels with that color while this control turns
		/// transparent. If every ancestor is transparent, nothing changes.
		/// </summary>
		private void ucSessionTabControl_ParentChanged(object sender, EventArgs e)
		{
			// Find Parent Color
			Control Parent = this;
			while ((Parent != null) && (Parent.BackColor == Color.Transparent))
				Parent = Parent.Parent;
			// Change My Color Appropriately
			if (Parent != null)
			{
				BackColor = Color.Transparent;
				barAndDockingController.AppearancesBar.Bar.BackColor = Parent.BackColor;
				barAndDockingController.AppearancesBar.Bar.BorderColor = Parent.BackColor;
				barAndDockingController.AppearancesBar.Dock.BackColor = Parent.BackColor;
				barDockControlTop.Appearance.BackColor = Parent.BackColor;
				btnOpen.BackColor = btnSave.BackColor = btnCreatePopup.BackColor = btnCreate.BackColor = Parent.BackColor;
				barRight.Appearance.BackColor = Parent.BackColor;
				panelHeaderControl.BackColor = Parent.BackColor;
				tabHeaderControl.BackColor = Parent.BackColor;
			}
		}

		/// <summary>
		/// Also called by both Layout handlers when Bounds change. The flag makes the nested call
		/// return at once when moving the tab strip triggers another layout.
		/// </summary>
		void ucSessionTabControl_Resize(object sender, EventArgs e)
		{
			if (FIsMovingTabHeaderLocationAndSize)
			{
				return;
			}

			try
			{
				FIsMovingTabHeaderLocationAndSize = true;
				ManualMoveTabHeaderLocationAndSize();
			}
			finally
			{
				FIsMovingTabHeaderLocationAndSize = false;
			}
		}

		/// <summary>
		/// Resolve conflicts.
		/// </summary>
		private void ManualMoveTabHeaderLocationAndSize()
		{
			// The strip starts at the right edge of the left button panel and fills the rest of
			// the width, minus the right bar's width when that bar has items. Count == 1 means
			// only the placeholder is present, which uses the empty-session top offset.
			try
			{
				this.SuspendLayout();

				int left = panelLeftSide.Right;
				tabHeaderControl.Left = left;
				if (tabHeaderControl.TabPages.Count == 1)
				{
					tabHeaderControl.Top = GetSpaceLetHeaderTabCloseToTheHeaderLineForEmptySession();
				}
				else
				{
					tabHeaderControl.Top = GetSpaceLetHeaderTabCloseToTheHeaderLine();
				}

				int width;
				if (barRight.ItemLinks.Count > 0)
				{
					width = ClientSize.Width - left - ((DevExpress.XtraBars.Utils.IDockableObject)barRight).Bounds.Width;
				}
				else
				{
					width = ClientSize.Width - left;
				}
				tabHeaderControl.Width = width;
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// scaleFactor is DpiY / 96 as a float: 96 dpi gives 1 and returns 2 + 1 = 3, 120 dpi gives
		/// 1.25 and returns 7, 144 dpi gives 1.5 and returns 7, 192 dpi gives 2 and returns 11. Any
		/// other factor, such as 1.75 at 168 dpi, returns 1.
		/// </summary>
		private int GetSpaceLetHeaderTabCloseToTheHeaderLine()
		{
			// Zoom scale factor
			float scaleFactor;
			using (Graphics g = CreateGraphics())
			{
				scaleFactor = g.DpiY / 96;
			}

			if (scaleFactor == 1f)
			{
				return C_SpaceForHeaderLine + C_SpaceLetHeaderTabCloseToTheHeaderLine; // When scaleFactor at 100% result: 03,03,03 but ideal: 3.
			}
			if (scaleFactor == 1.25)
			{
				return C_SpaceForHeaderLine + 4 + 1; // When scaleFactor at 125% result: 10,10,10 but ideal: 7.
			}
			if (scaleFactor == 1.50)
			{
				return C_SpaceForHeaderLine + 4 + 1; // When scaleFactor at 150% result: 12,12,12 but ideal: 7.
			}
			if (scaleFactor == 2f)
			{
				return C_SpaceForHeaderLine + 4 + 4 + 1; // When scaleFactor at 175% result: 15,15,15 but ideal: 11
			}
			if (scaleFactor == 2f)
			{
				return (int)((C_SpaceForHeaderLine + C_SpaceLetHeaderTabCloseToTheHeaderLine) * scaleFactor * 2f);  // When scaleFactor at 200% result: 16,16,16 but ideal: 11
			}
			return C_SpaceLetHeaderTabCloseToTheHeaderLine;
		}

		/// <summary>
		/// Same DPI steps for a strip holding only the placeholder: 1 gives 6, 1.25 gives 9, 1.5
		/// gives 10, 2 gives 15, and any other factor returns 1.
		/// </summary>
		private int GetSpaceLetHeaderTabCloseToTheHeaderLineForEmptySession()
		{
			// Zoom scale factor
			float scaleFactor;
			using (Graphics g = CreateGraphics())
			{
				scaleFactor = g.DpiY / 96;
			}

			if (scaleFactor == 1f)
			{
				return (C_SpaceForHeaderLine + C_SpaceLetHeaderTabCloseToTheHeaderLine) * 2; // When scaleFactor at 100% result: 06,06,06 but ideal: 6.
			}
			if (scaleFactor == 1.25)
			{
				return C_SpaceForHeaderLine * 2 * 2 + 1; // When scaleFactor at 125% result: 13,13,13 but ideal: 9.
			}
			if (scaleFactor == 1.50)
			{
				return C_SpaceForHeaderLine * 2 * 2 + 1 + 1; // When scaleFactor at 150% result: 16,16,16 but ideal: 10.
			}
			if (scaleFactor == 2f)
			{
				return C_SpaceForHeaderLine * 7 + 1; // When scaleFactor at 175% result: 23,23,23 but ideal: 15
			}
			if (scaleFactor == 2f)
			{
				return (int)((C_SpaceForHeaderLine + C_SpaceLetHeaderTabCloseToTheHeaderLine) * scaleFactor * 2f);  // When scaleFactor at 200% result: 24,24,24 but ideal: 15
			}
			return C_SpaceLetHeaderTabCloseToTheHeaderLine;
		}

		/// <summary>
		/// Registered for panelRightSide and barDockControlRight, so a change in the right bar's
		/// bounds re-runs the tab strip layout.
		/// </summary>
		private void dockControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (e.AffectedProperty == "Bounds")
				ucSessionTabControl_Resize(this, new EventArgs());
		}

		private void tabHeaderControl_MouseDown(object sender, MouseEventArgs e)
		{
			// The first event handler is not called for the second click, so store info for second click here
			if (e.Clicks == 1)
				FMouseHitInfo = tabHeaderControl.CalcHitInfo(e.Location);
		}

		private void tabHeaderControl_MouseClick(object sender, MouseEventArgs e)
		{
			// A left click on the placeholder creates a tab. SelectedPageChanging has already
			// cancelled the switch to it, so the current page stays selected until AddPage selects
			// the new one.
			if (e.Button == MouseButtons.Left)
			{
				if (FMouseHitInfo != null && FMouseHitInfo.Page != null)
				{
					if (FMouseHitInfo.Page == newTab)
					{
						CreateTab();
					}
				}
			}
		}

		private void tabHeaderControl_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicking a real page header renames it. Clicks on the placeholder, empty
			// space or the close box are ignored.
			if (e.Button == MouseButtons.Right)
				return;
			if (FMouseHitInfo == null || FMouseHitInfo.Page == null || FMouseHitInfo.Page == newTab || FMouseHitInfo.InPageControlBox)
				return;
			RenameTab();
		}

		private void tabHeaderControl_CloseButtonClick(object sender, EventArgs e)
		{
			// Closes only when the selected page is also the one under the mouse at the press, so
			// a close click on another header does nothing here.
			if (tabHeaderControl.SelectedTabPage != newTab)
			{
				if (tabHeaderControl.SelectedTabPage == FMouseHitInfo.Page)
				{
					FireRemovePage(tabHeaderControl.SelectedTabPage);
				}
			}
		}

		/// <summary>
		/// Unlike IndexOf, this counts the placeholder too.
		/// </summary>
		private int GetVisibleIndex(XtraTabPage aPage)
		{
			for (int iIndex = 0; iIndex < tabHeaderControl.TabPages.Count; iIndex++)
			{
				if (tabHeaderControl.TabPages[iIndex] == aPage)
					return iIndex;
			}
			return -1;
		}

		/// <summary>
		/// Rules are checked in order: the external veto, then a held right button, which keeps
		/// right-clicks for the context menu from switching pages. A move onto the placeholder is
		/// always cancelled. Only moves to real pages raise OnTabSelectedPageChanging, which cannot
		/// cancel.
		/// </summary>
		private void tabHeaderControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			// prohibit the changing of the page
			// Not Fowarded to parent may be useful for future
			if (OnCustomVerifyTabChange != null && !OnCustomVerifyTabChange(e))
			{
				e.Cancel = true;
				return;
			}
			if (MouseButtons == MouseButtons.Right)
			{
				e.Cancel = true;
				return;
			}
			if (e.Page == newTab)
			{
				// MouseButtons is the button state at the moment of the change. A left-click move
				// is cancelled here, and MouseClick then creates the tab.
				if (MouseButtons == MouseButtons.Left)
				{
					e.Cancel = true;
				}
				else
				{
					// A move onto the placeholder without the mouse is redirected. For [A, B,
					// new], coming from A (index 0) selects B at Count - 2, and coming from B
					// selects A at index 0. A null PrevPage gives -1, so index 0 is selected.
					e.Cancel = true;
					if (GetVisibleIndex(e.PrevPage) == 0)
						tabHeaderControl.SelectedTabPageIndex = tabHeaderControl.TabPages.Count - 2;
					else
						tabHeaderControl.SelectedTabPageIndex = 0;
					return;
				}
			}
			else
			{
				if (OnTabSelectedPageChanging != null)
				{
					// Create Event Arguments for Firing the Event
					TabPageChangedEventArgs args = new TabPageChangedEventArgs();
					TabPageObject argPage = new TabPageObject();
					argPage.TabName = e.Page.Text;
					argPage.TagObject = e.Page.Tag;
					args.SelectedTab = argPage;
					TabPageObject argPrevPage = new TabPageObject();
					if (e.PrevPage != null)
					{
						argPrevPage.TabName = e.PrevPage.Text;
						argPrevPage.TagObject = e.PrevPage.Tag;
					}
					args.PreSelectedTab = argPrevPage;
					// Fire it only OnTabSelectedPageChanging is not null
					OnTabSelectedPageChanging(this, args);
				}
			}
		}

		private void tabHeaderControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// There is a bug in XtraTabPage, when you close it off, it forgets its focus state
			// hence we store the focus state before fowarding to event user and then restring it
			bool Focused = tabHeaderControl.Focused;

			if (OnTabSelectedPageChanged != null)
			{
				// Create Event Arguments for Firing the Event
				TabPageChangedEventArgs args = new TabPageChangedEventArgs();
				TabPageObject argPage = new TabPageObject();
				argPage.TabName = e.Page.Text;
				argPage.TagObject = e.Page.Tag;
				args.SelectedTab = argPage;
				TabPageObject argPrevPage = new TabPageObject();
				if (e.PrevPage != null)
				{
					argPrevPage.TabName = e.PrevPage.Text;
					argPrevPage.TagObject = e.PrevPage.Tag;
				}
				args.PreSelectedTab = argPrevPage;
				// Fire it only OnTabSelectedPageChanged
				OnTabSelectedPageChanged(this, args);
			}

			// Runs after the event so button states match the newly selected page, including the
			// placeholder.
			CheckButtionsStatus();

			// Call focus if Focused was true, so as to retain its true state Focued is restored to this.Control state
			if (Focused)
			{
				tabHeaderControl.Focus();
			}
		}

		private void tabHeaderControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (e.AffectedProperty == "Bounds")
				ucSessionTabControl_Resize(this, new EventArgs());
		}

		private void popupTabHeader_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The context menu opens only over a real page header outside its control box. If no
			// press has been recorded yet, the menu opens anyway.
			if (FMouseHitInfo != null)
			{
				if (FMouseHitInfo.Page == null || FMouseHitInfo.Page == newTab || FMouseHitInfo.InPageControlBox)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		private void popCreateSessionWithMode_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Lets the host cancel or prepare the create-with-mode menu by handing it the same
			// CancelEventArgs.
			if (OnBeforeCreateSessionPopup != null)
				OnBeforeCreateSessionPopup(this, e);
		}

		private void popRenameTab_ItemClick(object sender, ItemClickEventArgs e)
		{
			RenameTab();
		}

		private void edtOptimizeIntelligence_ItemClick(object sender, ItemClickEventArgs e)
		{

		}

		private void edtIndexIntelligence_ItemClick(object sender, ItemClickEventArgs e)
		{

		}

		/// <summary>
		/// The host fills in the session's name and Tag. Unless it cancels, the page is added and
		/// selected even if it left both fields at their defaults.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			// Create Event Arguments for Firing OpenSession Event
			CommonActionEventArgs args = new CommonActionEventArgs();

			// Instruct the Event to Open A New Session by Bubling the Event.
			if (OnOpenSession != null)
				OnOpenSession(this, args);
			if (!args.Cancel)
				AddPage(args.TabName, args.TagObject);
		}

		/// <summary>
		/// Nothing happens without a subscriber. Relies on a real page being selected, which
		/// CheckButtionsStatus ensures by disabling this button while the placeholder is selected.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{

			// Instruct the Event to Save the File if it is not already saved
			// It will be taken care by Event User
			if (OnSaveSession != null)
			{
				// Create Event Arguments for Firing the Event
				CommonActionEventArgs args = new CommonActionEventArgs();
				args.TabName = tabHeaderControl.SelectedTabPage.Text;
				args.TagObject = tabHeaderControl.SelectedTabPage.Tag;
				OnSaveSession(this, args);
			}
		}

		private void barBtnDefineConnection_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (OnChangedConnection != null)
				OnChangedConnection(this, e);
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			CreateTab();
		}

		private void btnCreatePopup_Click(object sender, EventArgs e)
		{
			CreateTab();
		}

		private void btnCreateSessionRewrite_ItemClick(object sender, ItemClickEventArgs e)
		{
			CreateRewriteTab();
		}

		private void btnCreateSessionBaseline_ItemClick(object sender, ItemClickEventArgs e)
		{
			CreateBaselineTab();
		}

		/// <summary>
		/// Only raises the event. The handler's changes to args are not read back.
		/// </summary>
		private void btnSetCreateSessionDefaultMode_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Plan to notify Event Handler here
			CommonActionEventArgs args = new CommonActionEventArgs();
			if (OnSetCreateTabDefaultMode != null)
				OnSetCreateTabDefaultMode(this, args);
		}

		private void barCloseButtion_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Closes the selected page through the cancellable close path, skipping the
			// placeholder.
			if (tabHeaderControl.SelectedTabPage != newTab)
				FireRemovePage(tabHeaderControl.SelectedTabPage);
		}

		private void btnDeleteSession_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (tabHeaderControl.SelectedTabPage != newTab)
				FireDeletePage(tabHeaderControl.SelectedTabPage);
		}

		private void btnCreatePopup_KeyUp(object sender, KeyEventArgs e)
		{
			// Alt+Down opens the create-mode menu from the keyboard, as a click on the drop-down
			// arrow would.
			if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Down)
			{
				this.btnCreatePopup.ShowDropDown();
			}
		}

		private void tabHeaderControl_KeyDown(object sender, KeyEventArgs e)
		{
			// Aim is to Automatically Add a New Tab
			if ((e.KeyCode == Keys.Space) && (tabHeaderControl.SelectedTabPage == newTab))
			{
				CreateTab();
			}

		}

		private void btnCreatePlanExplorer_Click(object sender, EventArgs e)
		{
			this.CreatePlanExplorerTab();
		}
		#endregion
		/// <summary>
		/// Designer layout: newTab is the only initial page and is selected, popupTabHeader is the
		/// tab strip's context menu, and btnCreatePopup opens popCreateSessionWithMode. The panel
		/// and tab-strip Layout events and this control's Resize all lead to
		/// ManualMoveTabHeaderLocationAndSize.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSessionTabHeaderControl));
			this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barRight = new DevExpress.XtraBars.Bar();
			this.panelRightSide = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.popRenameTab = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCloseSession = new DevExpress.XtraBars.BarButtonItem();
			this.btnDeleteSession = new DevExpress.XtraBars.BarButtonItem();
			this.btnCreateSessionRewrite = new DevExpress.XtraBars.BarButtonItem();
			this.btnCreateSessionBaseline = new DevExpress.XtraBars.BarButtonItem();
			this.btnSetCreateSessionDefaultMode = new DevExpress.XtraBars.BarButtonItem();
			this.tabHeaderControl = new DevExpress.XtraTab.XtraTabControl();
			this.newTab = new DevExpress.XtraTab.XtraTabPage();
			this.popupTabHeader = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popCreateSessionWithMode = new DevExpress.XtraBars.PopupMenu(this.components);
			this.panelHeaderControl = new DevExpress.XtraEditors.PanelControl();
			this.panelLeftSide = new System.Windows.Forms.FlowLayoutPanel();
			this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.btnCreatePopup = new DevExpress.XtraEditors.DropDownButton();
			this.btnCreatePlanExplorer = new DevExpress.XtraEditors.SimpleButton();
			this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeaderLineHost = new DevExpress.XtraEditors.PanelControl();
			this.tabNoHeader = new DevExpress.XtraTab.XtraTabControl();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHeaderControl)).BeginInit();
			this.tabHeaderControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupTabHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popCreateSessionWithMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeaderControl)).BeginInit();
			this.panelHeaderControl.SuspendLayout();
			this.panelLeftSide.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelHeaderLineHost)).BeginInit();
			this.panelHeaderLineHost.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabNoHeader)).BeginInit();
			this.SuspendLayout();
			// 
			// repositoryItemPopupContainerEdit1
			// 
			this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit1.Buttons"))))});
			this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
			// 
			// barManager
			// 
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barRight});
			this.barManager.Controller = this.barAndDockingController;
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.DockControls.Add(this.panelRightSide);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollection1;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.popRenameTab,
            this.barBtnCloseSession,
            this.btnDeleteSession,
            this.btnCreateSessionRewrite,
            this.btnCreateSessionBaseline,
            this.btnSetCreateSessionDefaultMode});
			this.barManager.MaxItemId = 32;
			// 
			// barRight
			// 
			this.barRight.BarAppearance.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("barRight.BarAppearance.Normal.BackColor")));
			this.barRight.BarAppearance.Normal.Options.UseBackColor = true;
			this.barRight.BarName = "Right Bar";
			this.barRight.DockCol = 0;
			this.barRight.DockRow = 0;
			this.barRight.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this.barRight.FloatLocation = new System.Drawing.Point(1383, 126);
			this.barRight.Offset = 1000;
			this.barRight.OptionsBar.AllowQuickCustomization = false;
			this.barRight.OptionsBar.DisableClose = true;
			this.barRight.OptionsBar.DrawDragBorder = false;
			this.barRight.StandaloneBarDockControl = this.panelRightSide;
			resources.ApplyResources(this.barRight, "barRight");
			// 
			// panelRightSide
			// 
			resources.ApplyResources(this.panelRightSide, "panelRightSide");
			this.panelRightSide.CausesValidation = false;
			this.panelRightSide.Name = "panelRightSide";
			this.panelRightSide.Layout += new System.Windows.Forms.LayoutEventHandler(this.dockControl_Layout);
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.AppearancesBar.BarAppearance.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("barAndDockingController.AppearancesBar.BarAppearance.Normal.BackColor")));
			this.barAndDockingController.AppearancesBar.BarAppearance.Normal.BorderColor = ((System.Drawing.Color)(resources.GetObject("barAndDockingController.AppearancesBar.BarAppearance.Normal.BorderColor")));
			this.barAndDockingController.AppearancesBar.BarAppearance.Normal.Options.UseBackColor = true;
			this.barAndDockingController.AppearancesBar.BarAppearance.Normal.Options.UseBorderColor = true;
			this.barAndDockingController.LookAndFeel.SkinName = "SO_SessionTabs";
			this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
			this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
			this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("barDockControlTop.Appearance.BackColor")));
			this.barDockControlTop.Appearance.Options.UseBackColor = true;
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Layout += new System.Windows.Forms.LayoutEventHandler(this.dockControl_Layout);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			// 
			// popRenameTab
			// 
			resources.ApplyResources(this.popRenameTab, "popRenameTab");
			this.popRenameTab.Id = 6;
			this.popRenameTab.Name = "popRenameTab";
			this.popRenameTab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popRenameTab_ItemClick);
			// 
			// barBtnCloseSession
			// 
			resources.ApplyResources(this.barBtnCloseSession, "barBtnCloseSession");
			this.barBtnCloseSession.Id = 14;
			this.barBtnCloseSession.ImageIndex = 5;
			this.barBtnCloseSession.Name = "barBtnCloseSession";
			this.barBtnCloseSession.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCloseButtion_ItemClick);
			// 
			// btnDeleteSession
			// 
			resources.ApplyResources(this.btnDeleteSession, "btnDeleteSession");
			this.btnDeleteSession.Id = 26;
			this.btnDeleteSession.ImageIndex = 12;
			this.btnDeleteSession.Name = "btnDeleteSession";
			this.btnDeleteSession.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteSession_ItemClick);
			// 
			// btnCreateSessionRewrite
			// 
			resources.ApplyResources(this.btnCreateSessionRewrite, "btnCreateSessionRewrite");
			this.btnCreateSessionRewrite.Id = 28;
			this.btnCreateSessionRewrite.Name = "btnCreateSessionRewrite";
			this.btnCreateSessionRewrite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateSessionRewrite_ItemClick);
			// 
			// btnCreateSessionBaseline
			// 
			resources.ApplyResources(this.btnCreateSessionBaseline, "btnCreateSessionBaseline");
			this.btnCreateSessionBaseline.Id = 29;
			this.btnCreateSessionBaseline.Name = "btnCreateSessionBaseline";
			this.btnCreateSessionBaseline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateSessionBaseline_ItemClick);
			// 
			// btnSetCreateSessionDefaultMode
			// 
			resources.ApplyResources(this.btnSetCreateSessionDefaultMode, "btnSetCreateSessionDefaultMode");
			this.btnSetCreateSessionDefaultMode.Id = 30;
			this.btnSetCreateSessionDefaultMode.Name = "btnSetCreateSessionDefaultMode";
			this.btnSetCreateSessionDefaultMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetCreateSessionDefaultMode_ItemClick);
			// 
			// tabHeaderControl
			// 
			this.tabHeaderControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabHeaderControl.Appearance.BackColor")));
			this.tabHeaderControl.Appearance.Options.UseBackColor = true;
			this.tabHeaderControl.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("tabHeaderControl.AppearancePage.Header.Font")));
			this.tabHeaderControl.AppearancePage.Header.ForeColor = ((System.Drawing.Color)(resources.GetObject("tabHeaderControl.AppearancePage.Header.ForeColor")));
			this.tabHeaderControl.AppearancePage.Header.Options.UseFont = true;
			this.tabHeaderControl.AppearancePage.Header.Options.UseForeColor = true;
			this.tabHeaderControl.AppearancePage.Header.Options.UseTextOptions = true;
			this.tabHeaderControl.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.tabHeaderControl.AppearancePage.HeaderActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("tabHeaderControl.AppearancePage.HeaderActive.ForeColor")));
			this.tabHeaderControl.AppearancePage.HeaderActive.Options.UseForeColor = true;
			resources.ApplyResources(this.tabHeaderControl, "tabHeaderControl");
			this.tabHeaderControl.LookAndFeel.SkinName = "SO_SessionTabs";
			this.tabHeaderControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabHeaderControl.Name = "tabHeaderControl";
			this.barManager.SetPopupContextMenu(this.tabHeaderControl, this.popupTabHeader);
			this.tabHeaderControl.SelectedTabPage = this.newTab;
			this.tabHeaderControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.newTab});
			this.tabHeaderControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabHeaderControl_SelectedPageChanged);
			this.tabHeaderControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabHeaderControl_SelectedPageChanging);
			this.tabHeaderControl.CloseButtonClick += new System.EventHandler(this.tabHeaderControl_CloseButtonClick);
			this.tabHeaderControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabHeaderControl_KeyDown);
			this.tabHeaderControl.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabHeaderControl_Layout);
			this.tabHeaderControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabHeaderControl_MouseClick);
			this.tabHeaderControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabHeaderControl_MouseDoubleClick);
			this.tabHeaderControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabHeaderControl_MouseDown);
			// 
			// newTab
			// 
			this.newTab.Name = "newTab";
			resources.ApplyResources(this.newTab, "newTab");
			// 
			// popupTabHeader
			// 
			this.popupTabHeader.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCloseSession),
            new DevExpress.XtraBars.LinkPersistInfo(this.popRenameTab),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteSession, true)});
			this.popupTabHeader.Manager = this.barManager;
			this.popupTabHeader.Name = "popupTabHeader";
			this.popupTabHeader.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupTabHeader_BeforePopup);
			// 
			// popCreateSessionWithMode
			// 
			this.popCreateSessionWithMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateSessionRewrite),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateSessionBaseline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetCreateSessionDefaultMode, true)});
			this.popCreateSessionWithMode.Manager = this.barManager;
			this.popCreateSessionWithMode.Name = "popCreateSessionWithMode";
			this.popCreateSessionWithMode.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popCreateSessionWithMode_BeforePopup);
			// 
			// panelHeaderControl
			// 
			this.panelHeaderControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHeaderControl.Controls.Add(this.panelLeftSide);
			this.panelHeaderControl.Controls.Add(this.panelRightSide);
			resources.ApplyResources(this.panelHeaderControl, "panelHeaderControl");
			this.panelHeaderControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelHeaderControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelHeaderControl.Name = "panelHeaderControl";
			// 
			// panelLeftSide
			// 
			resources.ApplyResources(this.panelLeftSide, "panelLeftSide");
			this.panelLeftSide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
			this.panelLeftSide.Controls.Add(this.btnCreate);
			this.panelLeftSide.Controls.Add(this.btnCreatePopup);
			this.panelLeftSide.Controls.Add(this.btnCreatePlanExplorer);
			this.panelLeftSide.Controls.Add(this.btnOpen);
			this.panelLeftSide.Controls.Add(this.btnSave);
			this.panelLeftSide.Name = "panelLeftSide";
			// 
			// btnCreate
			// 
			this.btnCreate.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnCreate.Appearance.BackColor")));
			this.btnCreate.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("btnCreate.Appearance.BorderColor")));
			this.btnCreate.Appearance.Options.UseBackColor = true;
			this.btnCreate.Appearance.Options.UseBorderColor = true;
			this.btnCreate.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.btnCreate.ImageIndex = 6;
			this.btnCreate.ImageList = this.imageCollection1;
			this.btnCreate.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.btnCreate, "btnCreate");
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.ToolTipController = this.toolTipController1;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// toolTipController1
			// 
			this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// btnCreatePopup
			// 
			this.btnCreatePopup.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnCreatePopup.Appearance.BackColor")));
			this.btnCreatePopup.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("btnCreatePopup.Appearance.BorderColor")));
			this.btnCreatePopup.Appearance.Options.UseBackColor = true;
			this.btnCreatePopup.Appearance.Options.UseBorderColor = true;
			this.btnCreatePopup.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.btnCreatePopup.DropDownControl = this.popCreateSessionWithMode;
			this.btnCreatePopup.ImageIndex = 6;
			this.btnCreatePopup.ImageList = this.imageCollection1;
			this.btnCreatePopup.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.btnCreatePopup, "btnCreatePopup");
			this.btnCreatePopup.MenuManager = this.barManager;
			this.btnCreatePopup.Name = "btnCreatePopup";
			this.btnCreatePopup.ToolTipController = this.toolTipController1;
			this.btnCreatePopup.Click += new System.EventHandler(this.btnCreatePopup_Click);
			this.btnCreatePopup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnCreatePopup_KeyUp);
			// 
			// btnCreatePlanExplorer
			// 
			this.btnCreatePlanExplorer.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnCreatePlanExplorer.Appearance.BackColor")));
			this.btnCreatePlanExplorer.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("btnCreatePlanExplorer.Appearance.BorderColor")));
			this.btnCreatePlanExplorer.Appearance.Options.UseBackColor = true;
			this.btnCreatePlanExplorer.Appearance.Options.UseBorderColor = true;
			this.btnCreatePlanExplorer.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.btnCreatePlanExplorer.ImageIndex = 13;
			this.btnCreatePlanExplorer.ImageList = this.imageCollection1;
			this.btnCreatePlanExplorer.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.btnCreatePlanExplorer, "btnCreatePlanExplorer");
			this.btnCreatePlanExplorer.Name = "btnCreatePlanExplorer";
			this.btnCreatePlanExplorer.ToolTipController = this.toolTipController1;
			this.btnCreatePlanExplorer.Click += new System.EventHandler(this.btnCreatePlanExplorer_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnOpen.Appearance.BackColor")));
			this.btnOpen.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("btnOpen.Appearance.BorderColor")));
			this.btnOpen.Appearance.Options.UseBackColor = true;
			this.btnOpen.Appearance.Options.UseBorderColor = true;
			this.btnOpen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.btnOpen.ImageIndex = 3;
			this.btnOpen.ImageList = this.imageCollection1;
			this.btnOpen.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.ToolTipController = this.toolTipController1;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSave
			// 
			this.btnSave.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnSave.Appearance.BackColor")));
			this.btnSave.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("btnSave.Appearance.BorderColor")));
			this.btnSave.Appearance.Options.UseBackColor = true;
			this.btnSave.Appearance.Options.UseBorderColor = true;
			this.btnSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.btnSave.ImageIndex = 4;
			this.btnSave.ImageList = this.imageCollection1;
			this.btnSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.ToolTipController = this.toolTipController1;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// panelHeaderLineHost
			// 
			resources.ApplyResources(this.panelHeaderLineHost, "panelHeaderLineHost");
			this.panelHeaderLineHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHeaderLineHost.Controls.Add(this.tabNoHeader);
			this.panelHeaderLineHost.Name = "panelHeaderLineHost";
			// 
			// tabNoHeader
			// 
			this.tabNoHeader.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabNoHeader.Appearance.BackColor")));
			this.tabNoHeader.Appearance.Options.UseBackColor = true;
			this.tabNoHeader.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("tabNoHeader.AppearancePage.Header.Font")));
			this.tabNoHeader.AppearancePage.Header.ForeColor = ((System.Drawing.Color)(resources.GetObject("tabNoHeader.AppearancePage.Header.ForeColor")));
			this.tabNoHeader.AppearancePage.Header.Options.UseFont = true;
			this.tabNoHeader.AppearancePage.Header.Options.UseForeColor = true;
			this.tabNoHeader.AppearancePage.HeaderActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("tabNoHeader.AppearancePage.HeaderActive.ForeColor")));
			this.tabNoHeader.AppearancePage.HeaderActive.Options.UseForeColor = true;
			resources.ApplyResources(this.tabNoHeader, "tabNoHeader");
			this.tabNoHeader.LookAndFeel.SkinName = "SO_SessionTabs";
			this.tabNoHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabNoHeader.Name = "tabNoHeader";
			this.tabNoHeader.TabStop = false;
			// 
			// ucSessionTabHeaderControl
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSessionTabHeaderControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabHeaderControl);
			this.Controls.Add(this.panelHeaderLineHost);
			this.Controls.Add(this.panelHeaderControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "ucSessionTabHeaderControl";
			this.Resize += new System.EventHandler(this.ucSessionTabControl_Resize);
			this.ParentChanged += new System.EventHandler(this.ucSessionTabControl_ParentChanged);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHeaderControl)).EndInit();
			this.tabHeaderControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupTabHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popCreateSessionWithMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeaderControl)).EndInit();
			this.panelHeaderControl.ResumeLayout(false);
			this.panelHeaderControl.PerformLayout();
			this.panelLeftSide.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelHeaderLineHost)).EndInit();
			this.panelHeaderLineHost.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabNoHeader)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
