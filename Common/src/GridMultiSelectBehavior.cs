/*
 * Applies a selection policy to DevExpress GridViews, driven from their SelectionChanged and
 * FocusedRowChanged handlers. A plain click reduces the selection to the clicked row, while Shift
 * or Ctrl keeps multi-selection and moves focus onto a selected row when the current row drops out
 * of it. A static dictionary holds one state per view, which the two intercept methods set and
 * consume so each ignores the events the other triggers. Other methods resolve row handles or rows
 * for a TActionScope, expand selected group rows into data rows, open the context menu and check
 * for a single selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    #region class GridMultiSelectBehavior
    public sealed class GridMultiSelectBehavior
    {
        #region static method

        /// <summary>
        /// function: Single 선택, 다중 선택 모두 가능함
        /// </summary>
        public static bool IsSingle()
        {
            // Reads Control.ModifierKeys at call time, i.e. the live keyboard state, not any state
            // stored with an event.
            return !(IsShift() || IsCtrl());
        }

        /// <summary>
        /// function:  shift이 누른 상태?
        /// </summary>
        private static bool IsShift()
        {
            return ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
        }

        /// <summary>
        /// function:  Ctrl이 누른 상태?
        /// </summary> 
        private static bool IsCtrl()
        {
            return ((Control.ModifierKeys & Keys.Control) == Keys.Control);
        }

        /// <summary>
        /// function:   gridview 세팅
        /// </summary> 
        private static void EnsureHaveState(GridView gv)
        {
            // Registers an unseen view as Normal, so every entry point can index States afterwards
            // without a missing-key exception.
            if (!States.ContainsKey(gv))
                States[gv] = GridMultiSelectState.Normal;
        }

        /// <summary>
        ///  linked:     GridView_SelectionChanged, GridView_RowCellStyle
        ///  function:   마우스로 다시 선택 시 이벤트 실행, 셀 색상 처리
        ///  action:     <returns> aRefreshCurrentRow: true is Refresh current Row </returns>
        /// </summary> 
        public static void InterceptSelectionChanged(GridView gv, SelectionChangedEventArgs e, IsCurrentRow aIsCurrentRow, out bool aRefreshCurrentRow)
        {
            bool bHaveToSwitchRow = false;
            aRefreshCurrentRow = false;

            EnsureHaveState(gv);
            // Only changes on a focused grid control are examined. Otherwise nothing switches and
            // aRefreshCurrentRow stays false.
            if (gv.GridControl.Focused)
            {
                // A Shift range selection reports Refresh; switch focus only if no selected row is
                // the current one.
                if (IsShift() && e.Action == CollectionChangeAction.Refresh)
                {
                    bHaveToSwitchRow = HaveToSwitchRow(gv, aIsCurrentRow);
                }
                else if (IsCtrl())                                          //Ctrl 선택
                {
                    switch (e.Action)
                    {
                        case CollectionChangeAction.Add:
                            // Ctrl adding a row: switch only when rows are selected and none of
                            // them is the current row.
                            bHaveToSwitchRow = gv.SelectedRowsCount > 0 && HaveToSwitchRow(gv, aIsCurrentRow);
                            break;
                        case CollectionChangeAction.Remove:                 //강제로 취소 시킨 경우
                            // Ctrl removing a row: switch when the deselected row is the current
                            // row, so focus does not stay on a row that is no longer selected.
                            bHaveToSwitchRow = aIsCurrentRow(e.ControllerRow) ? true : false;
                            break;
                        default: break;
                    }
                }
                else if (e.Action == CollectionChangeAction.Refresh)        //현재 row는 선택 되어 있는가?
                {
                    // A plain click that replaced the selection is checked the same way as Shift.
                    bHaveToSwitchRow = HaveToSwitchRow(gv, aIsCurrentRow);
                }
            }
            // SingleFocus means InterceptFocusedRowChanged is collapsing the selection itself, so
            // the SelectionChanged it raises must not move focus again.
            if (bHaveToSwitchRow && States[gv] != GridMultiSelectState.SingleFocus)
            {
                int[] rows = gv.GetSelectedRows();
                if (rows.Length > 0)
                {
                    // For example, selected handles [-2, 5, 9] give 5.
                    int handle = ChooseNewHandle(rows);
                    // Marks this refocus so the FocusedRowChanged it raises is let through, and
                    // that handler resets the state to Normal.
                    States[gv] = GridMultiSelectState.UnselectRefocus;
                    // If focus is already on the chosen row, no FocusedRowChanged follows, so the
                    // caller is told through aRefreshCurrentRow to refresh that row instead.
                    if (gv.FocusedRowHandle != handle)
                        gv.FocusedRowHandle = handle;
                    else
                        aRefreshCurrentRow = true;
                }
            }
        }

        /// <summary>
        ///  linked:     GridView_FocusedRowChanged, GridView_MouseDown
        ///              GridView_SelectionChanged 이벤트 발생시 호출
        ///  function:   마우스로 처리시 다중선택 해제
        /// </summary> 
        public static void InterceptFocusedRowChanged(GridView gv, FocusedRowChangedEventArgs e, out bool bSkipTheRest)
        {
            EnsureHaveState(gv);
            // Consumes the marker set by InterceptSelectionChanged just before it moved focus.
            if (States[gv] == GridMultiSelectState.UnselectRefocus)              // SelectRow 선택시
            {
                States[gv] = GridMultiSelectState.Normal;
                bSkipTheRest = false;
            }
            else if (gv.GridControl.Focused && (IsShift() || IsCtrl()))
            {
                // With Shift or Ctrl the selection is left to SelectionChanged; the caller skips
                // its own handling while any row is selected.
                bSkipTheRest = gv.SelectedRowsCount > 0;                     // ctrl + 선택시 한번에 처리
            }
            else
            {
                // Plain clicks, and focus changes while the grid control is not focused, collapse
                // the selection to the newly focused row.
                gv.BeginSelection();
                gv.ClearSelection();                                        // 마우스 선택에는 해제 처리
                gv.SelectRow(e.FocusedRowHandle);
                // Set between BeginSelection and EndSelection so that the single SelectionChanged
                // raised at EndSelection does not trigger a focus switch in
                // InterceptSelectionChanged.
                States[gv] = GridMultiSelectState.SingleFocus;
                gv.EndSelection();                                          // 1row선택이 되어 SelectionChanged event 발생함.
                States[gv] = GridMultiSelectState.Normal;
                bSkipTheRest = false;
            }
        }

        /// <summary>
        ///  linked:     UnselectRow, SelectRow
        ///  action:     int array에서 -1이 아닌 값 전달
        /// </summary> 
        private static int ChooseNewHandle(int[] rows)
        {
            // Returns the first non-negative handle, which in DevExpress numbering is a data row
            // rather than a group row; if all handles are negative, returns rows[0]. Callers pass
            // a non-empty array.
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] >= 0)
                {
                    return rows[i];
                }
            }
            return rows[0];
        }

        /// <summary>
        ///  linked:     InterceptSelectionChanged
        ///  function:   선택된 row가 변경되었는지 확인
        /// </summary> 
        private static bool HaveToSwitchRow(GridView gv, IsCurrentRow aIsShownRow)
        {
            // Returns true when none of the selected handles is the current row, including when
            // nothing is selected.
            int[] rows = gv.GetSelectedRows();
            for (int i = 0; i < rows.Length; i++)
            {
                if (aIsShownRow(rows[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        ///  linked:     gridview mouse down event 호출
        ///  function:   row에서 마우스 오른쪽 버튼 클릭 시 그리드 메뉴 표시
        /// </summary> 
        public static void InterceptMouseDown(object sender, MouseEventArgs e, GridView gv, PopupMenu popup)
        {
            // The click point is hit-tested on the sender, while the menu's hit info is recomputed
            // from gv at the current screen mouse position converted to client coordinates.
            GridHitInfo hi = (sender as GridView).CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Right && hi.InRow)
            {
                DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
                if (args != null)
                {
                    // Marking the DevExpress mouse args as handled stops the view's default
                    // processing of this right-click.
                    args.Handled = true;
                    TCommonPopupActions.GridView.ShowGridMenu(sender, new GridMenuEventArgs(new GridViewMenu(gv), gv.CalcHitInfo(gv.GridControl.PointToClient(Control.MousePosition))), popup, Control.MousePosition, false, false);
                }
            }
        }

        /// <summary>
        ///  function:   선택이 된 데이터 존재 확인
        /// </summary> 
        public static bool HasSelectedDataRowHandles(GridView gv)
        {
            // Counts every selected handle, group rows included, so a selected group alone already
            // returns true.
            int[] selectedRowHandles = gv.GetSelectedRows();

            return selectedRowHandles.Length > 0;
        }

        /// <summary>
        ///  linked:     WarningSingleOnly
        ///  function:   선택이 된 데이터 갯수 확인
        /// </summary> 
        private static int CountSelectedDataRowHandles(GridView gv)
        {
            // Keyed by handle, so each data row is counted once. For example, a selected group
            // with three children plus one of those children selected directly counts 3, not 4.
            Dictionary<int, int> dicHandles = new Dictionary<int, int>();

            int[] selectedRowHandles = gv.GetSelectedRows();
            foreach (int iRowHandle in selectedRowHandles)
            {
                if (gv.IsDataRow(iRowHandle))
                {
                    dicHandles[iRowHandle] = iRowHandle;                    //Key값이 중복될 경우 Add 시 Exception발생되므로 []로 처리
                }
                else if (gv.IsGroupRow(iRowHandle))
                {
                    // Group rows are expanded to all their descendant data rows, through nested
                    // groups.
                    foreach (int iChildDataRowHandle in GetOffspringRowHandles(gv, iRowHandle))
                    {
                        dicHandles[iChildDataRowHandle] = iChildDataRowHandle;
                    }
                }
            }

            return dicHandles.Keys.Count;
        }

        /// <summary>
        ///  function:   TActionScope조건으로 row Handle가져오기
        /// </summary> 
        public static IEnumerable<int> GetRowHandles<T>(GridView gv, TActionScope scope, GetCurrentRow<T> aCurrentRow) where T : class
        {
            // 저장 row가 DataTable 인지 확인
            bool IsDataTableStyle = gv.GridControl.DataSource is System.Data.DataTable || gv.GridControl.DataSource is System.Data.DataSet;

            // As an iterator, none of this runs until the result is enumerated, so it reads the
            // grid as it is at that moment.
            switch (scope)
            {
                case TActionScope.All:
                    // Data row handles run from 0 to DataRowCount-1 in the view's current order.
                    for (int i = 0; i < gv.DataRowCount; i++)
                        yield return i;
                    break;
                case TActionScope.Selected:
                    // Uses the same de-duplication and group expansion as
                    // CountSelectedDataRowHandles.
                    Dictionary<int, int> dicHandles = new Dictionary<int, int>();
                    foreach (int iRowHandle in gv.GetSelectedRows())
                    {
                        if (gv.IsDataRow(iRowHandle))
                        {
                            dicHandles[iRowHandle] = iRowHandle;
                        }
                        else if (gv.IsGroupRow(iRowHandle))
                        {
                            foreach (int iChildDataRowHandle in GetOffspringRowHandles(gv, iRowHandle))
                            {
                                dicHandles[iChildDataRowHandle] = iChildDataRowHandle;
                            }
                        }
                    }

                    foreach (int iDataHandle in dicHandles.Keys)
                    {
                        yield return iDataHandle;
                    }
                    break;
                case TActionScope.Current:
                     
                    // Without a delegate, the focused row stands in for the current row. With a
                    // delegate that returns null, nothing is yielded.
                    if (aCurrentRow == null)
                    {
                        yield return gv.FocusedRowHandle;
                        break;
                    }

                    T Row = aCurrentRow();

                    ///GetCurrentRow함수가 정의 되어 있지 않으면 Focused, 
                    ///정의 되어 있는데 Row 정보가 없을 때는 아무것도 없기때문에 yield return 값 필요 없음. 
                    if (Row != null)
                    {
                        int index = -1;
                        // DataTable 인 경우
                        if (IsDataTableStyle)
                        {
                            // The row object is located in the bound source: in the DataTable's
                            // rows directly, or in the DataSet table named by DataMember.
                            System.Data.DataRow dr = Row as System.Data.DataRow;
                            System.Data.DataSet ds = gv.GridControl.DataSource as System.Data.DataSet;
                            System.Data.DataTable dt = gv.GridControl.DataSource as System.Data.DataTable;

                            // DataSet 인 경우 DataTable 추출
                            if (!(ds is null))
                                dt = ds.Tables[gv.GridControl.DataMember];

                            if (!(dt is null))
                                index = dt.Rows.IndexOf(dr);
                        }
                        else
                        {
                            // Any other source is searched as an IList.
                            IList list = gv.GridControl.DataSource as IList;
                            index = list.IndexOf(Row);
                        }
 
                        // GetRowHandle turns the source index into the view's row handle, which
                        // can differ from the index when the view is sorted or grouped.
                        yield return gv.GetRowHandle(index);
                    }
                    break;
                case TActionScope.Focused:
                    yield return gv.FocusedRowHandle;
                    break;
                // Custom and unknown scopes yield no handles.
                case TActionScope.Custom:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        ///  function:   TActionScope조건으로 row 가져오기
        /// </summary> 
        public static IEnumerable<T> GetRows<T>(GridView gv, TActionScope scope, GetCurrentRow<T> aCurrentRow)
            where T : class
        {
            // Decides whether handles map to DataRow objects via GetDataRow or to list items via
            // GetRow.
            bool IsDataTableStyle = gv.GridControl.DataSource is System.Data.DataTable || gv.GridControl.DataSource is System.Data.DataSet;

            foreach (int handle in GetRowHandles<T>(gv, scope, aCurrentRow))
            {
                T dr = GetRow(gv, IsDataTableStyle, handle) as T;
                // Rows that are null or not a T, such as group rows, are skipped.
                if (dr != null)
                    yield return dr;
            }
        }

        /// <summary>
        ///  function:   title row 하위 값 갯수, row handle 값을 가져옴
        /// </summary> 
        public static IEnumerable<int> GetOffspringRowHandles(GridView gv, int startGroupHandle)
        {
            // Depth-first walk in child order: data children are yielded and group children are
            // recursed into, so only data rows come out.
            int count = gv.GetChildRowCount(startGroupHandle);
            for (int i = 0; i < count; i++)
            {
                int hGroup = gv.GetChildRowHandle(startGroupHandle, i);
                if (gv.IsDataRow(hGroup))
                {
                    yield return hGroup;
                }
                else if (gv.IsGroupRow(hGroup))
                {
                    foreach (int hSubGroup in GetOffspringRowHandles(gv, hGroup))
                        yield return hSubGroup;
                }
            }
        }

        /// <summary>
        ///  linked:     GetRows
        ///  function:   row 정보 가져옴
        /// </summary> 
        private static object GetRow(GridView gv, bool aIsDataTableStyle, int handle)
        {
            if (!aIsDataTableStyle)
                return gv.GetRow(handle);
            else
                return gv.GetDataRow(handle);
        }

        /// <summary>
        ///  linked:     ReportUserControl
        ///  function:   RTF 일때 다중선택 된 항목 처리
        /// </summary> 
        public static bool WarningSingleOnly(GridView gv, WarningType suffix)
        {
            // Returns true when the caller must stop because a message was shown, and false when
            // it may proceed. A grid with exactly one data row and no selection gets that row
            // selected automatically and proceeds.
            bool bZeroSelected = !HasSelectedDataRowHandles(gv);
            if ((gv.DataRowCount == 1) && bZeroSelected)
            {
                gv.SelectRow(0);
                return false;
            }
            else if (bZeroSelected)
            {
                switch (suffix)
                {
                    case WarningType.ScenarioRegisterTranslation:
                        ShowMessage.Information(rcCommon.Selectascenariotoregistertranslation, MessageBoxButtons.OK);
                        break;
                    case WarningType.ScenarioExe:
                        // For ScenarioExe, the hint resource is appended to the selection message.
                        ShowMessage.Information(rcCommon.Selectascenariotoexecute + rcCommon.UseTestRunMultipleInstead, MessageBoxButtons.OK);
                        break;
                    case WarningType.ScenarioProceed:
                        ShowMessage.Information(rcCommon.Selectascenariotoproceed, MessageBoxButtons.OK);
                        break;
                    case WarningType.SQLToProceed:
                        ShowMessage.Information(rcCommon.SelectaSQLtoproceed, MessageBoxButtons.OK);
                        break;
                    case WarningType.JobToProceed:
                        ShowMessage.Information(rcCommon.Selectajobtoproceed, MessageBoxButtons.OK);
                        break;
                    case WarningType.GroupToProceed:
                        ShowMessage.Information(rcCommon.Selectagrouptoproceed, MessageBoxButtons.OK);
                        break;
                    default: break;
                }
                return true;
            }
            else if (CountSelectedDataRowHandles(gv) > 1)
            {
                // The count is of distinct data rows, so a selected group holding a single data
                // row still passes as one selection.
                switch (suffix)
                {
                    case WarningType.ScenarioExe:
                        ShowMessage.Information(rcCommon.Selectonlyonescenariotoexecute + rcCommon.UseTestRunMultipleInstead, MessageBoxButtons.OK);
                        break;

                    case WarningType.ScenarioRegisterTranslation:
                        ShowMessage.Information(rcCommon.Selectascenariotoregistertranslation, MessageBoxButtons.OK);
                        break;
                    case WarningType.ScenarioProceed:
                        ShowMessage.Information(rcCommon.Selectonlyonescenariotoproceed, MessageBoxButtons.OK);
                        break;
                    case WarningType.SQLToProceed:
                        ShowMessage.Information(rcCommon.SelectonlyoneSQLtoproceed, MessageBoxButtons.OK);
                        break;
                    case GridMultiSelectBehavior.WarningType.JobToProceed:
                        ShowMessage.Information(rcCommon.Selectonlyonejobtoproceed, MessageBoxButtons.OK);
                        break;
                    case WarningType.GroupToProceed:
                        ShowMessage.Information(rcCommon.Selectonlyonegrouptoproceed, MessageBoxButtons.OK);
                        break;
                    default: break;
                }
                return true;
            }
            return false;
        }
        #endregion


        #region static variable
        /// <summary>
        /// UnselectRefocus means InterceptSelectionChanged is moving focus and the next
        /// FocusedRowChanged must pass through. SingleFocus means InterceptFocusedRowChanged is
        /// collapsing the selection. Normal covers every other time.
        /// </summary>
        private enum GridMultiSelectState { Normal, UnselectRefocus, SingleFocus };
        /// <summary>
        /// Shared by all views and keyed by GridView instance; it is a plain Dictionary with no
        /// locking, used from WinForms event handlers.
        /// </summary>
        private static Dictionary<GridView, GridMultiSelectState> States = new Dictionary<GridView, GridMultiSelectState>();
        #endregion

        #region delegate
        /// <summary>
        /// Receives a row handle and answers whether it is the caller's current row.
        /// </summary>
        public delegate bool IsCurrentRow(int aInt);
        /// <summary>
        /// Returns the caller's current row object, or null when there is none.
        /// </summary>
        public delegate T GetCurrentRow<T>();
        #endregion

        #region enum
        /// <summary>
        /// Chooses which message WarningSingleOnly shows.
        /// </summary>
        public enum WarningType
        {
            ScenarioExe,
            ScenarioProceed,
            SQLToProceed,
            JobToProceed,
            GroupToProceed,
            ScenarioRegisterTranslation
        };
        #endregion
    }
    #endregion 
}
