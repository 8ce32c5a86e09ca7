/*
 * Acts as the middle panel of an analyze-impact set. It shows a set-name box, a yellow rich-text
 * notice with a clickable link, one of four detail pages picked by the set's AnalyzeType, and a
 * SQL button. The base class reports a set change through CurrentSetChanged, which brings the
 * matching page to the front. LoadPageContent pulls the stored criteria through the controller,
 * merges them into the shared CurrentSet and hands off to that page. Controller replies and
 * UI-to-UI requests arrive in ExecuteInUIFromUserControl, which routes them to ReturnAIMMain,
 * Action or name and connection updates. Most paths finish in Endisable, which redraws the page,
 * notice, button, counts and status from CurrentSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLWorkload;

using ZenmeMex.Oracle;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
  public partial class ucAIMAdviseMidUI : AIMAdviseDetailMidLvl
  {
    #region Z_ Members
    /// <summary>
    /// The same ID is given to the RichEditLink built in YellowPanelReason and checked in
    /// rchEdt_LinkClicked, so both uses must keep the same value for the reset prompt to appear.
    /// </summary>
    const string Z_LinkID_EditCritera = "EditCriteria";  //YellowPanelReason지정되는 hotlink ID. link 클릭시 처리.
    const string C_Link_ValidateSQL = "ValidateSQL";
    /// <summary>
    /// File name of the saved dock layout; ResetLayout deletes it, and because that method is
    /// static it relies on this constant rather than on instance state.
    /// </summary>
    const string Z_Layout_Dock = "AIMAdviseMidUIDock.xml";
    #endregion Z_ Members

    /// <summary>
    /// Requests handled by Action; None matches no case, so passing it only runs the closing
    /// Endisable.
    /// </summary>
    enum Actions
    {
      None = 0,
      ViewSQL,
      SelectSQL,
      ValidateSQL,
      AbortValidateSQL,
      ModifyAdviseCriteria,
    }

    /// <summary>
    /// DecideSQLButtonMode returns only View or Select; None reaches the default branches, which
    /// treat it like Select.
    /// </summary>
    enum SQLButtonMode
    {
      None = 0,
      View,    //그리드들을 볼수 있도록한다.
      Select,  //SQL을 고를수 있게된다.
    }

    String FPrevUsedSQL = String.Empty;    //최근 SQLValidate를 했던 SQL. UsedSQL.Date를 대체해서 사용. 속도문제도..
    /// <summary>
    /// Last RTF written to rchEdt by YellowPanelReason, used to skip rewriting identical content;
    /// it is set to null when the notice is cleared, so the next impact-stage text always differs
    /// and is written again.
    /// </summary>
    String FPrevYellowContent = String.Empty;

    public ucAIMAdviseMidUI()
      : base()
    {
      // InitializeComponent creates textEditWorkloadName, which UseCustomFont writes to, so it
      // runs before the font subscription below.
      InitializeComponent();

      //Ctrl + Mouse wheel: Change Font 옵션 설정 이벤트 구독
      CustomFontUtil.Subscribe(CustomFontUserType.AnalyzeImpact, this);
    }

    /// <summary>일부 UI Object를 해제한다.</summary>
    protected override void Dispose(bool disposing)
    {
      // Ctrl + Mouse wheel: Change Font기능에서 Font설정 관련 구독해지
      CustomFontUtil.Unsubscribe(this);

      // The unsubscribe above runs on both the disposing and non-disposing paths; only the
      // designer's components container depends on disposing being true.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>Ctrl + Mouse wheel: Change Font 옵션 설정 이벤트</summary>
    ///<param name="type">Type of User(Common, AnalyzeImpact)</param>
    ///<param name="font">Font</param>
    public override void UseCustomFont(CustomFontUserType type, Font font)
    {
      // Only the set-name box takes the new font; the guard skips the update once this control has
      // been disposed.
      if (!IsDisposed)
      {
        textEditWorkloadName.Font = font;
      }
    }

    /// <summary>Select or View 버튼만 관리한다.
    /// View는 SQL grid page로, Select는 source page로 가기로한다.</summary>
    private ucAIMAdviseMidUI.SQLButtonMode DecideSQLButtonMode()
    {
      // With no CurrentSet the flag stays false and the result is Select; a state that
      // AIMState.IsCollectStage accepts gives View.
      Boolean vHigherThanSource = false;
      if (CurrentSet != null)
      {
        vHigherThanSource = AIMState.IsCollectStage(CurrentSet.State);
      }

      return vHigherThanSource ? SQLButtonMode.View : SQLButtonMode.Select;
    }

    private void SourceSpecificDefaultName()
    {
      // Right after this assignment the box equals CurrentSet.Name, so the SaveSetName call below
      // finds no difference and sends no ModifySetName.
      textEditWorkloadName.Text = CurrentSet.Name;
      textEditWorkloadName.Focus();
      SaveSetName();
    }

    private void SaveSetName()
    {
      if (CurrentSet != null)
      {
        // IDCopy gives a set that carries the ID; only its Name is changed before it goes to the
        // controller, and CurrentSet.Name itself is not changed here.
        Set vSameInitial = CurrentSet.IDCopy();
        if (!CurrentSet.Name.Equals(textEditWorkloadName.Text))
        {
          vSameInitial.Name = textEditWorkloadName.Text;
          ExecuteInController.Invoke(AIMCommand.ModifySetName, vSameInitial);
        }
      }
    }

    /// <summary>관리용. </summary>
    Object Action(Actions action, Object arg)
    {
      // Every case falls through to Endisable, and the method always returns null.
      Set aSet = null;
      switch (action)
      {
        case Actions.ValidateSQL: ValidateSQL(); break;    //이것을 Disabled하고 있을 것이다. Back이나 중간에서는
        case Actions.AbortValidateSQL: AbortValidateSQL(); break;

        case Actions.ModifyAdviseCriteria:           //UIToUI.ModifyAdviseCriteria  //core 이후에 UIA에서 왔음..
          aSet = arg as Set;
          Boolean vHasChanged = false;
          Boolean vMatchedParsing = false;    //SessionParameter 또는 AvailableIndex

          // A new validate connection profile is the only change that also sets vMatchedParsing,
          // and that flag later re-saves the collect criteria against the new profile.
          if (aSet.ValidateSQLConnProfile != null && CurrentSet.ValidateSQLConnProfile != aSet.ValidateSQLConnProfile)
          {
            CurrentSet.ValidateSQLConnProfile = aSet.ValidateSQLConnProfile;
            vHasChanged = true;
            vMatchedParsing = true;
          }
          if (aSet.ValidateSQLParsingSchema != null && CurrentSet.ValidateSQLParsingSchema != aSet.ValidateSQLParsingSchema)
          {
            CurrentSet.ValidateSQLParsingSchema = aSet.ValidateSQLParsingSchema;
            vHasChanged = true;
          }
          if (aSet.ComparedConnProfile != null && CurrentSet.ComparedConnProfile != aSet.ComparedConnProfile)
          {

            CurrentSet.ComparedConnProfile = aSet.ComparedConnProfile;
            vHasChanged = true;
          }
          if (aSet.ComparedParsingSchema != null && CurrentSet.ComparedParsingSchema != aSet.ComparedParsingSchema)
          {
            CurrentSet.ComparedParsingSchema = aSet.ComparedParsingSchema;
            vHasChanged = true;
          }
          // Only SessionParametersOriginal is tested; SessionParametersNew is copied with it even
          // when null. The index list and both scripts below also count as changed whenever they
          // are non-null, with no comparison against the current values.
          if (aSet.SessionParametersOriginal != null /*changed= modified already*/)
          {
            CurrentSet.SessionParametersOriginal = aSet.SessionParametersOriginal;
            CurrentSet.SessionParametersNew = aSet.SessionParametersNew;
            vHasChanged = true;
          }
          if (aSet.AvailableIndex != null)
          {
            CurrentSet.AvailableIndex = aSet.AvailableIndex;
            vHasChanged = true;
          }
          if (aSet.PreScript != null)
          {
            CurrentSet.PreScript = aSet.PreScript;
            vHasChanged = true;
          }
          if (aSet.PostScript != null)
          {
            CurrentSet.PostScript = aSet.PostScript;
            vHasChanged = true;
          }

          if (vHasChanged)  //Validate SQL
          {
            // The controller receives the full criteria (snapshot, both profiles and schemas,
            // parameters, indexes, scripts), not only the fields that changed.
            Set vSameInitial = CurrentSet.IDCopy();
            vSameInitial.Snapshot = CurrentSet.Snapshot;
            vSameInitial.ValidateSQLConnProfile = CurrentSet.ValidateSQLConnProfile;
            vSameInitial.ValidateSQLParsingSchema = CurrentSet.ValidateSQLParsingSchema;
            vSameInitial.ComparedConnProfile = CurrentSet.ComparedConnProfile;
            vSameInitial.ComparedParsingSchema = CurrentSet.ComparedParsingSchema;
            vSameInitial.SessionParametersOriginal = CurrentSet.SessionParametersOriginal;
            vSameInitial.SessionParametersNew = CurrentSet.SessionParametersNew;
            vSameInitial.AvailableIndex = CurrentSet.AvailableIndex;
            vSameInitial.PreScript = CurrentSet.PreScript;
            vSameInitial.PostScript = CurrentSet.PostScript;
            ExecuteInController.Invoke(AIMCommand.ModifyAdviseCriteria, vSameInitial);
          }

          // Re-saving runs only when criteria exist, their source is not SQLTuningOrColSet, and
          // the validate profile changed. The criteria are then pointed at the new profile: its
          // current schema becomes SQLSchema, and both the connection and source profiles take its
          // value. The save passes the set's current state, so the state does not advance.
          if ((CurrentSet.CollectCriteria != null && CurrentSet.CollectCriteria.Source != CollectSource.SQLTuningOrColSet) && vMatchedParsing)
          {
            Set vCopySet = CurrentSet.IDCopy();
            vCopySet.CollectCriteria = CurrentSet.CollectCriteria;
            //SaveCollectCriteria실행후LoadSet을 통해 Snapshot을 가지고 오게됨. 하여 Null처리 해줌.
            vCopySet.CollectCriteria.SnapIDs = null;
            vCopySet.CollectCriteria.AWRSQLSummary = null;
            vCopySet.CollectCriteria.SQLAreaStats = null;

            vCopySet.CollectCriteria.SQLSchema = TConnectionManager.GetCurrentSchema(CurrentSet.ValidateSQLConnProfile);

            vCopySet.ConnectionProfile = vCopySet.SourceConnectionProfile = CurrentSet.ValidateSQLConnProfile;
            SaveCollectCriteria(vCopySet, CurrentSet.State);
          }
          ; break;

        // Only in SetupAnalyzeSetting does selecting SQL save criteria. An ExistingSQLWorkload
        // source saves CurrentSet itself at SetupCriteria and opens the criteria page; any other
        // source saves an ID copy at SetupSource and opens the source chooser. Every other state
        // just switches to the SQL tab.
        case Actions.SelectSQL:
          //2011.11.13 Modified For AWR Data Collected Separately 
          if (CurrentSet.State == SetState.SetupAnalyzeSetting)
          {
            if (CurrentSet.CollectCriteria != null && CurrentSet.CollectCriteria.Source == CollectSource.ExistingSQLWorkload)
            {
              SaveCollectCriteria(CurrentSet, SetState.SetupCriteria); //상태 증가
              Navigate(AIMControl.CollectCriteria);
            }
            else
            {
              SaveCollectCriteria(CurrentSet.IDCopy(), SetState.SetupSource); //상태 증가
              Navigate(AIMControl.ChooseSource);
            }
          }
          else
            Navigate(AIMTab.SQL); break;
        // View mode opens the collect page without saving anything.
        case Actions.ViewSQL: Navigate(AIMControl.Collect); break;
      }

      Endisable();
      return null;
    }

    private void DisplaySQLWorkload()
    {
    }

    #region BuildUI
    /// <summary>
    /// Brings the matching detail page to the front and gives only that page TabStop, so Tab
    /// reaches the visible page and skips the hidden ones. An unknown type leaves the z-order and
    /// tab stops as they were. A null set does nothing, help included.
    /// </summary>
    private void BuildUI(Set aCurrentSet)
    {
      if (aCurrentSet != null)
      {
        switch (aCurrentSet.AnalyzeType)
        {
          case AnalyzeType.Indexing:
            ucAIMAdviseIdxDetailsMidUI1.BringToFront();
            ucAIMAdviseIdxDetailsMidUI1.TabStop = true;
            ucAIMAdviseDBDetails1.TabStop = false;
            ucAIMAdviseParaDetailsMidUI1.TabStop = false;
            ucAIMAdviseScriptDetailsMidUI1.TabStop = false;
            break;
          case AnalyzeType.DatabaseVersion:
            ucAIMAdviseDBDetails1.BringToFront();
            ucAIMAdviseIdxDetailsMidUI1.TabStop = false;
            ucAIMAdviseDBDetails1.TabStop = true;
            ucAIMAdviseParaDetailsMidUI1.TabStop = false;
            ucAIMAdviseScriptDetailsMidUI1.TabStop = false;
            break;
          case AnalyzeType.ParametersChanges:
            ucAIMAdviseParaDetailsMidUI1.BringToFront();
            ucAIMAdviseIdxDetailsMidUI1.TabStop = false;
            ucAIMAdviseDBDetails1.TabStop = false;
            ucAIMAdviseParaDetailsMidUI1.TabStop = true;
            ucAIMAdviseScriptDetailsMidUI1.TabStop = false;
            break;
          case AnalyzeType.Custom:
            ucAIMAdviseScriptDetailsMidUI1.BringToFront();
            ucAIMAdviseIdxDetailsMidUI1.TabStop = false;
            ucAIMAdviseDBDetails1.TabStop = false;
            ucAIMAdviseParaDetailsMidUI1.TabStop = false;
            ucAIMAdviseScriptDetailsMidUI1.TabStop = true;
            break;
          default:
            break;
        }

        // AssignHelp reads CurrentSet rather than aCurrentSet when it picks the topic.
        AssignHelp();
      }
    }
    #endregion BuildUI


    // 2012.5.2. 85-ANALYZE IMPACT은 각 기능(db version, paramet.., Indexing...)별로 
    // 분리되서 Mid,Bot lvl이 구분되어, 이전 창 열기 등 CurrentSet변경시.. UI 모든 부분 초기화해야..
    private void ReturnAIMMain(CommandReturn aResult, Set aSet)
    {
      // Handles controller replies for ValidateSQL and StartCollect. Processing and Failure change
      // nothing. Aborted, and any type not listed, refresh through CurrentPageEndisable. Success
      // merges the reply only when it belongs to the current set.
      switch (aResult.Type)
      {
        case ReturnType.Processing:  //CheckValidateSQL, StartChecking
        {
          break;
        }
        case ReturnType.Aborted:
        default:
        {
          CurrentPageEndisable();
          break;
        }
        case ReturnType.Success: //case UIToUI.StartAbort: usercontrol-버튼 Enabled처리
        {
          if (IsCurrent(aSet))
          {
            Boolean vHasChanged = false;
            if (aSet.State != SetState.Error) //don't update wrong progress
            { CurrentSet.State = aSet.State; vHasChanged = true; }
            if (aSet.Progress != null)
            { CurrentSet.Progress = aSet.Progress; vHasChanged = true; }
            // The SQL list is not stored; a non-null list only forces the refresh below.
            if (aSet.SQLs != null)
            { vHasChanged = true; }  //1차로 xml안에서는 2차로 이거. 모두가 변경되어도 동작위해..

            if (vHasChanged)
              CurrentPageEndisable();
          }
          break;
        }
        case ReturnType.Failure: //StartCollect, UpdateMain(Copy제거해서 여기서는 항상 Failure)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Maps the analyze type to its detail control, with the database page as the fallback, so
    /// Endisable and LoadPageContent always get one of the four pages.
    /// </summary>
    private AIMPageMidLvl DecidePage(AnalyzeType aType)
    {      
      AIMPageMidLvl vPage;
      switch (aType)
      {
        case AnalyzeType.Indexing:
          vPage = ucAIMAdviseIdxDetailsMidUI1;          
          break;
        case AnalyzeType.DatabaseVersion:
          vPage = ucAIMAdviseDBDetails1;
          break;
        case AnalyzeType.ParametersChanges:
          vPage = ucAIMAdviseParaDetailsMidUI1;
          break;
        case AnalyzeType.Custom:
          vPage = ucAIMAdviseScriptDetailsMidUI1;
          break;
        default:
          vPage = ucAIMAdviseDBDetails1;
          break;
      }
      return vPage;
    }

    /// <summary>Button SQL을 Disable. 다음 상황일때 적용.
    /// 1. _Criteria있지만 validate X
    /// 2. _Criteria Invalid
    /// 3. 실행후여도 결과 안 나왔을때.</summary>
    void EndisableSQLButton()
    {
      // The caption follows the mode. In View mode the button is always enabled. In Select mode it
      // needs the type's criteria to be valid and both the validate profile and the parsing schema
      // to be non-empty.
      if (CurrentSet != null)
      {
        SQLButtonMode vMode = DecideSQLButtonMode();

        switch (vMode)
        {
          case SQLButtonMode.View:
            btnSQL.Text = rcAIM.ViEwSQL;
            break;
          case SQLButtonMode.Select:
            btnSQL.Text = rcAIM.NextSelectSQL;
            break;
          default:
            btnSQL.Text = rcAIM.NextSelectSQL;
            break;
        }

        if (DecideSQLButtonMode() == SQLButtonMode.View)
        {
          btnSQL.Enabled = true;
          return;
        }

        //SelectSQL일 때.
        Boolean vValid = false; ;
        switch (CurrentSet.AnalyzeType)
        {
          case AnalyzeType.Indexing:
            // True only when the index list has at least one entry. Example: three indexes that
            // are all unchanged leave vNewOrDrop false; a null or empty list also gives false, so
            // the button stays disabled.
            Boolean vNoIndex = CurrentSet.AvailableIndex != null && CurrentSet.AvailableIndex.Count > 0;
            Boolean vNewOrDrop = false;
            if (vNoIndex)  //index가 있는데
            {
              foreach (TIndexObject vIndex in CurrentSet.AvailableIndex)
              {
                // A single index that is added, dropped, enabled or disabled sets vNewOrDrop to
                // true, and that value becomes vValid.
                if (vIndex.IndexStatus == TIndexStatus.Added || vIndex.IndexStatus == TIndexStatus.Dropped
                    || vIndex.IndexStatus == TIndexStatus.Enabled || vIndex.IndexStatus == TIndexStatus.Disabled)
                {
                  vNewOrDrop = true;
                  break;
                }
              }
            }
            else
            {
              vNewOrDrop = false;
            }
            vValid = vNewOrDrop;   //But new, drop이 모두 X상태라면.
            break;

          case AnalyzeType.DatabaseVersion:
            Boolean vDiffDatabase = false;
            if (ucAIMAdviseDBDetails1 != null)
            {
              // The check compares the selections on the database page: the two differ if either
              // the profiles or the schemas differ. Example: the same profile with schemas A and B
              // counts as different, but the button stays disabled while the set's
              // ComparedConnProfile is null or empty.
              vDiffDatabase = ucAIMAdviseDBDetails1.ValidateConnProfile != ucAIMAdviseDBDetails1.ComparedConnProfile || ucAIMAdviseDBDetails1.ComparedSchema != ucAIMAdviseDBDetails1.ValidateSchema;
            }
            Boolean vHasCompare = !String.IsNullOrEmpty(CurrentSet.ComparedConnProfile);
            vValid = vDiffDatabase && vHasCompare;
            break;

          case AnalyzeType.ParametersChanges:
            // Needs at least one changed session parameter; a null or empty list leaves the button
            // disabled.
            Boolean vNoValue = CurrentSet.ChangedSessionParameters != null && CurrentSet.ChangedSessionParameters.Count > 0;
            vValid = vNoValue;  //But no parameter changed.
            break;

          case AnalyzeType.Custom:
            // Only PreScript is checked, so a set with nothing but a PostScript keeps the button
            // disabled.
            vValid = CurrentSet.PreScript != null && CurrentSet.PreScript.HasContent();
            break;

          default:
            // Other types skip the criteria check and depend only on the profile and schema test
            // below.
            vValid = true;
            break;
        }

        btnSQL.Enabled = vValid && !String.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile) && !String.IsNullOrEmpty(CurrentSet.ValidateSQLParsingSchema);
      }
    }

    void InitHelp()
    {
      // Points the help provider at the Oracle help file; the load handler calls it once at
      // runtime.
      hlpAdvise.HelpNamespace = TOracleCommon.GetOracleHelpFile();
    }
    void AssignHelp()
    {
      // Any type not listed keeps the general SetAnalyzeImpact topic; with no CurrentSet no topic
      // is assigned.
      HelpTopics vTopic = HelpTopics.SetAnalyzeImpact;
      if (CurrentSet != null)
      {
        switch (CurrentSet.AnalyzeType)
        {
          case AnalyzeType.Indexing:
            vTopic = HelpTopics.SetIndexEfficiency;
            break;
          case AnalyzeType.DatabaseVersion:
            vTopic = HelpTopics.SetDBVersion;
            break;
          case AnalyzeType.ParametersChanges:
            vTopic = HelpTopics.SetParamChanges;
            break;
          case AnalyzeType.Custom:
            vTopic = HelpTopics.SetCustom;
            break;
        }
        THelpFile.AssignHelpTopicCascade(hlpAdvise, this, vTopic);
      }
    }


    //*********************** Base 상속 ***********************/
    #region Base 상속
    protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
    {
      
      // The base handler runs before BuildUI, and BuildUI is skipped when the new set is null.
      base.CurrentSetChanged(aChangeInfo);
      if(aChangeInfo.NewSet != null)
      {
        BuildUI(aChangeInfo.NewSet);
      }
    }

    protected override string CountText()
    {
      // A nonzero validated count wins; otherwise the collected total is shown. Example: UsedSQL 0
      // and All 120 give the collected text with "120". With no set or no counters the text is
      // empty.
      int vCount = 0;
      if (CurrentSet != null && CurrentSet.SQLCounters != null)
      {
        vCount = CurrentSet.SQLCounters.UsedSQL;
        if (vCount != 0)   //UIA:ValidateSQLResult.NewCount
        {
          return string.Format(rcAIM.CountSQLValidated, vCount.ToString());
        }
        else
        {
          vCount = CurrentSet.SQLCounters.All;   //UIA:SetSQLAreaStats.NewCount
          return string.Format(rcAIM.CountSQLCollected, vCount.ToString());
        }
      }

      return String.Empty;
    }

    public void LinkBaseUserControl(ucAIMBaseUI ucBaseUI)
    {
      // This control registers as Process and each detail page under its own control ID; the casts
      // select the AIMPageMidLvl overload of RegisterBaseUserControl on each page.
      this.RegisterBaseUserControl(ucBaseUI, AIMControl.Process);

      //ucAIMAdviseIdxDetailsMidUI1에서 SetBaseUC때문에 AIMPageMidLvl로 변경          
      ((AIMPageMidLvl)ucAIMAdviseDBDetails1).RegisterBaseUserControl(ucBaseUI, AIMControl.ProcessDBDetail);
      ((AIMPageMidLvl)ucAIMAdviseParaDetailsMidUI1).RegisterBaseUserControl(ucBaseUI, AIMControl.ProcessParaDetail); 
      ((AIMPageMidLvl)ucAIMAdviseIdxDetailsMidUI1).RegisterBaseUserControl(ucBaseUI, AIMControl.ProcessIdxDetail);
      ((AIMPageMidLvl)ucAIMAdviseScriptDetailsMidUI1).RegisterBaseUserControl(ucBaseUI, AIMControl.ProcessScriptDetail);
    }
    #endregion Base 상속

    /// <summary>현재 State나 Column에 따른 Detail그리드 쪽 EndisableButton 동작수행</summary>
    public override void Endisable()
    {
      // The refresh runs in a fixed order: the active detail page, the yellow notice, the SQL
      // button, the count text, the status text, then the progress bar.
      if (CurrentSet != null)
      {
        AIMPageMidLvl vUC = this.DecidePage(CurrentSet.AnalyzeType);
        if (vUC != null)
        {
          vUC.Endisable();
        }
      }

      if (CurrentSet != null)
      {
        // The notice is hidden during the setup-source stage. Outside it, YellowPanelReason fills
        // rchEdt, and the notice is shown only when that leaves text.
        if (!AIMState.IsSetupSourceStage(CurrentSet.State))
        {
          YellowPanelReason();
          if (!String.IsNullOrEmpty(rchEdt.Text))
          {
            rchEdt.Visible = true;
          }
          else
          {
            rchEdt.Visible = false;
          }
        }
        else
        {
          rchEdt.Visible = false;
        }
      }

      EndisableSQLButton();
      RefreshCountText();

      if (CurrentSet != null)
      {
        string vMessage = AIMString.ToStatusMessage(CurrentSet, CurrentSet.State, CurrentSet.Progress);
        SetStatusText(TStatusBarID.LeftText, CurrentSet, vMessage);
      }
      // Runs even when CurrentSet is null, so the progress bar is refreshed for an empty selection
      // too.
      RefreshProgressBar(CurrentSet);
    }
    public override void LoadPageContent()
    {
      if (CurrentSet != null)
      {
        //load Analyze하면, 값을 불러오고... SQLWorkload도 반참조해야만됨.

        DisplaySQLWorkload();

        Set vLoadSet = CurrentSet.IDCopy();
        // Asks the controller to update the recent-sorting date and to load the analyze criteria
        // for this set ID.
        vLoadSet.Datatypes = new List<Datatype> { Datatype.UpdateRecentSortingDate, Datatype.LoadAnalyzeCriteria };
        List<Set> vList = ExecuteInController.Invoke(AIMCommand.LoadSet, vLoadSet) as List<Set>;

        // An empty result is logged and the same load is tried once more; a second empty result
        // skips the merge but still loads the detail page.
        if ( !TCommon.HasElement(vList) )
        {
          TLogMessage.SendLog(LogCategory.Failed_LoadSet, "Failed LoadSet in ucUIAAdviseMidUI");

          vList = ExecuteInController.Invoke(AIMCommand.LoadSet, vLoadSet) as List<Set>;
        }

        if (TCommon.HasElement(vList))
        {
          // Only non-null fields overwrite CurrentSet, so anything the load leaves null keeps its
          // current value. If more than one set comes back, the last one's non-null fields win.
          foreach (Set vSourceSet in vList)
          {
            //DB에서 loading한 것임.................................................완료된 status는 다 null.. 특히 error는 더..

            if (vSourceSet.ComparedConnProfile != null)
            {
              CurrentSet.ComparedConnProfile = vSourceSet.ComparedConnProfile;
            }
            if (vSourceSet.ComparedParsingSchema != null)
            {
              CurrentSet.ComparedParsingSchema = vSourceSet.ComparedParsingSchema;
            }
            if (vSourceSet.ValidateSQLConnProfile != null)
            {
              CurrentSet.ValidateSQLConnProfile = vSourceSet.ValidateSQLConnProfile;
            }
            if (vSourceSet.ValidateSQLParsingSchema != null)
            {
              CurrentSet.ValidateSQLParsingSchema = vSourceSet.ValidateSQLParsingSchema;
            }

            if (vSourceSet.SessionParametersNew != null)
            {
              CurrentSet.SessionParametersNew = vSourceSet.SessionParametersNew;
            }
            if (vSourceSet.SessionParametersOriginal != null)
            {
              CurrentSet.SessionParametersOriginal = vSourceSet.SessionParametersOriginal;
            }
            if (vSourceSet.AvailableIndex != null)
            {
              CurrentSet.AvailableIndex = vSourceSet.AvailableIndex;
            }
            if (vSourceSet.PreScript != null)
            {
              CurrentSet.PreScript = vSourceSet.PreScript;
            }
            if (vSourceSet.PostScript != null)
            {
              CurrentSet.PostScript = vSourceSet.PostScript;
            }

            // ValidatePlanStatus is copied unless it is None.
            if (vSourceSet.ValidatePlanStatus != ValidatePlanStatus.None)
            {
              CurrentSet.ValidatePlanStatus = vSourceSet.ValidatePlanStatus;
            }
          }
        }

        // The detail page loads after the merge so it reads the merged criteria; this method does
        // not call Endisable itself.
        AIMPageMidLvl vUC = this.DecidePage(CurrentSet.AnalyzeType);
        if (vUC != null)
        {
          vUC.LoadPageContent();
        }
      }
    }

    /// <summary>
    /// Dispatches on the runtime type of aAction: CommandReturn, ControllerAction or UIToUI. It
    /// always returns null.
    /// </summary>
    public override object ExecuteInUIFromUserControl(object aAction, object aObject)
    {
      object rObj = null;
      Set newSet = aObject as Set;
      if (aAction is CommandReturn)
      {
        CommandReturn vResult = aAction as CommandReturn;
        switch (vResult.Command)
        {
          case AIMCommand.ValidateSQL:
          case AIMCommand.StartCollect:
            {
              //open SQL collection 에서 다른 AIM Tab으로 가면 SQL 버튼이 비활성화 된채로 middle panel이 그대로 있다...
              ReturnAIMMain(vResult, newSet);
              DisplaySQLWorkload();  //처리가 먼저 
              break;
            }
        }
      }
      else if (aAction is ControllerAction)
      {
        ControllerAction actionx = (ControllerAction)aAction;
        switch (actionx)
        {
          case ControllerAction.UpdateSetName:
            // The box changes only for the current set and only when the new name is non-empty.
            if (newSet != null && !String.IsNullOrEmpty(newSet.Name) && IsCurrent(newSet))
            {
              textEditWorkloadName.Text = newSet.Name;
            }
            break;

          // Only the state is copied; Endisable then redraws everything that depends on it.
          case ControllerAction.UpdateSetState:
            if (IsCurrent(newSet))
            {
              CurrentSet.State = newSet.State;
              Endisable();
            }
            break;

          case ControllerAction.NewSQLWorkflow:   //무조건 Single VersionList Database. 이때는 Open cSQL Collection일테니... 이 처리는 isConnected있을때이므로, source page
            WFSJobToUIA vJob = (WFSJobToUIA)aObject; //Call GetNewSQLFromWorkflow
            // An empty profile on the workflow job opens the connection dialog, but only if the
            // dialog's constructor reports a connection. Choosing OK fills the job's profile and
            // parsing user; cancelling leaves them empty.
            if (String.Empty.Equals(vJob.ConProfile))
            {
              Boolean vIsConnected;
              using (frmSelectConnectionSchema vFrmConnSch
                      = new frmSelectConnectionSchema(vJob.ConProfile, vJob.ParsingUser, true, true, out vIsConnected))
              {
                if (vIsConnected && vFrmConnSch.ShowDialog(this) == DialogResult.OK)
                {
                  vJob.ConProfile = vFrmConnSch.ConnectionProfile;
                  vJob.ParsingUser = vFrmConnSch.ParsingUser;
                }
              }
            }
            // The profile and schema are set only after the connection check passes, and the
            // parsing schema falls back to the profile's current schema when no parsing user is
            // given. Endisable runs whether or not the check passes.
            if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(vJob.ConProfile))
            {
              CurrentSet.ValidateSQLConnProfile = vJob.ConProfile;
              CurrentSet.ValidateSQLParsingSchema = (!String.IsNullOrEmpty(vJob.ParsingUser)) ?
                               vJob.ParsingUser : TConnectionManager.GetCurrentSchema(vJob.ConProfile);
              switch (CurrentSet.AnalyzeType)
              {
                case AnalyzeType.DatabaseVersion:
                  ucAIMAdviseDBDetails1.SetWorkflowConnection(CurrentSet.ValidateSQLConnProfile, CurrentSet.ValidateSQLParsingSchema);
                  break;
                case AnalyzeType.Indexing:
                  ucAIMAdviseIdxDetailsMidUI1.SetWorkflowConnection(CurrentSet.ValidateSQLConnProfile, CurrentSet.ValidateSQLParsingSchema);
                  break;
                case AnalyzeType.ParametersChanges:
                  ucAIMAdviseParaDetailsMidUI1.SetWorkflowConnection(CurrentSet.ValidateSQLConnProfile, CurrentSet.ValidateSQLParsingSchema);
                  break;
                case AnalyzeType.Custom:
                  ucAIMAdviseScriptDetailsMidUI1.SetWorkflowConnection(CurrentSet.ValidateSQLConnProfile, CurrentSet.ValidateSQLParsingSchema);
                  break;
                default:
                  break;
              }
            }
            Endisable();
            break;

        }
      }
      else if (aAction is UIToUI)
      {
        UIToUI vUIToUI = (UIToUI)aAction;
        switch (vUIToUI)
        {

          case UIToUI.SetupAnalyze:
            {
              // Fills the box with the set's own name when a new analyze is set up.
              this.SourceSpecificDefaultName();
              break;
            }

          case UIToUI.ValidateSQLWaiting:
            {
              break;
            }

          case UIToUI.ModifyAdviseCriteria:  //Analyze Impact AIM Main에서 Options 변경 후 EditBox Close시 Call.
            // The set sent with the request is merged by Action into CurrentSet.
            Action(Actions.ModifyAdviseCriteria, newSet);
            break;
        }
      }
      return rObj;
    }

    /// <summary>
    /// Only the parameters page gets the removal.
    /// </summary>
    public void RemoveUI(String aTuningSetID)
    {
      ucAIMAdviseParaDetailsMidUI1.RemoveUI(aTuningSetID);
    }

    #region Event Handler
    /// <summary>컨트롤 로딩 완료 이벤트</summary>
    private void ucAIMAdviseMidUI_Load(object sender, EventArgs e)
    {
      // The DesignMode guard keeps the runtime refresh and the help-file lookup out of the
      // designer.
      if (!DesignMode)
      {
        Endisable();  //delegate dg, DiffCompareWinForm에서 AIMEvent가 add되지 않아, Endisable할수 없음.
        InitHelp();
      }
    }

    private void rchEdtSQL_LinkClicked(object sender, LinkClickedEventArgs e)
    {
      Navigate(AIMControl.Collect);
    }

    private void hypSQL_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      Navigate(AIMControl.Collect);
      // Marking the event handled stops the editor's default link opening after navigation.
      e.Handled = true;
    }

    private void hypCollectCriteria_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      Navigate(AIMControl.CollectCriteria);
      e.Handled = true;
    }

    private void btnSQL_Click(object sender, EventArgs e)
    {
      // The mode is worked out again at click time, so the action always matches the current
      // state; None falls back to Select.
      switch (DecideSQLButtonMode())
      {
        case SQLButtonMode.View:
          Action(Actions.ViewSQL, null);
          break;
        case SQLButtonMode.Select:
          Action(Actions.SelectSQL, null);
          break;
        default:
          Action(Actions.SelectSQL, null);
          break;
      }
    }

    /// <summary>
    /// Validating runs first and may restore the old name, and in that case this call finds no
    /// difference and sends nothing.
    /// </summary>
    private void textEditWorkloadName_Validated(object sender, EventArgs e)
    {
      SaveSetName();
    }

    /// <summary>Validate WorkX name on Collector area</summary>
    private void textEditWorkloadName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Blank or whitespace-only text is replaced by the current name, selected and refocused;
      // e.Cancel stays false, so focus may still move on.
      if (String.IsNullOrEmpty(this.textEditWorkloadName.Text.Trim()))  //뭘 쓰지 않고 다른곳을 클릭한 경우는 원래의 것으로 유지.
      {
        this.textEditWorkloadName.Text = CurrentSet.Name;
        e.Cancel = false;
        this.textEditWorkloadName.SelectAll();
        this.textEditWorkloadName.Focus();
      }
      else if (CurrentSet != null && !this.textEditWorkloadName.Text.Equals(CurrentSet.Name))
      {
        // The Desc control checks the proposed name, given with this set's ID. Example: if the
        // name is already taken, a warning appears and the box goes back to the current name, so
        // Validated sends no change.
        Boolean vExisted = (Boolean)BaseExecuteUIToUI(UIToUI.ValidateSetName, AIMControl.Desc, new String[2] { CurrentSet.ID, this.textEditWorkloadName.Text });
        if (vExisted)
        {
          ShowMessage.Warning(String.Format(rcAIM.TheName0IsAlreadyInUseByAnotherSession, textEditWorkloadName.Text), MessageBoxButtons.OK);
          this.textEditWorkloadName.Text = CurrentSet.Name;
          e.Cancel = false;
        }
      }
    }

    public void SaveLayout()
    {
      // Only the indexing page keeps a saved layout, so other analyze types save nothing.
      if (CurrentSet != null && CurrentSet.AnalyzeType == AnalyzeType.Indexing)
        ucAIMAdviseIdxDetailsMidUI1.SaveLayout();
      
    }

    public void LoadLayout()
    {
      // BuildUI runs first so the right detail page is in front before any layout is applied.
      BuildUI(CurrentSet);

      if (CurrentSet != null && CurrentSet.AnalyzeType == AnalyzeType.Indexing)
      {
        ucAIMAdviseIdxDetailsMidUI1.LoadLayout();
      }
    }

    public static void ResetLayout()
    {
      // Deletes the saved dock file and resets the index page's layout; being static, it needs no
      // instance.
      SaveLoadLayout.DeleteLayout(Z_Layout_Dock);
      ucAIMAdviseIdxDetailsMidUI.ResetLayout();
    }

    #endregion Event Handler

    private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e)   //microhelp
    {
      // The cast expects the editor to raise QLinkClickedEventArgs; only the edit-criteria link is
      // handled, and only after the user answers Yes.
      if (((QLinkClickedEventArgs)e).LinkID == Z_LinkID_EditCritera)
      {
        if (ShowMessage.Warning(rcAIM.YouAreAboutToResetTheAnalyze, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          this.Cursor = Cursors.WaitCursor;
          try
          {
            // If an analyze is running for this set, an abort is dispatched, and the loop polls
            // until the check clears, with Application.DoEvents handling pending UI messages on
            // each pass. The reset follows only after that.
            if (ConcurrentHit(CurrentSet.ID, Processing.CheckAnalyze))      //Analyze Impact 수행했던 화면으로가서 Abort후   
            {
              ExecuteInController_Dispatcher(AIMCommand.Abort, CurrentSet.IDCopy());

              while (ConcurrentHit(CurrentSet.ID, Processing.CheckAnalyze))  // 그곳 progress막대 Balnk처리하고 발생
              {
                Application.DoEvents();
              }
            }

            ResetAnalyze(CurrentSet.IDCopy());
          }
          finally
          {
            // The wait cursor is restored even if the abort or the reset throws.
            this.Cursor = Cursors.Default;
          }
        }
      }
    }
    /// <summary>필요이상 갱신하지 않도록 appear관리.
    /// 참고 ucAIMAdviseDBDetailsMidUI.ValidateBoth 으로 Analyze 택을 누르면, Box은 visible하며, DBDetail연회색.</summary>
    void YellowPanelReason()
    {
      // Text appears only in the impact stage; each analyze type has its own message, and any
      // other type leaves the content empty before it is wrapped.
      Boolean vAnalyzeImpact = AIMState.IsImpactStage(CurrentSet.State);

      String vContent = "";
      //내용이 바뀔 때만(언어/버튼 선택시) 갱신한다.
      if (vAnalyzeImpact)
      {
        switch (CurrentSet.AnalyzeType)
        {
          case AnalyzeType.Indexing:
            vContent = rcAIM.TheCriteriaCannotBeModifiedSinceTheAnalyzeImpactProcessHasBeenStartedClickToRedefineIndexes;
            break;
          case AnalyzeType.ParametersChanges:
            vContent = rcAIM.TheCriteriaCannotBeModifiedSinceTheAnalyzeImpactProcessHasBeenStartedClickToModifyParameterValues;
            break;
          case AnalyzeType.DatabaseVersion:
            vContent = rcAIM.TheCriteriaCannotBeModifiedSinceTheAnalyzeImpactProcessHasBeenStartedClickToChangeDatabase;
            break;
          case AnalyzeType.Custom:
            vContent = rcAIM.TheCriteriaCannotBeModifiedSinceTheAnalyzeImpactProcessHasBeenStartedClickToUpdateScript;
            break;
        }

        // Every '#' in the message becomes '0' before the RTF header is added.
        vContent = vContent.Replace('#', '0');

        vContent = RTF.WrapInHeader(vContent);
        // The cached content is compared with the new content, so the editor is rewritten only
        // when the text changes, for example after a language or type switch; the "Here" word
        // becomes the link carrying the edit-criteria ID.
        if (FPrevYellowContent != vContent)
        {
          rchEdt.RtfFormatWithLink(vContent, new RichEditLink(rcAIM.Here, Z_LinkID_EditCritera));
          FPrevYellowContent = vContent;
        }
      }
      else
      {
        // Leaving the impact stage clears the editor, and the null cache forces a rewrite the next
        // time the stage is entered.
        rchEdt.Clear();
        FPrevYellowContent = null; 
      }
    }

    private void rchEdt_TextChanged(object sender, EventArgs e)
    {

    }

    private void rchEdt_KeyDown(object sender, KeyEventArgs e)
    {
      // A plain Tab moves focus forward to the next tab-stop control, looking into nested
      // containers and wrapping around at the end, so focus does not stay in the read-only notice.
      if (e.KeyData == Keys.Tab)
        rchEdt.SelectNextControl(rchEdt, true, true, true, true);
    }
  }
}
