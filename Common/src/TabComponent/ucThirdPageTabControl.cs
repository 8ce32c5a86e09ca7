/*
 * A header strip that lays out a home button, a three-page tab control, an inline session-name
 * editor and a second tab control used for its close button, all in one table layout. Events from
 * the inner controls are re-raised as this control's own events. The name editor switches between
 * an editing look and a flat, ellipsized display look, with txtRename.Tag as the flag: true while
 * editing, false otherwise. When the editor loses focus, an empty name is reverted, and a changed
 * name raises SessionNameChanging, which can cancel and revert it, before SessionNameChanged.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.Common.Resources;
using ZenmeMex.MessageBox;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeMex.Common.TabComponent
{
  /// <summary>
  /// Plain data holder whose only set value is ImageIndex in the constructor.
  /// </summary>
  public class Search2014Item
  {
    public String Display { get; set; }
    public Search2014Type Type { get; set; }
    public String Argument { get; set; }
    public Double TextWidth { get; set; }
    public bool IsHeadingGroup { get; set; }
    public Int32 ImageIndex { get; set; }

    public Search2014Item()
    {
      ImageIndex = -1;  // Default is no image
    }
  }

  public class ucThirdPageTabControl : BaseXtraUserControl
  {
    /// <summary>
    /// Name captured when the editor gains focus; restored on Leave if the new name is blank or a
    /// SessionNameChanging handler cancels.
    /// </summary>
    private String FOldSessionName = String.Empty;
    /// <summary>
    /// Pixel width below which tcThirdPage_SizeChanged hides the name editor rather than show it
    /// squeezed.
    /// </summary>
    private const int C_MinDisplayWidht = 20;

    #region Property for DXE binding
    /// <summary>
    /// Stays Color.Empty until Init assigns it through the SessionBackColor property.
    /// </summary>
    private Color FSessionBackColor = Color.Empty;

    [Category("Quest")]
    [Description("Allows you to prevent a specific tab page from being activated.")]
    public event TabPageChangingEventHandler SelectedPageChanging;

    [Category("Quest")]
    [Description("Fires after the selected tab page has been changed.")]
    public event TabPageChangedEventHandler SelectedPageChanged;

    [Category("Quest")]
    [Description("Occurs when the Close button displayed within the XtraTabControl's header is clicked.")]
    public event EventHandler CloseButtonClick;

    [Category("Quest")]
    [Description("Occurs when the Home button is clicked.")]
    public event EventHandler HomeButtonClick;

    [Category("Quest")]
    [Description("Fires after the session name has been changed.")]
    public event EventHandler SessionNameChanged;

    [Category("Quest")]
    [Description("Fires after the session name has been changed.")]
    public event ChangingEventHandler SessionNameChanging;

    [Category("Quest")]
    [Description("Gets or sets the session name editor back color.")]
    [DefaultValue(typeof(Color), "235, 236, 239")]
    public Color SessionBackColor
    {
      get
      {
        return FSessionBackColor;
      }
      set
      {
        // The editor is only touched when the color really changes.
        if (FSessionBackColor != value)
        {
          FSessionBackColor = value;
          txtRename.BackColor = value;
        }
      }
    }

    [Category("Quest")]
    [Description("Gets or sets the session name.")]
    [DefaultValue("")]
    public String SessionName
    {
      get
      {
        // Concatenating with "" turns a null EditValue into an empty string, so callers never get
        // null.
        return txtRename.EditValue + "";
      }
      set
      {
        txtRename.EditValue = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public XtraTabPage PageFirst
    {
      get
      {
        return tpSQL;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public XtraTabPage PageSecond
    {
      get
      {
        return tpSearchProcess;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public XtraTabPage PageThird
    {
      get
      {
        return tpResults;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public XtraTabPage SelectedTabPage
    {
      get
      {
        return tcThreePages.SelectedTabPage;
      }
      set
      {
        tcThreePages.SelectedTabPage = value;
      }
    }

    [Localizable(true)]
    [Category("Quest")]
    [Description("Gets or sets the text of first Tab Page")]
    [DefaultValue("SQL")]
    public String FirstTabText
    {
      get
      {
        return PageFirst.Text;
      }
      set
      {
        // Changing a tab caption changes its header width, so the tab control is resized to fit
        // the headers again.
        if (PageFirst.Text != value)
        {
          PageFirst.Text = value;
          ResetNameEditorLocation();
        }
      }
    }

    [Localizable(true)]
    [Category("Quest")]
    [Description("Gets or sets the text of second Tab Page")]
    [DefaultValue("Search Process")]
    public String SecondTabText
    {
      get
      {
        return PageSecond.Text;
      }
      set
      {
        if (PageSecond.Text != value)
        {
          PageSecond.Text = value;
          ResetNameEditorLocation();
        }
      }
    }

    [Localizable(true)]
    [Category("Quest")]
    [Description("Gets or sets the text of third Tab Page")]
    [DefaultValue("Results")]
    public String ThirdTabText
    {
      get
      {
        return PageThird.Text;
      }
      set
      {
        if (PageThird.Text != value)
        {
          PageThird.Text = value;
          ResetNameEditorLocation();
        }
      }
    }

    [Localizable(true)]
    [Category("Quest")]
    [Description("Gets or sets whether Close buttons are displayed in individual tab pages and the tab control's header.")]
    [DefaultValue(ClosePageButtonShowMode.InActiveTabPageHeader)]
    public ClosePageButtonShowMode ClosePageButtonShowMode
    {
      get
      {
        return tcThreePages.ClosePageButtonShowMode;
      }
      set
      {
        tcThreePages.ClosePageButtonShowMode = value;
      }
    }


    /// <summary>
    /// tcThirdPage_SizeChanged also sets txtRename.Visible, so a value set here can be overwritten
    /// on the next resize of the tab control.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Boolean SessionNameVisible
    {
      get
      {
        return txtRename.Visible;
      }
      set
      {
        txtRename.Visible = value;
      }
    }


    #endregion

    public ucThirdPageTabControl()
    {
      // Init reads and styles txtRename and the tab headers, so it must run after the designer
      // code has created them.
      InitializeComponent();
      Init();
      CustomFontUtil.Subscribe(CustomFontUserType.Viewer, this);
    }

    protected override void Dispose(bool disposing)
    {
      CustomFontUtil.Unsubscribe(this);

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Applies the default back color through the property so the editor gets it, clears the name
    /// and puts the editor in display mode. The header count check protects the LastPage access in
    /// ResetNameEditorLocation.
    /// </summary>
    private void Init()
    {
      SessionBackColor = Color.FromArgb(235, 236, 239);
      SessionName = String.Empty;

      EndEdtitor();
      if (tcThreePages.TabViewInfo.HeaderInfo.AllPages.Count > 0)
      {
        ResetNameEditorLocation();
      }
    }

    /// <summary>
    /// Tag true makes txtRename_CustomDisplayText stop ellipsizing, so the full name shows while
    /// editing.
    /// </summary>
    private void BeginEditor()
    {
      this.txtRename.Tag = true;
      this.txtRename.Properties.Appearance.Font = this.txtRename.Properties.Appearance.Font.ToUnderline(false);
      this.txtRename.Cursor = Cursors.IBeam;
    }

    private void EndEdtitor()
    {
      // While the user is typing, the edit look is kept even if the mouse leaves the editor.
      if (!this.txtRename.IsEditorActive)
      {
        this.txtRename.Tag = false;
        this.txtRename.Properties.Appearance.BackColor = SessionBackColor;
        this.txtRename.BorderStyle = BorderStyles.NoBorder;
        this.txtRename.Properties.Appearance.Font = this.txtRename.Properties.Appearance.Font.ToRegular(false);
      }
    }

    /// <summary>
    /// Sets the tab control width to the right edge of the last tab header plus the margin, e.g. a
    /// last header ending at 240 gives a width of 249.
    /// </summary>
    private void ResetNameEditorLocation(bool aBtnHomeResize = false)
    {
      // We must introduce extra margin, since XtraTabControl internally correcting tab pages widths
      // after resetting and it looks like they take into account the size exactly that control had at the moment.
      // That's why we're over-sizing by this custom margin and then get back the correct size, 
      // after XtraTabControl has done all resizing stuff.
      const int extraMargin = 9;
      tcThreePages.Width = tcThreePages.TabViewInfo.HeaderInfo.AllPages.LastPage.Bounds.Right + extraMargin;
    }

    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
      base.SetBoundsCore(x, y, width, height, specified);
    }

    public override void UseCustomFont(CustomFontUserType type, Font font)
    {
      // Both the appearance font and the control font are set so the editor measures and draws
      // with the same font.
      this.txtRename.Properties.Appearance.Font = this.txtRename.Font = font;
      // The new height is taken from the editor's bottom plus 8 scaled pixels, e.g. bottom 20 at
      // scale 1 gives 28.
      int newPanelHeight = txtRename.Bottom + DPI.Scale(8, QAutoScaleFactor, BoundsScale.Height);
      this.Refresh();
      this.Height = newPanelHeight;
    }

    #region Event Forward
    private void tcThirdPage_SizeChanged(object sender, EventArgs e)
    {
      int txtNameWidth = 0;
      // Example: tcThreePages.Right 400 and tcForClose.Left 3 give 392, which is above 20, so the
      // editor is shown 392 wide.
      txtNameWidth = this.tcThreePages.Right - this.tcForClose.Left - 5;
      // There is not enough space to display the real name, so go away !
      if (txtNameWidth > C_MinDisplayWidht)
      {
        this.txtRename.Width = txtNameWidth;
        this.txtRename.Visible = true;
        this.txtRename.Refresh();

      }
      else
      {
        this.txtRename.Visible = false;
      }
    }

    #region Edtior interface
    private void hlRename_MouseEnter(object sender, EventArgs e)
    {
      BeginEditor();
    }

    /// <summary>
    /// Select gives the editor focus, which raises Enter and so snapshots the old name.
    /// </summary>
    private void hlRename_MouseDown(object sender, MouseEventArgs e)
    {
      BeginEditor();
      this.txtRename.Select();
    }

    private void hlRename_MouseLeave(object sender, EventArgs e)
    {
      EndEdtitor();
    }

    /// <summary>
    /// Runs the empty-name check first, so a blank name is restored to the old name and then equals
    /// it, and no change events fire.
    /// </summary>
    private void hlRename_Leave(object sender, EventArgs e)
    {
      //Except an empty string for sessioname
      if (string.IsNullOrEmpty(SessionName.Trim()))
      {
        SessionName = FOldSessionName;
        BeginEditor();
        this.txtRename.Focus();
        this.txtRename.SelectAll();
      }

      if (SessionName != FOldSessionName)
      {
        // Cancel starts false; a SessionNameChanging subscriber sets it to reject the new name.
        ChangingEventArgs args = new ChangingEventArgs(FOldSessionName, SessionName, false);
        if (SessionNameChanging != null)
        {
          SessionNameChanging(sender, args);
        }

        if (!args.Cancel)
        {
          // Moves the caret to the start so the beginning of the accepted name is visible.
          this.txtRename.SelectionStart = 0;
          if (SessionNameChanged != null)
          {
            SessionNameChanged(sender, e);
          }
        }
        else
        {
          SessionName = FOldSessionName;
        }
      }
      // Back to display mode; this has no effect while the editor is still active, e.g. after the
      // refocus above.
      EndEdtitor();
    }

    private void hlRename_Enter(object sender, EventArgs e)
    {
      // The snapshot is the baseline that hlRename_Leave compares against.
      FOldSessionName = SessionName;
      this.txtRename.Properties.Appearance.BackColor = Color.White;
      this.txtRename.BorderStyle = BorderStyles.Default;
    }
    #endregion //Edtior interface

    private void txtRename_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      // Only in display mode is the text shortened with an ellipsis; a null Tag does not equal
      // false, so nothing is shortened before Init.
      if (Equals(this.txtRename.Tag, false))
      {
        e.DisplayText = (e.Value + "").StringEllipsis(this.txtRename, TCommon.EllipsisFormat.End);
      }
    }

    private void tcThreePages_SelectedPageChanged(Object sender, TabPageChangedEventArgs e)
    {
      // Focus is read before the event is raised because a subscriber may move focus, and it is
      // given back afterwards.
      bool aFocused = tcThreePages.Focused;
      if (SelectedPageChanged != null)
      {
        SelectedPageChanged(sender, e);
      }
      if (aFocused) tcThreePages.Focus();
    }

    private void tcThreePages_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
    {
      if (SelectedPageChanging != null)
      {
        SelectedPageChanging(sender, e);
      }
    }

    private void tcThreePages_CloseButtonClick(object sender, EventArgs e)
    {
      // The handler is wired to tcForClose, so this event comes from the second tab control, not
      // from tcThreePages.
      if (CloseButtonClick != null)
      {
        CloseButtonClick(sender, e);
      }
    }

    private void btnHome_Click(object sender, EventArgs e)
    {
      if (HomeButtonClick != null)
      {
        HomeButtonClick(sender, e);
      }
    }

    private void btnHome_SizeChanged(object sender, EventArgs e)
    {
      // A resized home button can shift the tab headers, so the tab control width is recomputed
      // once headers exist.
      if (tcThreePages.TabViewInfo.HeaderInfo.AllPages.Count > 0)
      {
        ResetNameEditorLocation(true);
      }
    }

    private void txtRename_SizeChanged(object sender, EventArgs e)
    {
      // Repaints so the ellipsized display text is recalculated for the new width.
      this.txtRename.Refresh();
    }
    #endregion

    #region Component Designer generated code
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The visible three-page tab control; its width follows its headers through
    /// ResetNameEditorLocation.
    /// </summary>
    private DevExpressTabControl tcThreePages;
    private XtraTabPage tpSQL;
    private XtraTabPage tpSearchProcess;
    private PanelControl pnlMain;
    private XtraTabPage tpResults;
    private DevExpressSimpleButton btnHome;
    private DevExpress.Utils.ImageCollection imageCollection1;
    private TextEdit txtRename;
    private BaseTableLayoutPanel baseTableLayoutPanel1;
    private PanelControl panelControl1;
    private PanelControl panelControl2;
    /// <summary>
    /// Second tab control; its only handler is CloseButtonClick, forwarded by
    /// tcThreePages_CloseButtonClick, and its Left edge limits the name editor's width.
    /// </summary>
    private DevExpressTabControl tcForClose;
    private XtraTabPage xtraTabPage6;
    private XtraTabPage xtraTabPage7;
    private XtraTabPage xtraTabPage8;

    /// <summary>
    /// Places btnHome, tcThreePages, txtRename and panelControl2 in columns 0 to 3 of the first
    /// row, and panelControl1 across all four columns of the second row. It also connects the inner
    /// controls' events to the forwarding and editor handlers above. Sizes, texts and colors come
    /// from the resource file.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucThirdPageTabControl));
      this.tcThreePages = new DevExpressTabControl();
      this.tpSQL = new XtraTabPage();
      this.tpSearchProcess = new XtraTabPage();
      this.tpResults = new XtraTabPage();
      this.pnlMain = new PanelControl();
      this.txtRename = new TextEdit();
      this.btnHome = new DevExpressSimpleButton();
      this.imageCollection1 = new DevExpress.Utils.ImageCollection();
      this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
      this.panelControl1 = new PanelControl();
      this.panelControl2 = new PanelControl();
      this.tcForClose = new DevExpressTabControl();
      this.xtraTabPage6 = new XtraTabPage();
      this.xtraTabPage7 = new XtraTabPage();
      this.xtraTabPage8 = new XtraTabPage();
      ((System.ComponentModel.ISupportInitialize)(this.tcThreePages)).BeginInit();
      this.tcThreePages.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRename.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
      this.baseTableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tcForClose)).BeginInit();
      this.tcForClose.SuspendLayout();
      this.SuspendLayout();
      // 
      // tcThreePages
      // 
      resources.ApplyResources(this.tcThreePages, "tcThreePages");
      this.tcThreePages.LookAndFeel.SkinName = "SO_Blue";
      this.tcThreePages.LookAndFeel.UseDefaultLookAndFeel = false;
      this.tcThreePages.Name = "tcThreePages";
      this.tcThreePages.SelectedTabPage = this.tpSQL;
      this.tcThreePages.TabPages.AddRange(new XtraTabPage[] {
            this.tpSQL,
            this.tpSearchProcess,
            this.tpResults});
      this.tcThreePages.SelectedPageChanged += new TabPageChangedEventHandler(this.tcThreePages_SelectedPageChanged);
      this.tcThreePages.SelectedPageChanging += new TabPageChangingEventHandler(this.tcThreePages_SelectedPageChanging);
      this.tcThreePages.SizeChanged += new EventHandler(this.tcThirdPage_SizeChanged);
      // 
      // tpSQL
      // 
      this.tpSQL.Name = "tpSQL";
      resources.ApplyResources(this.tpSQL, "tpSQL");
      // 
      // tpSearchProcess
      // 
      this.tpSearchProcess.Name = "tpSearchProcess";
      resources.ApplyResources(this.tpSearchProcess, "tpSearchProcess");
      // 
      // tpResults
      // 
      this.tpResults.Name = "tpResults";
      resources.ApplyResources(this.tpResults, "tpResults");
      // 
      // pnlMain
      // 
      this.pnlMain.Appearance.BackColor = ((Color)(resources.GetObject("pnlMain.Appearance.BackColor")));
      this.pnlMain.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.pnlMain, "pnlMain");
      this.pnlMain.BorderStyle = BorderStyles.NoBorder;
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.TabStop = true;
      // 
      // txtRename
      // 
      resources.ApplyResources(this.txtRename, "txtRename");
      this.txtRename.EnterMoveNextControl = true;
      this.txtRename.Name = "txtRename";
      this.txtRename.Properties.Appearance.ForeColor = ((Color)(resources.GetObject("txtRename.Properties.Appearance.ForeColor")));
      this.txtRename.Properties.Appearance.Options.UseForeColor = true;
      this.txtRename.CustomDisplayText += new CustomDisplayTextEventHandler(this.txtRename_CustomDisplayText);
      this.txtRename.SizeChanged += new EventHandler(this.txtRename_SizeChanged);
      this.txtRename.Enter += new EventHandler(this.hlRename_Enter);
      this.txtRename.Leave += new EventHandler(this.hlRename_Leave);
      this.txtRename.MouseDown += new MouseEventHandler(this.hlRename_MouseDown);
      this.txtRename.MouseEnter += new EventHandler(this.hlRename_MouseEnter);
      this.txtRename.MouseLeave += new EventHandler(this.hlRename_MouseLeave);
      // 
      // btnHome
      // 
      resources.ApplyResources(this.btnHome, "btnHome");
      this.btnHome.Appearance.Options.UseFont = true;
      this.btnHome.ImageIndex = 0;
      this.btnHome.ImageList = this.imageCollection1;
      this.btnHome.LookAndFeel.SkinName = "SO_Blue";
      this.btnHome.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnHome.Name = "btnHome";
      this.btnHome.SizeChanged += new EventHandler(this.btnHome_SizeChanged);
      this.btnHome.Click += new EventHandler(this.btnHome_Click);
      // 
      // imageCollection1
      // 
      this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      this.imageCollection1.Images.SetKeyName(0, "qso_WebBrowser_Home.png");
      // 
      // baseTableLayoutPanel1
      // 
      resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
      this.baseTableLayoutPanel1.Controls.Add(this.panelControl1, 0, 1);
      this.baseTableLayoutPanel1.Controls.Add(this.btnHome, 0, 0);
      this.baseTableLayoutPanel1.Controls.Add(this.tcThreePages, 1, 0);
      this.baseTableLayoutPanel1.Controls.Add(this.txtRename, 2, 0);
      this.baseTableLayoutPanel1.Controls.Add(this.panelControl2, 3, 0);
      this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
      // 
      // panelControl1
      // 
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Appearance.BackColor = ((Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
      this.panelControl1.Appearance.Options.UseBackColor = true;
      this.panelControl1.BorderStyle = BorderStyles.NoBorder;
      this.baseTableLayoutPanel1.SetColumnSpan(this.panelControl1, 4);
      this.panelControl1.Name = "panelControl1";
      // 
      // panelControl2
      // 
      this.panelControl2.Appearance.BackColor = ((Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
      this.panelControl2.Appearance.Options.UseBackColor = true;
      this.panelControl2.BorderStyle = BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.tcForClose);
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.Name = "panelControl2";
      // 
      // tcForClose
      // 
      resources.ApplyResources(this.tcForClose, "tcForClose");
      this.tcForClose.LookAndFeel.SkinName = "SO_Blue";
      this.tcForClose.LookAndFeel.UseDefaultLookAndFeel = false;
      this.tcForClose.Name = "tcForClose";
      this.tcForClose.SelectedTabPage = this.xtraTabPage6;
      this.tcForClose.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage6,
            this.xtraTabPage7,
            this.xtraTabPage8});
      this.tcForClose.TabStop = false;
      this.tcForClose.CloseButtonClick += new EventHandler(this.tcThreePages_CloseButtonClick);
      // 
      // xtraTabPage6
      // 
      this.xtraTabPage6.Name = "xtraTabPage6";
      resources.ApplyResources(this.xtraTabPage6, "xtraTabPage6");
      // 
      // xtraTabPage7
      // 
      this.xtraTabPage7.Name = "xtraTabPage7";
      resources.ApplyResources(this.xtraTabPage7, "xtraTabPage7");
      // 
      // xtraTabPage8
      // 
      this.xtraTabPage8.Name = "xtraTabPage8";
      resources.ApplyResources(this.xtraTabPage8, "xtraTabPage8");
      // 
      // ucThirdPageTabControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.baseTableLayoutPanel1);
      this.Controls.Add(this.pnlMain);
      this.MinimumSize = new Size(300, 26);
      this.Name = "ucThirdPageTabControl";
      ((System.ComponentModel.ISupportInitialize)(this.tcThreePages)).EndInit();
      this.tcThreePages.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRename.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
      this.baseTableLayoutPanel1.ResumeLayout(false);
      this.baseTableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tcForClose)).EndInit();
      this.tcForClose.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
