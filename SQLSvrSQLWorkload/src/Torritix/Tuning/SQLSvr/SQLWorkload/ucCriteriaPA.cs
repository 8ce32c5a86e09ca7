/*
 * Lets the user narrow a workload view by a cascade of selectors: instance, then database, then
 * login name, then the optional program and client info. The lists come from the host through
 * OnGetDBKeyValuesArgument when a drop-down opens or a parent level changes. A change at one level
 * clears every level below it, with their handlers detached so the clearing does not re-trigger
 * the cascade. It then notifies the host through OnDropDownEditValueChanged, and Endisable
 * recomputes which editors are enabled and which warning icons show. Any pending change is first
 * checked against selected snapshots and can be cancelled. Populate and the Grab methods copy
 * values between the editors and a BaseCollectCriteria.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public partial class ucCriteriaPA : BaseXtraUserControl
    {
        #region Constant

        private const string C_InstanceTable = "paInstanceTable";
        private const string C_InstanceKey = "PAInstanceKey";
        /// <summary>
        /// Hover text for the three warning icons; {0} becomes "instance", "database" or "login
        /// name", e.g. "There isn't database in current selected criteria.".
        /// </summary>
        private const string C_ToolTipHint = "There isn't {0} in current selected criteria.";
        #endregion

        #region Event

        /// <summary>
        /// Expected to return how many snapshots are selected; a count above zero makes every
        /// selection change ask for confirmation first.
        /// </summary>
        public event delegateSelectSnapshot OnGetSelectSnaphots;
        public event CriteriaUtil.CriteriaChangedHandler OnDropDownEditValueChanged;
        /// <summary>
        /// Host callback that returns the key/value list for a named source: "PAInstance", "PADB",
        /// "PADBUser", "PAProgram" or "PAClientInfo".
        /// </summary>
        public event CriteriaUtil.GetDBKeyValuesArgumentHandler OnGetDBKeyValuesArgument;
        /// <summary>
        /// Raised with null sender and args at the end of ClearProgeramAndClintInfo, so every clear
        /// chain from any level ends by raising it.
        /// </summary>
        public event EventHandler OnClearPADateTime;
        /// <summary>
        /// Raised when the user answers Yes to the snapshot prompt, before the pending value change
        /// is applied.
        /// </summary>
        public event EventHandler OnClearSelectSnaps;
        public event EventHandler OnGetPALaterDateTime;

        #endregion
        /// <summary>
        /// Use to indicate whether to enable or not.
        /// </summary>
        private bool _Allow = false;

        #region Override Properties

        /// <summary>
        /// Master switch for the whole control. Setting it reruns Endisable at once; while false,
        /// every editor is disabled and no warning icon is shown, whatever lists are loaded.
        /// </summary>
        public bool Allow
        {
            get { return _Allow; }
            set
            {
                _Allow = value;
                this.Endisable();
            }
        }

        #endregion

        #region Properties

        public bool HasInstance
        {
            get { return null != lkEditInstance.EditValue; }
        }
        public bool HasDB
        {
            get { return null != comboDatabase.EditValue; }
        }
        public bool HasDBUser
        {
            get { return null != comboDBUser.EditValue; }
        }
        /// <summary>
        /// Only instance, database and login are required; program and client info may stay empty,
        /// which their null text shows as &lt;All&gt;.
        /// </summary>
        public bool IsPAAllReady
        {
            get { return this.HasInstance && this.HasDB & this.HasDBUser; }
        }
        /// <summary>
        /// Gets the instance key.
        /// </summary>
        public string GetInstanceKey
        {
            // Reads the bound row instead of EditValue, so the key comes from the
            // PAInstaceArgument; it is null when no row is selected.
            get
            {
                PAInstaceArgument pa_item = null;
                pa_item = this.lkEditInstance.GetSelectedDataRow() as PAInstaceArgument;
                if (pa_item == null)
                {
                    return null;
                }
                return pa_item.Key;
            }
        }

        public string GetPADBKey
        {
            get
            {
                // Returns the Key only when the selected item is a KeyValueString and the editor
                // text differs from the literal "<Please select>"; otherwise null. The other key
                // and value getters below apply the same test to their own editor.
                KeyValueString key_value = comboDatabase.SelectedItem as KeyValueString;
                return key_value != null && comboDatabase.Text != "<Please select>" ? key_value.Key : null;
            }
        }

        public string GetPAUserKey
        {
            get
            {
                KeyValueString key_value = comboDBUser.SelectedItem as KeyValueString;
                return key_value != null && comboDBUser.Text != "<Please select>" ? key_value.Key : null;
            }
        }

        public string GetPAProgramKey
        {
            get
            {
                KeyValueString key_value = cbbEdtPAProgram.SelectedItem as KeyValueString;
                return key_value != null && cbbEdtPAProgram.Text != "<Please select>" ? key_value.Key : null;
            }
        }

        public string GetPAClientKey
        {
            get
            {
                KeyValueString key_value = cbbEdtPAClientInfo.SelectedItem as KeyValueString;
                return key_value != null && cbbEdtPAClientInfo.Text != "<Please select>" ? key_value.Key : null; ;
            }
        }

        /// <summary>
        /// Same test as GetPADBKey but returns the Value, the text shown in the list, instead of
        /// the Key.
        /// </summary>
        public string GetPADBValue
        {
            get
            {
                KeyValueString key_value = comboDatabase.SelectedItem as KeyValueString;
                return key_value != null && comboDatabase.Text != "<Please select>" ? key_value.Value : null;
            }
        }
        public string GetPAUserValue
        {
            get
            {
                KeyValueString key_value = comboDBUser.SelectedItem as KeyValueString;
                return key_value != null && comboDBUser.Text != "<Please select>" ? key_value.Value : null;
            }
        }

        #endregion

        /// <summary>
        /// The lookup columns are added only at run time. Their field names "Key", "InstanceName"
        /// and "HostName" must match the PAInstaceArgument properties filled by the loaders. The
        /// Key column gets width 20 and visible false, so only instance and host are shown.
        /// </summary>
        public ucCriteriaPA()
        {
            this.InitializeComponent();
            if (!this.DesignMode)
            {
                this.lkEditInstance.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "InstanceKey", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo("InstanceName", "Instance"),
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo("HostName", "HostName")
                    });

                // Registers for custom font changes, which arrive through UseCustomFont; Dispose
                // undoes this registration.
                CustomFontUtil.Subscribe(CustomFontUserType.WorkLoadModeling, this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Runs before the components and the base class are disposed, so the registration made
            // in the constructor is removed first.
            CustomFontUtil.Unsubscribe(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Group HandleCustomFont

        /// <summary>
        /// A new underlined Font is built from the given family and size, keeping the link-like
        /// underline the designer gives these editors. It is applied to their normal and disabled
        /// text; the drop-down lists get the plain font.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            Font fontUnderline = new Font(font.FontFamily, font.Size, FontStyle.Underline);
            this.lkEditInstance.Properties.AppearanceDisabled.Font
                = this.comboDatabase.Properties.AppearanceDisabled.Font
                = this.comboDBUser.Properties.AppearanceDisabled.Font
                = this.cbbEdtPAProgram.Properties.AppearanceDisabled.Font
                = this.cbbEdtPAClientInfo.Properties.AppearanceDisabled.Font
                = this.lkEditInstance.Font
                = this.comboDatabase.Font
                = this.comboDBUser.Font
                = this.cbbEdtPAProgram.Font
                = this.cbbEdtPAClientInfo.Font
                = fontUnderline;
            
            this.lkEditInstance.Properties.AppearanceDropDown.Font
                = this.comboDatabase.Properties.AppearanceDropDown.Font
                = this.comboDBUser.Properties.AppearanceDropDown.Font
                = this.cbbEdtPAProgram.Properties.AppearanceDropDown.Font
                = this.cbbEdtPAClientInfo.Properties.AppearanceDropDown.Font
                = font;
        }

        #endregion

        #region public functions
        /// <summary>
        /// The instance handlers are detached so that setting EditValue to null neither asks about
        /// snapshots nor runs the instance cascade. Delegate equality by target and method lets a
        /// new delegate remove the one added earlier. Nulling DataSource also makes the next popup
        /// install a freshly built list.
        /// </summary>
        public void ClearAllData()
        {
            try
            {
                this.lkEditInstance.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(lkEditInstance_EditValueChanging);
                this.lkEditInstance.EditValueChanged -= new EventHandler(lkEditInstance_EditValueChanged);
                this.lkEditInstance.EditValue = null;
                this.lkEditInstance.Properties.DataSource = null;
                this.ClearAllExceptInstance();
            }
            finally
            {
                // Runs even if clearing throws, so the editor never stays without its handlers; a
                // second call after a normal reattach would subscribe them twice.
                this.lkEditInstance.EditValueChanged += new EventHandler(lkEditInstance_EditValueChanged);
                this.lkEditInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(lkEditInstance_EditValueChanging);
            }
        }
        /// <summary>
        /// Clears the database level and its items with its handlers detached, then continues down
        /// the chain; the instance selection and list are kept.
        /// </summary>
        public void ClearAllExceptInstance()
        {
            try
            {
                this.comboDatabase.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDatabase_EditValueChanging);
                this.comboDatabase.EditValueChanged -= new EventHandler(comboDatabase_EditValueChanged);
                this.comboDatabase.EditValue = null;
                this.comboDatabase.Properties.Items.Clear();
                this.ClearAllExceptInstanceAndDB();
            }
            finally
            {
                this.comboDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDatabase_EditValueChanging);
                this.comboDatabase.EditValueChanged += new EventHandler(comboDatabase_EditValueChanged);
            }
        }
        /// <summary>
        /// Clears the login level and its items the same way, then clears program and client info.
        /// </summary>
        public void ClearAllExceptInstanceAndDB()
        {
            try
            {
                this.comboDBUser.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDBUser_EditValueChanging);
                this.comboDBUser.EditValueChanged -= new EventHandler(comboDBUser_EditValueChanged);
                this.comboDBUser.EditValue = null;
                this.comboDBUser.Properties.Items.Clear();
                this.ClearProgeramAndClintInfo();
            }
            finally
            {
                this.comboDBUser.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDBUser_EditValueChanging);
                this.comboDBUser.EditValueChanged += new EventHandler(comboDBUser_EditValueChanged);
            }
        }
        /// <summary>
        /// End of every clear chain. Both editors lose value and items with all four handlers off,
        /// so clearing them raises no prompt and no notice to the host.
        /// </summary>
        public void ClearProgeramAndClintInfo()
        {
            try
            {
                this.cbbEdtPAProgram.EditValueChanged -= new EventHandler(cbbEdtPAProgram_EditValueChanged);
                this.cbbEdtPAClientInfo.EditValueChanged -= new EventHandler(cbbEdtPAClientInfo_EditValueChanged);
                this.cbbEdtPAClientInfo.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAClientInfo_EditValueChanging);
                this.cbbEdtPAProgram.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAProgram_EditValueChanging);

                this.cbbEdtPAProgram.EditValue = null;
                this.cbbEdtPAClientInfo.EditValue = null;
                this.cbbEdtPAProgram.Properties.Items.Clear();
                this.cbbEdtPAClientInfo.Properties.Items.Clear();
            }
            finally
            {
                this.cbbEdtPAClientInfo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAClientInfo_EditValueChanging);
                this.cbbEdtPAProgram.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAProgram_EditValueChanging);
                this.cbbEdtPAProgram.EditValueChanged += new EventHandler(cbbEdtPAProgram_EditValueChanged);
                this.cbbEdtPAClientInfo.EditValueChanged += new EventHandler(cbbEdtPAClientInfo_EditValueChanged);
            }
            // Runs after the handlers are back and even when called directly, so enabled states
            // and warning icons match the now-empty lower levels.
            this.Endisable();
            if (OnClearPADateTime != null)
            {
                OnClearPADateTime(null, null);
            }
        }

        #endregion


        #region Private functions

        /// <summary>
        /// Each source value is either the instance name alone or the instance and host joined by
        /// "\r\n". For example, "SQL01\r\nHOSTA" gives InstanceName "SQL01" and HostName "HOSTA",
        /// while "SQL02" gives HostName "". The list is fetched and built on every popup, but it is
        /// installed only while DataSource is null.
        /// </summary>
        private void cbbEdtPAInstance_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<KeyValueString> PAInstance = this.OnGetDBKeyValuesArgument("PAInstance");

            List<PAInstaceArgument> source = new List<PAInstaceArgument>();
            foreach (KeyValueString kvs in PAInstance)
            {
                string[] nameString = kvs.Value.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                string instanceName = nameString[0];
                string hostName = String.Empty;
                if (nameString.Length > 1)
                {
                    hostName = nameString[1];
                }
                PAInstaceArgument pai = new PAInstaceArgument();
                pai.Key = kvs.Key;
                pai.HostName = hostName;
                pai.InstanceName = instanceName;
                source.Add(pai);
            }
            // Once a list is installed, later popups keep it until ClearAllData nulls it or
            // CriteriaToLookUpKeyValue replaces it.
            if (null == this.lkEditInstance.Properties.DataSource)
            {
                this.lkEditInstance.Properties.DataSource = source;
            }
        }


        /// <summary>
        /// Restores the instance selection from saved criteria. The stored value must equal the
        /// row's InstanceName and HostName joined as LookUpEditKeyValueToCriteria joins them. If
        /// nothing matches, the selection stays null even though the list is reloaded.
        /// </summary>
        private void CriteriaToLookUpKeyValue(string key, string value)
        {
            if (key != null && value != null)
            {
                List<KeyValueString> PAInstance = this.OnGetDBKeyValuesArgument("PAInstance");

                List<PAInstaceArgument> source = new List<PAInstaceArgument>();
                PAInstaceArgument selectedPAArgument = null;
                foreach (KeyValueString kvs in PAInstance)
                {
                    string[] nameString = kvs.Value.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    string instanceName = nameString[0];
                    string hostName = String.Empty;
                    if (nameString.Length > 1)
                    {
                        hostName = nameString[1];
                    }
                    PAInstaceArgument pai = new PAInstaceArgument();
                    pai.Key = kvs.Key;
                    pai.HostName = hostName;
                    pai.InstanceName = instanceName;
                    // Rebuilds the stored value from the row and compares it. Row "SQL01"/"HOSTA"
                    // matches "SQL01\r\nHOSTA"; a row with empty host matches "SQL01". If several
                    // rows match, the last one wins.
                    if ((string.IsNullOrEmpty(pai.HostName) ? pai.InstanceName : pai.InstanceName + "\r\n" + pai.HostName) == value)
                    {
                        selectedPAArgument = pai;
                    }
                    source.Add(pai);
                }
                // Unlike the popup loader, this always replaces the list, so a restore sees
                // current host data.
                this.lkEditInstance.Properties.DataSource = source;
                this.lkEditInstance.EditValue = selectedPAArgument;
            }
            else
            {
                // With a missing key or value only the selection is cleared; any loaded list stays
                // as the data source.
                this.lkEditInstance.EditValue = null;
            }
        }
        /// <summary>
        /// The reverse of CriteriaToLookUpKeyValue. It joins InstanceName and a non-empty HostName with "\r\n",
        /// which matches the format split in cbbEdtPAInstance_QueryPopUp. Both outputs are null
        /// when no row is selected.
        /// </summary>
        private void LookUpEditKeyValueToCriteria(out string key, out string value)
        {
            PAInstaceArgument pa_item = null;
            pa_item = this.lkEditInstance.GetSelectedDataRow() as PAInstaceArgument;
            if (pa_item != null && !string.IsNullOrEmpty(pa_item.ToString()))
            {
                key = pa_item.Key;
                value = string.IsNullOrEmpty(pa_item.HostName) ? pa_item.InstanceName : pa_item.InstanceName + "\r\n" + pa_item.HostName;
            }
            else
            {
                key = null;
                value = null;
            }
        }

        /// <summary>
        /// Every time the editor opens, its items are replaced with a fresh list from the host. The
        /// flag is false for the database and login lists and true for the program and client info
        /// lists.
        /// </summary>
        private void comboDatabase_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.comboDatabase, this.OnGetDBKeyValuesArgument("PADB"), false);
        }
        private void cbbEdtPADBUser_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.comboDBUser, this.OnGetDBKeyValuesArgument("PADBUser"), false);
        }
        private void cbbEdtPAProgram_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.cbbEdtPAProgram, this.OnGetDBKeyValuesArgument("PAProgram"), true);
        }
        private void cbbEdtPAClientInfo_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(this.cbbEdtPAClientInfo, this.OnGetDBKeyValuesArgument("PAClientInfo"), true);
        }

        /// <summary>
        /// Get instanc from Engine
        /// </summary>
        public void GetInstanceFromEngine()
        {
            // Calls the popup loader directly; it ignores its arguments, so nulls are enough.
            // Endisable then enables the instance editor if Allow is true and the list has rows,
            // or shows the instance warning icon if the list is empty.
            this.cbbEdtPAInstance_QueryPopUp(null, null);
            this.Endisable();
        }

        private void Combo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hand cursor over the combos, together with their blue underlined text, makes them
            // look like links; the MouseLeave handler restores the default cursor.
            this.Cursor = Cursors.Hand;
        }

        private void Combo_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Fills the criteria selectors from the given keys and values without raising change events.
        /// </summary>
        /// <param name="Date">DateTime</param>
        /// <param name="InstanceKey">string</param>
        /// <param name="InstanceValue">string</param>
        /// <param name="DBUserKey">string</param>
        /// <param name="DBUserValue">string</param>
        /// <param name="ProgramKey">string</param>
        /// <param name="ProgramValue">string</param>
        /// <param name="PADBKey">string</param>
        /// <param name="PADBValue">string</param>
        /// <param name="PAHostNameKey">string</param>
        /// <param name="PAHostNameValue">string</param>
        /// <param name="PAClientInfoKey">string</param>
        /// <param name="PAClientInfoValue">string</param>
        public void Populate(DateTime Date, string InstanceKey, string InstanceValue, string DBUserKey, string DBUserValue, string ProgramKey, string ProgramValue,
            string PADBKey, string PADBValue, string PAHostNameKey, string PAHostNameValue, string PAClientInfoKey, string PAClientInfoValue)
        {
            // All ten change handlers are detached so that restoring saved criteria neither
            // prompts about snapshots, clears lower levels nor notifies the host. The finally
            // block reattaches them even if a restore step throws.
            try
            {
                this.lkEditInstance.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(lkEditInstance_EditValueChanging);
                this.lkEditInstance.EditValueChanged -= new EventHandler(lkEditInstance_EditValueChanged);

                this.cbbEdtPAClientInfo.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAClientInfo_EditValueChanging);
                this.cbbEdtPAProgram.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAProgram_EditValueChanging);
                this.comboDatabase.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDatabase_EditValueChanging);
                this.comboDatabase.EditValueChanged -= new EventHandler(comboDatabase_EditValueChanged);
                this.comboDBUser.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDBUser_EditValueChanging);
                this.comboDBUser.EditValueChanged -= new EventHandler(comboDBUser_EditValueChanged);

                this.cbbEdtPAProgram.EditValueChanged -= new EventHandler(cbbEdtPAProgram_EditValueChanged);
                this.cbbEdtPAClientInfo.EditValueChanged -= new EventHandler(cbbEdtPAClientInfo_EditValueChanged);
                 
                // The instance goes first because it reloads its own list; the combos are then set
                // from their saved key and value pairs with the same flags used when they are
                // refilled.
                this.CriteriaToLookUpKeyValue(InstanceKey, InstanceValue);
                CriteriaUtil.CriteriaToComboKeyValue(this.comboDatabase, PADBKey, PADBValue, false);
                CriteriaUtil.CriteriaToComboKeyValue(this.comboDBUser, DBUserKey, DBUserValue, false);
                CriteriaUtil.CriteriaToComboKeyValue(this.cbbEdtPAProgram, ProgramKey, ProgramValue, true);
                CriteriaUtil.CriteriaToComboKeyValue(this.cbbEdtPAClientInfo, PAClientInfoKey, PAClientInfoValue, true);
            }
            finally
            {
                this.lkEditInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(lkEditInstance_EditValueChanging);
                this.lkEditInstance.EditValueChanged += new EventHandler(lkEditInstance_EditValueChanged);

                this.cbbEdtPAClientInfo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAClientInfo_EditValueChanging);
                this.cbbEdtPAProgram.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cbbEdtPAProgram_EditValueChanging);
                this.comboDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDatabase_EditValueChanging);
                this.comboDatabase.EditValueChanged += new EventHandler(comboDatabase_EditValueChanged);
                this.comboDBUser.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(comboDBUser_EditValueChanging);
                this.comboDBUser.EditValueChanged += new EventHandler(comboDBUser_EditValueChanged);
                this.cbbEdtPAProgram.EditValueChanged += new EventHandler(cbbEdtPAProgram_EditValueChanged);
                this.cbbEdtPAClientInfo.EditValueChanged += new EventHandler(cbbEdtPAClientInfo_EditValueChanged);
            }
        }


        /// <summary>
        /// Copies the selected instance, database, login, program and client info into the criteria.
        /// </summary>
        /// <param name="aCriteria">BaseCollectCriteria</param>
        /// <summary>Only the instance of the criteria.</summary>
        public void GrabInstance(BaseCollectCriteria aCriteria)
        {
            // The out arguments write straight into the criteria's fields, so both are
            // overwritten, with null when no instance row is selected.
            LookUpEditKeyValueToCriteria(out aCriteria.InstanceKey, out aCriteria.InstanceValue);
        }

        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {
            // Copies all five key/value pairs; each pair is overwritten, including when its editor
            // is empty.
            LookUpEditKeyValueToCriteria(out aCriteria.InstanceKey, out aCriteria.InstanceValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.comboDatabase, out aCriteria.PADBKey, out aCriteria.PADBValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.comboDBUser, out aCriteria.DBUserKey, out aCriteria.DBUserValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.cbbEdtPAProgram, out aCriteria.ProgramKey, out aCriteria.ProgramValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.cbbEdtPAClientInfo, out aCriteria.PAClientInfoKey, out aCriteria.PAClientInfoValue);
        }


        public void GrabInputTotal(BaseCollectCriteria aCriteria)
        {
            // Same as GrabInputValues except that DBUserKey and DBUserValue are left as they were
            // in the criteria.
            LookUpEditKeyValueToCriteria(out aCriteria.InstanceKey, out aCriteria.InstanceValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.comboDatabase, out aCriteria.PADBKey, out aCriteria.PADBValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.cbbEdtPAProgram, out aCriteria.ProgramKey, out aCriteria.ProgramValue);
            CriteriaUtil.ComboKeyValueToCriteria(this.cbbEdtPAClientInfo, out aCriteria.PAClientInfoKey, out aCriteria.PAClientInfoValue);
        }
        #endregion

        /// <summary>
        /// Each level is enabled only when Allow is true, every level above it has a value, and its
        /// own list has entries. Trace with Allow true, three instance rows, an instance chosen and
        /// an empty database list: the instance editor is enabled and blue, picInstance is hidden,
        /// the database editor is disabled, and picDatabase is shown.
        /// </summary>
        public void Endisable()
        {
            // DataSource must be null or a List<PAInstaceArgument>, as both loaders set it; the
            // cast relies on that.
            this.lkEditInstance.Enabled = this._Allow && this.lkEditInstance.Properties.DataSource != null &&
                ((List<PAInstaceArgument>)this.lkEditInstance.Properties.DataSource).Count > 0;
            this.lkEditInstance.ForeColor = this.lkEditInstance.Enabled ? Color.Blue : Color.Gray;
            // The instance warning shows only when Allow is true but the instance list is missing
            // or empty.
            this.picInstance.Visible = (!this.lkEditInstance.Enabled && this._Allow) ? true : false;

            this.comboDatabase.Enabled = this._Allow && this.lkEditInstance.EditValue != null &&
                this.comboDatabase.Properties.Items.Count > 0;
            // The database warning shows when an instance is chosen in an enabled editor but the
            // database list has no items.
            this.picDatabase.Visible = (this.lkEditInstance.Enabled && !this.comboDatabase.Enabled &&
                (this.lkEditInstance.EditValue != null)) ? true : false; ;

            this.comboDBUser.Enabled = this._Allow && this.lkEditInstance.EditValue != null &&
                this.comboDatabase.EditValue != null && this.comboDBUser.Properties.Items.Count > 0;
            // The login warning follows the same pattern one level lower: database enabled and
            // chosen, but no login items.
            this.picLogin.Visible = (this.comboDatabase.Enabled && !this.comboDBUser.Enabled &&
                (this.lkEditInstance.EditValue != null) && this.comboDatabase.EditValue != null) ? true : false;

            // Program and client info depend only on the three selections, not on item counts,
            // because their lists are loaded when they are opened.
            this.cbbEdtPAProgram.Enabled = this.cbbEdtPAClientInfo.Enabled =
                this.lkEditInstance.EditValue != null && this.comboDatabase.EditValue != null && this.comboDBUser.EditValue != null && this._Allow;

            this.lkEditInstance.Refresh();
            this.comboDatabase.Refresh();
            this.comboDBUser.Refresh();
        }

        /// <summary>
        /// Shared guard for all five editors, since the other EditValueChanging handlers delegate
        /// here. With no subscriber or no selected snapshots, the change goes through silently. Yes
        /// clears the snapshots first and then lets the value change; No sets Cancel, so the editor
        /// keeps its old value.
        /// </summary>
        private void lkEditInstance_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (this.OnGetSelectSnaphots != null)
            {
                int snapNum = this.OnGetSelectSnaphots();
                if (snapNum > 0)
                {
                    if (DialogResult.Yes == ShowMessage.Warning("All selected snapshot(s) will be clear,Do you want to continue?", MessageBoxButtons.YesNo))
                    {
                        if (this.OnClearSelectSnaps != null)
                        {
                            this.OnClearSelectSnaps(null, null);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void comboDatabase_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            this.lkEditInstance_EditValueChanging(sender, e);
        }

        private void comboDBUser_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            this.lkEditInstance_EditValueChanging(sender, e);
        }

        private void cbbEdtPAClientInfo_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            this.lkEditInstance_EditValueChanging(sender, e);
        }

        private void cbbEdtPAProgram_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            this.lkEditInstance_EditValueChanging(sender, e);
        }

        private void picInstance_MouseHover(object sender, EventArgs e)
        {
            // The hint is shown only while the pointer is over the icon; the matching MouseLeave
            // handler hides it.
            this.toolTipController1.ShowHint(string.Format(C_ToolTipHint, "instance"));
        }

        private void picInstance_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipController1.HideHint();
        }

        private void picDatabase_MouseHover(object sender, EventArgs e)
        {
            this.toolTipController1.ShowHint(string.Format(C_ToolTipHint, "database"));
        }

        private void picDatabase_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipController1.HideHint();
        }

        private void picLogin_MouseHover(object sender, EventArgs e)
        {
            this.toolTipController1.ShowHint(string.Format(C_ToolTipHint, "login name"));
        }

        private void picLogin_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipController1.HideHint();
        }

        /// <summary>
        /// The order matters. Lower levels are cleared first, then the host is told with Both, then
        /// the database list is preloaded, and Endisable runs last so it sees the new item count.
        /// The cursor is reset in finally even if a step throws.
        /// </summary>
        private void lkEditInstance_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ClearAllExceptInstance();
                this.OnDropDownEditValueChanged(ChartDataMatchType.Both);
                this.comboDatabase_Popup(null, null);
                this.Endisable();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears login, program and client info, notifies the host with Criteria, and preloads the
        /// login list so Endisable can enable the login editor or show its warning.
        /// </summary>
        private void comboDatabase_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ClearAllExceptInstanceAndDB();
                this.OnDropDownEditValueChanged(ChartDataMatchType.Criteria);
                this.cbbEdtPADBUser_QueryPopUp(null, null);
                this.Endisable();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// No list is preloaded here. The clear step already runs Endisable, which enables program
        /// and client info now that all three required selections exist.
        /// </summary>
        private void comboDBUser_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ClearProgeramAndClintInfo();
                this.OnDropDownEditValueChanged(ChartDataMatchType.Criteria);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Program and client info changes only notify the host; nothing sits below them to clear.
        /// </summary>
        private void cbbEdtPAProgram_EditValueChanged(object sender, EventArgs e)
        {
            this.OnDropDownEditValueChanged(ChartDataMatchType.Criteria);
        }

        private void cbbEdtPAClientInfo_EditValueChanged(object sender, EventArgs e)
        {
            this.OnDropDownEditValueChanged(ChartDataMatchType.Criteria);
        }
    }
}
