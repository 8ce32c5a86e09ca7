/*
 * Lets a popup container panel drop itself down without a visible owner editor. A hidden
 * DevExpressPopupContainerEdit is created in InitializeComponent and placed next to this panel
 * once it is loaded. On each Show, that edit is moved to the requested point and given this panel
 * as its PopupControl. Most public properties and the three EmptyEdit events simply forward to, or
 * relay from, that hidden edit. Show can be aimed at a point, a grid cell or a grid column header.
 * LinkEditor attaches to an ordinary control so that clicks, or Space/Return, on it toggle the
 * popup below it. The open flag, the mouse-over flag and the owner item remembered in Show are the
 * state these handlers read and reset.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 改变的事件参数
    /// </summary>
    public class PopupContainerEditCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Set only in the constructor. Handlers read why the hidden edit is closing and may set
        /// Cancel, which FEmptyEdit_QueryCloseUp copies back.
        /// </summary>
        private PopupCloseMode FCloseMode;
        /// <summary>
        /// 关闭模式
        /// </summary>
        public PopupCloseMode CloseMode
        {
            get { return FCloseMode; }
        }

        public PopupContainerEditCancelEventArgs(PopupCloseMode aCloseMode)
        {
            FCloseMode = aCloseMode;
        }
    }

    [Description("Represents a panel, that can contain any controls, to be displayed as a drop-down window for a PopupContainerEdit control or himself.")]
    public class DevExpressPopupContainerControl : PopupContainerControl, IShowPopup
    {
        
        /// <summary>
        /// Refers to this panel itself once InitContainerEdit finds it among its parent's controls,
        /// and is what Show hands to the hidden edit as PopupControl; it stays null until that
        /// lookup succeeds.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerControl FSelfContainer;
        /// <summary>
        /// The hidden edit that actually opens the popup when Show is used; most properties below
        /// read or write it directly.
        /// </summary>
        private DevExpressPopupContainerEdit FEmptyEdit;
        /// <summary>
        /// Filled by Show from OwnerItem when it changes, and used by FEmptyEdit_Closed to give the
        /// panel back.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit FOldOwnerEdit;//实际要设置的PopupControl
        private Control FLinkEditor = null;//关联的编辑器
        private bool FIsPopupOpenedForLinkEditor = false;//是为编辑器弹出
        /// <summary>
        /// Kept current by the link editor's mouse events and checked when the hidden edit closes.
        /// </summary>
        private bool FIsMouseInLinkEditor = false;//鼠标是否在编辑器上

        private System.ComponentModel.IContainer components = null;

        #region Public

        /// <summary>
        /// Closed发生后产生
        /// </summary>
        [Category("Quest")]
        [Description("Allows you to perform specific actions with respect to how the popup window was closed.")]
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler EmptyEditClosed;

        /// <summary>
        /// QueryCloseUp发生后产生
        /// </summary>
        [Category("Quest")]
        [Description("Enables you to specify whether an attempt to close the popup window will succeed.")]
        public event PopupContainerEditCancelEventHandler EmptyEditClosing;

        /// <summary>
        /// Popup发生后产生
        /// </summary>
        [Category("Quest")]
        [Description("Allows you to perform specific actions after the popup is opened.")]
        public event EventHandler EmptyEditPopup;


        /// <summary>
        /// 设置LinkEditor
        /// </summary>
        [Browsable(false)]
        public Control SetLinkEditor
        {
            // Assigns the link editor without attaching handlers or changing EditorParent, unlike
            // LinkEditor; it only allows IsPopupOpenedForLinkEditor to become true.
            set
            {
                FLinkEditor = value;
            }
        }

        /// <summary>
        /// 弹出窗口打开
        /// </summary>
        [Browsable(false)]
        public bool IsPopupOpen
        {
            get
            {
                // Reflects only the hidden edit; a popup opened through an owner
                // PopupContainerEdit is not reported here.
                if (FEmptyEdit == null)
                    return false;
                return FEmptyEdit.IsPopupOpen;
            }
        }

        /// <summary>
        /// 关联编辑器，需自行设置LiknEditor，否则为假
        /// </summary>
        public bool IsPopupOpenedForLinkEditor
        {
            get 
            {
                return FIsPopupOpenedForLinkEditor;
            }
            // With no link editor, every assignment stores false, so callers can set the flag
            // without checking first.
            private set
            {
                if (FLinkEditor != null)
                    FIsPopupOpenedForLinkEditor = value;
                else
                    FIsPopupOpenedForLinkEditor = false;
            }
        }

        [Browsable(false)]
        public ILookUpEditLayout EditLayout
        {
            // Returns the same hidden edit object that every forwarding property below uses, typed
            // as ILookUpEditLayout.
            get 
            {
                return FEmptyEdit;
            }
        }

        /// <summary>
        /// 显示关闭按钮
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating whether the close button is displayed within the popup window.")]
        [DefaultValue(true)]
        public bool ShowPopupCloseButton
        {
            // This and the following properties store nothing in the panel. They forward to the
            // hidden edit or its Properties, so their values shape popups opened through Show, not
            // those of an owner PopupContainerEdit.
            get
            {
                return FEmptyEdit.Properties.ShowPopupCloseButton;
            }
            set
            {
                FEmptyEdit.Properties.ShowPopupCloseButton = value;
            }
        }

        /// <summary>
        /// 窗体上的按钮样式
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating the buttons which should be display in the popup window.")]
        [DefaultValue(PopupFormButtonStyle.CloseButton)]
        public PopupFormButtonStyle CustomPopupFormButtonStyle
        {
            get
            {
                return FEmptyEdit.CustomPopupFormButtonStyle;
            }
            set
            {
                FEmptyEdit.CustomPopupFormButtonStyle = value;
            }
        }

        /// <summary>
        /// 设置右侧边缘调整栏
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating whether end-users can resize the popup window.")]
        [DefaultValue(true)]
        public bool PopupSizeable
        {
            get
            {
                return FEmptyEdit.Properties.PopupSizeable;
            }
            set
            {
                FEmptyEdit.Properties.PopupSizeable = value;
            }
        }

        /// <summary>
        /// 父容按
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Control EditorParent
        {
            get
            {
                return FEmptyEdit.Parent;
            }
            set
            {
                // Reparenting is skipped when the parent is unchanged. Show and LinkEditor rely on
                // the hidden edit sharing a parent with the target, so the points they pass are in
                // that parent's client coordinates.
                if (FEmptyEdit.Parent != value)
                    FEmptyEdit.Parent = value;
            }
        }

        /// <summary>
        /// 后背颜色
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating the back color of the popup window.")]
        [DefaultValue(typeof(Color), "249, 249, 251")]
        public Color CustomPopupFormBackColor
        {
            get
            {
                return FEmptyEdit.CustomPopupFormBackColor;
            }
            set
            {
                FEmptyEdit.CustomPopupFormBackColor = value;
            }
        }

        /// <summary>
        /// 定义怎么绘制关闭后端的sizeGrip
        /// </summary>
        [Category("Quest")]
        [Description("Define the PopupForm how to draw the SizeGrip button.")]
        [DefaultValue(PopupContainerFormSizeGripPosition.Default)]
        public PopupContainerFormSizeGripPosition SizeGripPosition
        {
            get
            {
                return FEmptyEdit.SizeGripPosition;
            }
            set
            {
                FEmptyEdit.SizeGripPosition = value;
            }
        }
        /// <summary>
        /// 在Popup窗口显示时Ok按钮是否禁用
        /// </summary>
        [Category("Quest")]
        [Description("Gers or sets the Ok button disable when the form popup.")]
        [DefaultValue(true)]
        public bool OkButtonDisableWhenPopup
        {
            get
            {
                return FEmptyEdit.OkButtonDisableWhenPopup;
            }
            set
            {
                FEmptyEdit.OkButtonDisableWhenPopup = value;
            }
        }

        /// <summary>
        /// 获取PopupForm
        /// </summary>
        [Category("Quest")]
        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpressPopupContainerForm CustomPopupForm
        {
            get
            {
                return FEmptyEdit.CustomPopupForm;
            }
        }

        /// <summary>
        /// 自关闭
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets whether to close the popup window when another form is opened.")]
        [DefaultValue(true)]
        public bool CloseOnLostFocus
        {
            get
            {
                return FEmptyEdit.Properties.CloseOnLostFocus;
            }
            set
            {
                FEmptyEdit.Properties.CloseOnLostFocus = value;
            }
        }

        /// <summary>
        /// 根据点击位置关闭弹窗
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets whether the current dropdown control must be closed when: 1) clicking on a control within another form;2) clicking outside its bounds, and at the same time, within another non-DevExpress popup window that belongs to the current dropdown control.")]
        [DefaultValue(true)]
        public bool CloseOnOuterMouseClick
        {
            get
            {
                return FEmptyEdit.Properties.CloseOnOuterMouseClick;
            }
            set
            {
                FEmptyEdit.Properties.CloseOnOuterMouseClick = value;
            }
        }

        [Category("Quest")]
        [Description("Gets or sets the minimum size for the associated dropdown window.")]
        [DefaultValue(typeof(Size), "0, 0")]
        public Size PopupFormMinSize
        {
            get
            {
                return FEmptyEdit.Properties.PopupFormMinSize;
            }
            set
            {
                FEmptyEdit.Properties.PopupFormMinSize = value;
            }
        }

        [Category("Quest")]
        [Description("Gets or sets the popup window's size.")]
        [DefaultValue(typeof(Size), "0, 0")]
        public Size PopupFormSize
        {
            get
            {
                return FEmptyEdit.Properties.PopupFormSize;
            }
            set
            {
                FEmptyEdit.Properties.PopupFormSize = value;
            }
        }

        [Browsable(true)]
        [Category("Quest")]
        [Description("Allow set the min width when show the PopupForm. The min width is the LookUpEdit's width.")]
        [DefaultValue(true)]
        public bool AutoSetPopupFormMinWidth
        {
            get
            {
                return FEmptyEdit.AutoSetPopupFormMinWidth;
            }
            set
            {
                FEmptyEdit.AutoSetPopupFormMinWidth = value;
            }
        }


        /// <summary>
        /// 构造并初始化
        /// </summary>
        public DevExpressPopupContainerControl()
            : base()
        {
            InitializeComponent();
        }

        public DevExpressPopupContainerControl(System.ComponentModel.IContainer container)
        {
            // The designer container takes this component first, then the hidden edit is built.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Private

        /// <summary>
        /// 创建并初始化隐藏编辑
        /// </summary>
        /// <returns></returns>
        private bool InitContainerEdit()
        {
            //首先就搜寻一个最近的容器
            bool Result = false;
            // The index stays -1 when there is no parent or the control is not among its parent's
            // children; in that case neither FSelfContainer nor the hidden edit's parent is set.
            int parentIndex = -1;
            if (this.Parent != null)
                parentIndex = this.Parent.Controls.IndexOf(this);
            if (parentIndex != -1)
            {
                // The control at that index is this panel, so FSelfContainer ends up referring to
                // the panel itself, and the hidden edit is then placed beside it.
                FSelfContainer = this.Parent.Controls[parentIndex] as PopupContainerControl;
                //然后取容器的容器
                FEmptyEdit.Parent = this.Parent;
            }
            return Result;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // This is done on load rather than in the constructor because a newly constructed
            // control has no parent to search.
            InitContainerEdit();
        }

        /// <summary>
        /// 显示popupControl
        /// </summary>
        /// <param name="aPoint"></param>
        public void Show(Point aPoint)
        {
            // Records the owner item only when it is set and differs, so a Show without an owner
            // keeps the previously recorded one for FEmptyEdit_Closed.
            if ((OwnerItem != null)&&(FOldOwnerEdit!=OwnerItem))
                FOldOwnerEdit = OwnerItem;
            // Places the hidden edit with its bottom edge on aPoint. With a height of 20 and
            // aPoint (30, 100), it goes to (30, 80).
            Point showPoint = new Point(aPoint.X, aPoint.Y - FEmptyEdit.Height);
            FEmptyEdit.Visible = true;
            FEmptyEdit.Location = showPoint;
            // Handing this panel to the hidden edit makes it the popup's content;
            // FEmptyEdit_Closed later gives it back to the recorded owner item.
            FEmptyEdit.Properties.PopupControl = FSelfContainer;
            FEmptyEdit.ShowPopup();
            // Takes effect only when a link editor is set, because the setter stores false
            // otherwise.
            IsPopupOpenedForLinkEditor = true;
        }

        /// <summary>
        /// 显示popupControl
        /// </summary>
        /// <param name="aGridView"></param>
        /// <param name="aRowHandle"></param>
        /// <param name="aColumn"></param>
        public void Show(GridView aGridView, int aRowHandle, GridColumn aColumn)
        {
            if (aGridView != null)
            {
                // The hidden edit joins the grid control's parent so that the grid's Left and Top
                // can turn grid-relative coordinates into that parent's coordinates.
                if (FEmptyEdit.Parent != aGridView.GridControl.Parent)
                    FEmptyEdit.Parent = aGridView.GridControl.Parent;
                Point LocationPoint;
                // Nothing is shown when GetCellPopupPoint returns false. Otherwise the point is
                // offset by the grid's position: a point (50, 30) in a grid at (10, 20) becomes
                // (60, 50).
                if (DevExpressGridView.GetCellPopupPoint(aGridView, aRowHandle, aColumn, out LocationPoint))
                {
                    Show(new Point(aGridView.GridControl.Left + LocationPoint.X, aGridView.GridControl.Top + LocationPoint.Y));
                }
            }

        }

        /// <summary>
        /// 显示popupControl
        /// </summary>
        /// <param name="aGridView"></param>
        /// <param name="aColumn"></param>
        public void Show(GridView aGridView, GridColumn aColumn)
        {
            if ((aGridView != null)&&(aColumn!=null))
            {
                if (FEmptyEdit.Parent != aGridView.GridControl.Parent)
                    FEmptyEdit.Parent = aGridView.GridControl.Parent;
                // Aims at the column header, using its left and bottom edges shifted by the grid
                // control's position. A view whose info is not a GridViewInfo, or a column without
                // header info, shows nothing.
                GridViewInfo viewInfo = aGridView.GetViewInfo() as GridViewInfo;
                if (viewInfo != null)
                {
                    GridColumnInfoArgs colInfo = viewInfo.ColumnsInfo[aColumn];
                    if (colInfo != null)
                    {
                        Show(new Point(aGridView.GridControl.Left + colInfo.Bounds.X, colInfo.Bounds.Bottom + aGridView.GridControl.Top));
                    }
                }
            }
        }

        /// <summary>
        /// 关闭OwnerEdit的Popup
        /// </summary>
        /// <returns></returns>
        public bool ClosePopupByOwnerEdit()
        {
            //关闭被打开的OwnerItem上的弹出窗口
            if ((OwnerItem!=null)&&(PopupContainerProperties.OwnerEdit != null))
            {
                // Both an owner item and an owner edit must exist. The popup is closed only when
                // that edit is a PopupContainerEdit, but the flag is cleared and true is returned
                // either way.
                if (PopupContainerProperties.OwnerEdit is PopupContainerEdit)
                    (PopupContainerProperties.OwnerEdit as PopupContainerEdit).ClosePopup();
                IsPopupOpenedForLinkEditor = false;
                return true;
            }
            return false;
        }

        private void FEmptyEdit_Closed(object sender, ClosedEventArgs e)
        {
            // Hidden again so the helper edit does not stay visible on the parent between popups.
            FEmptyEdit.Visible = false;
            // Show reassigned this panel to the hidden edit, so the owner item recorded in Show
            // gets it back here.
            if (FOldOwnerEdit != null)
            {
                //临时处理，不然会无法操作该弹窗里的下拉框
                FOldOwnerEdit.PopupControl = FSelfContainer;
            }
            // While the pointer is over the link editor, the flag stays set, so that editor's
            // MouseDown or KeyDown handler takes the close branch instead of showing the popup
            // again.
            if (!FIsMouseInLinkEditor)
                IsPopupOpenedForLinkEditor = false;
            if (EmptyEditClosed != null)
                EmptyEditClosed(sender, e);
        }

        private void FEmptyEdit_Popup(object sender, EventArgs e)
        {
            if (EmptyEditPopup != null)
                EmptyEditPopup(sender, e);
        }

        private void FEmptyEdit_QueryCloseUp(object sender, CancelEventArgs e)
        {
            // Without subscribers, the close request is left unchanged. With them, they see the
            // hidden edit's close mode, and their Cancel decision is copied back and can keep the
            // popup open.
            if (EmptyEditClosing != null)
            {
                PopupContainerEditCancelEventArgs myArg = new PopupContainerEditCancelEventArgs(FEmptyEdit.PopupCloseMode);
                EmptyEditClosing(sender, myArg);
                e.Cancel = myArg.Cancel;
            }
        }

        /// <summary>
        /// 连接编辑器
        /// </summary>
        /// <param name="aControl"></param>
        public void LinkEditor(Control aControl)
        {
            // Auto-popup is on in this overload, so clicks and keys on the control toggle the
            // popup.
            LinkEditor(aControl, true);
        }

        /// <summary>
        /// 连接编辑器
        /// </summary>
        /// <param name="aControl"></param>
        /// <param name="aAutoPopup"></param>
        public void LinkEditor(Control aControl, bool aAutoPopup)
        {
            // Handlers on a previously linked control are removed first, so relinking, even to the
            // same control, never leaves duplicate handlers or an old editor still reacting.
            if (FLinkEditor != null)
            {
                FLinkEditor.MouseEnter -= FLinkEditor_MouseEnter;
                FLinkEditor.MouseLeave -= FLinkEditor_MouseLeave;
                FLinkEditor.MouseMove -= FLinkEditor_MouseMove;
                FLinkEditor.MouseDown -= FLinkEditor_MouseDown;
                FLinkEditor.KeyDown -= FLinkEditor_KeyDown;
            }
            FLinkEditor = aControl;
            // aControl must not be null. Its parent becomes the hidden edit's parent, so the
            // editor's Left and Bottom can serve directly as the popup point.
            EditorParent = FLinkEditor.Parent;
            FLinkEditor.MouseEnter += FLinkEditor_MouseEnter;
            FLinkEditor.MouseLeave += FLinkEditor_MouseLeave;
            FLinkEditor.MouseMove += FLinkEditor_MouseMove;
            // Without auto-popup, only mouse tracking is attached, and the popup must be opened by
            // calling Show.
            if (aAutoPopup)
            {
                FLinkEditor.MouseDown += FLinkEditor_MouseDown;
                FLinkEditor.KeyDown += FLinkEditor_KeyDown;
            }
        }

        

        private void FLinkEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Space or Return opens the popup under the editor when it is not open for this
            // editor; when it is open, any key closes it through the owner edit.
            if (!IsPopupOpenedForLinkEditor)
            {
                if ((e.KeyCode == Keys.Space) || (e.KeyCode == Keys.Return))
                    Show(new Point(FLinkEditor.Left, FLinkEditor.Bottom));//计算非容器的身边编辑器的弹出窗口位置
            }
            else
                ClosePopupByOwnerEdit();
        }

        private void FLinkEditor_MouseMove(object sender, MouseEventArgs e)
        {
            FIsMouseInLinkEditor = true;
        }

        private void FLinkEditor_MouseLeave(object sender, EventArgs e)
        {
            FIsMouseInLinkEditor = false;
        }


        private void FLinkEditor_MouseEnter(object sender, EventArgs e)
        {
            FIsMouseInLinkEditor = true;
            // Resyncs the open flag with the hidden edit's actual state each time the pointer
            // enters, since FEmptyEdit_Closed leaves the flag set if the pointer was over the
            // editor.
            if (FEmptyEdit.IsPopupOpen)
                IsPopupOpenedForLinkEditor = true;
            else
                IsPopupOpenedForLinkEditor = false;
        }

        private void FLinkEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Each click toggles the popup: it shows it below the editor when it is not open for
            // the editor, and otherwise closes it through the owner edit.
            if (!IsPopupOpenedForLinkEditor)
                Show(new Point(FLinkEditor.Left, FLinkEditor.Bottom));//计算非容器的身边编辑器的弹出窗口位置
            else
                ClosePopupByOwnerEdit();
        }

        #endregion
        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hidden edit gets a Plus button, zero size and Visible false, and its Closed, Popup
        /// and QueryCloseUp events are wired to the relaying handlers. BeginInit/EndInit wrap the
        /// setup so the property changes are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.FEmptyEdit = new DevExpressPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.FEmptyEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // FEmptyEdit
            // 
            this.FEmptyEdit.Location = new System.Drawing.Point(0, 0);
            this.FEmptyEdit.Name = "FEmptyEdit";
            this.FEmptyEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.FEmptyEdit.Size = new System.Drawing.Size(0, 0);
            this.FEmptyEdit.TabIndex = 0;
            this.FEmptyEdit.Visible = false;
            this.FEmptyEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.FEmptyEdit_Closed);
            this.FEmptyEdit.Popup += new System.EventHandler(this.FEmptyEdit_Popup);
            this.FEmptyEdit.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.FEmptyEdit_QueryCloseUp);
            ((System.ComponentModel.ISupportInitialize)(this.FEmptyEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
