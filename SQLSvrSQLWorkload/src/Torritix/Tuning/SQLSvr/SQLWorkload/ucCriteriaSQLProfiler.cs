/*
 * Lets the user pick a database, then a login from that database, then an optional application, as
 * criteria for a SQL profiler summary. Each combo's list is fetched when it pops up, through
 * OnGetDBValuesArgument with a key naming the list. Endisable derives each combo's enabled state
 * and the two warning icons from _Allow, the chosen values and the list sizes. A user edit first
 * passes a shared veto that may ask to clear selected snapshots, then clears the combos below it
 * and raises OnDropDownEditValueChanged. The Clear methods and Populate set values with those
 * handlers detached, and GrabInputValues copies the choices into a BaseCollectCriteria.
 */
namespace ZenmeMex.SQLSvr.SQLWorkload
{
    using ZenmeMex.Common;
    using ZenmeMex.Common.Business;
    using ZenmeMex.MessageBox;
    using ZenmeMex.SQLSvr.SQLWorkload.Properties;
    using ZenmeMex.SQLWorkload;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ucCriteriaSQLProfiler : BaseXtraUserControl
    {
        /// <summary>
        /// Backing value for Allow and the master switch in Endisable. It starts false, so until
        /// Allow is set true, any Endisable call disables all three combos and hides both icons.
        /// </summary>
        private bool _Allow;
        /// <summary>
        /// Owns the tool tip controller, which is created with it. Dispose releases it only when
        /// disposing is true.
        /// </summary>
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanelAWR;
        private LabelControl lblSQLProfileDatabase;
        private ComboBoxEdit comboSQLProfDatabase;
        private LabelControl labelControl1;
        private ComboBoxEdit comboBoxEditApplication;
        private ComboBoxEdit comboBoxEditUser;
        private LabelControl labelControl2;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Warning icon beside the login combo. Endisable sets whether it shows, and hovering over
        /// it shows the login-name hint.
        /// </summary>
        private PictureBox picUser;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Warning icon beside the database combo. It has its own hover hint, built from the same
        /// text with "database".
        /// </summary>
        private PictureBox picDatabase;
        /// <summary>
        /// {0} takes the kind of list that came up empty, such as "database" or "login name".
        /// </summary>
        private const string C_ToolTipHint = "There isn't {0} in current selected criteria.";
        /// <summary>
        /// One controller serves both icons, so a single HideHint covers either hint.
        /// </summary>
        private ToolTipController toolTipController1;

        /// <summary>
        /// Raised only by dtEdtAWR_EditValueChanged, with a null sender and null args.
        /// </summary>
        public event EventHandler OnDateChanged;

        /// <summary>
        /// Raised with ChartDataMatchType.Criteria after a user-driven change to any combo. The
        /// null assignments inside the Clear methods and Populate don't raise it, because the
        /// change handlers are detached then.
        /// </summary>
        public event CriteriaUtil.CriteriaChangedHandler OnDropDownEditValueChanged;

        public event CriteriaUtil.GetDBValuesArgumentHandler OnGetSchema;

        /// <summary>
        /// Returns the items for a combo from a key: "SQLProDB", "SQLProUser" or "SQLApplication".
        /// A subscriber must be attached before any list opens or GetProfileDatabaseInfoFromEngine
        /// runs.
        /// </summary>
        public event CriteriaUtil.GetDBValuesArgumentHandler OnGetDBValuesArgument;

        /// <summary>
        /// Returns how many snapshots are selected. The change veto reads it, and any count above
        /// zero leads to a confirmation prompt.
        /// </summary>
        public event delegateSelectSnapshot OnGetSelectSnaphots;

        /// <summary>
        /// Raised when the user answers Yes to that prompt, while the combo still holds its old
        /// value.
        /// </summary>
        public event EventHandler OnClearSelectSnaps;

        /// <summary>
        /// Also reached on user-driven database and login changes, because their change handlers
        /// call ClearApplication.
        /// </summary>
        public event EventHandler OnClearSQLProfileDateTime;

        /// <summary>
        /// Setting Allow recomputes enabled state and warning icons right away.
        /// </summary>
        public bool Allow
        {
            get
            {
                return _Allow;
            }
            set
            {
                _Allow = value;
                Endisable();
            }
        }

        /// <summary>
        /// True once a database and a login are chosen; the application is optional.
        /// </summary>
        public bool IsAllFieldReady
        {
            get
            {
                // Checks the raw EditValues, so with a database chosen and the login still null
                // the result is false.
                if (this.comboSQLProfDatabase.EditValue != null && this.comboBoxEditUser.EditValue != null)
                {
                    return true;
                }
                return false;
            }
        }

        public ComboBoxEdit Schema
        {
            get
            {
                // Hands out the database combo itself. Values set through it still pass the veto
                // and the cascade, because those handlers stay attached.
                return this.comboSQLProfDatabase;
            }
        }

        public ucCriteriaSQLProfiler()
        {
            this.InitializeComponent();
            // Skipped in the designer, so design-time instances never register with the font
            // service.
            if (!base.DesignMode)
            {
                // Registers for WorkLoadModeling font changes. Dispose removes the registration.
                CustomFontUtil.Subscribe(CustomFontUserType.WorkLoadModeling, this);
            }
        }

        /// <summary>
        /// Unsubscribes before the base dispose so the font service drops this control even when
        /// disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combos keep an underline in their normal and disabled fonts so they look like links,
        /// while the drop-down list uses the plain font. One Font object is shared by all six
        /// assignments.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            // Only the family and size carry over, so bold or italic in the incoming font gives
            // way to underline alone. For example, a 9pt bold font becomes a 9pt underlined font.
            Font font2 = new Font(font.FontFamily, font.Size, FontStyle.Underline);
            this.comboSQLProfDatabase.Font = (this.comboBoxEditUser.Font = (this.comboBoxEditApplication.Font = (this.comboSQLProfDatabase.Properties.AppearanceDisabled.Font = (this.comboBoxEditUser.Properties.AppearanceDisabled.Font = (this.comboBoxEditApplication.Properties.AppearanceDisabled.Font = font2)))));
            this.comboSQLProfDatabase.Properties.AppearanceDropDown.Font = (this.comboBoxEditUser.Properties.AppearanceDropDown.Font = (this.comboBoxEditApplication.Properties.AppearanceDropDown.Font = font));
        }

