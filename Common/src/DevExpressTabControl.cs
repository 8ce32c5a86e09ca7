/*
 * A tab control that registers and uses a custom skin paint style whose header view info can push
 * the tab rows inward by PageLeftIndent. The registrator creates QViewInfo and QHeaderViewInfo,
 * and QHeaderViewInfo.CalcRows reads PageLeftIndent back from the owning control when it is a
 * DevExpressTabControl. The control also watches header appearance changes and adjusts its own
 * Height by the change in header height, so the page area keeps its size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab.Registrator;

namespace ZenmeMex.Common
{
    public class DevExpressTabControl : XtraTabControl
    {
        private int prevHeaderHeight;
        private int FPageLeftIndent;
        private System.ComponentModel.IContainer components;
        public DevExpressTabControl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Each constructed control adds another registrator instance to the shared default
            // paint-style list, before the style is selected by its view name.
            PaintStyleCollection.DefaultPaintStyles.Add(new QViewInfoRegistrator());

            this.PaintStyleName = QViewInfoRegistrator.C_ViewName;
            FPageLeftIndent = 0;
            // Baseline header height used by Header_Changed. EndInit refreshes it after
            // designer-set properties have been applied.
            this.prevHeaderHeight = this.ViewInfo.HeaderInfo.Bounds.Height;
            this.AppearancePage.Header.Changed += new EventHandler(Header_Changed);
            this.AppearancePage.HeaderActive.Changed += new EventHandler(Header_Changed);
            this.AppearancePage.HeaderDisabled.Changed += new EventHandler(Header_Changed);
        }

        [Description("Gets or sets a value indicating the page left place width.")]
        [DefaultValue(0)]
        [Category("Quest")]
        public virtual int PageLeftIndent
        {
            get { return FPageLeftIndent; }
            set
            {
                if (FPageLeftIndent != value)
                {
                    FPageLeftIndent = value;
                    // LayoutChanged makes the header view info recalculate its rows with the new
                    // indent.
                    LayoutChanged();
                }
            }
        }

        [Description("Gets or sets the name of the paint style applied to the tab control.")]
        [Localizable(true),
        Category("Quest")]
        [DefaultValue(QViewInfoRegistrator.C_ViewName)]
        public override string PaintStyleName
        {
            get
            {
                return base.PaintStyleName;
            }
            set
            {
                base.PaintStyleName = value;
            }
        }

        public override void EndInit()
        {
            base.EndInit();

            this.prevHeaderHeight = this.ViewInfo.HeaderInfo.Bounds.Height;
        }

        /// <summary>
        /// The control is resized by the change in header height: a header going from 20 to 26 adds
        /// 6 to Height. The baseline only moves when the height actually changed.
        /// </summary>
        private void Header_Changed(object sender, EventArgs e)
        {
            int headerHeight = this.ViewInfo.HeaderInfo.Bounds.Height;
            if (this.prevHeaderHeight != headerHeight)
            {
                this.Height += headerHeight - this.prevHeaderHeight;
                this.prevHeaderHeight = headerHeight;
            }
        }

        public BaseTabControlViewInfo TabViewInfo
        {
            get
            {
                return this.ViewInfo;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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

    public class QViewInfoRegistrator : SkinViewInfoRegistrator
    {
        public const string C_ViewName = "Q-TabControl-Skin";
        public override string ViewName { get { return C_ViewName; } }

        public override BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl)
        {
            return new QViewInfo(tabControl);
        }

        public override BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo)
        {
            return new QHeaderViewInfo(viewInfo);
        }
    }

    public class QViewInfo : SkinTabControlViewInfo
    {
        public QViewInfo(IXtraTab tabControl) : base(tabControl) { }
    }

    public class QHeaderViewInfo : SkinTabHeaderViewInfo
    {
        public QHeaderViewInfo(BaseTabControlViewInfo viewInfo) : base(viewInfo) { }

        /// <summary>
        /// With top or bottom headers, the indent moves the row area down and takes it off the
        /// height. With left or right headers, it moves the area right and takes it off the width.
        /// Example: indent 8 with top headers turns (0,0,300,24) into (0,8,300,16).
        /// </summary>
        protected override void CalcRows(Rectangle rect, Size buttonsSize)
        {
            int padding = 0;
            // Any other tab control gets no padding.
            if (this.TabControl is DevExpressTabControl)
            {
                padding = ((DevExpressTabControl)this.TabControl).PageLeftIndent;
            }

            Rectangle newRect;
            if (this.TabControl.HeaderLocation == TabHeaderLocation.Top || this.TabControl.HeaderLocation == TabHeaderLocation.Bottom)
                newRect = new Rectangle(rect.X, rect.Y + padding, rect.Width, rect.Height - padding);
            else
                newRect = new Rectangle(rect.X + padding, rect.Y, rect.Width - padding, rect.Height);

            base.CalcRows(newRect, buttonsSize);
        }
    }
}
