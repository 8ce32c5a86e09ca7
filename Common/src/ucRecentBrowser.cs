/*
 * Shows a list of recent session items in a single-column DevExpress grid, under a caption line
 * and a stack of link-style head buttons. It turns mouse clicks, the Space key and the grid's
 * context menu into the control's own events. Head buttons are kept in the HeadButtons collection,
 * and its Add, Refresh and Remove changes are mirrored by editor controls in the head table at the
 * same index. A nesting counter driven by BeginUpdatingData and EndUpdatingData suspends the row
 * cap in CustomRowFilter and triggers one refresh when the outermost update ends. Hover tracking
 * styles one hit row as a hyperlink, and renaming unhooks the grid's mouse and key handlers while
 * the in-place editor is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    /// <summary>
    /// This control is similar with RecentBrowser(DevExpress XtraRichEdit RecentBrowser).
    /// </summary>
    [DefaultProperty("HeadButtons")]
    [DefaultEvent("RecentItemClicked")]
    public class ucRecentBrowser : BaseXtraUserControl
    {        
        #region Public Event
        /// <summary>
        /// Occurs when the grid view displays a context menu.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Enables you to customize or prohibit grid context menus.")]
        public event PopupMenuShowingEventHandler ShowGridMenu;

        /// <summary>
        /// Event handler is executed when the head button added.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Occurs when a button editor's button is print.")]
        public event CustomHeadButtonEventHandler CustomHeadButton;

        /// <summary>
        /// Event handler is executed when the button clicked.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Occurs when the embedded button is clicked. Raise by mouse left click the RecentItem or press 'Space' key.")]
        public event ButtonClickedEventHandler ButtonClick;

        /// <summary>
        /// Event handler is executed when the RecentItem clicked.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Occurs when click the RecentItem. Raise by mouse left click the RecentItem or press 'Enter' key.")]
        public event RecentItemClickedEventHandler RecentItemClicked;

        /// <summary>
        /// Event handler is execetued when the RecentItem deleted.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Occurs when delete the RecentItem by default menu. Raise by click the delete button.")]
        public event RecentItemDeleteEventHandler RecentItemDelete;

        /// <summary>
        /// Event handler is executed when the RecentItem modify name.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Occurs when rename the RecentItem by default menu. Raise by click the rename button and modify the name.")]
        public event RecentItemModifyNameHandler RecentItemModifyName;
        #endregion

        #region Public Property
        /// <summary>
        /// Gets or sets the list object used as the data source for the current Grid control.
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Gets or sets the list object used as the data source for the current Grid control."),
         DefaultValue(null)]
        public object DataSource
        {
            // Reads straight from the grid; the control keeps no copy of the source.
            get {return grdControlRecent.DataSource;}
            set
            {
                // Binding inside an update keeps CustomRowFilter from capping rows while the grid
                // is loading. The outermost EndUpdatingData then refreshes and repaints, so the
                // cap is applied once. The finally block lowers the counter even if binding
                // throws; otherwise IsUpdatingData would stay true and the cap would never apply
                // again.
                BeginUpdatingData();
                try
                {
                    grdControlRecent.DataSource = value;
                }
                finally
                {
                    EndUpdatingData();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether display the head bar.
        /// </summary>
        [CategoryAttribute("Quest"),
         DescriptionAttribute("Gets or sets whether display the head bar."),
         DefaultValue(true)]
        public bool ShowHead
        {
            get {return FShowHead;}
            set
            {
                // Only the head button table is shown or hidden; the caption line and the grid
                // stay visible either way.
                if (FShowHead != value)
                {
                    FShowHead = value;
                    tlpButtonHead.Visible = FShowHead;
                }
            }
        }

        /// <summary>
        /// Returns the collection of buttons in the current button editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Returns the collection of buttons in the current button editor.")]
        public RecentHeadButtonCollection HeadButtons
        {
            // Read-only reference. Buttons added to or removed from it reach the screen through
            // HeadButtons_CollectionChanged, which Init subscribes.
            get {return FHeadButtons;}
        }

        #region BackColor
        /// <summary>
        /// Gets or sets the user control's background color.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the user control's background color.")]
        public override System.Drawing.Color BackColor
        {
            get {return base.BackColor;}
            set
            {
                // The base colour is set first because RefreshGridColor reads base.BackColor to
                // colour the grid.
                base.BackColor = value;
                RefreshGridColor();
            }
        }
        #endregion

        /// <summary>
        /// Returns the currently selected recent item.
        /// </summary>
        [BrowsableAttribute(false)]
        public ISessionItem CurrentRecentItem
        {
            // The "as" cast yields null when the focused row object is not an ISessionItem.
            get {return grdViewRecent.GetRow(grdViewRecent.FocusedRowHandle) as ISessionItem;}
        }

        #region Recent Caption
        /// <summary> 
        /// Gets or sets the color used to paint the recent caption text.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the color used to paint the recent caption text.")]
        [DefaultValue(typeof(Color), "72, 125, 195")]
        public Color RecentCaptionForeColor
        {
            get {return this.lblRecent.ForeColor;}
            set {this.lblRecent.ForeColor = value;}
        }

        /// <summary>
        /// Gets or sets the font used to paint the recent caption text.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the font used to paint the recent caption text.")]
        public System.Drawing.Font RecentCaptionFont
        {
            get {return lblRecent.Font;}
            set
            {
                lblRecent.Font = value;
                TCommon.ManualAutosize(lblRecent); //if autosize style then resize
            }
        }

        /// <summary>
        /// Gets or sets the recent caption's text.
        /// </summary>
        [DefaultValue("Recent")]
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the recent caption's text."),
        Localizable(true)]
        public string RecentCaptionText
        {
            get {return lblRecent.Text;}
            set
            {
                lblRecent.Text = value;
                TCommon.ManualAutosize(lblRecent); //if autosize style then resize
            }
        }
        #endregion

        #region Recent Item
        /// <summary> 
        /// Gets or sets the color used to paint the recent item text.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the color used to paint the recent item text.")]
        [DefaultValue(typeof(Color), "Black")]
        public Color RecentItemForeColor
        {
            get {return this.grdViewRecent.Appearance.Row.ForeColor;}
            set
            {
                // FocusedCell gets the same colour so the focused item does not look different
                // from the other rows.
                this.grdViewRecent.Appearance.Row.ForeColor = value;
                this.grdViewRecent.Appearance.FocusedCell.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font used to paint the recent item text.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets the font used to paint the recent item text.")]
        public System.Drawing.Font RecentItemFont
        {
            get {return this.grdViewRecent.Appearance.Row.Font;}
            set
            {
                // Mirrored into FocusedCell for the same reason as the fore colour.
                this.grdViewRecent.Appearance.Row.Font = value;
                this.grdViewRecent.Appearance.FocusedCell.Font = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicator how many item can be display. Set 0 then display all.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets a value indicator how many item can be display. Set 0 then display all.")]
        [DefaultValue(10)]
        public int DisplayRecentItemMaxCount
        {
            get {return FDisplayRecentItemMaxCount;}
            set
            {
                // Negative input is clamped to 0, which means no cap. For example, setting -5
                // stores 0 and every row is shown. RefreshData re-runs CustomRowFilter with the
                // new cap.
                if (FDisplayRecentItemMaxCount != value)
                {
                    FDisplayRecentItemMaxCount = value;
                    if(FDisplayRecentItemMaxCount < 0)
                    {
                        FDisplayRecentItemMaxCount = 0;
                    }
                    this.grdViewRecent.RefreshData();
                }
            }
        }

        /// <summary> 
        /// Gets or sets a value indicator Recent list vert scroll bar visiability.
        /// </summary>
        [CategoryAttribute("Quest"),
        DescriptionAttribute("Gets or sets a value indicator Recent list vert scroll bar visiability.")]
        [DefaultValue(ScrollVisibility.Auto)]
        public DevExpress.XtraGrid.Views.Base.ScrollVisibility RecentListVertScrollVisibility
        {
            get 
            {
                return grdViewRecent.VertScrollVisibility;
            }
            set 
            {
                grdViewRecent.VertScrollVisibility = value;
            }
        }

        /// <summary>
        /// Get value indicator whether updating data(Mean whether the data base grid control not the real effect data count.)
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsUpdatingData
        {
            // True from the first unmatched BeginUpdatingData until the matching EndUpdatingData
            // brings the counter back to zero.
            get {return FUpdatingData!=0;}
        }
        #endregion

        #region AutoSize
        /// <summary>
        /// Gets or sets whether the control is automatically resized to display its entire contents.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return autosize; }
            set
            {
                if (autosize != value)
                {
                    autosize = value;
                    // Each head editor and its inner label follow the flag, and the label only
                    // grows horizontally while AutoSize is on. UpdateSize then recomputes the
                    // control's width from the editors.
                    foreach (Control control in tlpButtonHead.Controls)
                    {
                        HeadButtonInnerEditor editor = control as HeadButtonInnerEditor;
                        editor.AutoSize = editor.InnerLable.AutoSize = value;
                        editor.InnerLable.AutoSizeMode = value ? LabelAutoSizeMode.Horizontal : LabelAutoSizeMode.None;
                    }
                    UpdateSize();
                }
            }
        }
        #endregion
        #endregion

        #region Private Field
        //Save need display recentitem count.
        private int FDisplayRecentItemMaxCount;

        //Hyperlink style.
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo FCurrentHitInfo;

        /// <summary>
        /// Starts true to match the DefaultValue of ShowHead.
        /// </summary>
        private bool FShowHead = true;

        /// <summary>
        /// Created with the instance so Init can subscribe to its changes before
        /// CreateDefaultButton adds the two default buttons.
        /// </summary>
        private RecentHeadButtonCollection FHeadButtons = new RecentHeadButtonCollection(); //Headbuttons list.
        /// <summary>
        /// Stays Empty until the first background paint, which stores the corrected base colour.
        /// OnPaintBackground compares it with the grid's colour on every later paint.
        /// </summary>
        private System.Drawing.Color FBackColorOnPaint = System.Drawing.Color.Empty;
        /// <summary>
        /// Applied by RowCellStyle to the row under the mouse.
        /// </summary>
        private System.Drawing.Color FRecentItemHyperlinkColor = System.Drawing.Color.Blue; //recent item hyperlink color.

        //Perfer updating data count, when equal zero,than updating data finished.
        private int FUpdatingData = 0;

        /// <summary>
        /// Backing for AutoSize, false by default. GenerateEditor, CalculateSize and SetBoundsCore
        /// read it.
        /// </summary>
        private bool autosize;
        #endregion

        #region Protected Method
        protected override void OnFirstLoad() {
            // Head buttons are reported to CustomHeadButton here rather than in the constructor,
            // because handlers can only be attached after construction. By this point the default
            // buttons already have editors.
            base.OnFirstLoad();
            DoCustomHeadButton();
            CustomFontUtil
                .Subscribe(CustomFontUserType.Other,grdViewRecent);
            // The main panel is resized from the control's own size, scaled by QAutoScaleFactor.
            pnlMain.Size = DPI.Scale(this.Size,this.QAutoScaleFactor);
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            // An inherited BackColor can change with the parent, so the grid colours are
            // re-pushed.
            base.OnParentBackColorChanged(e);
            RefreshGridColor();
        }

        protected override void  OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            RefreshGridColor();
        }

        //we don't use grid's {cell area} control's backcolor.
        //it will display all backcolor include empty place.
        //override OnPaintBackground and check backcolor change to select refresh the backcolor.
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base paint runs first; then the stored colour is captured once and compared with
            // the grid's colour.
            base.OnPaintBackground(e);
            if(FBackColorOnPaint == System.Drawing.Color.Empty)
            {
                FBackColorOnPaint = CorrectColor(base.BackColor);
            }
            // The grid is recoloured whenever its colour no longer matches the colour captured on
            // the first paint.
            if(FBackColorOnPaint != grdControlRecent.BackColor)
            {
                RefreshGridColor();
            }
        }

        /// <summary>
        /// Execute while custom head button.
        /// </summary>
        protected void DoCustomHeadButton()
        {
            // With no subscriber nothing is raised. Otherwise the event is raised once for every
            // HeadButtonInnerEditor, in the head table's control order.
            if(CustomHeadButton != null)
            {
                foreach (Control item in tlpButtonHead.Controls)
                {
                    if(item is HeadButtonInnerEditor)
                    {
                        CustomHeadButton(this,new CustomHeadButtonEventArgs(item as HeadButtonInnerEditor));               
                    }
                }
            }
        }
        
        /// <summary>
        /// Execute while RecentItemClicked.
        /// </summary>
        /// <param name="aRowHandle"></param>
        protected void DoRecentItemClicked(int aRowHandle)
        {
            // Negative row handles, which the grid uses for no row or for rows that are not data
            // rows, raise nothing.
            if(RecentItemClicked != null && aRowHandle >= 0)
            {
                RecentItemClicked(this,new RecentItemClickedEventArgs(grdViewRecent.GetRow(aRowHandle) as ISessionItem));
            }
        }

        /// <summary>
        /// Execute while ButtonClicked.
        /// </summary>
        /// <param name="aButton"></param>
        protected void DoHeadButtonClicked(HeadButton aButton)
        {
            // The event carries the model HeadButton, not the editor control.
            if(ButtonClick != null)
            {
                ButtonClick(this,new ButtonClickedEventArgs(aButton));
            }
        }

        /// <summary>
        /// Execute while RecentItemDelete.
        /// </summary>
        /// <param name="aRowHandle"></param>
        protected void DoRecentItemDelete(int aRowHandle)
        {
            // The same negative-handle guard as for clicks applies. The event arguments reuse
            // RecentItemClickedEventArgs to carry the item.
            if(RecentItemDelete != null && aRowHandle >= 0)
            {
                RecentItemDelete(this,new RecentItemClickedEventArgs(grdViewRecent.GetRow(aRowHandle) as ISessionItem));
            }
        }

        /// <summary>
        /// Execute while ModifyName.
        /// </summary>
        /// <param name="aNewName"></param>
        /// <param name="aRowHandle"></param>
        protected void DoRecentItemModifyName(string aNewName,int aRowHandle)
        {
            if(RecentItemModifyName != null && aRowHandle >= 0)
            {
                // The raw row object is passed uncast, together with the untrimmed new name.
                RecentItemModifyName(aNewName,grdViewRecent.GetRow(aRowHandle));
            }
        }
        #endregion

        #region Public Method
        #region For Updating Data
                
        /// <summary>
        /// Refresh the recent item list.
        /// </summary>
        public void RefreshData()
        {
            // Re-running the grid's data refresh re-applies CustomRowFilter, so changes to the cap
            // or to the update state take effect.
            grdViewRecent.RefreshData();
        }

        /// <summary>
        /// Start perform the BeginUpdatingData function.
        /// </summary>
        public void BeginUpdatingData()
        {
            // Calls nest. For example, Begin, Begin, End, End refreshes only on the second End.
            FUpdatingData++;
        }

        /// <summary>
        /// Finish perform the BeginUpdatingData function.
        /// </summary>
        public void EndUpdatingData()
        {
            FUpdatingData--;
            // The counter goes 1 to 0 on the outermost End: the grid data is refreshed and the
            // control repainted. From 2 to 1 nothing happens.
            if(FUpdatingData == 0 )//That means this function execute finished.
            {
                this.RefreshData();
                this.Refresh();
            }
            else if(FUpdatingData < 0 ) //Something wrong and throw the exception.
            {
                // An End with no matching Begin drives the counter below zero and throws.
                throw new Exception(rcCommon.CallThisFunctionBeforeCallingBeginUpdatingData);
            }
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Process grid menu.
        /// </summary>
        private void grdViewRecent_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Without this, it will not display the PopupMenu because there are two popup when Right-Click.
            //
            if (e.HitInfo.InRow && !grdViewRecent.IsFocusedView) 
                grdViewRecent.Focus();

            // A subscriber to ShowGridMenu replaces the default menu completely. Otherwise the
            // shared helper shows popDefault (Delete, Rename) at the mouse position.
            if(ShowGridMenu!=null)
                ShowGridMenu(sender,e);
            else
                TCommonPopupActions.GridView.ShowGridMenu(sender,e,popDefault,Control.MousePosition,false,false);
        }

        /// <summary>
        /// Define the grid mouse click action.
        /// Execute while RecentItem mouse click.
        /// </summary>
        private void grdViewRecent_RowClick(object sender,DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only the left button counts. Handled stops the grid's own click processing for that
            // row.
            if(e.Button == MouseButtons.Left)
            {
                e.Handled = true;
                DoRecentItemClicked(e.RowHandle);
            }
        }

        /// <summary>
        /// Define the grid keydown action.
        /// </summary>
        private void grdViewRecent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Space opens the focused item, the same as a left click; other keys go on to the grid
            // unchanged.
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                DoRecentItemClicked(grdViewRecent.FocusedRowHandle);
            }
        }

        #region Hyperlink
        /// <summary>
        /// Show Hyperlink Style.
        /// Like like press the Ctrl + left-mouse button over a hyperlink.
        /// </summary>
        private void grdViewRecent_MouseMove(object sender, MouseEventArgs e)
        {
            // Client coordinates from the event are mapped to a grid hit to find the cell under
            // the mouse.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = grdViewRecent.CalcHitInfo(new Point(e.X,e.Y));
            if(hitInfo.InRowCell)
            {
                // Work is done only when the mouse enters a different row; moving within the same
                // row does nothing.
                if(FCurrentHitInfo == null ||hitInfo.RowHandle != FCurrentHitInfo.RowHandle)
                {
                    if(FCurrentHitInfo != null)
                    {
                        // Repainting the old cell after FCurrentHitInfo moves lets RowCellStyle
                        // draw it without the hyperlink style.
                        grdViewRecent.RefreshRowCell(FCurrentHitInfo.RowHandle,FCurrentHitInfo.Column);
                    }
                    grdViewRecent.RefreshRowCell(hitInfo.RowHandle,hitInfo.Column);
                    // The new hit is stored so RowCellStyle styles this row and the next move can
                    // tell whether the row changed.
                    FCurrentHitInfo = hitInfo;
                    this.grdControlRecent.Cursor = Cursors.Hand;
                }
            }
            else
            {
                // Moving over an empty area, or off the cells, clears the style just as leaving
                // the grid does.
                CancelHyperlinkStyle();
            }
        }

        /// <summary>
        /// Undisplay HyperLink Style.
        /// </summary>
        private void grdViewRecent_MouseLeave(object sender, EventArgs e)
        {
            CancelHyperlinkStyle();
        }

        /// <summary>
        /// Change the hyperlink style of the hitinfo-cell.
        /// </summary>
        private void grdViewRecent_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The match is by row handle only, so every cell in the hovered row is styled; the
            // view has one column.
            if(FCurrentHitInfo != null && FCurrentHitInfo.InRowCell && e.RowHandle == FCurrentHitInfo.RowHandle)
            {
                e.Appearance.ForeColor = FRecentItemHyperlinkColor;
                // The font comes from ToUnderline applied to the current appearance font.
                e.Appearance.Font = e.Appearance.Font.ToUnderline(false);
            }
        }
        #endregion

        /// <summary>
        /// Extra filter recentitem list by DisplayRecentItemMaxCount.
        /// </summary>
        private void grdViewRecent_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            // While data is updating, no row is hidden, so binding sees the full list.
            if(!IsUpdatingData)//While Updating Data,No filter occurs.
            {
                // The cap uses the row's index in the list source, not its on-screen position.
                // With a cap of 10, source rows 0 to 9 are shown and row 10 onwards is hidden. A
                // cap of 0 shows every row.
                if(FDisplayRecentItemMaxCount != 0 && e.ListSourceRow >= FDisplayRecentItemMaxCount)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// While RowCount Changed redefine the grid's tabstop.
        /// </summary>
        private void grdViewRecent_RowCountChanged(object sender, EventArgs e)
        {
            // The grid is a tab stop only when it has rows, so keyboard focus skips an empty list.
            if(grdViewRecent.RowCount > 0)
            {
                grdControlRecent.TabStop = true;
            }
            else
            {
                grdControlRecent.TabStop = false;
            }
            // Outside an update, a change in row count triggers a data refresh so the cap is
            // re-applied.
            if(!IsUpdatingData)
            {
                RefreshData();
            }
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes the focused row's item; a negative handle raises nothing.
            DoRecentItemDelete(grdViewRecent.FocusedRowHandle);
        }

        private void btnRename_ItemClick(object sender, ItemClickEventArgs e)
        {
            //Remove event before show edit box.
            //To make effects of mouseover hylinerstyle.
            grdViewRecent.MouseMove -= new MouseEventHandler(grdViewRecent_MouseMove);
            // Each removal here must be matched by exactly one re-add in
            // repositoryItemNameEdit_Leave, or the handlers would be lost or attached twice.
            grdViewRecent.MouseLeave -= new EventHandler(grdViewRecent_MouseLeave);
            grdViewRecent.KeyDown -= new System.Windows.Forms.KeyEventHandler(grdViewRecent_KeyDown);
            grdViewRecent.RowClick -= new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(grdViewRecent_RowClick);

            // The view is read-only by default, so editing is switched on only for the time the
            // rename editor is open.
            grdViewRecent.OptionsBehavior.Editable = true;
            // The item column is focused so ShowEditor opens the name text editor on the focused
            // row.
            grdViewRecent.FocusedColumn = gcolItem;
            grdViewRecent.ShowEditor();
        }

        private void repositoryItemNameEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the in-place text editor, and its Text holds the typed name.
            string newName = (sender as TextEdit).Text;
            // A blank or whitespace-only name such as "   " cancels validation, and no rename
            // event is raised.
            if (string.IsNullOrEmpty(newName.Trim()))
            {
                //End modify while name is empty.
                e.Cancel = true;
                return;
            }
            // The text is passed as typed, with no trimming.
            DoRecentItemModifyName(newName,grdViewRecent.FocusedRowHandle);
        }

        private void repositoryItemNameEdit_Leave(object sender, EventArgs e)
        {
            //Add event after the edit box is left.
            //To make effects of mouseover hylinerstyle.
            grdViewRecent.MouseMove += new MouseEventHandler(grdViewRecent_MouseMove);
            grdViewRecent.MouseLeave += new EventHandler(grdViewRecent_MouseLeave);
            grdViewRecent.KeyDown += new KeyEventHandler(grdViewRecent_KeyDown);
            grdViewRecent.RowClick += new RowClickEventHandler(grdViewRecent_RowClick);

            // Editing is switched off here; the rename itself is raised once, by Validating.
            grdViewRecent.OptionsBehavior.Editable = false;
        }

        //Make tooltip support specail char.(Such as |)
        //This solve the tooltip display error when in HTML form
        private void defaultToolTipStyle_DefaultController_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            // Every tooltip's text is passed through the helper before it is shown.
            e.ToolTip = ControlFunction.MakeTooltipSupportSpecailChar(e.ToolTip);
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Manage while body's backcolor change,change refresh the grid color.
        /// </summary>
        private void RefreshGridColor()
        {
            // The colour is passed through CorrectColor and then applied to the grid control, the
            // row and empty-area appearances, and the caption line.
            System.Drawing.Color xBackColor = CorrectColor(base.BackColor);

            grdControlRecent.BackColor = xBackColor;
            //In form designer base.BackColor and grdControlRecent's backcolor is black(it should be gray).
            //And grdControlRecent.MainView.appearance is null on form designer.
            //So when designerMode needn't said the color.
            if (!this.DesignMode)
            {
                //Refresh GridView(every cell's row)'s backcolor.
                ((GridView)grdControlRecent.MainView).Appearance.Row.BackColor = xBackColor;
                
                //Refresh Grid empty place's backcolor. 
                ((GridView)grdControlRecent.MainView).Appearance.Empty.BackColor = xBackColor;
            }

            // The caption line's gradient ends in the background colour.
            slRecent.Gradient = xBackColor;
        }

        /// <summary>
        /// Clear old hyperlink style.
        /// </summary>
        private void CancelHyperlinkStyle()
        {
            // The previously hovered cell is repainted before its hit info is dropped, so its
            // hyperlink style disappears.
            if(FCurrentHitInfo != null )
            {
                grdViewRecent.RefreshRowCell(FCurrentHitInfo.RowHandle,FCurrentHitInfo.Column);
                FCurrentHitInfo = null;
            }
            // The cursor is reset even when no row was hovered.
            grdControlRecent.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Calculate the size according to the setting of AutoSize option.
        /// </summary>
        private void UpdateSize()
        {
            // Assigning Size goes through SetBoundsCore, which applies the AutoSize width.
            this.Size = CalculateSize();
        }

        /// <summary>
        /// Calculate the size according to the setting of AutoSize option.
        /// </summary>
        private Size CalculateSize()
        {
            // Starts from the current size; only the width is ever replaced.
            var size = this.Size;
            if (autosize)
            {
                var xtemp = 0;
                foreach (Control control in tlpButtonHead.Controls)
                {
                    HeadButtonInnerEditor editor = control as HeadButtonInnerEditor;
                    // Width is the widest head editor: twice the image width if there is an image,
                    // plus the text width, plus this control's horizontal margin. For example,
                    // 16*2 + 120 + (3+3) = 158; the largest result across the editors wins.
                    xtemp = Math.Max(((editor.Properties.Image != null ? editor.ImageWidth * 2 : 0) + TextRenderer.MeasureText(editor.InnerLable.Text, editor.InnerLable.Font).Width + this.Margin.Horizontal), xtemp);
                }
                // With no head editors the width becomes 0.
                size = new Size(xtemp, size.Height);
            }
            return size;
        }

        /// <summary>
        /// Called when the control size is changed.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // While AutoSize is on, the requested width and height are ignored: the width comes
            // from CalculateSize and the height stays as it is.
            if (autosize)
            {
                var size = CalculateSize();
                base.SetBoundsCore(x, y, size.Width, size.Height, specified);
            }
            else
                base.SetBoundsCore(x, y, width, height, specified);
        }
        #endregion

        public ucRecentBrowser()
        {
            // Controls must exist before Init and CreateDefaultButton use them, and Init
            // subscribes to the collection before the default buttons are added to it.
            InitializeComponent();
            Init();
            CreateDefaultButton();
        }

        //Common Init Action.
        private void Init()
        {
            // Matches the DefaultValue(10) of DisplayRecentItemMaxCount.
            FDisplayRecentItemMaxCount = 10;

            // Set through the property so FocusedCell gets the same colour as Row.
            RecentItemForeColor = Color.Black;

            //Add collection change action.
            FHeadButtons.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(HeadButtons_CollectionChanged);
        }

        /// <summary>
        /// Create default button for DASHBOARD of Toad.
        /// </summary>
        private void CreateDefaultButton()
        {
            // Two default buttons. The first has a resource caption, no image, blue
            // auto-underlined text and a 9.75 font size. The second has the first image-list
            // image, black text and a blue underline.
            RecentHeadButton[] xButtons = new RecentHeadButton[2];

            //ApplicationStationery.DefineNewSQL
            RecentHeadButton xButton = null;
            xButton = new RecentHeadButton(rcCommon.DefineNewSQLCollection,null);
            xButton.IsDefaultButton = true;
            xButton.ForeColor = Color.Blue;
            xButton.FontLineStyle = TFontLineStyle.AutoUnderline;
            xButton.Font = TCommon.DefaultFont.ToSize(9.75);
            xButtons[0] = xButton;

            //ApplicationStationery.OpenSavedSession
            xButton = new RecentHeadButton(rcCommon.OpenASavedSession,imgList.Images[0]);
            xButton.IsDefaultButton = true;
            xButton.ForeColor = Color.Black;
            xButton.UnderLineForeColor = Color.Blue;
            xButton.FontLineStyle = TFontLineStyle.AutoUnderline;
            xButtons[1] = xButton;

            // Init's subscription is already in place, so change notifications from AddRange reach
            // HeadButtons_CollectionChanged.
            this.FHeadButtons.AddRange(xButtons);            
        }

        #region HeadButtons
        /// <summary>
        /// Check headbtuuon collection action.
        /// </summary>
        private void HeadButtons_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // A Refresh change with no element does nothing; other actions than Add, Refresh and
            // Remove return at once.
            RecentHeadButton xBtn = e.Element as RecentHeadButton;
            Control control = null;
            switch (e.Action)
            {
                case CollectionChangeAction.Add:
                    // The new editor is placed at the button's Index both in the control order and
                    // in table cell (0, Index). This keeps the control order in step with the
                    // collection index, which the Refresh and Remove cases rely on.
                    control = GenerateEditor(xBtn);
                    tlpButtonHead.Controls.Add(control);
                    tlpButtonHead.Controls.SetChildIndex(control,xBtn.Index);
                    tlpButtonHead.SetCellPosition(control,new TableLayoutPanelCellPosition(0, xBtn.Index));
                    break;
                case CollectionChangeAction.Refresh:
                    if (xBtn != null)
                    {
                        // The editor is found by the button's current Index, so every property is
                        // copied onto it again.
                        UpdateEditor(xBtn,tlpButtonHead.Controls[xBtn.Index]as HeadButtonInnerEditor);            
                    }                                        
                    break;
                case CollectionChangeAction.Remove:
                    // The editor is removed at OldIndex, the position the button had before it was
                    // removed.
                    tlpButtonHead.Controls.RemoveAt(xBtn.OldIndex);
                    break;
                default:
                    return;                    
            }            
        }

        /// <summary>
        /// Create a head button.
        /// </summary>
        private HeadButtonInnerEditor GenerateEditor(RecentHeadButton aBtn)
        {
            HeadButtonInnerEditor xHeadButtonEditor = new HeadButtonInnerEditor();
            // The new editor and its label take on the current AutoSize setting.
            xHeadButtonEditor.AutoSize = autosize;
            xHeadButtonEditor.InnerLable.AutoSize = autosize;
            xHeadButtonEditor.InnerHeadButton = aBtn;
            xHeadButtonEditor.BackColor = Color.Transparent;

            xHeadButtonEditor.BorderStyle = BorderStyles.NoBorder;
            // Lets the editor take keyboard focus, so the Space key can reach HeadButton_KeyDown.
            xHeadButtonEditor.Properties.AllowFocused = true;
            xHeadButtonEditor.ImageSpace = 3;
            xHeadButtonEditor.Cursor = this.Cursor;
            // Space and left mouse down on the editor are routed to DoHeadButtonClicked.
            xHeadButtonEditor.KeyDown += new KeyEventHandler(HeadButton_KeyDown);
            xHeadButtonEditor.OpenLink += new OpenLinkEventHandler(HeadButton_OpenLink);
            xHeadButtonEditor.MouseDown += new MouseEventHandler(HeadButton_MouseDown);

            // Every visual property is copied from the button before the editor is returned; the
            // caller adds it to the table.
            this.UpdateEditor(aBtn,xHeadButtonEditor);

            return xHeadButtonEditor;
        }

        private void HeadButton_OpenLink(object sender, OpenLinkEventArgs e)
        {
            
        }

        /// <summary>
        /// Update headbutton editor by button's property.
        /// </summary>
        private void UpdateEditor(RecentHeadButton aBtn,HeadButtonInnerEditor aEditor)
        {
            // Copies all settings from the button every time, so both a new editor and a Refresh
            // end up in the same state.
            aEditor.Visible = aBtn.Visible;
            aEditor.Enabled = aBtn.Enabled;
            aEditor.Properties.Image = aBtn.Image;
            aEditor.Properties.ImageAlignment = aBtn.ImageAlignment;
            aEditor.Margin = aBtn.Margin;
            aEditor.Tag = aBtn.Tag;
            // With an empty ToolTip, the caption is used as the tooltip instead.
            if (aBtn.ToolTip == string.Empty)
            {
                aEditor.ToolTip = aBtn.DisplayCaption;
            }
            else
            {
                aEditor.ToolTip = aBtn.ToolTip;
            }
            aEditor.ForeColor = aBtn.ForeColor;
            aEditor.UnderLineForeColor = aBtn.UnderLineForeColor;
            aEditor.FontLineStyle = aBtn.FontLineStyle;
            aEditor.Font = aBtn.Font;
            //If not add below code,the font will not display till focused.
            aEditor.Properties.Appearance.Options.UseFont = true;
            aEditor.ToolTipOnlyWhenTextEllipsis = true;
            // A Width of -1 fills the cell. Any other width docks the editor left or right,
            // clamped to the table width: 500 in a 300-wide table becomes 300. Both branches
            // switch AutoSize off.
            if (aBtn.Width == -1)
            {
                aEditor.AutoSize = false;
                aEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else
            {
                aEditor.AutoSize = false;
                if (aBtn.IsLeft)
                {
                    aEditor.Dock = System.Windows.Forms.DockStyle.Left;
                }
                else
                {
                    aEditor.Dock = System.Windows.Forms.DockStyle.Right;
                }
                aEditor.Width = aBtn.Width > tlpButtonHead.Width ? tlpButtonHead.Width : aBtn.Width;
            }
            // The caption is shown through EditValue.
            aEditor.EditValue = aBtn.DisplayCaption;

            if (aBtn.Focused)
            {
                // Focus is moved only when the button is marked as focused.
                aEditor.Focus();
            }
        }

        /// <summary>
        /// Execute while head button keydown.
        /// </summary>
        private void HeadButton_KeyDown(object sender, KeyEventArgs e)
        {
            //Execute when Key is Space.
            //Detail see QSOT503-4544
            if (e.KeyCode == Keys.Space)
            {
                // Space on a head editor raises ButtonClick with its model button.
                HeadButtonInnerEditor editor = sender as HeadButtonInnerEditor;
                DoHeadButtonClicked(editor.InnerHeadButton);
            }
        }

        /// <summary>
        /// Execute while head button mousedown.
        /// </summary>
        private void HeadButton_MouseDown(object sender, MouseEventArgs e)
        {
            //Execute when Mousedown is Left
            if (e.Button == MouseButtons.Left)
            {
                // A left mouse down, not a full click, raises ButtonClick.
                HeadButtonInnerEditor editor = sender as HeadButtonInnerEditor;
                DoHeadButtonClicked(editor.InnerHeadButton);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlHeadButtons;
        private DevExpress.XtraEditors.PanelControl pnlRecentTitle;
        private DevExpress.XtraEditors.PanelControl pnlRecentDetail;
        private DevExpress.XtraEditors.LabelControl lblRecent;
        private SimpleLine slRecent;
        private System.Windows.Forms.TableLayoutPanel tlbRecentTitle;
        private System.Windows.Forms.ImageList imgList;
        private DevExpressGridControl grdControlRecent;
        private DevExpressGridView grdViewRecent;
        private System.Windows.Forms.TableLayoutPanel tlpButtonHead;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipStyle;
        private DevExpress.XtraBars.BarManager barManagerForMenu;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.PopupMenu popDefault;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraGrid.Columns.GridColumn gcolItem;
        private System.Windows.Forms.Panel pnlFixW2008x64HyperLinkLabelCannotDisplay;
        private DevExpress.XtraBars.BarButtonItem btnRename;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNameEdit;
        private BaseTableLayoutPanel tlpRecentBrowserMain;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose; the base class
            // then does its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row main table: head buttons in row 0, a title row with the label and the
        /// gradient line in row 1, and the grid in row 2. The grid is read-only, with no headers,
        /// grid lines or indicator, and one column bound to "ItemName" with a text editor for
        /// renaming. A bar manager provides the Delete and Rename context menu. Tooltips are
        /// SuperTips with a 10-second auto-pop and a BeforeShow hook.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRecentBrowser));
            this.pnlHeadButtons = new DevExpress.XtraEditors.PanelControl();
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay = new System.Windows.Forms.Panel();
            this.tlpButtonHead = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRecentTitle = new DevExpress.XtraEditors.PanelControl();
            this.tlbRecentTitle = new System.Windows.Forms.TableLayoutPanel();
            this.slRecent = new SimpleLine();
            this.lblRecent = new DevExpress.XtraEditors.LabelControl();
            this.pnlRecentDetail = new DevExpress.XtraEditors.PanelControl();
            this.grdControlRecent = new DevExpressGridControl();
            this.grdViewRecent = new DevExpressGridView();
            this.gcolItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.imgList = new System.Windows.Forms.ImageList();
            this.defaultToolTipStyle = new DevExpress.Utils.DefaultToolTipController();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.tlpRecentBrowserMain = new BaseTableLayoutPanel();
            this.barManagerForMenu = new DevExpress.XtraBars.BarManager();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnRename = new DevExpress.XtraBars.BarButtonItem();
            this.popDefault = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeadButtons)).BeginInit();
            this.pnlHeadButtons.SuspendLayout();
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecentTitle)).BeginInit();
            this.pnlRecentTitle.SuspendLayout();
            this.tlbRecentTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecentDetail)).BeginInit();
            this.pnlRecentDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tlpRecentBrowserMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerForMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeadButtons
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.pnlHeadButtons, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlHeadButtons.AllowHtmlText"))));
            resources.ApplyResources(this.pnlHeadButtons, "pnlHeadButtons");
            this.pnlHeadButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeadButtons.Controls.Add(this.pnlFixW2008x64HyperLinkLabelCannotDisplay);
            this.pnlHeadButtons.Name = "pnlHeadButtons";
            // 
            // pnlFixW2008x64HyperLinkLabelCannotDisplay
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.pnlFixW2008x64HyperLinkLabelCannotDisplay, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlFixW2008x64HyperLinkLabelCannotDisplay.AllowHtmlText"))));
            resources.ApplyResources(this.pnlFixW2008x64HyperLinkLabelCannotDisplay, "pnlFixW2008x64HyperLinkLabelCannotDisplay");
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.Controls.Add(this.tlpButtonHead);
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.Name = "pnlFixW2008x64HyperLinkLabelCannotDisplay";
            // 
            // tlpButtonHead
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.tlpButtonHead, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlpButtonHead.AllowHtmlText"))));
            resources.ApplyResources(this.tlpButtonHead, "tlpButtonHead");
            this.tlpButtonHead.BackColor = System.Drawing.Color.Transparent;
            this.tlpButtonHead.Name = "tlpButtonHead";
            // 
            // pnlRecentTitle
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.pnlRecentTitle, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlRecentTitle.AllowHtmlText"))));
            resources.ApplyResources(this.pnlRecentTitle, "pnlRecentTitle");
            this.pnlRecentTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRecentTitle.Controls.Add(this.tlbRecentTitle);
            this.pnlRecentTitle.Name = "pnlRecentTitle";
            // 
            // tlbRecentTitle
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.tlbRecentTitle, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlbRecentTitle.AllowHtmlText"))));
            resources.ApplyResources(this.tlbRecentTitle, "tlbRecentTitle");
            this.tlbRecentTitle.Controls.Add(this.slRecent, 1, 0);
            this.tlbRecentTitle.Controls.Add(this.lblRecent, 0, 0);
            this.tlbRecentTitle.Name = "tlbRecentTitle";
            // 
            // slRecent
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.slRecent, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("slRecent.AllowHtmlText"))));
            resources.ApplyResources(this.slRecent, "slRecent");
            this.slRecent.FillColor = System.Drawing.Color.FromArgb(62, 149, 255);
            this.slRecent.Gradient = System.Drawing.Color.FromArgb(226, 239, 255);
            this.slRecent.Name = "slRecent";
            this.slRecent.UseGradient = true;
            // 
            // lblRecent
            // 
            this.lblRecent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblRecent.Appearance.ForeColor")));
            resources.ApplyResources(this.lblRecent, "lblRecent");
            this.lblRecent.Name = "lblRecent";
            // 
            // pnlRecentDetail
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.pnlRecentDetail, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlRecentDetail.AllowHtmlText"))));
            resources.ApplyResources(this.pnlRecentDetail, "pnlRecentDetail");
            this.pnlRecentDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRecentDetail.Controls.Add(this.grdControlRecent);
            this.pnlRecentDetail.Name = "pnlRecentDetail";
            // 
            // grdControlRecent
            // 
            resources.ApplyResources(this.grdControlRecent, "grdControlRecent");
            this.grdControlRecent.MainView = this.grdViewRecent;
            this.grdControlRecent.Name = "grdControlRecent";
            this.grdControlRecent.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemNameEdit});
            this.grdControlRecent.TabStop = false;
            this.grdControlRecent.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewRecent});
            // 
            // grdViewRecent
            // 
            this.grdViewRecent.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.Empty.BackColor")));
            this.grdViewRecent.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewRecent.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.FocusedCell.BackColor")));
            this.grdViewRecent.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdViewRecent.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.FocusedRow.BackColor")));
            this.grdViewRecent.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdViewRecent.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.HideSelectionRow.BackColor")));
            this.grdViewRecent.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewRecent.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.Row.BackColor")));
            this.grdViewRecent.Appearance.Row.Options.UseBackColor = true;
            this.grdViewRecent.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewRecent.Appearance.SelectedRow.BackColor")));
            this.grdViewRecent.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdViewRecent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewRecent.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolItem});
            this.grdViewRecent.GridControl = this.grdControlRecent;
            this.grdViewRecent.Name = "grdViewRecent";
            this.grdViewRecent.OptionsBehavior.Editable = false;
            this.grdViewRecent.OptionsBehavior.FocusLeaveOnTab = true;
            this.grdViewRecent.OptionsView.ColumnAutoWidth = true;
            this.grdViewRecent.OptionsView.ShowColumnHeaders = false;
            this.grdViewRecent.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewRecent.OptionsView.ShowIndicator = false;
            this.grdViewRecent.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewRecent.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.grdViewRecent_RowClick);
            this.grdViewRecent.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.grdViewRecent_RowCellStyle);
            this.grdViewRecent.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewRecent_PopupMenuShowing);
            this.grdViewRecent.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.grdViewRecent_CustomRowFilter);
            this.grdViewRecent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdViewRecent_KeyDown);
            this.grdViewRecent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdViewRecent_MouseMove);
            this.grdViewRecent.MouseLeave += new System.EventHandler(this.grdViewRecent_MouseLeave);
            this.grdViewRecent.RowCountChanged += new System.EventHandler(this.grdViewRecent_RowCountChanged);
            // 
            // gcolItem
            // 
            resources.ApplyResources(this.gcolItem, "gcolItem");
            this.gcolItem.ColumnEdit = this.repositoryItemNameEdit;
            this.gcolItem.FieldName = "ItemName";
            this.gcolItem.Name = "gcolItem";
            // 
            // repositoryItemNameEdit
            // 
            resources.ApplyResources(this.repositoryItemNameEdit, "repositoryItemNameEdit");
            this.repositoryItemNameEdit.Name = "repositoryItemNameEdit";
            this.repositoryItemNameEdit.Leave += new System.EventHandler(this.repositoryItemNameEdit_Leave);
            this.repositoryItemNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemNameEdit_Validating);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Magenta;
            this.imgList.Images.SetKeyName(0, "qso_open.png");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "qso_rename.png");
            // 
            // defaultToolTipStyle
            // 
            this.defaultToolTipStyle.DefaultController.AutoPopDelay = 10000;
            this.defaultToolTipStyle.DefaultController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.defaultToolTipStyle.DefaultController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.defaultToolTipStyle_DefaultController_BeforeShow);
            // 
            // pnlMain
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.pnlMain, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlMain.AllowHtmlText"))));
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.tlpRecentBrowserMain);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // tlpRecentBrowserMain
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this.tlpRecentBrowserMain, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlpRecentBrowserMain.AllowHtmlText"))));
            resources.ApplyResources(this.tlpRecentBrowserMain, "tlpRecentBrowserMain");
            this.tlpRecentBrowserMain.Controls.Add(this.pnlRecentDetail, 0, 2);
            this.tlpRecentBrowserMain.Controls.Add(this.pnlRecentTitle, 0, 1);
            this.tlpRecentBrowserMain.Controls.Add(this.pnlHeadButtons, 0, 0);
            this.tlpRecentBrowserMain.Name = "tlpRecentBrowserMain";
            // 
            // barManagerForMenu
            // 
            this.barManagerForMenu.DockingEnabled = false;
            this.barManagerForMenu.Form = this;
            this.barManagerForMenu.Images = this.imgList;
            this.barManagerForMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnDelete,
            this.btnRename});
            this.barManagerForMenu.MaxItemId = 2;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("btnDelete.Glyph")));
            this.btnDelete.Id = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Id = 1;
            this.btnRename.ImageIndex = 2;
            this.btnRename.Name = "btnRename";
            this.btnRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRename_ItemClick);
            // 
            // popDefault
            // 
            this.popDefault.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRename)});
            this.popDefault.Manager = this.barManagerForMenu;
            this.popDefault.Name = "popDefault";
            // 
            // ucRecentBrowser
            // 
            this.defaultToolTipStyle.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "ucRecentBrowser";
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeadButtons)).EndInit();
            this.pnlHeadButtons.ResumeLayout(false);
            this.pnlHeadButtons.PerformLayout();
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.ResumeLayout(false);
            this.pnlFixW2008x64HyperLinkLabelCannotDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecentTitle)).EndInit();
            this.pnlRecentTitle.ResumeLayout(false);
            this.pnlRecentTitle.PerformLayout();
            this.tlbRecentTitle.ResumeLayout(false);
            this.tlbRecentTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRecentDetail)).EndInit();
            this.pnlRecentDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tlpRecentBrowserMain.ResumeLayout(false);
            this.tlpRecentBrowserMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerForMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popDefault)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
