/*
 * Provides the plan-cache criteria bar: a database combo, a schema (user) combo, and a hidden
 * statistics icon that opens a popup hosting ucDBStatistics. The host fills both combos through
 * OnGetDBKeyValuesArgument, and the results are cached in FDBList and FUserList, which
 * SetCurrentDB and SetCurrentUser then search. A user-driven database change raises
 * OnPlanCacheConnProfileChanged and then OnSGAValueQuery. Values set through the Database and User
 * properties are applied with the change handlers detached, so they raise no events. Closing the
 * popup with OK pushes the chosen database back into the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLWorkload;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.MessageBox;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public partial class ucCriteriaPlanCache : BaseXtraUserControl
    {
        /// <summary>
        /// Layout file name given to the popup's EditLayout in the constructor.
        /// </summary>
        private const string C_PopContainDBStatisticLayout = "UIAPlanCacheDBStatisticLayout.xml";
        #region Event System

        public event CriteriaUtil.SGAValueChangedHandler OnSGAValueQuery;
        /// <summary>
        /// Host callback that returns key/value lists; it is queried with "PlanCacheDB" for
        /// databases and "PlanCacheDBUser" for users.
        /// </summary>
        public event CriteriaUtil.GetDBKeyValuesArgumentHandler OnGetDBKeyValuesArgument;
        /// <summary>
        /// Raised with ConnProfileChanged.DB or ConnProfileChanged.User when the matching combo
        /// changes through the UI.
        /// </summary>
        public event delegate_PlnaCacheConnInfoChanged OnPlanCacheConnProfileChanged;
        public event delegate_LoadStatistic OnLoadDBStatistic;
        /// <summary>
        /// ucDBStatistics1's own OnSupportPlanCache query is answered by forwarding it to this
        /// event.
        /// </summary>
        public event delegate_SupportPlanCache OnSupportPlanCache;
        #endregion

        #region Public Properties
        /// <summary>
        /// Backing flag for Allow; Endisable reads it directly.
        /// </summary>
        private bool _Allow;

        /// <summary>
        /// 是否允许选择
        /// </summary>
        public bool Allow 
        { 
            get { return _Allow; } 
            set 
            { 
                _Allow = value;
                // The field must be assigned before this call, because Endisable reads _Allow
                // rather than the value.
                Endisable();
            } 
        }

        /// <summary>
        /// 数据库
        /// </summary>
        public string Database
        {
            get
            {
                // A null EditValue becomes "", so the getter never returns null.
                string s = ((comboSQLProfDatabase.EditValue == null) ? "" : comboSQLProfDatabase.EditValue.ToString());
                // "<All>" and the "<Please select>" placeholder are mapped to an empty string, so
                // that callers can treat them as "no database filter".
                return (s == "<All>" || s == "<Please select>") ? "" : s;
            }
            set
            {
                // Routed through CriteriaToComboxValue so that setting the value in code does not
                // notify the host.
                CriteriaToComboxValue(comboSQLProfDatabase, value, "<Please select>");
            }
        }

        /// <summary>
        /// User
        /// </summary>
        public string User
        {
            get
            {
                string s = ((comboUser.EditValue == null) ? "" : comboUser.EditValue.ToString());
                // Only the placeholder is mapped to ""; unlike Database, "<All>" is returned as
                // is.
                return (s == "<Please select>") ? "" : s;
            }
            set
            {
                CriteriaToComboxValue(comboUser, value, "<Please select>");
            }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Lists from the last fill; SetCurrentDB and SetCurrentUser only match against these, so a
        /// fill must come before a set for a value to be found.
        /// </summary>
        private List<KeyValueString> FDBList = new List<KeyValueString>();
        private List<KeyValueString> FUserList = new List<KeyValueString>();
        #endregion

        #region Public Methods
        /// <summary>
        /// Both EditValueChanged handlers are detached for the whole assignment and reattached in
        /// finally, even if an exception occurs. A null or empty s shows aDefault. Any combo other
        /// than comboUser is treated as the database combo.
        /// </summary>
        public void CriteriaToComboxValue(ComboBoxEdit aComBox, string s, string aDefault)
        {
            try
            {
                comboSQLProfDatabase.EditValueChanged -= this.comboSQLProfDatabase_EditValueChanged_1;
               comboUser.EditValueChanged -= comboUser_EditValueChanged;

                if (string.IsNullOrEmpty(s))
                {
                    aComBox.EditValue = aDefault;
                }
                else if (aComBox == comboUser)
                {
                    SetCurrentUser(s);
                    
                }
                else
                {
                    SetCurrentDB(s);
                }
            }
            finally
            {
                comboSQLProfDatabase.EditValueChanged += this.comboSQLProfDatabase_EditValueChanged_1;
               comboUser.EditValueChanged += comboUser_EditValueChanged;
            }
        }

        #endregion
        #region Construnction and Destruction
        /// <summary>
        /// UI候选框控件
        /// </summary>
        public ucCriteriaPlanCache()
        {
            InitializeComponent();

            // Font subscription, popup layout and statistics callbacks are wired only outside the
            // designer.
            if (!this.DesignMode)
            {
                CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, this);
                PopupStatistics.EditLayout.LayoutFileName = ucCriteriaPlanCache.C_PopContainDBStatisticLayout;
                this.ucDBStatistics1.OnGetDBName += new delegate_GetDBName(this.ucDBStatistics1_OnGetDBName);
                this.ucDBStatistics1.OnSupportPlanCache += ucDBStatistics1_OnSupportPlanCache;
            }        
        }

        protected override void Dispose(bool disposing)
        {
            // The font subscription is removed before the components are disposed.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            // Combo text and disabled text use an underlined copy of the supplied font so they
            // keep their link-like look, while drop-down lists get the plain font.
            Font font1 = new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Underline);

            comboSQLProfDatabase.Font = comboUser.Font = comboSQLProfDatabase.Properties.AppearanceDisabled.Font = comboUser.Properties.AppearanceDisabled.Font = font1;
            comboSQLProfDatabase.Properties.AppearanceDropDown.Font = comboUser.Properties.AppearanceDropDown.Font = font;
        }
        #endregion

        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {
        }

        bool ucDBStatistics1_OnSupportPlanCache()
        {
            return OnSupportPlanCache();
        }

        /// <summary>
        /// 得到当前选中的数据库
        /// </summary>
        /// <returns></returns>
        string ucDBStatistics1_OnGetDBName()
        {
            // Uses the Database getter, so "<All>" or the placeholder reaches the statistics
            // control as "".
            return Database;
        }

        /// <summary>
        /// Only the database handler is detached. Nulling comboUser still raises
        /// comboUser_EditValueChanged, but User then reads "" and that handler does nothing.
        /// </summary>
        public void ClearSelectData()
        {
            try
            {
                comboSQLProfDatabase.EditValueChanged -= new EventHandler(comboSQLProfDatabase_EditValueChanged_1);
                comboSQLProfDatabase.EditValue = null;
                comboUser.EditValue = null;
            }
            finally
            {
                comboSQLProfDatabase.EditValueChanged += new EventHandler(comboSQLProfDatabase_EditValueChanged_1);
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so "&lt;All&gt;" always yields null, and
        /// "&lt;Default&gt;" yields null only when aDefaultAsNull is true. For example,
        /// ("&lt;Default&gt;", false) returns "&lt;Default&gt;".
        /// </summary>
        public static string LabelValueToCriteria(LabelControl cbe, bool aDefaultAsNull)
        {
            if (cbe.Text == "<All>" || aDefaultAsNull && cbe.Text == "<Default>")
            {
                return null;
            }
            else
            {
                return cbe.Text;
            }
        }

        #region 控件事件
        /// <summary>
        /// The user combo is enabled only when Allow is set and a database is chosen. For example,
        /// Allow true with Database "" gives a disabled, gray user combo. Each call also hides the
        /// statistics icon.
        /// </summary>
        public void Endisable()
        {
            comboSQLProfDatabase.Enabled = _Allow;
            comboSQLProfDatabase.ForeColor = _Allow ? Color.Blue : Color.Gray;
            comboUser.Enabled = _Allow && !string.IsNullOrEmpty(this.Database);
            picShowStatistics.Visible = false;
            comboUser.ForeColor = _Allow && comboUser.Enabled ? Color.Blue : Color.Gray;
        }

        /// <summary>
        /// Uses the argument instead of _Allow and leaves the statistics icon's visibility
        /// unchanged.
        /// </summary>
        public void Endisable(bool aEndisable)
        {
            comboSQLProfDatabase.Enabled = aEndisable;
            comboSQLProfDatabase.ForeColor = aEndisable ? Color.Blue : Color.Gray;
            comboUser.Enabled = aEndisable && !string.IsNullOrEmpty(Database);
            comboUser.ForeColor = aEndisable && comboUser.Enabled ? Color.Blue : Color.Gray;
        }
        #region 对于判断逻辑

        public bool HasDatabase()
        {
            return !string.IsNullOrEmpty(Database);
        }

        public bool HasUser()
        {
            return !string.IsNullOrEmpty(User);
        }
        #endregion

        /// <summary>
        /// 得到指定值
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public string GetValue(SGAValue v)
        {
            // Any SGAValue other than Database or User yields null.
            switch (v)
            {
                case SGAValue.Database:
                    return Database;                                   
                case SGAValue.User:
                    return User;
                default:
                    return null;
            }
        }

        public void FillDBCombox()
        {
            // Without a subscriber, both the cached list and the combo keep their previous
            // contents; the same holds for FillUserCombox.
            if (OnGetDBKeyValuesArgument != null)
            {
                FDBList = OnGetDBKeyValuesArgument("PlanCacheDB");
                CriteriaUtil.RefillCombo(comboSQLProfDatabase, FDBList, false);
            }
        }

        public void FillUserCombox()
        {
            if (OnGetDBKeyValuesArgument != null)
            {
                FUserList = OnGetDBKeyValuesArgument("PlanCacheDBUser");
                CriteriaUtil.RefillCombo(comboUser, FUserList, false);
            }
        }

        /// <summary>
        /// Matches aDB against item Value with case-sensitive Equals. On a hit, EditValue becomes
        /// the string itself. On a miss, it falls back to the first list entry object, whose
        /// ToString() the Database getter then reads; an empty or null list clears the value. For
        /// example, list [A, B] with aDB "C" selects entry A.
        /// </summary>
        public void SetCurrentDB(string aDB)
        {
            bool TheFind = false;
            if (FDBList != null && FDBList.Count > 0)
            {
                foreach (var item in FDBList)
                {
                    if (item.Value.Equals(aDB))
                    {
                        TheFind = true;
                        break;
                    }
                }
            }
            if (TheFind)
            {
                comboSQLProfDatabase.EditValue = aDB;
                return;
            }
            if (FDBList != null && FDBList.Count > 0)
            {
                comboSQLProfDatabase.EditValue = FDBList[0];
            }
            else
            {
                comboSQLProfDatabase.EditValue = null;
            }
        }

        public void SetCurrentUser(string aUser)
        {
            bool TheFind = false;
            if (FUserList != null && FUserList.Count > 0)
            {
                foreach (var item in FUserList)
                {
                    if (item.Value.Equals(aUser))
                    {
                        TheFind = true;
                        break;
                    }
                }
            }
            if (TheFind)
            {
                comboUser.EditValue = aUser;
                return;
            }
            // On a miss, the first entry is used only when its Value is not that fixed shared
            // name; otherwise the value is cleared.
            if (FUserList != null && FUserList.Count > 0 && !FUserList[0].Value.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
            {
                comboUser.EditValue = FUserList[0];
            }
            else
            {
                comboUser.EditValue = null;
            }
        }

        #region SGA事件
        private void comboSQLProfDatabase_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void comboSQLProfDatabase_MouseLeave(object sender, EventArgs e)
        {
            // Restores the pointer when it leaves either combo, since both share this handler.
            Cursor = Cursors.Default;
        }

        private void comboSQLProfDatabase_QueryPopUp(object sender, CancelEventArgs e)
        {
        }

        private void comboUser_QueryPopUp(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// 选中Sql Profile数据库选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboSQLProfDatabase_EditValueChanged_1(object sender, EventArgs e)
        {
            // The host is told about the database change before it is asked, through
            // OnSGAValueQuery, for the user values of that database.
            if (OnPlanCacheConnProfileChanged != null && !string.IsNullOrEmpty(Database) && comboSQLProfDatabase.EditValue != null)
            {
                OnPlanCacheConnProfileChanged(ConnProfileChanged.DB);
            }
            
            if (!string.IsNullOrEmpty(Database) && comboSQLProfDatabase.EditValue != null && OnSGAValueQuery != null)
            {
                OnSGAValueQuery(SGAValue.User, Database);
            }
            
        }

        private void comboUser_EditValueChanged(object sender, EventArgs e)
        {
            // Clearing the user (an empty User) raises no notification.
            if (OnPlanCacheConnProfileChanged != null && !string.IsNullOrEmpty(User))
            {
                OnPlanCacheConnProfileChanged(ConnProfileChanged.User);
            }
        }

        private void picShowStatistics_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // The hint is hidden again, and the cursor reset, in picShowStatistics_MouseLeave.
            this.toolTipController1.ShowHint("Click to view statistics in plan cache");
        }

        private void picShowStatistics_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipController1.HideHint();  
           this.Cursor = Cursors.Default;
        }

        private void picShowStatistics_Click(object sender, EventArgs e)
        {
            // Loads statistics ordered by total elapsed time into the popup's control. Without a
            // subscriber, the popup opens with whatever data it already holds.
            if (this.OnLoadDBStatistic != null)
            {
                List<SnapshotStat> TheResult = this.OnLoadDBStatistic(DBStatistics.TotalElapsedTime);
                this.ucDBStatistics1.SetCurrentSource(TheResult);
                this.ucDBStatistics1.SetDataFromQuery(DBStatistics.TotalElapsedTime);
            }
            // Places the popup at the icon's left edge, just below its bottom.
            this.PopupStatistics.Show(new Point(this.picShowStatistics.Left, this.picShowStatistics.Top + this.picShowStatistics.Height));
        }

        /// <summary>
        /// Only a Normal close applies the selection. SetCurrentDB is called here with the handlers
        /// attached, so a changed value raises the usual database change events.
        /// </summary>
        private void PopupStatistics_EmptyEditClosed(object sender, ClosedEventArgs e)
        {
            switch (e.CloseMode)
            {
                case PopupCloseMode.Normal:
                    SetCurrentDB(this.ucDBStatistics1.GetSelectDatabaseName());
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
}