        /// <summary>
        /// Not wired in InitializeComponent. It invokes OnDateChanged without a null check.
        /// </summary>
        private void dtEdtAWR_EditValueChanged(object sender, System.EventArgs e)
        {
            OnDateChanged.Invoke(null, null);
        }

        public string Database
        {
            get
            {
                // Returns the selected item's ToString, or null when nothing is chosen, so callers
                // must check for null before use.
                if (this.comboSQLProfDatabase.EditValue != null)
                {
                    return this.comboSQLProfDatabase.EditValue.ToString();
                }
                return null;
            }
        }

        public string User
        {
            get
            {
                if (this.comboBoxEditUser.EditValue != null)
                {
                    return this.comboBoxEditUser.EditValue.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// An unset application maps through "&lt;All&gt;", like GrabInputValues, while Database
        /// and User return null when unset.
        /// </summary>
        public string AppName
        {
            get
            {
                return CriteriaUtil.ComboValueToCriteria(this.comboBoxEditApplication, true, "<All>");
            }
        }

        private void Combo_MouseMove(object sender, MouseEventArgs e)
        {
            base.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Wired to MouseLeave on all three combos, paired with combo_MouseEnter. The cursor
        /// belongs to the whole user control, so the hand shows over the underlined text and the
        /// default cursor shows elsewhere.
        /// </summary>
        private void Combo_MouseLeave(object sender, System.EventArgs e)
        {
            base.Cursor = Cursors.Default;
        }

        private void combo_MouseEnter(object sender, System.EventArgs e)
        {
            base.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The handlers are detached around the reset so clearing by code neither asks about
        /// snapshots nor raises OnDropDownEditValueChanged. The finally block reattaches them even
        /// if setting EditValue throws, which leaves exactly one subscription.
        /// </summary>
        public void ClearApplication()
        {
            try
            {
                // A new delegate instance still removes the attached handler, because delegates
                // compare equal by target and method.
                this.comboBoxEditApplication.EditValueChanged -= new System.EventHandler(comboBoxEditApplication_EditValueChanged);
                this.comboBoxEditApplication.EditValueChanging -= new ChangingEventHandler(comboBoxEditApplication_EditValueChanging);
                // A null value makes the combo show its NullText, "<All>".
                this.comboBoxEditApplication.EditValue = null;
            }
            finally
            {
                this.comboBoxEditApplication.EditValueChanged += new System.EventHandler(comboBoxEditApplication_EditValueChanged);
                this.comboBoxEditApplication.EditValueChanging += new ChangingEventHandler(comboBoxEditApplication_EditValueChanging);
            }
            // Raised after the handlers are back. It fires on every clear, including cascades from
            // ClearUserAndApplication and ClearAll.
            if (OnClearSQLProfileDateTime != null)
            {
                OnClearSQLProfileDateTime.Invoke(null, null);
            }
        }

        /// <summary>
        /// Clearing cascades downward: the login can't outlive its database, and the application
        /// can't outlive its login.
        /// </summary>
        public void ClearUserAndApplication()
        {
            try
            {
                // Without the detach, the login's EditValueChanged would call ClearApplication a
                // second time and raise OnDropDownEditValueChanged.
                this.comboBoxEditUser.EditValueChanged -= new System.EventHandler(comboBoxEditUser_EditValueChanged);
                this.comboBoxEditUser.EditValueChanging -= new ChangingEventHandler(comboBoxEditUser_EditValueChanging);
                this.comboBoxEditUser.EditValue = null;
            }
            finally
            {
                this.comboBoxEditUser.EditValueChanged += new System.EventHandler(comboBoxEditUser_EditValueChanged);
                this.comboBoxEditUser.EditValueChanging += new ChangingEventHandler(comboBoxEditUser_EditValueChanging);
            }
            // Runs after the login handlers are back. ClearApplication detaches only the
            // application's own handlers.
            this.ClearApplication();
        }

        /// <summary>
        /// Full reset of the chain: database, then login, then application, each without the change
        /// handlers.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                this.comboSQLProfDatabase.EditValueChanged -= new System.EventHandler(comboSQLProfDatabase_EditValueChanged);
                this.comboSQLProfDatabase.EditValueChanging -= new ChangingEventHandler(comboSQLProfDatabase_EditValueChanging);
                // Without the detach, this null would reach the database change handler, which
                // refills the login list and notifies listeners.
                this.comboSQLProfDatabase.EditValue = null;
            }
            finally
            {
                this.comboSQLProfDatabase.EditValueChanged += new System.EventHandler(comboSQLProfDatabase_EditValueChanged);
                this.comboSQLProfDatabase.EditValueChanging += new ChangingEventHandler(comboSQLProfDatabase_EditValueChanging);
            }
            this.ClearUserAndApplication();
        }

        /// <summary>
        /// Restores saved criteria with every change handler detached, so it never prompts, clears
        /// dependents or notifies listeners. The lists are not refilled here, and Endisable is not
        /// called.
        /// </summary>
        public void Populate(string Database, string User, string Applicaton)
        {
            try
            {
                // All six handlers come off before any value is set. Otherwise setting the
                // database would clear the login and application that are restored next, and would
                // prompt about snapshots.
                this.comboSQLProfDatabase.EditValueChanged -= new System.EventHandler(comboSQLProfDatabase_EditValueChanged);
                this.comboSQLProfDatabase.EditValueChanging -= new ChangingEventHandler(comboSQLProfDatabase_EditValueChanging);
                this.comboBoxEditApplication.EditValueChanging -= new ChangingEventHandler(comboBoxEditApplication_EditValueChanging);
                this.comboBoxEditUser.EditValueChanged -= new System.EventHandler(comboBoxEditUser_EditValueChanged);
                this.comboBoxEditUser.EditValueChanging -= new ChangingEventHandler(comboBoxEditUser_EditValueChanging);
                this.comboBoxEditApplication.EditValueChanged -= new System.EventHandler(comboBoxEditApplication_EditValueChanged);
                // The saved strings are applied top down: database, then login, then application.
                CriteriaUtil.CriteriaToComboValue(this.comboSQLProfDatabase, Database);
                CriteriaUtil.CriteriaToComboValue(this.comboBoxEditUser, User);
                CriteriaUtil.CriteriaToComboValue(this.comboBoxEditApplication, Applicaton);
            }
            finally
            {
                // Reattached in finally, so a failing conversion still leaves one subscription per
                // event on each combo.
                this.comboSQLProfDatabase.EditValueChanged += new System.EventHandler(comboSQLProfDatabase_EditValueChanged);
                this.comboSQLProfDatabase.EditValueChanging += new ChangingEventHandler(comboSQLProfDatabase_EditValueChanging);
                this.comboBoxEditUser.EditValueChanged += new System.EventHandler(comboBoxEditUser_EditValueChanged);
                this.comboBoxEditUser.EditValueChanging += new ChangingEventHandler(comboBoxEditUser_EditValueChanging);
                this.comboBoxEditApplication.EditValueChanging += new ChangingEventHandler(comboBoxEditApplication_EditValueChanging);
                this.comboBoxEditApplication.EditValueChanged += new System.EventHandler(comboBoxEditApplication_EditValueChanged);
            }
        }

        /// <summary>
        /// Writes the three choices into the criteria, creating ProfilerSummary on first use. The
        /// strings passed in are the texts used for a combo with no selection; the application one
        /// is "&lt;All&gt;", which matches its NullText.
        /// </summary>
        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {
            // Only the three properties below are written. An existing ProfilerSummary is filled
            // in place.
            if (aCriteria.ProfilerSummary == null)
            {
                aCriteria.ProfilerSummary = new SQLProfilerSummary();
            }
            aCriteria.ProfilerSummary.Database = CriteriaUtil.ComboValueToCriteria(this.comboSQLProfDatabase, true, "<Please select>");
            aCriteria.ProfilerSummary.User = CriteriaUtil.ComboValueToCriteria(this.comboBoxEditUser, true, "<Please select>");
            // For example, with a database and login chosen but no application, the first two come
            // from the combos and ApplicationName comes from the "<All>" mapping.
            aCriteria.ProfilerSummary.ApplicationName = CriteriaUtil.ComboValueToCriteria(this.comboBoxEditApplication, true, "<All>");
        }

        /// <summary>
        /// Same as GrabInputValues but writes only the database.
        /// </summary>
        public void GrabInputTotal(BaseCollectCriteria aCriteria)
        {
            if (aCriteria.ProfilerSummary == null)
            {
                aCriteria.ProfilerSummary = new SQLProfilerSummary();
            }
            // A new ProfilerSummary gets only Database. An existing one keeps its login and
            // application fields.
            aCriteria.ProfilerSummary.Database = CriteriaUtil.ComboValueToCriteria(this.comboSQLProfDatabase, true, "<Please select>");
        }

        public void Endisable()
        {
            // Rules for the chain: the database combo is enabled only when allowed and its list is
            // non-empty. The login combo also needs a database chosen and a non-empty list. The
            // application combo needs both database and login chosen but not a filled list, since
            // its empty value means "<All>".
            this.comboSQLProfDatabase.Enabled = (this._Allow && this.comboSQLProfDatabase.Properties.Items.Count > 0);
            // The warning icon marks an allowed but empty database list. With Allow false the
            // combo is disabled too, yet no icon shows.
            this.picDatabase.Visible = (!this.comboSQLProfDatabase.Enabled && this._Allow);
            // Example: with Allow true, a database chosen and three logins listed, this combo is
            // enabled and picUser is hidden. With zero logins the combo is disabled and picUser
            // shows.
            this.comboBoxEditUser.Enabled = (this._Allow && this.comboSQLProfDatabase.EditValue != null && this.comboBoxEditUser.Properties.Items.Count > 0);
            // The login icon shows only once a database is chosen and the login list turns out
            // empty; this relies on the database combo being enabled, not on _Allow directly.
            this.picUser.Visible = (this.comboSQLProfDatabase.Enabled && this.comboSQLProfDatabase.EditValue != null && !this.comboBoxEditUser.Enabled);
            // On a fresh control after GetProfileDatabaseInfoFromEngine nothing is chosen yet, so
            // only the database combo can be enabled.
            this.comboBoxEditApplication.Enabled = (this._Allow && this.comboSQLProfDatabase.EditValue != null && this.comboBoxEditUser.EditValue != null);
        }

        /// <summary>
        /// Fills the database list at once instead of waiting for a popup. Endisable then updates
        /// the enabled state and the warning icon for the new item count.
        /// </summary>
        public void GetProfileDatabaseInfoFromEngine()
        {
            // Null sender and args are fine here, because the handler reads neither.
            this.comboSQLProfDatabase_QueryPopUp(null, null);
            this.Endisable();
        }

        /// <summary>
        /// The list is refilled on every popup, so it always shows current values. The key names
        /// the list to fetch. This throws if no OnGetDBValuesArgument handler is attached.
        /// </summary>
        private void comboSQLProfDatabase_QueryPopUp(object sender, CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.comboSQLProfDatabase, this.OnGetDBValuesArgument("SQLProDB"), false);
        }

        /// <summary>
        /// Also called directly by the database change handler, so the login count is current
        /// before Endisable runs.
        /// </summary>
        private void comboBoxEditUser_QueryPopUp(object sender, CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.comboBoxEditUser, this.OnGetDBValuesArgument("SQLProUser"), false);
        }

        private void comboBoxEditApplication_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Unlike the database and login lists, this one passes true to RefillCombo.
            CriteriaUtil.RefillCombo(this.comboBoxEditApplication, this.OnGetDBValuesArgument("SQLApplication"), true);
        }

