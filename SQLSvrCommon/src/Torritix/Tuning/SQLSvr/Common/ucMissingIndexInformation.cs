/*
 * A user control that reuses the inherited SQL text editor as a read-only display and docks one
 * bar of three buttons along its top. Each button click is turned into one of three public events,
 * with this control as the sender; the control itself does no index work. The two index buttons
 * start hidden and are shown or hidden together through ShowUserDefineIndex, while the back
 * button's visibility is never changed here. Subscriptions go through compare-and-swap loops on
 * private delegate fields, and the click handlers read those fields to raise the events.
 */
namespace ZenmeMex.SQLSvr.Common
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraBars;

    /// <summary>
    /// Read-only SQL text view for missing-index advice, with a toolbar whose clicks are only
    /// forwarded as events. Index creation happens in the subscribers.
    /// </summary>
    public class ucMissingIndexInformation : SQLTextEditorCtrlQSOSS
    {
        /// <summary>
        /// Backing delegates for the public events. Each is null while it has no subscribers.
        /// </summary>
        private EventHandler UserDefineIndexClickedEvent;
        /// <summary>
        /// Raised only from btnBack_ItemClick.
        /// </summary>
        private EventHandler BackClickedEvent;
        /// <summary>
        /// Raised only from btnIndexes_ItemClick.
        /// </summary>
        private EventHandler GenerateIndexesClickedEvent;
        /// <summary>
        /// Owns barManager1, so disposing this container in Dispose also releases the bar manager.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds barStandard and the three buttons. Its Form is this control, and toolbar
        /// customization is turned off so users cannot rearrange or hide the buttons.
        /// </summary>
        private BarManager barManager1;
        private BarButtonItem btnBack;
        private BarButtonItem btnCreateVirtualIndex;
        /// <summary>
        /// Four dock areas, one per edge. Only the top one has height (0x1f, 31 pixels) because
        /// barStandard is the only bar and docks at the top; the other three are zero-sized.
        /// </summary>
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        /// <summary>
        /// The single bar, docked top with UseWholeRow, listing the buttons in the order create,
        /// generate, back.
        /// </summary>
        private Bar barStandard;
        /// <summary>
        /// Id 3 leaves Id 2 unused, which is why MaxItemId is 4 rather than 3.
        /// </summary>
        private BarButtonItem btnIndexes;

        /// <summary>
        /// Subscribers are told when the Create indexes as User Defined Alternative button is
        /// clicked.
        /// </summary>
        public event EventHandler UserDefineIndexClicked
        {
            add
            {
                // Holds the list this pass expects to replace. The swap succeeds only if the field
                // still equals it.
                EventHandler userDefineIndexClickedEvent;
                EventHandler b = this.UserDefineIndexClickedEvent;
                do
                {
                    userDefineIndexClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(userDefineIndexClickedEvent, value);
                    // Lock-free add: if another thread swapped the list after it was read,
                    // CompareExchange returns that newer list and the loop retries from it, so no
                    // concurrent subscription is lost.
                    b = Interlocked.CompareExchange<EventHandler>(ref this.UserDefineIndexClickedEvent, handler3, userDefineIndexClickedEvent);
                }
                while ((object) b != (object) userDefineIndexClickedEvent);
            }
            remove
            {
                EventHandler userDefineIndexClickedEvent;
                EventHandler b = this.UserDefineIndexClickedEvent;
                do
                {
                    userDefineIndexClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(userDefineIndexClickedEvent, value);
                    // Same retry as in add. Removing a handler that was never added leaves the
                    // list as it is.
                    b = Interlocked.CompareExchange<EventHandler>(ref this.UserDefineIndexClickedEvent, handler3, userDefineIndexClickedEvent);
                }
                while ((object) b != (object) userDefineIndexClickedEvent);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap add and remove loops as UserDefineIndexClicked, on its
        /// own backing field.
        /// </summary>
        public event EventHandler GenerateIndexesClicked
        {
            add
            {
                EventHandler generateIndexesClickedEvent;
                EventHandler b = this.GenerateIndexesClickedEvent;
                do
                {
                    generateIndexesClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(generateIndexesClickedEvent, value);
                    b = Interlocked.CompareExchange<EventHandler>(ref this.GenerateIndexesClickedEvent, handler3, generateIndexesClickedEvent);
                }
                while ((object) b != (object) generateIndexesClickedEvent);
            }
            remove
            {
                EventHandler generateIndexesClickedEvent;
                EventHandler b = this.GenerateIndexesClickedEvent;
                do
                {
                    generateIndexesClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(generateIndexesClickedEvent, value);
                    b = Interlocked.CompareExchange<EventHandler>(ref this.GenerateIndexesClickedEvent, handler3, generateIndexesClickedEvent);
                }
                while ((object) b != (object) generateIndexesClickedEvent);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern again, for the back button.
        /// </summary>
        public event EventHandler BackClicked
        {
            add
            {
                EventHandler backClickedEvent;
                EventHandler b = this.BackClickedEvent;
                do
                {
                    backClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(backClickedEvent, value);
                    b = Interlocked.CompareExchange<EventHandler>(ref this.BackClickedEvent, handler3, backClickedEvent);
                }
                while ((object) b != (object) backClickedEvent);
            }
            remove
            {
                EventHandler backClickedEvent;
                EventHandler b = this.BackClickedEvent;
                do
                {
                    backClickedEvent = b;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(backClickedEvent, value);
                    b = Interlocked.CompareExchange<EventHandler>(ref this.BackClickedEvent, handler3, backClickedEvent);
                }
                while ((object) b != (object) backClickedEvent);
            }
        }

        public ucMissingIndexInformation()
        {
            this.InitializeComponent();
            // The inherited editor toolbar and the optimize and save commands are turned off, so
            // this panel's own bar is the only set of actions offered.
            if (!base.DesignMode)
            {
                base.AttachCommonPopup(true);
                base.ShowToolBar = false;
                base.ReadOnly = true;
                base.ShowOpenInSQLInspectorMenuItem = false;
                base.ShowOptimizeBatchMenuItem = false;
                base.ShowOptimizeGroupMenuItem = false;
                base.ShowOptimizeInQueueBtn = false;
                base.ShowSavetoRepositoryBtn = false;
            }
        }

        private void btnBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no subscribers the click does nothing. The sender passed on is this control,
            // not the bar item, and the arguments are empty.
            if (this.BackClickedEvent != null)
            {
                this.BackClickedEvent(this, EventArgs.Empty);
            }
        }

        private void btnCreateVirtualIndex_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Fires only while the button is visible, which happens only after ShowUserDefineIndex
            // is set to true.
            if (this.UserDefineIndexClickedEvent != null)
            {
                this.UserDefineIndexClickedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Like the create button, this can only be clicked after ShowUserDefineIndex has made it
        /// visible.
        /// </summary>
        private void btnIndexes_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.GenerateIndexesClickedEvent != null)
            {
                // Unlike the other two buttons, this passes the original ItemClickEventArgs, so
                // handlers can cast e to read the clicked bar item.
                this.GenerateIndexesClickedEvent(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // barManager1 was created with this container, so disposing it here also disposes the
            // bar manager.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class's own cleanup runs after this control's container has been disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button Ids are 0, 1 and 3. MaxItemId is 4, one past the highest Id in use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ucMissingIndexInformation));
            this.barManager1 = new BarManager(this.components);
            this.barStandard = new Bar();
            this.btnCreateVirtualIndex = new BarButtonItem();
            this.btnIndexes = new BarButtonItem();
            this.btnBack = new BarButtonItem();
            this.barDockControl1 = new BarDockControl();
            this.barDockControl2 = new BarDockControl();
            this.barDockControl3 = new BarDockControl();
            this.barDockControl4 = new BarDockControl();
            ((ISupportInitialize) this.pumOptimizeWithDefault).BeginInit();
            ((ISupportInitialize) this.barManager1).BeginInit();
            base.SuspendLayout();
            this.syeSQLText.Location = new Point(0, 0x4f);
            this.syeSQLText.Margin = new Padding(2);
            this.syeSQLText.Size = new Size(0x206, 0x107);
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.barStandard });
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnBack, this.btnCreateVirtualIndex, this.btnIndexes });
            this.barManager1.MaxItemId = 4;
            this.barStandard.BarName = "Standard";
            this.barStandard.DockCol = 0;
            this.barStandard.DockRow = 0;
            this.barStandard.DockStyle = BarDockStyle.Top;
            this.barStandard.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnCreateVirtualIndex), new LinkPersistInfo(this.btnIndexes), new LinkPersistInfo(this.btnBack) });
            this.barStandard.OptionsBar.AllowQuickCustomization = false;
            this.barStandard.OptionsBar.DrawDragBorder = false;
            this.barStandard.OptionsBar.UseWholeRow = true;
            this.barStandard.Text = "Standard";
            this.btnCreateVirtualIndex.Caption = "Create indexes as User Defined Alternative";
            this.btnCreateVirtualIndex.Glyph = (Image) manager.GetObject("btnCreateVirtualIndex.Glyph");
            this.btnCreateVirtualIndex.Id = 1;
            this.btnCreateVirtualIndex.Name = "btnCreateVirtualIndex";
            this.btnCreateVirtualIndex.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnCreateVirtualIndex.Visibility = BarItemVisibility.Never;
            this.btnCreateVirtualIndex.ItemClick += new ItemClickEventHandler(this.btnCreateVirtualIndex_ItemClick);
            this.btnIndexes.Caption = "Generate Indexes";
            this.btnIndexes.Glyph = rcCommon.qso_index;
            this.btnIndexes.Id = 3;
            this.btnIndexes.Name = "btnIndexes";
            this.btnIndexes.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnIndexes.Visibility = BarItemVisibility.Never;
            this.btnIndexes.ItemClick += new ItemClickEventHandler(this.btnIndexes_ItemClick);
            this.btnBack.Caption = "Back to show plan";
            this.btnBack.Glyph = (Image) manager.GetObject("btnBack.Glyph");
            this.btnBack.Id = 0;
            this.btnBack.Name = "btnBack";
            this.btnBack.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnBack.ItemClick += new ItemClickEventHandler(this.btnBack_ItemClick);
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = DockStyle.Top;
            this.barDockControl1.Location = new Point(0, 0);
            this.barDockControl1.Margin = new Padding(2);
            this.barDockControl1.Size = new Size(0x206, 0x1f);
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = DockStyle.Bottom;
            this.barDockControl2.Location = new Point(0, 0x156);
            this.barDockControl2.Margin = new Padding(2);
            this.barDockControl2.Size = new Size(0x206, 0);
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = DockStyle.Left;
            this.barDockControl3.Location = new Point(0, 0x1f);
            this.barDockControl3.Margin = new Padding(2);
            this.barDockControl3.Size = new Size(0, 0x137);
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = DockStyle.Right;
            this.barDockControl4.Location = new Point(0x206, 0x1f);
            this.barDockControl4.Margin = new Padding(2);
            this.barDockControl4.Size = new Size(0, 0x137);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.barDockControl3);
            base.Controls.Add(this.barDockControl4);
            base.Controls.Add(this.barDockControl2);
            base.Controls.Add(this.barDockControl1);
            base.Margin = new Padding(4);
            base.Name = "ucMissingIndexInformation";
            base.Size = new Size(0x206, 0x156);
            base.Controls.SetChildIndex(this.barDockControl1, 0);
            base.Controls.SetChildIndex(this.barDockControl2, 0);
            base.Controls.SetChildIndex(this.barDockControl4, 0);
            base.Controls.SetChildIndex(this.barDockControl3, 0);
            base.Controls.SetChildIndex(this.syeSQLText, 0);
            ((ISupportInitialize) this.pumOptimizeWithDefault).EndInit();
            ((ISupportInitialize) this.barManager1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// False matches the Never visibility that InitializeComponent gives both index buttons.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowUserDefineIndex
        {
            get
            {
                // Only Always counts as shown. Any other visibility value, such as
                // OnlyInCustomizing set from elsewhere, reads as false.
                return (this.btnCreateVirtualIndex.Visibility == BarItemVisibility.Always);
            }
            // Both index buttons always change together. The getter reads only
            // btnCreateVirtualIndex, which is enough while this setter is the only place after
            // InitializeComponent that changes their visibility.
            set
            {
                // True sets both buttons to Always and false sets both to Never, so reading the
                // property back returns the value just written.
                if (value)
                {
                    this.btnCreateVirtualIndex.Visibility = BarItemVisibility.Always;
                    this.btnIndexes.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.btnCreateVirtualIndex.Visibility = BarItemVisibility.Never;
                    this.btnIndexes.Visibility = BarItemVisibility.Never;
                }
            }
        }
    }
}
