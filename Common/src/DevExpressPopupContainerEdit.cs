/*
 * Extends the DevExpress popup container editor so that the layout of its popup can be stored and
 * restored, and so that it can size itself to its text. Before each popup opens, DoShowPopup can
 * widen the popup's minimum size to the editor's width. When a layout file name is set, it first
 * takes one snapshot of the untouched layout and then loads a saved layout from a per-editor file,
 * a common file or a ResourceManager, falling back to the snapshot if loading fails. OnPopupClosed
 * writes the layout back after every close. Changing any appearance property discards the cached
 * popup form, so CreatePopupForm builds a new one on the next popup. LayoutEventArgs carries
 * layout XML between GetControlLayout or SetControlLayout and the SaveLayout and LoadLayout
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Resources;
using System.Xml;


namespace ZenmeMex.Common
{
    /// <summary>
    /// 支持保存与加载布局的 PopupContainerEdit 控件。
    /// </summary>
    public class DevExpressPopupContainerEdit : PopupContainerEdit, ILookUpEditLayout
    {
        /// <summary>
        /// Kept in step by the LayoutFileName and UseLayout setters: it is true only while a
        /// non-empty file name is set.
        /// </summary>
        private bool FUseLayout = false;
        /// <summary>
        /// When true, DoShowPopup sets the popup's minimum width to the editor's current width
        /// before each popup.
        /// </summary>
        private bool FAutoSetPopupFormMinWidth = true;
        private TLoadLayoutType FLoadLayoutType = TLoadLayoutType.CommonFile;
        /// <summary>
        /// Snapshot of the layout taken on the first popup in File or CommonFile mode, and
        /// reapplied whenever loading the saved layout fails; it stays null until that first popup.
        /// </summary>
        private XmlDocument FDefaultLayout = null;
        private string FLayoutFileName = string.Empty;
        /// <summary>
        /// Required in ResourceFile mode; DoShowPopup throws if it is null when a popup opens.
        /// </summary>
        private ResourceManager FLayoutResourceManager;
        private PopupFormButtonStyle fCustomPopupFormButtonStyle;
        /// <summary>
        /// The form built by CreatePopupForm; the CustomPopupForm setter closes and disposes it
        /// when it is replaced.
        /// </summary>
        private DevExpressPopupContainerForm fCustomPopupForm;
        /// <summary>
        /// Starts as Color.Empty; Init replaces it with 249, 249, 251, matching the DefaultValue
        /// attribute on CustomPopupFormBackColor.
        /// </summary>
        private Color FCustomPopupFormBackColor = Color.Empty;
        private bool FOkButtonDisableWhenPopup = true;
        /// <summary>
        /// Define the PopupForm how to draw the SizeGrip button.
        /// </summary>
        private PopupContainerFormSizeGripPosition FSizeGripPosition;
        /// <summary>
        /// The close mode last passed to ClosePopup, exposed through PopupCloseMode; Immediate
        /// until the first close.
        /// </summary>
        private PopupCloseMode FPopupCloseMode = PopupCloseMode.Immediate;
        /// <summary>
        /// Backing value of AutoSize; while false, UpdateSize does nothing and CalculateSize
        /// returns the current Size.
        /// </summary>
        private bool autosize = false;
        private IContainer components;

        /// <summary>
        /// 控件需要保存其子控件布局时发生。
        /// </summary>
        [Category("Layout"),
        Description("Occurs when a control should save its child controls layout.")]
        public event LayoutEventHandler SaveLayout;

        /// <summary>
        /// 控件需要加载其子控件布局时发生。
        /// </summary>
        [Category("Layout"),
        Description("Occurs when a control should load its child controls layout.")]
        public event LayoutEventHandler LoadLayout;



        /// <summary>
        /// InitializeComponent creates the components container that Dispose later releases, and
        /// Init then sets the default popup back color.
        /// </summary>
        public DevExpressPopupContainerEdit()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        private void Init()
        {
            this.FCustomPopupFormBackColor = Color.FromArgb(249, 249, 251);
        }

        /// <summary>
        /// 指示控件所在的容器被显式<see cref="System.ComponentModel.ISupportInitialize.EndInit"/>调用。
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Auto-sizing runs only after the base load has completed, when Parent, and so the
            // font used for measuring, is normally available.
            this.UpdateSize();
        }

        /// <summary>
        /// 显示 Popup 窗口。
        /// </summary>
        protected override void DoShowPopup()
        {
            if (FAutoSetPopupFormMinWidth)
            {
                // Only the width changes; for example, an editor 180 wide with a minimum popup
                // size of 100x200 gives 180x200.
                Properties.PopupFormMinSize = new Size(this.Width, Properties.PopupFormMinSize.Height);
            }
            // Both switches are gated on UseLayout, so no layout work happens unless a layout file
            // name has been set.
            if (this.UseLayout)
            {
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.File:
                    case TLoadLayoutType.CommonFile:
                        //不论文件是新加的，还是可以找到的，都先存一下原始样子，它可能会后面和类文件合并过，这样就有一个原始样子了。
                        if (FDefaultLayout == null)
                        {
                            FDefaultLayout = SaveLoadLayout.SaveToXml(this);
                        }
                        break;
                }
                // The second switch applies the stored layout for the chosen mode.
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.File:
                        // If the saved layout cannot be loaded, the snapshot is reapplied so the
                        // layout from an earlier popup does not stay in place.
                        if (!SaveLoadLayout.LoadPopupEditor(this, this.FLayoutFileName))
                        {
                            //恢复为默认样子
                            if (this.FDefaultLayout != null)
                            {
                                SaveLoadLayout.LoadFromXml(this, this.FDefaultLayout);
                            }
                        }
                        break;

                    case TLoadLayoutType.CommonFile:
                        if (!SaveLoadLayout.LoadPopupEditorInCommon(this, this.FLayoutFileName))
                        {
                            //恢复为默认样子
                            if (this.FDefaultLayout != null)
                            {
                                SaveLoadLayout.LoadFromXml(this, this.FDefaultLayout);
                            }
                        }
                        break;

                    case TLoadLayoutType.ResourceFile:
                        // ResourceFile mode has no snapshot fallback, and a missing
                        // ResourceManager is reported as an exception whose message comes from the
                        // resource class.
                        if (this.FLayoutResourceManager == null)
                        {
                            throw new NullReferenceException(rcDevExpressCommonControls.LayoutResourceManagerIsNull);
                        }
                        SaveLoadLayout.LoadPopupEditor(this.FLayoutResourceManager, this, this.FLayoutFileName);
                        break;
                }
            }
            // The base popup is shown only after the layout has been applied, so it opens with the
            // loaded layout.
            base.DoShowPopup();
        }

        /// <summary>
        /// 强制关闭 Popup 窗口。
        /// </summary>
        /// <param name="closeMode">关闭的模式</param>
        protected override void ClosePopup(PopupCloseMode closeMode)
        {
            // Stored before the base call so that code running while the popup closes can read the
            // mode through PopupCloseMode.
            FPopupCloseMode = closeMode;
            base.ClosePopup(closeMode);
        }

        /// <summary>
        /// Popup 窗口关闭时，处理其它事件。
        /// </summary>
        /// <param name="closeMode">关闭的模式</param>
        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            // The layout is saved on every close; ResourceFile mode saves through SavePopupEditor
            // with the file name, in the same way as File mode.
            if (this.UseLayout)
            {
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.CommonFile:
                        SaveLoadLayout.SavePopupEditorInCommon(this, this.FLayoutFileName);
                        break;
                    case TLoadLayoutType.File:
                    case TLoadLayoutType.ResourceFile:
                        SaveLoadLayout.SavePopupEditor(this, this.FLayoutFileName);
                        break;
                }
            }

            // The base close handling runs after the layout has been saved.
            base.OnPopupClosed(closeMode);
        }

        /// <summary>
        /// 创建 Popup 窗口。
        /// </summary>
        /// <returns>窗体</returns>
        protected override PopupBaseForm CreatePopupForm()
        {
            // The reference is kept so that the CustomPopupForm setter can close and dispose this
            // form when a property change makes it stale.
            fCustomPopupForm = new DevExpressPopupContainerForm(this);
            return fCustomPopupForm;
        }

        /// <summary>
        /// 为了修正SizeGrip在多种模式下没有正确显示的问题。
        /// </summary>
        /// <param name="r">原窗口边界</param>
        /// <returns>修正过的窗口边界</returns>
        protected override Rectangle ConstrainFormBounds(Rectangle r)
        {
            // With a left-side grip, the popup is placed to the left: its right edge sits at the
            // editor's left edge plus PopupOffset.X. For example, an editor at screen x 500 with a
            // popup 300 wide and a zero offset gives a popup left edge of 200. The point below the
            // editor (its Height, or the AltBounds height) and the point above are passed to
            // ControlUtils.CalcLocation.
            if (this.SizeGripPosition == PopupContainerFormSizeGripPosition.Left)
            {
                Size size = this.CalcPopupFormSize();
                Point screenPos = this.PointToScreen(Point.Empty);
                screenPos.Offset(this.Properties.PopupOffset.X - size.Width, this.Properties.PopupOffset.Y);
                Point pt = ControlUtils.CalcLocation(new Point(screenPos.X, screenPos.Y + (this.AltBounds.IsEmpty ? this.Height : this.AltBounds.Height)), screenPos, size);
                return base.ConstrainFormBounds(new Rectangle(pt, size));
            }
            // For every other grip position the bounds computed by the base class pass through
            // unchanged.
            return base.ConstrainFormBounds(r);
        }

        /// <summary>
        /// 获取控件的布局数据。
        /// </summary>
        /// <returns>控件的布局数据</returns>
        public string GetControlLayout()
        {
            // With no SaveLayout handler the result is an empty string; otherwise it is whatever
            // the handler leaves in LayoutXML, which may be null.
            string Result = string.Empty;
            if (SaveLayout != null)
            {
                LayoutEventArgs e = new LayoutEventArgs(String.Empty);
                SaveLayout.Invoke(this, e);
                Result = e.LayoutXML;
            }
            return Result;
        }

        /// <summary>
        /// 根据传入的信息配置控件的布局。
        /// </summary>
        /// <param name="aLayout">要配置的布局数据</param>
        public void SetControlLayout(string aLayout)
        {
            // With no LoadLayout handler the call does nothing and the layout string is ignored.
            if (LoadLayout != null)
            {
                LayoutEventArgs e = new LayoutEventArgs(aLayout);
                LoadLayout.Invoke(this, e);
            }
        }

        /// <summary>
        /// 控件自己保存和还原自己所用的布局。
        /// </summary>
        [
        Browsable(false),
        DefaultValue(TLoadLayoutType.CommonFile),
        ]
        public TLoadLayoutType LoadLayoutType
        {
            get { return this.FLoadLayoutType; }
            // Only read in DoShowPopup and OnPopupClosed, so a change takes effect at the next
            // popup or close.
            set { this.FLoadLayoutType = value; }
        }

        /// <summary>
        /// 获取或设置 弹出窗体显示前，是否设置自动弹出窗体的宽度。
        /// </summary>
        [Category("Layout"),
        Browsable(true),
        DefaultValue(true),
        Description("Allow set the min width when show the PopupForm. The min width is the LookUpEdit's width.")]
        public bool AutoSetPopupFormMinWidth
        {
            get { return FAutoSetPopupFormMinWidth; }
            set { FAutoSetPopupFormMinWidth = value; }
        }

        /// <summary>
        /// 获取或设置 控件布局文件的ResourceManager。
        /// </summary>
        [
        Browsable(false),
        DefaultValue((string)null),
        ]
        public ResourceManager LayoutResourceManager
        {
            get { return this.FLayoutResourceManager; }
            set { this.FLayoutResourceManager = value; }
        }

        /// <summary>
        /// 获取或设置 简单布局文件名。
        /// </summary>
        [
        Category("Layout"),
        Description("Using the file name to save layout file. The file name mush has extension name."),
        DefaultValue(typeof(string), ""),
        Browsable(false),
        ]
        public string LayoutFileName
        {
            get { return FLayoutFileName; }
            set
            {
                // The name is trimmed, and a null value stays null; setting the name also switches
                // UseLayout on or off, so UseLayout should be set after LayoutFileName.
                FLayoutFileName = value;
                if (!String.IsNullOrEmpty(FLayoutFileName))
                {
                    FLayoutFileName = FLayoutFileName.Trim();
                }
                // A name made only of spaces becomes empty after trimming, so it turns layout
                // handling off.
                FUseLayout = !String.IsNullOrEmpty(FLayoutFileName);
            }
        }

        /// <summary>
        /// 获取或设置 是否要需要使用简单布局。
        /// </summary>
        [Category("Layout"),
        Description("Allow save and soad the LookUpEdit layout."),
        DefaultValue(false),
        Browsable(false)]
        public bool UseLayout
        {
            get { return FUseLayout; }
            set
            {
                // Setting true is overridden to false while no file name is set.
                FUseLayout = value;
                if (string.IsNullOrEmpty(FLayoutFileName))
                {
                    FUseLayout = false;
                }
            }
        }

        /// <summary>
        /// 触发调整自身的尺寸。
        /// </summary>
        private void UpdateSize()
        {
            if (autosize)
            {
                // The control is resized only while autosize is on, and then always to the result
                // of CalculateSize.
                Size size = CalculateSize();
                Size = size;
            }
        }

        /// <summary>
        /// 根据不同模式计算本身应该是什么大小。
        /// </summary>
        /// <returns></returns>
        private Size CalculateSize()
        {
            // Starting from the current Size means the result is unchanged when autosize is off.
            Size result = Size;
            if (autosize)
            {
                Size BestSize = CalcBestSize();
                SizeF myTextSize = SizeF.Empty;
                // Text is measured in the parent's font when the control has a parent, otherwise
                // in its own font.
                if (Parent != null)
                {
                    myTextSize = TCommon.MeasureString(Text, Parent.Font);
                }
                else
                {
                    myTextSize = TCommon.MeasureString(Text, Font);
                }
                // Each dimension is the largest of the best size, the measured text rounded up
                // plus 5, and MinimumSize. For example, a best size of 80x20 and text 97.3x14.6
                // give widths 80 and 98+5=103, and heights 20 and 15+5=20, so the result is 103x20
                // before MinimumSize is applied.
                result = new Size(
                    Math.Max(Math.Max(BestSize.Width, Convert.ToInt32(Math.Ceiling(myTextSize.Width)) + 5), MinimumSize.Width),
                    Math.Max(Math.Max(BestSize.Height, Convert.ToInt32(Math.Ceiling(myTextSize.Height)) + 5), MinimumSize.Height));
            }
            return result;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示控件是否应自动调整大小以适合其内容。
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get
            {
                return autosize;
            }
            set
            {
                // Only a real change recalculates the size, so setting the same value does not
                // resize.
                if (this.autosize != value)
                {
                    this.autosize = value;
                    this.UpdateSize();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件的文本。
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The size is recalculated after every text change, so an auto-sized editor
                // follows its content.
                base.Text = value;
                this.UpdateSize();
            }
        }

        /// <summary>
        /// 获取或设置控件的字体。
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // A font change alters the text measurement used by CalculateSize.
                base.Font = value;
                this.UpdateSize();
            }
        }

        /// <summary>
        /// 获取或设置 弹出框的按钮类型。
        /// </summary>
        [Category("Quest"),
        DefaultValue(PopupFormButtonStyle.CloseButton),
        Description("Gets or sets a value indicating the buttons which should be display in the popup window.")]
        public PopupFormButtonStyle CustomPopupFormButtonStyle
        {
            get
            {
                return fCustomPopupFormButtonStyle;
            }
            set
            {
                // Changing the style discards the cached popup form, so the next popup is built
                // with the new style.
                if (fCustomPopupFormButtonStyle != value)
                {
                    fCustomPopupFormButtonStyle = value;
                    CustomPopupForm = null;
                }
            }
        }

        /// <summary>
        /// 获取或设置 弹出框的背景颜色。
        /// </summary>
        [Category("Quest"),
        DefaultValue(typeof(Color), "249, 249, 251"),
        Description("Gets or sets a value indicating the back color of the popup window.")]
        public Color CustomPopupFormBackColor
        {
            get
            {
                return FCustomPopupFormBackColor;
            }
            set
            {
                // The same discard-on-change rule applies as for the button style; the form is
                // rebuilt with the new color.
                if (FCustomPopupFormBackColor != value)
                {
                    FCustomPopupFormBackColor = value;
                    CustomPopupForm = null;
                }
            }
        }

        /// <summary>
        /// 获取或设置 弹出form的确定按钮在弹出的时候是否为禁止。
        /// </summary>
        [Category("Quest"),
        DefaultValue(true),
        Description("Gers or sets the Ok button disable when the form popup.")]
        public bool OkButtonDisableWhenPopup
        {
            get
            {
                return FOkButtonDisableWhenPopup;
            }
            set
            {
                if (FOkButtonDisableWhenPopup != value)
                {
                    // Takes effect the next time the popup form is built, because the cached one
                    // is discarded.
                    FOkButtonDisableWhenPopup = value;
                    CustomPopupForm = null;
                }
            }
        }

        /// <summary>
        /// 获取或设置 右下角的Sizegrip显示的位置。
        /// </summary>
        [Category("Quest"),
        DefaultValue(PopupContainerFormSizeGripPosition.Default),
        Description("Define the PopupForm how to draw the SizeGrip button.")]
        public PopupContainerFormSizeGripPosition SizeGripPosition
        {
            get
            {
                return FSizeGripPosition;
            }
            set
            {
                if (FSizeGripPosition != value)
                {
                    // Also affects ConstrainFormBounds, which checks the Left position on every
                    // popup placement.
                    FSizeGripPosition = value;
                    CustomPopupForm = null;
                }
            }
        }

        /// <summary>
        /// 获取或设置 弹出窗体。
        /// </summary>
        [Category("Quest"),
        DefaultValue(null),
        Browsable(false)]
        public DevExpressPopupContainerForm CustomPopupForm
        {
            get
            {
                return fCustomPopupForm;
            }
            private set
            {
                // The old form is closed and disposed only when a different value is assigned.
                if (fCustomPopupForm != value)
                {
                    if (fCustomPopupForm != null)
                    {
                        fCustomPopupForm.Close();
                        fCustomPopupForm.Dispose();
                    }
                    fCustomPopupForm = value;
                }
                // DestroyPopupForm runs even when the value is unchanged, so the base class's
                // cached popup is dropped and CreatePopupForm runs on the next popup.
                DestroyPopupForm();
            }
        }

        /// <summary>
        /// 获取现在缓存的PopupForm本身。
        /// </summary>
        protected override PopupBaseForm PopupForm
        {
            get
            {
                return base.PopupForm;
            }
        }

        /// <summary>
        /// 获取Popup窗口关闭时的模式。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpress.XtraEditors.PopupCloseMode PopupCloseMode
        {
            get
            {
                return this.FPopupCloseMode;
            }
        }

        /// <summary>
        /// 释放所使用的资源。
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container created in InitializeComponent is released only on an
            // explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// 布局相关的事件参数。
    /// </summary>
    public class LayoutEventArgs : EventArgs
    {
        /// <summary>
        /// 获取或设置 布局XML数据。
        /// </summary>
        private string FLayoutXML;

        /// <summary>
        /// A SaveLayout handler writes the layout XML here for GetControlLayout to return, while a
        /// LoadLayout handler reads the value that SetControlLayout passed in.
        /// </summary>
        public string LayoutXML
        {
            get { return FLayoutXML; }
            set { FLayoutXML = value; }
        }

        /// <summary>
        /// 初始化对象。
        /// </summary>
        /// <param name="aLayoutXML">布局XML数据</param>
        public LayoutEventArgs(string aLayoutXML)
        {
            // The value is stored as given, including null or an empty string.
            this.FLayoutXML = aLayoutXML;
        }
    }
}