        /// <summary>
        /// Shared veto for all three combos; the user and application combos route here too. It
        /// runs only when snapshots are selected (count &gt; 0). Yes clears them and lets the edit
        /// go through. No sets e.Cancel, so the combo keeps its old value and the cascade below
        /// never runs.
        /// </summary>
        private void comboSQLProfDatabase_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // With no subscriber the count is never read and no change is ever vetoed.
            if (OnGetSelectSnaphots != null)
            {
                int selectedSnapshotCount = OnGetSelectSnaphots.Invoke();
                if (selectedSnapshotCount > 0)
                {
                    // Yes with no OnClearSelectSnaps subscriber still lets the edit through, and
                    // nothing clears the snapshots here.
                    if (ZenmeMex.MessageBox.ShowMessage.Warning("All selected snapshot(s) will be clear,Do you want to continue?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (OnClearSelectSnaps != null)
                        {
                            OnClearSelectSnaps.Invoke(null, null);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. The login and application are cleared first, so stale values never
        /// pair with the new database. The login list is then refilled for that database before
        /// listeners and Endisable see the new state.
        /// </summary>
        private void comboSQLProfDatabase_EditValueChanged(object sender, System.EventArgs e)
        {
            // The clear runs with the login handlers detached, so it raises no second snapshot
            // prompt and no nested change event.
            this.ClearUserAndApplication();
            this.comboBoxEditUser_QueryPopUp(null, null);
            if (this.OnDropDownEditValueChanged != null)
            {
                // By now both dependents are cleared, so a listener reading Database, User and
                // AppName gets the new database, a null login and the application mapped from
                // "<All>".
                this.OnDropDownEditValueChanged.Invoke(ChartDataMatchType.Criteria);
            }
            this.Endisable();
        }

        private void comboBoxEditUser_EditValueChanged(object sender, System.EventArgs e)
        {
            // Unlike the database handler, this one refills no list and leaves the enabled states
            // as they are.
            this.ClearApplication();
            if (this.OnDropDownEditValueChanged != null)
            {
                this.OnDropDownEditValueChanged.Invoke(ChartDataMatchType.Criteria);
            }
        }

        private void comboBoxEditUser_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Forwarding gives the login combo the same prompt and the same e.Cancel outcome. The
            // sender is passed along but not read.
            this.comboSQLProfDatabase_EditValueChanging(sender, e);
        }

        private void comboBoxEditApplication_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.OnDropDownEditValueChanged != null)
            {
                this.OnDropDownEditValueChanged.Invoke(ChartDataMatchType.Criteria);
            }
        }

        private void comboBoxEditApplication_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Goes through the login's Changing handler, which then reaches the database one, so
            // all three edits meet one prompt.
            this.comboBoxEditUser_EditValueChanging(sender, e);
        }

        private void picDatabase_MouseHover(object sender, System.EventArgs e)
        {
            // Produces, for example, "There isn't database in current selected criteria." as the
            // hint text.
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "database"));
        }

        private void picDatabase_MouseLeave(object sender, System.EventArgs e)
        {
            // Wired to MouseLeave on the icon, so the hint lasts only while the pointer stays over
            // it.
            toolTipController1.HideHint();
        }

        private void picUser_MouseHover(object sender, System.EventArgs e)
        {
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "login name"));
        }

        private void picUser_MouseLeave(object sender, System.EventArgs e)
        {
            toolTipController1.HideHint();
        }

        /// <summary>
        /// Lays out three label-and-combo cells in a flow panel. The database and login cells have
        /// a fixed 26-pixel third column for their hidden warning icons, and the application cell
        /// has no icon column. Each combo has no border, blue underlined text, NullText as its
        /// placeholder and no free typing. Each wires EditValueChanging, EditValueChanged,
        /// QueryPopUp, MouseEnter and MouseLeave. No items are added here, so every list stays
        /// empty until it pops up or GetProfileDatabaseInfoFromEngine runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanelAWR = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.picDatabase = new System.Windows.Forms.PictureBox();
            this.comboSQLProfDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSQLProfileDatabase = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.picUser = new System.Windows.Forms.PictureBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditUser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEditApplication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.flowLayoutPanelAWR.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSQLProfDatabase.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUser.Properties)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditApplication.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // flowLayoutPanelAWR
            this.flowLayoutPanelAWR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.flowLayoutPanelAWR.AutoSize = true;
            this.flowLayoutPanelAWR.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanelAWR.Controls.Add(this.tableLayoutPanel3);
            this.flowLayoutPanelAWR.Controls.Add(this.tableLayoutPanel4);
            this.flowLayoutPanelAWR.Location = new System.Drawing.Point(6, 3);
            this.flowLayoutPanelAWR.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.flowLayoutPanelAWR.Name = "flowLayoutPanelAWR";
            this.flowLayoutPanelAWR.Size = new System.Drawing.Size(876, 30);
            this.flowLayoutPanelAWR.TabIndex = 3;
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Controls.Add(this.picDatabase, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboSQLProfDatabase, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSQLProfileDatabase, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(268, 24);
            this.tableLayoutPanel1.TabIndex = 66;
            // picDatabase
            this.picDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDatabase.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picDatabase.Location = new System.Drawing.Point(245, 3);
            this.picDatabase.Name = "picDatabase";
            this.picDatabase.Size = new System.Drawing.Size(20, 18);
            this.picDatabase.TabIndex = 75;
            this.picDatabase.TabStop = false;
            this.picDatabase.Visible = false;
            this.picDatabase.MouseLeave += new System.EventHandler(this.picDatabase_MouseLeave);
            this.picDatabase.MouseHover += new System.EventHandler(this.picDatabase_MouseHover);
            // comboSQLProfDatabase
            this.comboSQLProfDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboSQLProfDatabase.Location = new System.Drawing.Point(59, 3);
            this.comboSQLProfDatabase.Name = "comboSQLProfDatabase";
            this.comboSQLProfDatabase.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboSQLProfDatabase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSQLProfDatabase.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseBackColor = true;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseFont = true;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseForeColor = true;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboSQLProfDatabase.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboSQLProfDatabase.Properties.NullText = "<Please Select>";
            this.comboSQLProfDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSQLProfDatabase.Size = new System.Drawing.Size(180, 18);
            this.comboSQLProfDatabase.TabIndex = 61;
            this.comboSQLProfDatabase.EditValueChanged += new System.EventHandler(this.comboSQLProfDatabase_EditValueChanged);
            this.comboSQLProfDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboSQLProfDatabase_EditValueChanging);
            this.comboSQLProfDatabase.MouseEnter += new System.EventHandler(this.combo_MouseEnter);
            this.comboSQLProfDatabase.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.comboSQLProfDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboSQLProfDatabase_QueryPopUp);
            // lblSQLProfileDatabase
            this.lblSQLProfileDatabase.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.lblSQLProfileDatabase.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSQLProfileDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSQLProfileDatabase.Location = new System.Drawing.Point(3, 3);
            this.lblSQLProfileDatabase.Name = "lblSQLProfileDatabase";
            this.lblSQLProfileDatabase.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblSQLProfileDatabase.Size = new System.Drawing.Size(50, 16);
            this.lblSQLProfileDatabase.TabIndex = 60;
            this.lblSQLProfileDatabase.Text = "Database:";
            // tableLayoutPanel3
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Controls.Add(this.picUser, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxEditUser, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(286, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(277, 24);
            this.tableLayoutPanel3.TabIndex = 64;
            // picUser
            this.picUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picUser.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picUser.Location = new System.Drawing.Point(254, 3);
            this.picUser.Name = "picUser";
            this.picUser.Size = new System.Drawing.Size(20, 18);
            this.picUser.TabIndex = 74;
            this.picUser.TabStop = false;
            this.picUser.Visible = false;
            this.picUser.MouseLeave += new System.EventHandler(this.picUser_MouseLeave);
            this.picUser.MouseHover += new System.EventHandler(this.picUser_MouseHover);
            // labelControl1
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(59, 16);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "Login Name:";
            // comboBoxEditUser
            this.comboBoxEditUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditUser.Location = new System.Drawing.Point(68, 3);
            this.comboBoxEditUser.Name = "comboBoxEditUser";
            this.comboBoxEditUser.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxEditUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditUser.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxEditUser.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxEditUser.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditUser.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEditUser.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditUser.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxEditUser.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxEditUser.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEditUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxEditUser.Properties.NullText = "<Please Select>";
            this.comboBoxEditUser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUser.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEditUser.TabIndex = 63;
            this.comboBoxEditUser.EditValueChanged += new System.EventHandler(this.comboBoxEditUser_EditValueChanged);
            this.comboBoxEditUser.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboBoxEditUser_EditValueChanging);
            this.comboBoxEditUser.MouseEnter += new System.EventHandler(this.combo_MouseEnter);
            this.comboBoxEditUser.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.comboBoxEditUser.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEditUser_QueryPopUp);
            // tableLayoutPanel4
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.comboBoxEditApplication, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(569, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(304, 24);
            this.tableLayoutPanel4.TabIndex = 65;
            // comboBoxEditApplication
            this.comboBoxEditApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditApplication.Location = new System.Drawing.Point(95, 3);
            this.comboBoxEditApplication.Name = "comboBoxEditApplication";
            this.comboBoxEditApplication.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxEditApplication.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditApplication.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxEditApplication.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxEditApplication.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditApplication.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEditApplication.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditApplication.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxEditApplication.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxEditApplication.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEditApplication.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxEditApplication.Properties.NullText = "<All>";
            this.comboBoxEditApplication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditApplication.Size = new System.Drawing.Size(206, 18);
            this.comboBoxEditApplication.TabIndex = 64;
            this.comboBoxEditApplication.EditValueChanged += new System.EventHandler(this.comboBoxEditApplication_EditValueChanged);
            this.comboBoxEditApplication.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboBoxEditApplication_EditValueChanging);
            this.comboBoxEditApplication.MouseEnter += new System.EventHandler(this.combo_MouseEnter);
            this.comboBoxEditApplication.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.comboBoxEditApplication.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEditApplication_QueryPopUp);
            // labelControl2
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl2.Size = new System.Drawing.Size(86, 16);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "Application Name:";
            // tableLayoutPanel2
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanelAWR, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(885, 36);
            this.tableLayoutPanel2.TabIndex = 52;
            // toolTipController1
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // ucCriteriaSQLProfiler
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "ucCriteriaSQLProfiler";
            this.Size = new System.Drawing.Size(885, 36);
            this.flowLayoutPanelAWR.ResumeLayout(false);
            this.flowLayoutPanelAWR.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSQLProfDatabase.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUser.Properties)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditApplication.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
