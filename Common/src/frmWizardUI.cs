/*
 * Base wizard form that shows up to ten pages, one at a time, inside pnlContent, with a side menu
 * and Previous/Next/Finish/Cancel buttons. A subclass registers its pages by overriding
 * CreateWizardMenuItem and calling AddWizardMenuItem; the constructor runs that before the
 * designer controls exist. InitializeWizard then binds the ten designer menu items to the
 * registered pages, adds every page control to pnlContent, and visits each page once before it
 * shows the start page. Menu clicks and the Previous/Next buttons all pass through
 * OnClickMenuItem. OnClickMenuItem keeps FActivatedItemNumber, highlights the active menu item,
 * fills the header labels, shows only the selected page and updates the buttons. Virtual
 * Before/After hooks let subclasses veto or react to each step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    public class frmWizardUI : BaseXtraForm
    {
        /// <summary>
        /// Wizard Page Type
        /// </summary>
        [Flags]
        public enum WizardPageType : int
        {
            None = 0x0,
            Job = 0x1,
            Connection = 0x2,
            Description = 0x4,
            /// <summary>
            /// Because 0x6 equals Connection | Description, a page tagged Summary also matches a
            /// lookup for Connection or Description in GetWizardControlSequence, and a Summary
            /// lookup matches either of those pages.
            /// </summary>
            Summary = 0x6, // Connection and Description
            GroupInfo = 0x8
        }


        /// <summary>
        /// Wizard Menu Item Structure
        /// </summary>
        protected struct WizardMenuItem
        {
            private int FItemSequence;
            private string FHeaderCaption;
            private string FHeaderDesc;
            private string FItemName;
            private UserControl FUserControl;
            private WizardPageType FPageType;

            public WizardPageType PageType
            {
                get { return FPageType; }
                set { FPageType = value; }
            }

            public int ItemSequence
            {
                get { return FItemSequence; }
                set { FItemSequence = value; }
            }

            public string HeaderCaption
            {
                get { return FHeaderCaption; }
                set { FHeaderCaption = value; }
            }

            public string HeaderDesc
            {
                get { return FHeaderDesc; }
                set { FHeaderDesc = value; }
            }

            public string ItemName
            {
                get { return FItemName; }
                set { FItemName = value; }
            }

            public UserControl UserControl
            {
                get { return FUserControl; }
                set { FUserControl = value; }
            }
        }

        /// <summary>
        /// Wraps BuildWizardMenuLink so Control.Invoke can marshal it onto the form's UI thread.
        /// </summary>
        public delegate void delegate_BuildWizardMenu();
        public delegate void delegate_RefreshWizardMenu();


        /// <summary>
        /// Static, so one assignment applies to every wizard constructed afterwards until it is set
        /// again; it can only be written from outside.
        /// </summary>
        private static Form FOwnerFrom;
        public static Form OwnerForm
        {
            set { FOwnerFrom = value; }
        }
        /// <summary>
        /// Read inside the constructor by InitializeHeaderContent, so it affects the start page
        /// only if it is set before that point, for example in BeforeInitializeComponent or
        /// CreateWizardMenuItem.
        /// </summary>
        public bool IsShowFirstPage = true;

        /// <summary>
        /// Matches the ten designer controls ucWizardMenuItem1..10 that BuildWizardMenuLink maps by
        /// position.
        /// </summary>
        protected const int MAXITEM = 10;
        /// <summary>
        /// Number of registered pages; it is also the next free slot in FWizardMenuItems and the
        /// upper bound for every per-page loop.
        /// </summary>
        protected int MenuItemCount = 0;
        protected ucWizardMenuItem[] FWizardItemLinkArray;
        protected WizardMenuItem[] FWizardMenuItems = new WizardMenuItem[MAXITEM];

        /// <summary>
        /// Zero-based index of the shown page; it starts at 0 and is changed only by
        /// OnClickMenuItem when BeforeClickMenuItem allows it.
        /// </summary>
        private int FActivatedItemNumber;

        /// <summary>
        /// The order matters: CreateWizardMenuItem runs before InitializeComponent, so overrides
        /// must not touch designer controls, and InitializeWizard must follow InitializeComponent
        /// because it uses them. The SizeChanged handler is attached last, after AddWizardControl
        /// has set pnlContent's first minimum size.
        /// </summary>
        public frmWizardUI()
        {
            this.BeforeInitializeComponent();
            if (FOwnerFrom != null)
                Owner = FOwnerFrom;
            this.CreateWizardMenuItem();
            this.InitializeComponent();
            this.InitializeWizard();

            // On 32 bit machine, when
            //  open WA Job on wizard, the text on part of the page is not displayed
            this.AfterInitializeComponent();
            
            //The reason of covering the data when the the screen zoom value is less than 100 because the pnlContent can't be zoomed out. so if increase the size of frmWizardUI, then the size of pnlContent will not change.
            //the fix use the original size as the min size of pnlContent, so it can't be zoomed out.
		    pnlContent.SizeChanged += pnlContent_SizeChanged;
        }

        /// <summary>
        /// fix the problem of 'Remembered size of form vs Embedded Control size'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pnlContent_SizeChanged(object sender, EventArgs e) 
        {
            // Only for the PostgreSQL database type, each dimension of the minimum size is raised
            // to the larger of the old minimum and the current size, so the panel never shrinks
            // below its largest size so far; e.g. minimum 400x300 and new size 380x350 give
            // minimum 400x350.
            if (TCommon.DatabaseType == Business.TDatabaseType.PostgreSQL)
            {
                int width = Math.Max(pnlContent.MinimumSize.Width, pnlContent.Size.Width);
                int height = Math.Max(pnlContent.MinimumSize.Height, pnlContent.Size.Height);
                pnlContent.MinimumSize = new Size(width, height);
            }
        }

        protected virtual void BeforeInitializeComponent()
        {
        }

        protected virtual void AfterInitializeComponent()
        {
        }

        /// <summary>
        /// Runs BuildWizardMenuLink on the UI thread via Invoke; before the window handle exists it
        /// does nothing at all.
        /// </summary>
        public void BuildWizardMenu()
        {
            try
            {
                if (this.IsHandleCreated)
                    this.Invoke(new delegate_BuildWizardMenu(this.BuildWizardMenuLink));
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Maps array slot i to designer control i+1 and copies each slot's name and sequence onto
        /// it. Slots at or past MenuItemCount hold default values (empty label, sequence 0) and are
        /// hidden by the last loop.
        /// </summary>
        protected void BuildWizardMenuLink()
        {
            try
            {
                FWizardItemLinkArray = new ucWizardMenuItem[MAXITEM];
                for (int i = 0; i < MAXITEM; i++)
                {
                    switch (i + 1)
                    {
                        case 1: FWizardItemLinkArray[i] = ucWizardMenuItem1; break;
                        case 2: FWizardItemLinkArray[i] = ucWizardMenuItem2; break;
                        case 3: FWizardItemLinkArray[i] = ucWizardMenuItem3; break;
                        case 4: FWizardItemLinkArray[i] = ucWizardMenuItem4; break;
                        case 5: FWizardItemLinkArray[i] = ucWizardMenuItem5; break;
                        case 6: FWizardItemLinkArray[i] = ucWizardMenuItem6; break;
                        case 7: FWizardItemLinkArray[i] = ucWizardMenuItem7; break;
                        case 8: FWizardItemLinkArray[i] = ucWizardMenuItem8; break;
                        case 9: FWizardItemLinkArray[i] = ucWizardMenuItem9; break;
                        case 10: FWizardItemLinkArray[i] = ucWizardMenuItem10; break;
                    }

                    FWizardItemLinkArray[i].imgWizardItemStatus.BackColor = Color.LightGray;
                    FWizardItemLinkArray[i].lblMenuItemDisplayName.Text = FWizardMenuItems[i].ItemName;
                    FWizardItemLinkArray[i].TabIndex = FWizardMenuItems[i].ItemSequence;
                    // Since ItemSequence equals the slot index, the designer control
                    // ucWizardMenuItem1 is renamed "ucWizardMenuItem0", and so on for the rest.
                    FWizardItemLinkArray[i].Name = "ucWizardMenuItem" + FWizardMenuItems[i].ItemSequence;
                }

                for (int i = 0; i < MenuItemCount; i++)
                    FWizardItemLinkArray[i].Visible = true;

                for (int i = MenuItemCount; i < MAXITEM; i++)
                    FWizardItemLinkArray[i].Visible = false;
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Unlike BuildWizardMenu, this calls the worker directly when no handle exists yet, as
        /// happens during construction through ForceLoadAllAddedControls.
        /// </summary>
        private void RefreshWizardMenu()
        {
            try
            {
                if (this.IsHandleCreated)
                    this.Invoke(new delegate_RefreshWizardMenu(this.RefreshWizardMenuLink));
                else
                    this.RefreshWizardMenuLink();
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// This needs FWizardItemLinkArray, so BuildWizardMenuLink must already have run. All
        /// registered items are reset to gray, then the active one is painted crimson; any
        /// exception is reported through ShowMessage.Error.
        /// </summary>
        private void RefreshWizardMenuLink()
        {
            try
            {
                for (int i = 0; i < MenuItemCount; i++)
                    FWizardItemLinkArray[i].imgWizardItemStatus.BackColor = Color.LightGray;

                FWizardItemLinkArray[FActivatedItemNumber].imgWizardItemStatus.BackColor = Color.Crimson;
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Overwrites ItemSequence with the slot index, so sequences are always 0..MenuItemCount-1
        /// in add order. An eleventh add throws at the array store before the count increments, so
        /// the count stays 10 and an error message is shown.
        /// </summary>
        protected void AddWizardMenuItem(WizardMenuItem aWizardMenuItem)
        {
            try
            {
                aWizardMenuItem.ItemSequence = MenuItemCount;
                FWizardMenuItems[MenuItemCount] = aWizardMenuItem;
                MenuItemCount += 1;
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// This clears only the registration slots and the count; controls already added to
        /// pnlContent and the menu bindings are left as they are.
        /// </summary>
        protected void DeleteAllWizardMenuItem()
        {
            try
            {
                for (int i = 0; i < MenuItemCount; i++)
                {
                    FWizardMenuItems[i] = default(WizardMenuItem);
                }

                MenuItemCount = 0;
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Override this function to add Wizard Menu Item.
        /// Using AddWizardMenuItem() in frmWizardUI
        /// </summary>
        protected virtual void CreateWizardMenuItem()
        {
        }

        /// <summary>
        /// Scans all ten slots and returns the sequence of the first page whose type shares any bit
        /// with the request, or -1. For example, with pages [Job, Description], a Summary request
        /// matches slot 1 because 0x6 &amp; 0x4 is nonzero, so it returns 1. Empty slots have type
        /// None and never match.
        /// </summary>
        protected virtual int GetWizardControlSequence(WizardPageType aWizardPageType)
        {
            // there is no matching page exist
            int result = -1;

            if (aWizardPageType != WizardPageType.None)
            {
                for (int i = 0; i < FWizardMenuItems.Length; i++)
                {
                    WizardMenuItem item = FWizardMenuItems[i];

                    WizardPageType pageType = item.PageType;

                    // if there is a match with the specfied type
                    if ((aWizardPageType & pageType) != WizardPageType.None)
                        // set the result sequence as the page sequence number 
                        result = item.ItemSequence;

                    // if there is result page matching, break the loop by return the result
                    if (result != -1)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Initialize Wizard Menu
        /// </summary>
        private void InitializeWizard()
        {
            // The wizard is built only when slot 0 has a page control. The link array must exist
            // before ForceLoadAllAddedControls, whose OnClickMenuItem calls recolor the menu, and
            // the pages must already be in pnlContent before they can be shown.
            try
            {
                // Check whether the menu was added or not
                if (FWizardMenuItems[0].UserControl != null)
                {
                    this.BuildWizardMenuLink();
                    this.AddWizardControl();
                    this.ForceLoadAllAddedControls();
                    this.InitializeHeaderContent();

                }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Visits every page through OnClickMenuItem so each page becomes visible at least once;
        /// this also fires BeforeClickMenuItem and AfterClickMenuItem for every page during
        /// construction.
        /// </summary>
        public void ForceLoadAllAddedControls(bool aShowHide = true)
        {
            try
            {
                for (int i = 0; i < MenuItemCount; i++)
                    this.OnClickMenuItem(i, aShowHide);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// When IsShowFirstPage is false, index 1 is shown, so at least two pages must be
        /// registered.
        /// </summary>
        protected void InitializeHeaderContent()
        {
            try
            {
                // if IsShowFirstPage is true then show the first page and first menu
                if (IsShowFirstPage == true)
                    this.OnClickMenuItem(0);
                // otherwise show second page and second menu - first is hided.
                else
                    this.OnClickMenuItem(1);

            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Each designer menu item handler forwards its 1-based item number as the 0-based page
        /// index, here 1 to 0.
        /// </summary>
        private void ucWizardMenuItem1_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(0);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem2_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(1);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem3_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(2);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem4_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(3);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem5_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(4);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem6_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(5);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem7_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(6);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem8_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(7);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem9_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(8);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        private void ucWizardMenuItem10_OnClickMenuItem()
        {
            try
            {
                this.OnClickMenuItem(9);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A veto from BeforeClickMenuItem leaves the page, menu and buttons unchanged, but
        /// AfterClickMenuItem still runs. With aShowHide false, only the header, highlight and
        /// buttons change.
        /// </summary>
        protected void OnClickMenuItem(int aItemNumber, bool aShowHide = true)
        {
            try
            {

                if (this.BeforeClickMenuItem(aItemNumber) == true)
                {
                    FActivatedItemNumber = aItemNumber;
                    this.RefreshWizardMenu();
                    this.lblHeaderCaption.Text = FWizardMenuItems[aItemNumber].HeaderCaption;
                    this.lblHeaderDescription.Text = FWizardMenuItems[aItemNumber].HeaderDesc;


                    if (aShowHide == true)
                    {
                        // Layout is suspended while visibility flips, so the form lays out once
                        // instead of once per hidden page; focus moves only after layout resumes.
                        SuspendLayout();
                        pnlContent.SuspendLayout();

                        UserControl selectedItem = FWizardMenuItems[aItemNumber].UserControl;
                        selectedItem.Visible = true;
                        // Every other child of pnlContent is hidden, not just the registered
                        // pages, so any extra control placed there disappears too.
                        foreach (Control item in pnlContent.Controls)
                        {
                            if (ReferenceEquals(item, selectedItem) == false)
                                item.Visible = false;
                        }

                        pnlContent.ResumeLayout();
                        ResumeLayout();
                        selectedItem.Focus();
                    }

                    this.SetButtonEnable();
                }

                this.AfterClickMenuItem(aItemNumber);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// For the PostgreSQL type, the page keeps its designed size anchored top-left, which pairs
        /// with the growing minimum size in pnlContent_SizeChanged; otherwise it docks to fill
        /// pnlContent.
        /// </summary>
        private static void SetControlProperties(Control control)
        {
            if (TCommon.DatabaseType == Business.TDatabaseType.PostgreSQL)
            {
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            else
            {
                control.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                control.Dock = DockStyle.Fill;
            }
        }


        /// <summary>
        /// The first-page check comes first, so with a single page Next stays enabled; the Next
        /// handler's bounds check then keeps the page from moving.
        /// </summary>
        private void SetButtonEnable()
        {
            try
            {
                if (FActivatedItemNumber == 0)
                {
                    this.ucWizardCommonBtnControl1.btnPrevious.Enabled = false;
                    this.ucWizardCommonBtnControl1.btnNext.Enabled = true;
                }
                else if (FActivatedItemNumber == MenuItemCount - 1)
                {
                    this.ucWizardCommonBtnControl1.btnPrevious.Enabled = true;
                    this.ucWizardCommonBtnControl1.btnNext.Enabled = false;
                }
                else
                {
                    this.ucWizardCommonBtnControl1.btnPrevious.Enabled = true;
                    this.ucWizardCommonBtnControl1.btnNext.Enabled = true;
                }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The minimum size is taken after layout resumes, so it reflects pnlContent's size once
        /// all pages have been added.
        /// </summary>
        protected void AddWizardControl()
        {
            try
            {
                pnlContent.SuspendLayout();
                for (int i = 0; i < MenuItemCount; i++)
                {
                    UserControl control = FWizardMenuItems[i].UserControl;
                    pnlContent.Controls.Add(control);
                    // On 32 bit machine, when
                    // open WA Job on wizard, the text on part of the page is not displayed
                    // On the second page of the Wizard only half of the page displayed, the other half disappear
                    // By default Anchor = Top | Left, Dock= none
                    SetControlProperties(control);
                }

                pnlContent.ResumeLayout();

                pnlContent.MinimumSize = pnlContent.Size; //Resolved the problem.
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// AfterClickPreviousButton runs even when the hook vetoes or the wizard is already at page
        /// 0; its return value is ignored.
        /// </summary>
        private void ucWizardCommonBtnControl1_OnClickPreviousBtn()
        {
            try
            {
                if (this.BeforeClickPreviousButton() && FActivatedItemNumber > 0)
                    this.OnClickMenuItem(FActivatedItemNumber - 1);

                this.AfterClickPreviousButton();
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Moves only while a later page exists; for example, with 3 pages, Next on index 2 does
        /// not move, but AfterClickNextButton still runs.
        /// </summary>
        private void ucWizardCommonBtnControl1_OnClickNextBtn()
        {
            try
            {
                if (this.BeforeClickNextButton() && FActivatedItemNumber < MenuItemCount - 1)
                    this.OnClickMenuItem(FActivatedItemNumber + 1);

                this.AfterClickNextButton();
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The wait cursor is reset after the try block, so it returns to default even when
        /// BeforeClickFinish throws or returns false.
        /// </summary>
        private void ucWizardCommonBtnControl1_OnClickFinishBtn()
        {
            this.Cursor = Cursors.WaitCursor;
            
            try
            {
                if (this.BeforeClickFinish() == true)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closes with DialogResult.Cancel only when BeforeClickCancel returns true.
        /// </summary>
        private void ucWizardCommonBtnControl1_OnClickCancelBtn()
        {
            try
            {
                if (this.BeforeClickCancel() == true)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Default hooks allow every action. Callers use only the Before* results; the After*
        /// results are discarded.
        /// </summary>
        public virtual bool BeforeClickPreviousButton()
        {
            return true;
        }

        public virtual bool AfterClickPreviousButton()
        {
            return true;
        }

        public virtual bool BeforeClickNextButton()
        {
            return true;
        }

        public virtual bool AfterClickNextButton()
        {
            return true;
        }

        public virtual bool BeforeClickFinish()
        {
            return true;
        }

        public virtual bool BeforeClickMenuItem(int aItemNumber)
        {
            return true;
        }

        public virtual bool AfterClickMenuItem(int aItemNumber)
        {
            return true;
        }

        public virtual bool BeforeClickCancel()
        {
            return true;
        }
        
        /// <summary>
        /// Grows the form so its client area fits panelControl1 plus its margins. The title-bar and
        /// top-border height comes from the client area's screen top minus the form's top. For
        /// example, panel height 500, form height 480, border 30 and vertical margin 0 give
        /// 500-480+30+0+2 = 52 added to the height.
        /// </summary>
        private void frmWizardUI_Load(object sender, EventArgs e)
        {
            int heightBorder = base.RectangleToScreen(base.ClientRectangle).Top - base.Top;
            int height = panelControl1.Height - base.Height + heightBorder + panelControl1.Margin.Vertical + 2;
            // For example, panel width 600, client width 580 and horizontal margin 6 widen the
            // form by 26.
            int widthBorder = panelControl1.Width - base.ClientSize.Width + panelControl1.Margin.Horizontal;
            base.Size = new Size(base.Width + widthBorder, base.Height + height);
            DrawBackground();
        }

        private void tlpBGImage_SizeChanged(object sender, EventArgs e)
        {
            DrawBackground();
        }

        private void panelControl1_SizeChanged(object sender, EventArgs e)
        {
            DrawBackground();
        }

        /// <summary>
        /// Renders tlpBGImage into a new bitmap that is sized to panelControl1 and used as its
        /// content image, so the background shows behind the transparent child panels. The previous
        /// bitmap is detached and disposed first.
        /// </summary>
        private void DrawBackground()
        {
            try
            {
                var oldImage = panelControl1.ContentImage as Bitmap;
                panelControl1.ContentImage = null;

                if (oldImage != null)
                {
                    // Garbage collection is forced only when the old image exceeds 5,000,000
                    // pixels; 2500x2000 is exactly 5,000,000, so it does not trigger.
                    bool gcCollect = oldImage.Width * oldImage.Height > 5000000;
                    oldImage.Dispose();
                    if (gcCollect)
                    {
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                }

                var rclRect = panelControl1.ClientRectangle;
                // A zero-sized client area makes the Bitmap constructor throw, and the empty catch
                // leaves the panel with no image because it was already cleared above.
                var bitmap = new Bitmap(rclRect.Width, rclRect.Height);
                tlpBGImage.DrawToBitmap(bitmap, rclRect);
                panelControl1.ContentImage = bitmap;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList WizardImageList;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem10;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem9;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem8;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem7;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem6;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem5;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem4;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem3;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem2;
        private ZenmeMex.Common.ucWizardMenuItem ucWizardMenuItem1;
        public ZenmeMex.Common.ucWizardCommonBtnControl ucWizardCommonBtnControl1;
        private System.Windows.Forms.Label lblHeaderDescription;
        private System.Windows.Forms.Label lblHeaderCaption;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZenmeMex.Common.BasePanel basePanel1;
        private System.Windows.Forms.Panel panel2;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpBGImage;
        private System.Windows.Forms.Panel pnlRightBot;
        private System.Windows.Forms.Panel pnlMidMid;
        private System.Windows.Forms.Panel pnlLeftMid;
        private System.Windows.Forms.Panel pnlRightTop;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.Panel plLeftBot;
        private System.Windows.Forms.Panel pnlMidTop;
        private System.Windows.Forms.Panel pnlMidBot;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl pnlContent;

        /// <summary>
        /// Designer layout, called once from the constructor. panelControl1 is added before
        /// tlpBGImage, so it sits in front and covers the background table that DrawBackground
        /// copies into it. Each menu item's click event is wired to the matching
        /// ucWizardMenuItemN_OnClickMenuItem handler, and each of the four buttons is wired to its
        /// own handler.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizardUI));
            this.lblHeaderDescription = new System.Windows.Forms.Label();
            this.lblHeaderCaption = new System.Windows.Forms.Label();
            this.ucWizardCommonBtnControl1 = new ZenmeMex.Common.ucWizardCommonBtnControl();
            this.ucWizardMenuItem10 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem9 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem8 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem7 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem6 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem5 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem4 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem3 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem2 = new ZenmeMex.Common.ucWizardMenuItem();
            this.ucWizardMenuItem1 = new ZenmeMex.Common.ucWizardMenuItem();
            this.WizardImageList = new System.Windows.Forms.ImageList();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.basePanel1 = new ZenmeMex.Common.BasePanel();
            this.pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.tlpBGImage = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.pnlRightBot = new System.Windows.Forms.Panel();
            this.pnlMidMid = new System.Windows.Forms.Panel();
            this.pnlLeftMid = new System.Windows.Forms.Panel();
            this.pnlRightTop = new System.Windows.Forms.Panel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.plLeftBot = new System.Windows.Forms.Panel();
            this.pnlMidTop = new System.Windows.Forms.Panel();
            this.pnlMidBot = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.basePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.tlpBGImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderDescription
            // 
            resources.ApplyResources(this.lblHeaderDescription, "lblHeaderDescription");
            this.lblHeaderDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderDescription.ForeColor = System.Drawing.Color.White;
            this.lblHeaderDescription.Name = "lblHeaderDescription";
            // 
            // lblHeaderCaption
            // 
            resources.ApplyResources(this.lblHeaderCaption, "lblHeaderCaption");
            this.lblHeaderCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderCaption.ForeColor = System.Drawing.Color.White;
            this.lblHeaderCaption.Name = "lblHeaderCaption";
            // 
            // ucWizardCommonBtnControl1
            // 
            resources.ApplyResources(this.ucWizardCommonBtnControl1, "ucWizardCommonBtnControl1");
            this.ucWizardCommonBtnControl1.Name = "ucWizardCommonBtnControl1";
            this.ucWizardCommonBtnControl1.OnClickPreviousBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.ucWizardCommonBtnControl1_OnClickPreviousBtn);
            this.ucWizardCommonBtnControl1.OnClickNextBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.ucWizardCommonBtnControl1_OnClickNextBtn);
            this.ucWizardCommonBtnControl1.OnClickFinishBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.ucWizardCommonBtnControl1_OnClickFinishBtn);
            this.ucWizardCommonBtnControl1.OnClickCancelBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.ucWizardCommonBtnControl1_OnClickCancelBtn);
            // 
            // ucWizardMenuItem10
            // 
            this.ucWizardMenuItem10.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem10.Appearance.BackColor")));
            this.ucWizardMenuItem10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem10.Appearance.Font")));
            this.ucWizardMenuItem10.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem10.Appearance.ForeColor")));
            this.ucWizardMenuItem10.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem10.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem10.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem10, "ucWizardMenuItem10");
            this.ucWizardMenuItem10.Description = "";
            this.ucWizardMenuItem10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem10.Name = "ucWizardMenuItem10";
            this.ucWizardMenuItem10.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem10_OnClickMenuItem);
            // 
            // ucWizardMenuItem9
            // 
            this.ucWizardMenuItem9.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem9.Appearance.BackColor")));
            this.ucWizardMenuItem9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem9.Appearance.Font")));
            this.ucWizardMenuItem9.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem9.Appearance.ForeColor")));
            this.ucWizardMenuItem9.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem9.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem9.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem9, "ucWizardMenuItem9");
            this.ucWizardMenuItem9.Description = "";
            this.ucWizardMenuItem9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem9.Name = "ucWizardMenuItem9";
            this.ucWizardMenuItem9.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem9_OnClickMenuItem);
            // 
            // ucWizardMenuItem8
            // 
            this.ucWizardMenuItem8.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem8.Appearance.BackColor")));
            this.ucWizardMenuItem8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem8.Appearance.Font")));
            this.ucWizardMenuItem8.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem8.Appearance.ForeColor")));
            this.ucWizardMenuItem8.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem8.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem8.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem8, "ucWizardMenuItem8");
            this.ucWizardMenuItem8.Description = "";
            this.ucWizardMenuItem8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem8.Name = "ucWizardMenuItem8";
            this.ucWizardMenuItem8.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem8_OnClickMenuItem);
            // 
            // ucWizardMenuItem7
            // 
            this.ucWizardMenuItem7.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem7.Appearance.BackColor")));
            this.ucWizardMenuItem7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem7.Appearance.Font")));
            this.ucWizardMenuItem7.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem7.Appearance.ForeColor")));
            this.ucWizardMenuItem7.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem7.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem7.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem7, "ucWizardMenuItem7");
            this.ucWizardMenuItem7.Description = "";
            this.ucWizardMenuItem7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem7.Name = "ucWizardMenuItem7";
            this.ucWizardMenuItem7.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem7_OnClickMenuItem);
            // 
            // ucWizardMenuItem6
            // 
            this.ucWizardMenuItem6.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem6.Appearance.BackColor")));
            this.ucWizardMenuItem6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem6.Appearance.Font")));
            this.ucWizardMenuItem6.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem6.Appearance.ForeColor")));
            this.ucWizardMenuItem6.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem6.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem6.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem6, "ucWizardMenuItem6");
            this.ucWizardMenuItem6.Description = "";
            this.ucWizardMenuItem6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem6.Name = "ucWizardMenuItem6";
            this.ucWizardMenuItem6.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem6_OnClickMenuItem);
            // 
            // ucWizardMenuItem5
            // 
            this.ucWizardMenuItem5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem5.Appearance.BackColor")));
            this.ucWizardMenuItem5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem5.Appearance.Font")));
            this.ucWizardMenuItem5.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem5.Appearance.ForeColor")));
            this.ucWizardMenuItem5.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem5.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem5.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem5, "ucWizardMenuItem5");
            this.ucWizardMenuItem5.Description = "";
            this.ucWizardMenuItem5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem5.Name = "ucWizardMenuItem5";
            this.ucWizardMenuItem5.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem5_OnClickMenuItem);
            // 
            // ucWizardMenuItem4
            // 
            this.ucWizardMenuItem4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem4.Appearance.BackColor")));
            this.ucWizardMenuItem4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem4.Appearance.Font")));
            this.ucWizardMenuItem4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem4.Appearance.ForeColor")));
            this.ucWizardMenuItem4.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem4.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem4.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem4, "ucWizardMenuItem4");
            this.ucWizardMenuItem4.Description = "";
            this.ucWizardMenuItem4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem4.Name = "ucWizardMenuItem4";
            this.ucWizardMenuItem4.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem4_OnClickMenuItem);
            // 
            // ucWizardMenuItem3
            // 
            this.ucWizardMenuItem3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem3.Appearance.BackColor")));
            this.ucWizardMenuItem3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem3.Appearance.Font")));
            this.ucWizardMenuItem3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem3.Appearance.ForeColor")));
            this.ucWizardMenuItem3.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem3.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem3.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem3, "ucWizardMenuItem3");
            this.ucWizardMenuItem3.Description = "";
            this.ucWizardMenuItem3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem3.Name = "ucWizardMenuItem3";
            this.ucWizardMenuItem3.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem3_OnClickMenuItem);
            // 
            // ucWizardMenuItem2
            // 
            this.ucWizardMenuItem2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem2.Appearance.BackColor")));
            this.ucWizardMenuItem2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem2.Appearance.Font")));
            this.ucWizardMenuItem2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem2.Appearance.ForeColor")));
            this.ucWizardMenuItem2.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem2.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem2.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem2, "ucWizardMenuItem2");
            this.ucWizardMenuItem2.Description = "";
            this.ucWizardMenuItem2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem2.Name = "ucWizardMenuItem2";
            this.ucWizardMenuItem2.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem2_OnClickMenuItem);
            // 
            // ucWizardMenuItem1
            // 
            this.ucWizardMenuItem1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem1.Appearance.BackColor")));
            this.ucWizardMenuItem1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucWizardMenuItem1.Appearance.Font")));
            this.ucWizardMenuItem1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucWizardMenuItem1.Appearance.ForeColor")));
            this.ucWizardMenuItem1.Appearance.Options.UseBackColor = true;
            this.ucWizardMenuItem1.Appearance.Options.UseFont = true;
            this.ucWizardMenuItem1.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucWizardMenuItem1, "ucWizardMenuItem1");
            this.ucWizardMenuItem1.Description = "";
            this.ucWizardMenuItem1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucWizardMenuItem1.Name = "ucWizardMenuItem1";
            this.ucWizardMenuItem1.OnClickMenuItem += new ZenmeMex.Common.ucWizardMenuItem.MenuItemClickEventHandler(this.ucWizardMenuItem1_OnClickMenuItem);
            // 
            // WizardImageList
            // 
            this.WizardImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.WizardImageList, "WizardImageList");
            this.WizardImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.ContentImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.panelControl1.Controls.Add(this.baseTableLayoutPanel1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.SizeChanged += new System.EventHandler(this.panelControl1_SizeChanged);
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.baseTableLayoutPanel1.Controls.Add(this.ucWizardCommonBtnControl1, 1, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.basePanel1, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.pnlContent, 1, 1);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblHeaderDescription);
            this.panel2.Controls.Add(this.lblHeaderCaption);
            this.panel2.Name = "panel2";
            // 
            // basePanel1
            // 
            resources.ApplyResources(this.basePanel1, "basePanel1");
            this.basePanel1.BackColor = System.Drawing.Color.Transparent;
            this.basePanel1.Controls.Add(this.ucWizardMenuItem10);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem9);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem8);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem7);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem6);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem5);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem4);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem3);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem2);
            this.basePanel1.Controls.Add(this.ucWizardMenuItem1);
            this.basePanel1.Name = "basePanel1";
            this.baseTableLayoutPanel1.SetRowSpan(this.basePanel1, 3);
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Name = "pnlContent";
            // 
            // tlpBGImage
            // 
            resources.ApplyResources(this.tlpBGImage, "tlpBGImage");
            this.tlpBGImage.Controls.Add(this.pnlRightBot, 2, 4);
            this.tlpBGImage.Controls.Add(this.pnlMidMid, 1, 1);
            this.tlpBGImage.Controls.Add(this.pnlLeftMid, 0, 2);
            this.tlpBGImage.Controls.Add(this.pnlRightTop, 2, 0);
            this.tlpBGImage.Controls.Add(this.pnlLeftTop, 0, 0);
            this.tlpBGImage.Controls.Add(this.plLeftBot, 0, 3);
            this.tlpBGImage.Controls.Add(this.pnlMidTop, 1, 0);
            this.tlpBGImage.Controls.Add(this.pnlMidBot, 1, 4);
            this.tlpBGImage.Name = "tlpBGImage";
            this.tlpBGImage.SizeChanged += new System.EventHandler(this.tlpBGImage_SizeChanged);
            // 
            // pnlRightBot
            // 
            this.pnlRightBot.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.BottomImageFill;
            resources.ApplyResources(this.pnlRightBot, "pnlRightBot");
            this.pnlRightBot.Name = "pnlRightBot";
            // 
            // pnlMidMid
            // 
            this.pnlMidMid.BackColor = System.Drawing.Color.White;
            this.tlpBGImage.SetColumnSpan(this.pnlMidMid, 2);
            resources.ApplyResources(this.pnlMidMid, "pnlMidMid");
            this.pnlMidMid.Name = "pnlMidMid";
            this.tlpBGImage.SetRowSpan(this.pnlMidMid, 3);
            // 
            // pnlLeftMid
            // 
            this.pnlLeftMid.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.LeftImageFill;
            resources.ApplyResources(this.pnlLeftMid, "pnlLeftMid");
            this.pnlLeftMid.Name = "pnlLeftMid";
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.TopImageFill;
            resources.ApplyResources(this.pnlRightTop, "pnlRightTop");
            this.pnlRightTop.Name = "pnlRightTop";
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.LeftImageTop;
            resources.ApplyResources(this.pnlLeftTop, "pnlLeftTop");
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.tlpBGImage.SetRowSpan(this.pnlLeftTop, 2);
            // 
            // plLeftBot
            // 
            this.plLeftBot.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.LeftImageBottom;
            resources.ApplyResources(this.plLeftBot, "plLeftBot");
            this.plLeftBot.Name = "plLeftBot";
            this.tlpBGImage.SetRowSpan(this.plLeftBot, 2);
            // 
            // pnlMidTop
            // 
            this.pnlMidTop.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.TopImage;
            resources.ApplyResources(this.pnlMidTop, "pnlMidTop");
            this.pnlMidTop.Name = "pnlMidTop";
            // 
            // pnlMidBot
            // 
            this.pnlMidBot.BackgroundImage = global::ZenmeMex.Common.Properties.Resources.BottomImage;
            resources.ApplyResources(this.pnlMidBot, "pnlMidBot");
            this.pnlMidBot.Name = "pnlMidBot";
            // 
            // frmWizardUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmWizardUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tlpBGImage);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "frmWizardUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmWizardUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.basePanel1.ResumeLayout(false);
            this.basePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.tlpBGImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
