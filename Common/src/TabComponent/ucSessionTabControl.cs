/*
 * Builds one tab control out of two DevExpress tab controls: a header strip whose pages only show
 * text and images, and a body control with hidden headers that holds the content pages. AddTabPage
 * creates one page in each and stores the body page in the header page's Tag, so a selection in
 * the header switches the body to the matching page. Resize and Layout handlers fit the header
 * between the left and right bars inside the top panel. ParentChanged copies the back color of the
 * first non-transparent ancestor onto the bars and the panel.
 */
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using ZenmeMex.MessageBox;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ZenmeMex.Common.TabComponent
{
    public partial class ucSessionTabControl : BaseXtraUserControl
    {
        #region Properties
        #region Fields
        /// <summary>
        /// Holds the value last set through ImageList; AddTabPage reads it to drop image indexes
        /// when no images are set.
        /// </summary>
        private Object FImageList;
        private string FSkinName;
        private int FAlterHeaderHeight = 3;
        #endregion Fields

        [Browsable(false)]
        public BarManager BarManger => barManager1;
        [Browsable(false)]
        public Bar RightBar => Right_Bar;
        [Browsable(false)]
        public Bar LeftBar => Left_Bar;

        [Category("Appearance")]
        [TypeConverter(typeof(ImageCollectionImagesConverter))]
        [DefaultValue(null)]
        public Object ImageList
        {
            set
            {
                // The same image source goes to the bar manager and both tab controls, so an
                // ImageIndex on a bar item or a page resolves against one collection.
                FImageList = value;
                barManager1.Images = value;
                tabHeaderControl.Images = value;
                tabBodyControl.Images = value;
            }
            get { return FImageList; }
        }
        public XtraTabPage SelectedPage
        {
            get { return tabHeaderControl.SelectedTabPage; }
            set { tabHeaderControl.SelectedTabPage = value; }
        }
        public XtraTabPageCollection TabPages => tabHeaderControl.TabPages;
        public XtraTabControl TabControl => tabHeaderControl;
        [Browsable(false)]
        public XtraTabPage this[int aIndex]
        {
            get
            {
                // An out-of-range index gives null instead of throwing; with three pages, this[3]
                // and this[-1] both return null.
                if (aIndex < 0 || aIndex >= tabHeaderControl.TabPages.Count)
                    return null;
                else
                    return this.tabHeaderControl.TabPages[aIndex];
            }
        }

        [DefaultValue(2)]
        [Description("To alter the Header position")]
        public int AlterHeaderHeight
        {
            get { return FAlterHeaderHeight; }
            set { FAlterHeaderHeight = value; }
        }

        [Category("Appearance")]
        [DefaultValue("SO_Blue")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(true)]
        [Description("Gets or sets the tab control's skin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string SkinName
        {
            get
            {
                // Reads the skin back from the header control rather than the field, so the getter
                // reports the designer-set skin even before the setter has run.
                FSkinName = this.tabHeaderControl.LookAndFeel.SkinName;
                return FSkinName;
            }
            set
            {
                FSkinName = value;
                this.tabHeaderControl.LookAndFeel.SkinName = value;
                // Header and body get the same skin so they draw alike; the bar controller keeps
                // its own skin.
                this.tabBodyControl.LookAndFeel.SkinName = value;
                this.Invalidate();
            }
        }
        #endregion Properties

        #region Events
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        #endregion Events

        #region Constructor
        public ucSessionTabControl()
        {
            InitializeComponent();
            // The bar manager finishes initializing here, before the right bar's Offset is
            // changed.
            barManager1.ForceInitialize();
            Right_Bar.Offset = int.MaxValue; // this is used to align the Right_Bar to right
            // Removes the designer's placeholder pages, so the control starts empty and header and
            // body pages are only ever added in pairs.
            tabBodyControl.TabPages.Clear();
            tabHeaderControl.TabPages.Clear();
        }
        #endregion Constructor

        #region PublicMethods
        public XtraTabPage AddTabPage(string aPageName)
        {
            return AddTabPage(aPageName, -1);
        }
        public XtraTabPage AddTabPage(string aPageName, int aImageIndex)
        {
            return AddTabPage(aPageName, aImageIndex, null);
        }
        /// <summary>
        /// An empty name becomes "TabPage 1", and without an ImageList the index is forced to -1.
        /// The body page is added before the header page, so if adding the header page raises a
        /// selection change, its Tag already points to a page inside the body control.
        /// </summary>
        public XtraTabPage AddTabPage(string aPageName, int aImgIndex, Control aControl)
        {
            XtraTabPage vReturn = null;
            //check and set the default value
            if (string.IsNullOrEmpty(aPageName)) { aPageName = "TabPage 1"; }
            if (FImageList == null) { aImgIndex = -1; }

            //Pre to create the page with aPageName for HeaderControl
            XtraTabPage vPage = new XtraTabPage();
            // create the page with aPageName for BodyControl
            if (aControl != null)
            {
                aControl.Dock = DockStyle.Fill;
                vPage.Controls.Add(aControl);
            }
            //add the body page to body control
            tabBodyControl.TabPages.Add(vPage);

            //add header page
            vReturn = new XtraTabPage();
            vReturn.Text = aPageName;
            vReturn.ImageIndex = aImgIndex;
            vReturn.Tag = vPage;
            tabHeaderControl.TabPages.Add(vReturn);
            return vReturn;
        }
        #endregion PublicMethods

        #region ProtectedMethod
        /// <summary>
        /// The 32-pixel minimum is scaled by the DPI factor; at 150% (factor 1.5) panelTop keeps at
        /// least 48 pixels.
        /// </summary>
        protected override void CustomScaleControl(SizeF aFactor, BoundsSpecified aSpecified)
        {
            // Make sure panelTop.Height is at least 32 pixels at 100% DPI
            this.panelTop.MinimumSize = DPI.Scale(new Size(0, 32), aFactor);
        }
        #endregion ProtectedMethod

        #region PrivateMethod
        private void ucSessionTabControl_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();   // let the designer, this can prevent many times call resize again
            this.dockControl.Height = Math.Max(Left_Bar.Bounds.Height, Right_Bar.Bounds.Height);
            // A page client size of 1 by 0 makes CalcSizeByPageClient return about the height of
            // the tab header strip alone.
            this.tabHeaderControl.Height = this.tabHeaderControl.CalcSizeByPageClient(new Size(1, 0)).Height;
            this.panelTop.Height = Math.Max(this.tabHeaderControl.Height, this.dockControl.Height);

            // Left_Bar starts hidden; while it has no links, the header starts at x = 0.
            int vLeftPos = Left_Bar.ItemLinks.Count == 0 ? 0 : Left_Bar.Bounds.Right;
            // The header sits 3 pixels lower than flush with the panel's bottom; with a panel 32
            // high and a header 25 high, the top is 10 and the bottom is 35.
            int vTopPos = panelTop.Height - tabHeaderControl.Height + 3;
            this.tabHeaderControl.Location = new Point(vLeftPos, vTopPos);

            int vWidth;
            // Example: client width 875, left position 0, right bar 120 wide gives a header 755
            // wide; without right bar links it takes the full 875.
            if (Right_Bar.ItemLinks.Count > 0)
                vWidth = this.ClientSize.Width - vLeftPos- Right_Bar.Bounds.Width;
            else
                vWidth = this.ClientSize.Width - vLeftPos ;
            this.tabHeaderControl.Width = vWidth;
            // The spacer bar between the two bars gets the header's minimum width (65 in the
            // designer), which reserves that space in the dock.
            this.barStaticItemForFixWidth.Width = this.tabHeaderControl.MinimumSize.Width;
            this.ResumeLayout();
        }

        private void ucSessionTabControl_ParentChanged(object sender, EventArgs e)
        {
            Control vParent = this;
            // The walk starts at this control itself. If every ancestor is transparent, vParent
            // ends up null and no colors change.
            while (vParent != null && vParent.BackColor == Color.Transparent)
            {
                vParent = vParent.Parent;
            }
            if (vParent != null)
            {
                this.BackColor = Color.Transparent;
                this.barAndDockingController.AppearancesBar.Bar.BackColor = vParent.BackColor;
                this.barAndDockingController.AppearancesBar.Bar.BorderColor = vParent.BackColor;
                this.barAndDockingController.AppearancesBar.Dock.BackColor = vParent.BackColor;

                this.barDockControlTop.Appearance.BackColor = vParent.BackColor;
                this.Left_Bar.Appearance.BackColor = vParent.BackColor;
                this.Right_Bar.Appearance.BackColor = vParent.BackColor;
                this.panelTop.BackColor = vParent.BackColor;

            }
        }

        private void dockControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // Only bounds changes rerun the sizing, for example when the bars grow after items are
            // added.
            if (e.AffectedProperty == "Bounds")
                ucSessionTabControl_Resize(this, new EventArgs());
        }

        private void tabHeaderControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // A null page leaves the body selection as it is. Otherwise the Tag set by AddTabPage
            // picks the matching body page.
            if (e.Page != null)
                this.tabBodyControl.SelectedTabPage = (XtraTabPage)e.Page.Tag;
            if (SelectedPageChanged != null)
                SelectedPageChanged(sender, e);
        }

        private void tabHeaderControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Forwarded before the header selection changes, so subscribers can set e.Cancel to
            // keep the current page.
            if (SelectedPageChanging != null)
                SelectedPageChanging(sender, e);
        }
        private void tabHeaderControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (e.AffectedProperty == "Bounds")
                ucSessionTabControl_Resize(this, new EventArgs());
        }
        #endregion PrivateMethod
    }
}
