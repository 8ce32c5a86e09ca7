/*
 * Drives a four-step cascading filter of instance, collected date, snapshot time and database.
 * Each combo's list is fetched through OnGetDBValuesArgument with a key such as "SOSSEInstance",
 * and choosing a value clears every combo below it, refills the next one and raises
 * OnDropDownEditValueChanged. Endisable then re-derives which combos are enabled and which warning
 * icons show, from Allow, the upstream selections and each list's item count. The clear methods
 * and Populate detach the change handlers while they write values, so programmatic writes never
 * start the cascade. GrabInputValues and GrabInputTotal copy the selections into a
 * BaseCollectCriteria.
 */
namespace ZenmeMex.SQLSvr.SQLWorkload
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using ZenmeMex.Common;
    using ZenmeMex.Common.Business;
    using ZenmeMex.SQLSvr.Common;
    using ZenmeMex.SQLWorkload;
    using DevExpress.XtraGrid.Columns;
    #endregion
    public partial class ucCriteriaSoSSE : BaseXtraUserControl
    {
        #region Delegate and events
        public event EventHandler OnClearSelectSnaps;
        public event delegateSelectSnapshot OnGetSelectSnaphots;
        public event CriteriaUtil.CriteriaChangedHandler OnDropDownEditValueChanged;
        public event CriteriaUtil.GetDBValuesArgumentHandler OnGetDBValuesArgument;
        /// <summary>
        /// Format for the warning-icon hints; {0} receives a lower-case field name such as
        /// "database".
        /// </summary>
        private const string C_ToolTipHint = "There isn't {0} in current selected criteria.";

        #endregion
        /// <summary>
        /// Master switch for the criteria row: the setter re-runs Endisable at once, so false
        /// disables all four combos, and only picInstance's rule reads Allow for its icon.
        /// </summary>
        public bool Allow
        {
            get { return _Allow; }
            set
            {
                _Allow = value;
                Endisable();
            }
        }

        private bool _Allow = true;

        /// <summary>
        /// True once an instance is chosen; ClearAllData and a null Populate argument both make it
        /// false again.
        /// </summary>
        public bool HasInstance
        {
            get
            {
                return comboBoxInstance.EditValue != null;
            }
        }

        public bool HasCollectedDate
        {
            get
            {
                return comboxCollected.EditValue != null;
            }
        }
        

        public bool HasSnapshotTime
        {
            get
            {
                return comboxSnapshotTime.EditValue != null;
            }
        }

        public bool HasDatabase
        {
            get
            {
                return comboBoxDatabase.EditValue != null;
            }
        }

        /// <summary>
        /// True only when all four combos hold a value, checked in cascade order.
        /// </summary>
        public bool IsSoSSEAllReady
        {
            get
            {
                return HasInstance && HasCollectedDate
                       && HasSnapshotTime && HasDatabase;
            }
        }

        /// <summary>
        /// A null EditValue gives ""; the exact text "&lt;Please select&gt;" also maps to "", while
        /// any other text passes through unchanged.
        /// </summary>
        public string GetInstanceValue
        {
            get
            {
                string strEditValue = comboBoxInstance.EditValue == null ? "" : comboBoxInstance.EditValue.ToString();
                return ((strEditValue == "<Please select>") ? "" : strEditValue);
            }
        }

        /// <summary>
        /// Returns only the date part, time of day dropped; the combo holds long-date strings
        /// written by FillSnapshotDatePopup or Populate.
        /// </summary>
        public DateTime GetCollectedDateValue
        {
            get
            {
                string strEditValue = comboxCollected.EditValue == null ? "" : comboxCollected.EditValue.ToString();

                strEditValue = (strEditValue == "<Please select>") ? "" : strEditValue;
                DateTime tempDateVal = TSqlsvrCommon.DEFAULT_DATETIME;

                // When parsing fails, TryParse sets tempDateVal to DateTime.MinValue, so both
                // branches return the same Date value.
                if (DateTime.TryParse(strEditValue, out tempDateVal))
                {
                    return tempDateVal.Date;
                }
                return tempDateVal.Date;
            }
        }

        public string GetSnapshotTimeValue
        {
            get
            {
                string strEditValue = comboxSnapshotTime.EditValue == null ? "" : comboxSnapshotTime.EditValue.ToString();

                return ((strEditValue == "<Please select>") ? "" : strEditValue);
            }
        }

        /// <summary>
        /// Rebuilds one DateTime from the two combos, because the date and the time are shown and
        /// stored separately.
        /// </summary>
        public DateTime GetSnapshotOATimeValue
        {
            get
            {
                DateTime tempDateTime = TSqlsvrCommon.DEFAULT_DATETIME;
                // Without both a date and a time the result stays TSqlsvrCommon.DEFAULT_DATETIME;
                // with both present but unparseable text, TryParse leaves DateTime.MinValue
                // instead.
                if (HasCollectedDate && HasSnapshotTime)
                {
                    // The collected date's long form, a space, then the long time text such as
                    // "2:30:15 PM", parsed back as one value.
                    string strDateTime = GetCollectedDateValue.ToLongDateString() + " " + GetSnapshotTimeValue;
                    if (DateTime.TryParse(strDateTime, out tempDateTime))
                    {
                        return tempDateTime;
                    }
                }
                return tempDateTime;
            }
        }

        public string GetDatabaseValue
        {
            get
            {
                string strEditValue = comboBoxDatabase.EditValue == null ? "" : comboBoxDatabase.EditValue.ToString();

                return ((strEditValue == "<Please select>") ? "" : strEditValue);
            }
        }

        /// <summary>
        /// The font subscription is skipped in the designer; Dispose undoes it with
        /// CustomFontUtil.Unsubscribe.
        /// </summary>
        public ucCriteriaSoSSE()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                CustomFontUtil.Subscribe(CustomFontUserType.WorkLoadModeling, this);
            }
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


        #region CustomFont members

        /// <summary>
        /// Applies the shared font in the underlined style the designer set: drop-down lists get
        /// the plain font, while the edit fields and their disabled look get the underlined copy.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            Font fontBold = new Font(font.FontFamily, font.Size, FontStyle.Underline);

            comboBoxInstance.Properties.AppearanceDropDown.Font = comboxCollected.Properties.AppearanceDropDown.Font = 
                comboxSnapshotTime.Properties.AppearanceDropDown.Font = comboBoxDatabase.Properties.AppearanceDropDown.Font = font;

            comboBoxInstance.Properties.AppearanceDisabled.Font = comboxSnapshotTime.Properties.AppearanceDisabled.Font = 
                comboxCollected.Properties.AppearanceDisabled.Font = comboBoxDatabase.Properties.AppearanceDisabled.Font = fontBold;

            comboBoxInstance.Font = comboxCollected.Font = comboxSnapshotTime.Font = comboBoxDatabase.Font = fontBold;

        }
        #endregion


        #region Methods Used by Workload Analysis
        /// <summary>
        /// Resets the whole cascade top-down: instance here, then ClearAllExceptInstance,
        /// ClearSnapshotAndDatabase and ClearDatabase in turn.
        /// </summary>
        public void ClearAllData()
        {
            try
            {
                // Handlers come off before the write so setting null does not run
                // comboBoxInstance_EditValueChanged, which would refill lists and raise the chart
                // event; the finally block reattaches them even if the write throws.
                comboBoxInstance.EditValueChanged -= new System.EventHandler( this.comboBoxInstance_EditValueChanged );
                comboBoxInstance.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxInstance_EditValueChanging );

                comboBoxInstance.EditValue = null;
            }
            finally
            {
                comboBoxInstance.EditValueChanged += new System.EventHandler( this.comboBoxInstance_EditValueChanged );
                comboBoxInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxInstance_EditValueChanging );
            }

            ClearAllExceptInstance();
        }

        /// <summary>
        /// Clears the date without firing its handler, then chains down to the snapshot time and
        /// the database.
        /// </summary>
        public void ClearAllExceptInstance()
        {
            try
            {
                comboxCollected.EditValueChanged -= new System.EventHandler( this.dateEditCollected_EditValueChanged );
                comboxCollected.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditCollected_EditValueChanging );
                comboxCollected.EditValue = null;
            }
            finally
            {
                comboxCollected.EditValueChanged += new System.EventHandler( this.dateEditCollected_EditValueChanged );
                comboxCollected.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditCollected_EditValueChanging );
            }

            ClearSnapshotAndDatabase();
        }

        /// <summary>
        /// Used by dateEditCollected_EditValueChanged, so a new date drops the old time and
        /// database choices.
        /// </summary>
        public void ClearSnapshotAndDatabase()
        {
            try
            {
                comboxSnapshotTime.EditValueChanged -= new System.EventHandler( this.dateEditSnapshotTime_EditValueChanged );
                comboxSnapshotTime.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditSnapshotTime_EditValueChanging );
                comboxSnapshotTime.EditValue = null;
            }
            finally
            {
                comboxSnapshotTime.EditValueChanged += new System.EventHandler( this.dateEditSnapshotTime_EditValueChanged );
                comboxSnapshotTime.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditSnapshotTime_EditValueChanging );
            }

            ClearDatabase();
        }

        /// <summary>
        /// End of the clear chain; the database combo has nothing below it.
        /// </summary>
        public void ClearDatabase()
        {
            try
            {
                comboBoxDatabase.EditValueChanged -= new System.EventHandler( this.comboBoxDatabase_EditValueChanged );
                comboBoxDatabase.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxDatabase_EditValueChanging );
                comboBoxDatabase.EditValue = null;
            }
            finally
            {
                comboBoxDatabase.EditValueChanged += new System.EventHandler( this.comboBoxDatabase_EditValueChanged );
                comboBoxDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxDatabase_EditValueChanging );
            }
        }

        /// <summary>
        /// Loads the instance list ahead of any user click by calling the popup handler with null
        /// arguments, then runs Endisable so the instance combo is enabled only if the list came
        /// back non-empty.
        /// </summary>
        public void GetInstanceListFromEngine()
        {
            comboInstance_Popup(null, null);
            Endisable();
        }

        /// <summary>
        /// Bound to the instance combo's QueryPopUp; OnGetDBValuesArgument is called without a null
        /// check, so it must be subscribed before the list can open.
        /// </summary>
        private void comboInstance_Popup(object sender, CancelEventArgs e)
        {
            FillInstancePopup(OnGetDBValuesArgument("SOSSEInstance"));
        }

        public void FillInstancePopup(List<string> aInstanceList)
        {
            CriteriaUtil.RefillCombo(comboBoxInstance, aInstanceList, false);
        }

        private void cbbEdtSnapshotTime_QueryPopUp(object sender, CancelEventArgs e)
        {
            FillSnapshotTimePopup(OnGetDBValuesArgument("SOSSESnapshotTime"));
        }

        /// <summary>
        /// Converts the incoming values to long time strings before refilling; entries that fail to
        /// parse are dropped by ConvertTimeFromOADate.
        /// </summary>
        public void FillSnapshotTimePopup(List<string> aSnapOATimeList)
        {
            List<string> aSnapTimeList = ConvertTimeFromOADate(aSnapOATimeList);
            CriteriaUtil.RefillCombo(comboxSnapshotTime, aSnapTimeList, false);
        }
        
        /// <summary>
        /// Each entry goes in as its long date string, the same text Populate writes and
        /// GetCollectedDateValue parses back.
        /// </summary>
        public void FillSnapshotDatePopup(List<string> aSnapDateList)
        {
            List<string> aSnapInputDateList = new List<string>();
            DateTime dttarge;
            foreach (var date in aSnapDateList)
            {
                // The parse result is not checked; an entry that fails leaves dttarge at
                // DateTime.MinValue, and that value is added.
                DateTime.TryParse(date, out dttarge);
                aSnapInputDateList.Add(dttarge.ToLongDateString());
            }
            CriteriaUtil.RefillCombo(comboxCollected, aSnapInputDateList, false);
        }

        /// <summary>
        /// Keeps only the time of day of each parseable entry, in list order; two entries with the
        /// same time on different dates both stay.
        /// </summary>
        private List<string> ConvertTimeFromOADate(List<string> aOADateList)
        {
            List<string> aDateTimeList = new List<string>();
            DateTime tempDate;
            foreach (var dateValue in aOADateList)
            {
                if (DateTime.TryParse(dateValue, out tempDate))
                {
                    aDateTimeList.Add(tempDate.ToLongTimeString());
                }
            }

            return aDateTimeList;
        }
        
        /// <summary>
        /// Fetches the database list for the current selections under the key "SOSSEDatabase".
        /// </summary>
        private void cbbEdtDatabase_QueryPopUp(object sender, CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo(comboBoxDatabase, OnGetDBValuesArgument("SOSSEDatabase"), false);
        }

        private void Combo_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void Combo_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Public Methods by HistorSnap
        /// <summary>
        /// Puts a date into a DateEdit, treating TSqlsvrCommon.DEFAULT_DATETIME as "no date" and
        /// writing null.
        /// </summary>
        private void SOSSECriteriaToDate(DevExpress.XtraEditors.DateEdit de, DateTime dt)
        {
            if (dt != TSqlsvrCommon.DEFAULT_DATETIME)
                de.DateTime = dt;
            else
                de.EditValue = null;
        }

        /// <summary>
        /// Restores saved criteria into all four combos at once with every change handler detached,
        /// so no clearing, refilling or chart event runs; it neither refills the lists nor calls
        /// Endisable.
        /// </summary>
        public void Populate(string InstanceValue, DateTime CollectDateValue, string SnapshotTimeValue,
                string DatabaseValue)
        {
            try
            {
                this.comboBoxInstance.EditValueChanged -= new System.EventHandler( this.comboBoxInstance_EditValueChanged );
                this.comboBoxInstance.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxInstance_EditValueChanging );

                this.comboxCollected.EditValueChanged -= new System.EventHandler( this.dateEditCollected_EditValueChanged );
                this.comboxCollected.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditCollected_EditValueChanging );

                this.comboxSnapshotTime.EditValueChanged -= new System.EventHandler( this.dateEditSnapshotTime_EditValueChanged );
                this.comboxSnapshotTime.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditSnapshotTime_EditValueChanging );

                this.comboBoxDatabase.EditValueChanged -= new System.EventHandler( this.comboBoxDatabase_EditValueChanged );
                this.comboBoxDatabase.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxDatabase_EditValueChanging );

                //SOSSEInstanceValue
                CriteriaUtil.CriteriaToComboValue(comboBoxInstance, InstanceValue);
                //SOSSECollectedDateValue
                comboxCollected.EditValue = ((CollectDateValue == TSqlsvrCommon.DEFAULT_DATETIME) ? null : CollectDateValue.ToLongDateString());
                //SOSSESnapshotTimeValue
                CriteriaUtil.CriteriaToComboValue(comboxSnapshotTime, SnapshotTimeValue);
                //SOSSEDBValue
                CriteriaUtil.CriteriaToComboValue(comboBoxDatabase, DatabaseValue);
            }
            finally
            {
                this.comboBoxInstance.EditValueChanged += new System.EventHandler( this.comboBoxInstance_EditValueChanged );
                this.comboBoxInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxInstance_EditValueChanging );

                this.comboxCollected.EditValueChanged += new System.EventHandler( this.dateEditCollected_EditValueChanged );
                this.comboxCollected.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditCollected_EditValueChanging );

                this.comboxSnapshotTime.EditValueChanged += new System.EventHandler( this.dateEditSnapshotTime_EditValueChanged );
                this.comboxSnapshotTime.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.dateEditSnapshotTime_EditValueChanging );

                this.comboBoxDatabase.EditValueChanged += new System.EventHandler( this.comboBoxDatabase_EditValueChanged );
                this.comboBoxDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.comboBoxDatabase_EditValueChanging );
            }
        }

        /// <summary>
        /// Writes the instance and database through CriteriaUtil with "&lt;Please select&gt;" as
        /// the empty marker; the date and time are written only when set, so a blank combo leaves
        /// that criteria field as it was.
        /// </summary>
        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {            
            //SOSSEInstanceValue
            aCriteria.SoSSEInstanceValue = CriteriaUtil.ComboValueToCriteria(comboBoxInstance, true, "<Please select>");
            //SOSSECollectedDateValue
            if (null != comboxCollected.EditValue &&
                comboxCollected.EditValue.ToString() != "<Please select>")
            {
                aCriteria.SoSSECollectedDateValue = this.GetCollectedDateValue;
            }
            //SOSSESnapshotTimeValue
            if (null != comboxSnapshotTime.EditValue &&
                comboxSnapshotTime.EditValue.ToString() != "<Please select>")
            {
                // Stores the combined date and time from GetSnapshotOATimeValue, not the time text
                // alone.
                aCriteria.SoSSESnapshotTimeValue = this.GetSnapshotOATimeValue;
            }
            //SOSSEDBValue
            aCriteria.SoSSEDBValue = CriteriaUtil.ComboValueToCriteria(comboBoxDatabase, true, "<Please select>");
        }
        #endregion

        #region InputOutput Inspector

        /// <summary>
        /// Does the same work as GrabInputValues, for the input/output inspector path.
        /// </summary>
        public void GrabInputTotal(BaseCollectCriteria aCriteria)
        {            
            //SOSSEInsanceValue
            aCriteria.SoSSEInstanceValue = CriteriaUtil.ComboValueToCriteria(comboBoxInstance, true, "<Please select>");
            //SOSSECollectedDateValue
            if (null != comboxCollected.EditValue &&
                comboxCollected.EditValue.ToString() != "<Please select>")
            {
                aCriteria.SoSSECollectedDateValue = this.GetCollectedDateValue;
            }
            //SOSSESnapshotTimeValue
            if (null != comboxSnapshotTime.EditValue &&
                comboxSnapshotTime.EditValue.ToString() != "<Please select>")
            {
                aCriteria.SoSSESnapshotTimeValue = this.GetSnapshotOATimeValue;
            }
            
            //SOSSEDBValue
            aCriteria.SoSSEDBValue = CriteriaUtil.ComboValueToCriteria(comboBoxDatabase, true, "<Please select>");
        }

        #endregion

        /// <summary>
        /// Each combo is enabled only when Allow holds, every combo above it has a value and its
        /// own list has items; its warning icon shows when the combo above is enabled and chosen
        /// yet this one stays disabled. Example: with an instance chosen and an empty date list,
        /// comboxCollected is disabled and picDate appears.
        /// </summary>
        public void Endisable()
        {
            comboBoxInstance.Enabled = (_Allow && this.comboBoxInstance.Properties.Items.Count > 0);
            // The top icon has no upstream combo, so it shows whenever Allow holds and the
            // instance list is empty.
            picInstance.Visible = (!comboBoxInstance.Enabled && _Allow);

            comboxCollected.Enabled = (_Allow && this.comboBoxInstance.EditValue != null
                && this.comboxCollected.Properties.Items.Count > 0);
            picDate.Visible = (comboBoxInstance.Enabled && comboBoxInstance.EditValue != null && !comboxCollected.Enabled);

            comboxSnapshotTime.Enabled = (_Allow && this.comboBoxInstance.EditValue != null
                && this.comboxCollected.EditValue != null && this.comboxSnapshotTime.Properties.Items.Count > 0);
            picTime.Visible = (comboxCollected.Enabled && comboxCollected.EditValue != null && !comboxSnapshotTime.Enabled);

            comboBoxDatabase.Enabled = (_Allow && this.comboBoxInstance.EditValue != null
                && this.comboxCollected.EditValue != null && this.comboxSnapshotTime.EditValue != null && this.comboBoxDatabase.Properties.Items.Count > 0);
            picDatabase.Visible = (comboxSnapshotTime.Enabled && comboxSnapshotTime.EditValue != null && !comboBoxDatabase.Enabled);
        }

        private void ChangingEditValueChecking(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// An instance change reports ChartDataMatchType.Both, any other combo reports
        /// ChartDataMatchType.Criteria; nothing is raised when no one has subscribed.
        /// </summary>
        private void RefleshChart(object sender)
        {
            if (this.OnDropDownEditValueChanged != null)
            {
                OnDropDownEditValueChanged(sender == comboBoxInstance ? ChartDataMatchType.Both : ChartDataMatchType.Criteria);
            }
        }

        /// <summary>
        /// The database is the last step, so its change only notifies; nothing below it needs
        /// clearing.
        /// </summary>
        private void comboBoxDatabase_EditValueChanged(object sender, EventArgs e)
        {
            RefleshChart(sender);
        }


        private void comboBoxDatabase_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            ChangingEditValueChecking(sender, e);
        }

        /// <summary>
        /// The order matters: the old database is cleared first with its handler detached, the list
        /// is refilled for the new time, listeners are told, and Endisable runs last so it sees the
        /// refilled item count.
        /// </summary>
        private void dateEditSnapshotTime_EditValueChanged(object sender, EventArgs e)
        {
            ClearDatabase();
            cbbEdtDatabase_QueryPopUp(null, null);
            RefleshChart(sender);
            Endisable();
        }

        private void dateEditSnapshotTime_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            ChangingEditValueChecking(sender, e);
        }

        /// <summary>
        /// A new date invalidates the time and database, so both are cleared before the time list
        /// is fetched for that date.
        /// </summary>
        private void dateEditCollected_EditValueChanged(object sender, EventArgs e)
        {
            ClearSnapshotAndDatabase();
            cbbEdtSnapshotTime_QueryPopUp(null, null);
            RefleshChart(sender);
            Endisable();
        }

        private void dateEditCollected_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            ChangingEditValueChecking(sender, e);
        }

        /// <summary>
        /// A new instance invalidates everything below it; the date list is fetched again before
        /// Endisable decides whether comboxCollected can be enabled.
        /// </summary>
        private void comboBoxInstance_EditValueChanged(object sender, EventArgs e)
        {
            ClearAllExceptInstance();
            comboxCollected_QueryPopUp(null, null);
            RefleshChart(sender);
            Endisable();
        }

        private void comboBoxInstance_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            ChangingEditValueChecking(sender, e);
        }

        /// <summary>
        /// Requests the dates under the key "SOSSECollectedData" and stores them as long date
        /// strings.
        /// </summary>
        private void comboxCollected_QueryPopUp(object sender, CancelEventArgs e)
        {
            FillSnapshotDatePopup(this.OnGetDBValuesArgument("SOSSECollectedData"));
        }

        /// <summary>
        /// Each warning icon shows its hint on hover and hides it on leave through the shared
        /// SuperTip controller.
        /// </summary>
        private void picInstance_MouseHover(object sender, EventArgs e)
        {
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "monitored instance"));
        }

        private void picInstance_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        private void picDate_MouseHover(object sender, EventArgs e)
        {
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "date collected"));
        }

        private void picDate_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        private void picTime_MouseHover(object sender, EventArgs e)
        {
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "time collected"));
        }

        private void picTime_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        private void picDatabase_MouseHover(object sender, EventArgs e)
        {
            toolTipController1.ShowHint(string.Format(C_ToolTipHint, "database"));
        }

        private void picDatabase_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }
    }
}
