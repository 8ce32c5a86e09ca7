/*
 * Home page of the impact-analysis module. It shows a description with one "learn more" link, a
 * browser of recent sessions backed by FRecentSetList, and a strip of opened sessions bound to the
 * list passed to SetOpenedList. Buttons create a new session of a given analyze type, but only
 * after checking that no other set is active. Clicks on recent or opened items open, close or
 * delete sessions by sending UIToUI commands through BaseExecuteUIToUI. The set list comes from
 * the controller: the first load is synchronous, and later loads are dispatched, with replies
 * arriving through ExecuteInUIFromUserControl and passing into LoadSetListReturn. Other UIs also
 * call ExecuteInUIFromUserControl to validate names, get default names, report deletions or ask
 * whether another session is busy, and those lookups scan both the opened list and the recent
 * list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Preferences;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMHomeMidUI : AIMPageMidLvl
    {
        /// <summary>
        /// Session-list dialog. InitSetListWindow creates it on first use, and later opens reuse
        /// it; OpenSet only hides it, so it is never recreated.
        /// </summary>
        private frmOpenSessions FSetList;
        /// <summary>
        /// List supplied by SetOpenedList. The same instance is the DataSource of
        /// ucViewOpenedSession, so removing a Set here also updates the strip. It is null until
        /// SetOpenedList is called.
        /// </summary>
        private BindingList<Set> FOpenedList;
        /// <summary>
        /// Positions of the two head buttons in ucRecentSession: 0 creates a new session, 1 opens
        /// the session-list dialog.
        /// </summary>
        private const int C_BtnIndex_New = 0;
        private const int C_BtnIndex_Open = 1;
        /// <summary>
        /// DataSource of ucRecentSession, bound in Init. LoadSetListReturn fills it and sorts it
        /// newest first. As a plain List it sends no change notifications, so edits show only after
        /// EndUpdatingData or RefreshData.
        /// </summary>
        private List<Set> FRecentSetList = new List<Set>();

        /// <summary>
        /// True until the first LoadSetList. Action reads it to choose a synchronous first load
        /// over a dispatched one.
        /// </summary>
        private bool FFirstLoadSetList = true;

        /// <summary>
        /// Layout file name for the opened-session popup, applied in Init.
        /// </summary>
        private static readonly String C_Layout_OpenedTuningSetPopup = "AIMViewOpenedSessionPopupEditLayout";

        /// <summary>
        /// Link ID embedded in the description RTF by Init; txtDesc_LinkClicked compares the
        /// clicked link's ID against it.
        /// </summary>
        private string C_Link_Learn_more = "Link_Learn_more";

        public ucAIMHomeMidUI()
        {
            InitializeComponent();
            // The rename handler is attached in code because the designer wires only the click and
            // delete events of ucRecentSession.
            ucRecentSession.RecentItemModifyName += ucRecentSession_RecentItemModifyName;
            ucRecentSession.HeadButtons[1].Caption = rcAIM.recentHeadButton2_Caption;
            //Editing existing captions doesn't work with .ResourceExtensionType="DevExpress", So use the following work around:
            ucRecentSession.HeadButtons[0].Caption = rcAIM.recentHeadButton1_Caption;
        }

        /// <summary>
        /// Handles a rename typed into the recent browser. It acts only when the item is a Set and
        /// the name really changed. The controller receives an ID copy carrying the new name, so
        /// the displayed Set itself is not modified here.
        /// </summary>
        void ucRecentSession_RecentItemModifyName(string aNewName, object aSet)
        {
            if (aSet is Set)
            {
                Set lSet = (Set)aSet;
                if (aNewName != lSet.Name)
                {
                    Set lNewSet = lSet.IDCopy();
                    lNewSet.Name = aNewName;
                    ExecuteInController.Invoke(AIMCommand.ModifySetName, lNewSet);
                }
            }
        }

        # region "list open sessions"
        /// <summary>
        /// Called by the session-list dialog. It opens the chosen set in the tab control, then
        /// hides the dialog. Hiding ends the ShowDialog call in ucRecentSession_ButtonClick, which
        /// then saves the dialog layout.
        /// </summary>
        void AIMSetList_OpenSet(Set aSet)
        {
            BaseExecuteUIToUI(UIToUI.OpenSet, AIMControl.Tab, aSet);
            FSetList.Hide();
        }

        /// <summary>
        /// Delete request from the dialog. A null list returns true and does nothing. Otherwise the
        /// MainMid control performs the delete and returns a bool; on true the sets are also
        /// dropped from both local lists.
        /// </summary>
        Boolean AIMSetList_DeleteSet(List<Set> aSets)
        {
            Boolean lResult = true;
            if (aSets != null)
            {
                lResult = (Boolean)BaseExecuteUIToUI(UIToUI.DeleteSet, AIMControl.MainMid, aSets);
                if (lResult)
                {
                    HandleDeletedSession(aSets);
                }
            }
            return lResult;
        }

        /// <summary>
        /// Creates the dialog once, registers its inner control with the shared base control as
        /// AIMControl.SetList, and hooks OpenSet and DeleteSet. The null guard keeps the handlers
        /// from being subscribed twice.
        /// </summary>
        private void InitSetListWindow()
        {
            if (FSetList == null)
            {
                FSetList = new frmOpenSessions();
                FSetList.AIMSetList.RegisterBaseUserControl(BaseUserControlObj, AIMControl.SetList);
                FSetList.AIMSetList.OpenSet += AIMSetList_OpenSet; 
                FSetList.AIMSetList.DeleteSet += AIMSetList_DeleteSet;
            }
        }
        #endregion "list open sessions"
        /// <summary>
        /// NewSet has value 0, matching the index of the first head button tested in
        /// ucRecentSession_ButtonClick.
        /// </summary>
        private enum UIAction
        {
            NewSet
        }

        /// <summary>
        /// Runs on Load outside design mode. It builds the description RTF with a single link whose
        /// ID is C_Link_Learn_more, binds the recent list to the browser, and makes the
        /// opened-session popup load its layout from a file.
        /// </summary>
        private void Init()
        {
            txtDesc.LinkFontSize = 20;
            txtDesc.RtfFormatWithLink(OracleCommonRTF.AIMDesc, new RichEditLink(rcAIM.LearnMore, C_Link_Learn_more));
            ucRecentSession.DataSource = FRecentSetList;
            ucViewOpenedSession.PopupEditLayout.LoadLayoutType = TLoadLayoutType.File;
            ucViewOpenedSession.PopupEditLayout.LayoutFileName = C_Layout_OpenedTuningSetPopup;
            ucViewOpenedSession.PopupEditLayout.UseLayout = true;
        }

        private void initHelp()
        {
            // The help file must be set first; the cascade call then assigns the AnalyzeImpact
            // topic to this control and its children.
            hlpAIMHome.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopicCascade(hlpAIMHome, this, HelpTopics.AnalyzeImpact);
        }

        /// <summary>
        /// Returns a space followed by the current time in short display form.
        /// GetDefaultNewSessionName and its overloads append it to a prefix and call this again on
        /// each retry.
        /// </summary>
        private string GetDefaultSessionNameSuffix()
        {
            return " " + DisplayFormat.ToDisplayFullShort(DateTime.Now);
        }

        /// <summary>
        /// Reports whether a set other than aCurrentSetID is busy. A set counts as busy if
        /// ConcurrentHit reports validate-SQL, analyze or progress processing for its ID. The
        /// opened list is scanned first and the recent list only if nothing was found there. The
        /// first busy set goes into aActiveSet; when none is found, aActiveSet keeps whatever the
        /// caller passed.
        /// </summary>
        private Boolean IsAnyOtherActiveSession(String aCurrentSetID, ref Set aActiveSet)
        {
            Boolean lResult = false;
            if (FOpenedList != null)
            {
                // only open session list is claimed
                foreach (Set lSet in FOpenedList)
                {
                    if (aCurrentSetID != lSet.ID)
                    {
                        if (ConcurrentHit(lSet.ID, Processing.CheckValidateSQL) ||
                                    ConcurrentHit(lSet.ID, Processing.CheckAnalyze) ||
                                    ConcurrentHit(lSet.ID, Processing.CheckProgress))
                        {
                            lResult = true;
                            aActiveSet = lSet;
                        }
                        // if one found, then return (no need to check all other)
                        if (lResult)
                        {
                            break;
                        }
                    }
                }
            }

            // A set present in both lists is checked twice, which changes nothing because the
            // checks depend only on its ID.
            if (!lResult && FRecentSetList != null)
            {
                foreach (Set lSet in FRecentSetList)
                {
                    if (aCurrentSetID != lSet.ID)
                    {
                        if (ConcurrentHit(lSet.ID, Processing.CheckValidateSQL) ||
                                    ConcurrentHit(lSet.ID, Processing.CheckAnalyze) ||
                                    ConcurrentHit(lSet.ID, Processing.CheckProgress))
                        {
                            lResult = true;
                            aActiveSet = lSet;
                        }
                        // if one found, then return (no need to check all other)
                        if (lResult)
                        {
                            break;
                        }
                    }
                }
            }
            return lResult;
        }

        // give the lowest available suffix
        private string GetDefaultNewSessionName()
        {
            // The counter starts at 1 but is never written into the name. The first retry uses "
            // 2", so the untouched name is the first choice. Example: if the base name and base+"
            // 2" are both taken, the result is base+" 3".
            int lFreeSetIndex = 1;

            String lDefaultNewSessionName = rcAIM.NewAnalyzeImpactSession + GetDefaultSessionNameSuffix();

            // Passing "-1" as the ID to ignore means any set whose ID differs from "-1" and whose
            // name matches counts as a clash.
            while (IsSetNameInUse("-1", lDefaultNewSessionName))
            {
                lFreeSetIndex++;
                // The time suffix is read again on every retry, so the time part can change
                // between attempts.
                lDefaultNewSessionName = rcAIM.NewAnalyzeImpactSession + GetDefaultSessionNameSuffix()
                    + " " + lFreeSetIndex.ToString();
            }
            return lDefaultNewSessionName;
        }

        /// <summary>
        /// Reports a case-sensitive, exact name match in the opened list, then in the recent list.
        /// Sets with a null name are skipped. The set whose ID equals aSetID is ignored, so a set
        /// can keep its own name when renamed. Returns at the first match.
        /// </summary>
        private Boolean IsSetNameInUse(String aSetID, String aSetName)
        {
            Boolean lResult = false;
            if (FOpenedList != null)
            {
                foreach (Set lSet in FOpenedList)
                {
                    if (lSet.Name != null)
                    {
                        // When Renaming, ignore current Set
                        if (lSet.ID != aSetID && lSet.Name.Equals(aSetName))
                        {
                            return true;
                        }
                    }
                }
            }
            if (FRecentSetList != null)
            {
                foreach (Set lSet in FRecentSetList)
                {
                    if (lSet.Name != null)
                    {
                        // When Renaming, ignore current Set
                        if (lSet.ID != aSetID && lSet.Name.Equals(aSetName))
                        {
                            return true;
                        }
                    }
                }
            }
            return lResult;
        }

        /// <summary>
        /// Same numbering scheme as the parameterless overload, but the prefix comes from the
        /// workload collect source.
        /// </summary>
        private string GetDefaultNewSessionName(CollectSource aSource)
        {
            String lDefaultNewSessionName = null;
            int lFreeSetIndex = 1;

            lDefaultNewSessionName = SQLWorkloadString.ToDisplayTextPrefix(aSource)
                                                            + GetDefaultSessionNameSuffix();
            while (IsSetNameInUse("-1", lDefaultNewSessionName))
            {
                lFreeSetIndex++;
                lDefaultNewSessionName = SQLWorkloadString.ToDisplayTextPrefix(aSource)
                                                            + GetDefaultSessionNameSuffix()
                                                            + " " + lFreeSetIndex.ToString();
            }
            return lDefaultNewSessionName;
        }

        /// <summary>
        /// Same numbering scheme again, with a prefix derived from the analyze type.
        /// </summary>
        private string GetDefaultNewSessionName(AnalyzeType aAnalyzeType)
        {
            String lDefaultNewSessionName = null;
            int lFreeSetIndex = 1;

            lDefaultNewSessionName = AIMString.ToDisplayTextPrefix(aAnalyzeType)
                                                            + GetDefaultSessionNameSuffix();
            while (IsSetNameInUse("-1", lDefaultNewSessionName))
            {
                lFreeSetIndex++;
                lDefaultNewSessionName = AIMString.ToDisplayTextPrefix(aAnalyzeType)
                                                            + GetDefaultSessionNameSuffix()
                                                            + " " + lFreeSetIndex.ToString();
            }
            return lDefaultNewSessionName;
        }

        /// <summary>
        /// Asks the tab control to create a new set of the given type only when
        /// CheckOtherActiveSet("-1") returns null.
        /// </summary>
        private void CreateSet(AnalyzeType aAnalyzeType)
        {
            if (CheckOtherActiveSet("-1") == null)
            {
                BaseExecuteUIToUI(UIToUI.NewSet, AIMControl.Tab, aAnalyzeType);
            }
        }

        #region useful functions
        /// <summary>
        /// Handles the phases of a set-list load. Begin clears the list and suspends the browser.
        /// Doing appends a batch. Complete, Failed and Cancelled all sort the list and resume the
        /// browser, so it never stays suspended; items received before a failure remain shown.
        /// </summary>
        private void LoadSetListReturn(ReturnType aResult, List<Set> aSets)
        {
            switch (aResult)
            {
                case ReturnType.Begin:
                    {
                        FRecentSetList.Clear();
                        ucRecentSession.BeginUpdatingData();
                        break;
                    }
                // The dispatched load answers its whole list in one content reply before Complete.
                case ReturnType.ProgressContent:
                    // ProgressContent runs Begin and Doing, so it replaces the list rather than
                    // adding to it. Sorting and resuming still wait for the later Complete.
                    LoadSetListReturn(ReturnType.Begin, null);
                    LoadSetListReturn(ReturnType.Doing, aSets);
                    break;
                case ReturnType.Doing:
                    // A null batch appends nothing.
                    if (aSets != null)
                    {
                        foreach (Set lSet in aSets)
                        {
                            FRecentSetList.Add(lSet);
                        }
                    }
                    break;
                case ReturnType.Complete:
                case ReturnType.Failed:
                case ReturnType.Cancelled:
                    // sort the list
                    FRecentSetList.Sort(SetCompare);
                    // Pairs with BeginUpdatingData from the Begin phase.
                    ucRecentSession.EndUpdatingData();
                    break;
            }
        }

        /// <summary>
        /// Multiplying by -1 reverses the default ascending order. If A's RecentSorting is later,
        /// Compare gives 1 and the result is -1, so A is listed first.
        /// </summary>
        private int SetCompare(Set aSetA, Set aSetB)
        {
            // it was ascending before
            return Comparer<DateTime>.Default.Compare(aSetA.RecentSorting, aSetB.RecentSorting) * -1;
        }
        #endregion

        #region Controller
        /// <summary>
        /// Only LoadSetList is handled, and the method always returns null. The first call invokes
        /// the controller synchronously and feeds the result through Begin, Doing and Complete
        /// directly. Later calls go through the dispatcher, whose replies come back via
        /// ExecuteInUIFromUserControl.
        /// </summary>
        private Object Action(AIMCommand action, Object arg)
        {
            if (action == AIMCommand.LoadSetList)
            {
                // calling queue, so it will not check return
                //  if FirstLoad, call sync one to narrow down to only one call for each
                if (FFirstLoadSetList)
                {
                    // Cleared before the call, so any later request takes the dispatched path.
                    FFirstLoadSetList = false;
                    List<Set> lSets = ExecuteInController.Invoke(AIMCommand.LoadSetList, arg) as List<Set>;
                    LoadSetListReturn(ReturnType.Begin, null);
                    LoadSetListReturn(ReturnType.Doing, lSets);
                    LoadSetListReturn(ReturnType.Complete, null);
                }
                else
                {
                    ExecuteInController_Dispatcher(AIMCommand.LoadSetList, arg);
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a one-element list holding an ID copy of the set to MainMid. On success, the
        /// original object is removed from the local lists; that lookup uses Set's Equals.
        /// </summary>
        private Boolean DeleteSession(Set aSet)
        {
            Boolean lResult = true;
            if (aSet != null)
            {
                List<Set> lSets = new List<Set>();
                lSets.Add(aSet.IDCopy());
                lResult = (Boolean)BaseExecuteUIToUI(UIToUI.DeleteSet, AIMControl.MainMid, lSets);
                if (lResult)
                {
                    HandleDeletedSession(new List<Set>(new Set[] { aSet })); 
                }
            }
            return lResult;
        }

        /// <summary>
        /// Drops each deleted set from the recent and opened lists. The opened BindingList notifies
        /// its viewer by itself, but the recent List does not, hence the explicit RefreshData.
        /// </summary>
        private void HandleDeletedSession(List<Set> aSet)
        {
            if (aSet != null)
            {
                foreach (Set lSet in aSet)
                {
                    if (FRecentSetList != null && FRecentSetList.Contains(lSet))
                    {
                        FRecentSetList.Remove(lSet);
                    }
                    if (FOpenedList != null && FOpenedList.Contains(lSet))
                    {
                        FOpenedList.Remove(lSet);
                    }
                }
                // since doesn't have notify
                ucRecentSession.RefreshData();
            }        
        }

        // close dialog
        //      Indexing state, see no validate sql. 
        //      PQ with no progress (chance to deadlock), Done at 'idle with error' state
        private void CloseSet(Set aSet)
        {
            // A set still in SetupAnalyzeSetting with nothing entered is deleted outright. A set
            // with entered settings, or one past setup, is only removed from the opened list after
            // the close check.
            if (aSet != null)
            {
                if (aSet.State == SetState.SetupAnalyzeSetting)
                {
                    if (IsAnalyzeSettingHaveContent(aSet))
                    {
                        DeleteOpenedSet(aSet, true);
                    }
                    else
                    {
                        // anyway, just delete
                        DeleteOpenedSet(aSet);
                    }
                }
                else
                {
                     DeleteOpenedSet(aSet, true);
                }
            }
        }

        /// <summary>
        /// Treats settings as entered when a validate-SQL connection profile is set, or when the
        /// type-specific field is filled: indexes for Indexing, a compared profile for
        /// DatabaseVersion, changed parameters for ParametersChanges, a pre-script for Custom.
        /// Other types rely only on the profile check. Example: Indexing with no profile and an
        /// empty AvailableIndex gives false.
        /// </summary>
        private Boolean IsAnalyzeSettingHaveContent(Set aSet)
        {
            Boolean lPage0HasContent = false;
            Boolean lPage1HasContent = false;
            if (aSet != null)
            {
                if (!String.IsNullOrEmpty(aSet.ValidateSQLConnProfile))
                {
                    lPage0HasContent = true;
                }
                switch (aSet.AnalyzeType)
                {
                    case AnalyzeType.Indexing:
                    {
                        if(aSet.AvailableIndex != null && aSet.AvailableIndex.Count > 0)
                        {
                            lPage1HasContent = true;
                        }
                        break;
                    }
                    case AnalyzeType.DatabaseVersion:
                    {
                        if (!String.IsNullOrEmpty(aSet.ComparedConnProfile))
                        {
                            lPage1HasContent = true;
                        }
                        break;
                    }
                    case AnalyzeType.ParametersChanges:
                    {
                        if (aSet.ChangedSessionParameters != null && aSet.ChangedSessionParameters.Count > 0)
                        {
                            lPage1HasContent = true;
                        }
                        break;
                    }
                    case AnalyzeType.Custom:
                    {
                        if (aSet.PreScript != null && aSet.PreScript.HasContent() == true)
                        {
                            lPage1HasContent = true;
                        }
                        break;
                    }
                }
            }
            return lPage0HasContent || lPage1HasContent;
        }

        /// <summary>
        /// Defaults to a real delete through the controller.
        /// </summary>
        private Boolean DeleteOpenedSet(Set aSet)
        {
            return DeleteOpenedSet(aSet, false);
        }

        /// <summary>
        /// With aJustRemoveFromList false, MainMid deletes the set. With true,
        /// CheckIfAllowCloseSet_ShowError only decides whether the set may close. Both receive an
        /// ID copy. On success the original is removed from FOpenedList, which updates the strip
        /// and can hide it through ItemCountChanged.
        /// </summary>
        private Boolean DeleteOpenedSet(Set aSet, Boolean aJustRemoveFromList)
        {
            Boolean lResult = true;
            if (aSet != null)
            {
                List<Set> lSets = new List<Set>();
                lSets.Add(aSet.IDCopy());
                if (!aJustRemoveFromList)
                {
                    lResult = (Boolean)BaseExecuteUIToUI(UIToUI.DeleteSet, AIMControl.MainMid, lSets);
                }
                else
                {
                    lResult = CheckIfAllowCloseSet_ShowError(lSets);
                }
                if (lResult)
                {
                    FOpenedList.Remove(aSet);
                }
            }
            return lResult;
        }

        /// <summary>
        /// Used for NotifySetDeleted. The finally block resumes the browser even if a removal
        /// throws.
        /// </summary>
        private void RemoveSetFromRecentList(List<Set> aSets)
        {
            if (aSets != null)
            {
                ucRecentSession.BeginUpdatingData();
                try
                {
                    foreach (Set lSet in aSets)
                    {
                        if (FRecentSetList != null && FRecentSetList.Contains(lSet))
                        {
                            FRecentSetList.Remove(lSet);
                        }
                    }
                }
                finally
                {
                    ucRecentSession.EndUpdatingData();
                }
            }
        }
        #endregion

        #region BasesUserControl override

        /// <summary>
        /// When NeedLoad is set, starts a set-list load, passing the first-load flag as the
        /// argument. Clearing the flag afterwards ensures the next load is dispatched.
        /// </summary>
        public override void LoadPageContent()
        {
            // prepare to load
            if (NeedLoad)
            {
                Action(AIMCommand.LoadSetList, FFirstLoadSetList);
                FFirstLoadSetList = false;
            }

            // load to content
            base.LoadPageContent();
        }

        /// <summary>
        /// Stores the shared list and binds the strip to the same instance, so lookups and display
        /// always agree.
        /// </summary>
        public void SetOpenedList(BindingList<Set> aList)
        {
            FOpenedList = aList;
            ucViewOpenedSession.DataSource = aList;
        }
        #endregion

        // called from Controller, so need Dispatcher
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            // Dispatches on the runtime type of aAction: controller replies, ControllerAction
            // queries, or UIToUI requests from other UIs. Unhandled cases return null.
            Object lResult = null;
            // return from controller
            if (aAction is CommandReturn)
            {
                CommandReturn lCmdRtn = aAction as CommandReturn;
                switch (lCmdRtn.Command)
                {
                    case AIMCommand.LoadSetList:
                        {
                            LoadSetListReturn(lCmdRtn.Type, aObject as List<Set>);
                            break;
                        }
                }
            }
            else if (aAction is ControllerAction)
            {
                switch ((ControllerAction)aAction)
                {
                    // This variant always answers false; the UIToUI variant below performs the
                    // real scan.
                    case ControllerAction.CheckIfAnyOtherActiveSession:
                        {
                            lResult = false; 
                            break;
                        }
                }
            }
            // caller from bottom UIs
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    // Answers null.
                    case UIToUI.GetConnectionForScan:
                        {
                            break;
                        }
                    case UIToUI.ValidateSetName:
                        {
                            // Expects a two-element array: the ID of the set to ignore, then the
                            // candidate name.
                            string[] lNames = (string[])aObject;
                            lResult = IsSetNameInUse(lNames[0], lNames[1]);
                            break;
                        }
                    case UIToUI.GetDefaultImpactSessionName:
                        {
                            // Null selects the generic name, a CollectSource or AnalyzeType
                            // selects the matching prefix, and any other argument type leaves the
                            // result null.
                            if (aObject == null)
                            {
                                lResult = GetDefaultNewSessionName();
                            }
                            else
                            {
                                if (aObject is ZenmeMex.SQLWorkload.CollectSource)
                                {
                                    lResult = GetDefaultNewSessionName((ZenmeMex.SQLWorkload.CollectSource)aObject);
                                }
                                else if (aObject is AnalyzeType)
                                {
                                    lResult = GetDefaultNewSessionName((AnalyzeType)aObject);
                                }
                            }
                            break;
                        }
                    case UIToUI.NotifySetDeleted:
                        {
                            RemoveSetFromRecentList((List<Set>)aObject);
                            break;
                        }
                    case UIToUI.CheckIfAnyOtherActiveSession:
                        {
                            Set lActiveSet = null;
                            
                            // aObject is the current set ID, passed through ToString. Returns the
                            // busy set, or null when none is found.
                            if (IsAnyOtherActiveSession(aObject.ToString(), ref lActiveSet))
                            {
                                return lActiveSet;
                            }
                            return null;                            
                        }
                }
            }
            return lResult;
        }

        private void ucAIMHomeMidUI_Load(object sender, EventArgs e)
        {
            // for designer
            if (!this.DesignMode)
            {
                // Skipped in design mode, so the designer never reaches resources or help files at
                // design time.
                Init();
                initHelp();
            }
        }

        private void btnIdxImpact_Click(object sender, EventArgs e)
        {
            // has been converted
            CreateSet(AnalyzeType.Indexing);
        }

        private void ucViewOpenedSession_ItemCountChanged(object sender, ItemCountChangedEventArgs e)
        {
            // The strip is shown only while at least one session is open.
            pnlOpenedSession.Visible = (e.Count > 0);
        }

        private void ucViewOpenedSession_ItemClickClose(object sender, RecentItemClickedEventArgs e)
        {
            // The close button hands over the item itself, which CloseSet then decides to delete
            // or just remove.
            if (e.Item != null)
            {
                Set lSet = (Set)e.Item;
                CloseSet(lSet);
            }
        }

        private void ucViewOpenedSession_ItemClicked(object sender, RecentItemClickedEventArgs e)
        {
            // Opens the clicked item in the tab control, the same as a click in the recent list.
            BaseExecuteUIToUI(UIToUI.OpenSet, AIMControl.Tab, e.Item);
        }

        private void btnScript_Click(object sender, EventArgs e)
        {
            CreateSet(AnalyzeType.Custom);
        }

        private void btnParaChange_Click(object sender, EventArgs e)
        {
            // has been converted
            CreateSet(AnalyzeType.ParametersChanges);
        }

        private void btnCompareDB_Click(object sender, EventArgs e)
        {
            // has been converted
            CreateSet(AnalyzeType.DatabaseVersion);
        }

        private void ucRecentSession_RecentItemDelete(object sender, RecentItemClickedEventArgs e)
        {
            // The concurrency check runs first and shows its own error when the set is busy.
            // Thanks to short-circuiting, the confirmation is asked only when the check passes,
            // and only Yes deletes.
            Set lSet = e.Item as Set;
            if (ConcurrentNoHit_ShowError(lSet.ID, Processing.DeleteSet)
            &&  ShowMessage.Question(string.Format(rcAIM.DelImpSession, lSet.Name), rcAIM.DelImpSessionQuestion, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DeleteSession(lSet);
            }
        }

        // in display, click item label to open
        private void ucRecentSession_RecentItemClicked(object sender, RecentItemClickedEventArgs e)
        {
            BaseExecuteUIToUI(UIToUI.OpenSet, AIMControl.Tab, e.Item);
        }

        private void ucRecentSession_ButtonClick(object sender, ButtonClickedEventArgs e)
        {
            // Button 0 requests an untyped new set. Button 1 prepares the dialog's content and
            // layout, shows it modally, and saves its layout once it closes.
            if (e.Button.Index == (int)UIAction.NewSet)
            {
                // check if any other shows 'open results'?
                if (CheckOtherActiveSet("-1") == null)
                {
                    BaseExecuteUIToUI(UIToUI.NewSet, AIMControl.Tab, null);
                }
            }
            else if (e.Button.Index == 1)
            {
                InitSetListWindow();
                FSetList.AIMSetList.LoadPageContent();
                FSetList.AIMSetList.LoadLayout();

                // The Guid returned here pairs the exit event with this enter event, bracketing
                // the time the dialog is open.
                Guid lGuid = UserStatisticsCollector.Instance.SendFeatureEnterEvent("AnalyzeImpact",
                    "OpenSQLWorkload");

                FSetList.ShowDialog(this);

                UserStatisticsCollector.Instance.SendFeatureExitEvent(lGuid, "AnalyzeImpact",
                    "OpenSQLWorkload");

                FSetList.AIMSetList.SaveLayout();
            }
        }

        private void txtDesc_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The event is cast to QLinkClickedEventArgs to read the link ID. Only the learn-more
            // link opens a help topic.
            if (((QLinkClickedEventArgs)e).LinkID.Equals(C_Link_Learn_more))
            {
                TOracleCommon.ShowOracleHelpTopic(this, 450929);
            }
        }

        private void pnlRecent_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtDesc_TextChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pnlDesc_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
