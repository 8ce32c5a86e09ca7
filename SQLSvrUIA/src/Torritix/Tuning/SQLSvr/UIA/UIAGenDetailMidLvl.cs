using System;
using System.Collections.Generic;
using System.ComponentModel;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// This is the mid level generic detail UIA base on UIA base.
    /// This is for other detail to extend GenDetail easily and keep
    /// the same parameters among different detail UI.
    /// </summary>
    public class UIAGenDetailMidLvl : UIAPageMidLvl
    {
        /// <summary>
        /// Static, like CurrentIndex and CurrentSQL, so every detail view in the process shares one
        /// current run.
        /// </summary>
        private static Gen FCurrentGen;

        /// <summary>
        /// When we navigate one index or SQL in GenDetail UI, it will also navigate 
        /// the index or SQL in other detail UI
        /// </summary>
        protected static RecommendedIndex CurrentIndex;
        protected static WorkloadSQL CurrentSQL;
        
        /// <summary>
        /// restore focus stuff
        /// </summary>
        protected BreadcrumbTag RestoreFocusBreadcrumbTag;

        /// <summary>
        /// The Gen shows in another UI which decides to by default show the breadcrumb.
        /// This value will change when a Gen sub level detail UI received a gen in shared data
        /// if  it is not the same Gen as current value, the value of current gen will change.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected static Gen CurrentGen
        {
            get
            {
                return FCurrentGen;
            }

            set
            {
                // Compares references, not IDs. Assigning the same run again keeps the selected
                // index and statement, but a different Gen object for the same run clears them.
                if (FCurrentGen != value)
                {
                    // GenDetail will reset current index and SQL after a new run.
                    CurrentIndex = null;
                    CurrentSQL = null;
                }
                // The assignment comes after the reset so that the index and statement never
                // belong to an older run while the new one is current.
                FCurrentGen = value;      
            }
        }

        /// <summary>
        /// Get current breadcrumb for current UIA.
        /// </summary>
        protected BreadcrumbTag GetCurrentBreadcrumbTag()
        {
            return (base.BaseExecuteUIToUI(UIToUI.GetCurrentBreadcrumbTag, 
                UIAControl.GenDetail, null) as BreadcrumbTag);
            
        }

        /// <summary>
        /// Update focus to current breadcrumb.
        /// </summary>
        /// <param name="gv">The grid view contain focused row.</param>
        protected void UpdateFocusToCurrentBreadcrumb(GridView gv)
        {
            BreadcrumbTag btag = GetCurrentBreadcrumbTag();
            if (btag != null && gv != null)
            {
                btag.FocusGridView = gv;
                // Re-checked after the assignment, so the row handle is only read from the grid
                // view the tag actually holds.
                if (btag.FocusGridView != null)
                {
                    // Update focused row handle at this time.
                    btag.FocusRowHandle = btag.FocusGridView.FocusedRowHandle;
                }
            }
        }

        /// <summary>
        /// This function will be called when window needs to navigate to a new breadcrumb tag.
        /// </summary>
        protected void BreadcrumbNavigate(string caption, BreadcrumbTag btag,
            BreadCrumbItemCollection siblings, bool aAllowShowDorpDown)
        {
            // Only allow breadcrumb navigation when current gen is current.
            if (CurrentGen != null && !CurrentGen.DetailsPurged)
            {
                // Silently ignored when there is no current run or its details were purged, so
                // stale tags can't open views with no data.
                base.BaseExecuteUIToUI(UIToUI.BreadcrumbNavigate, UIAControl.GenDetail,
                    new BreadCrumbItem(caption, btag, siblings, aAllowShowDorpDown));
            }
        }

        /// <summary>
        /// Convert list recommended index to breadcrumb.
        /// </summary>
        protected BreadCrumbItemCollection ToSiblings(IEnumerable<RecommendedIndex> indexes)
        {
            BreadCrumbItemCollection bictns = new BreadCrumbItemCollection();
            // Null input gives an empty collection rather than null, so callers can always
            // enumerate the result.
            if (indexes != null)
            {
                foreach (RecommendedIndex ri in indexes)
                {
                    // Each sibling gets a null sibling list of its own, so the breadcrumb
                    // drop-down only goes one level deep. Names are not checked for uniqueness, so
                    // duplicates show as separate entries.
                    bictns.Add(new BreadCrumbItem(ri.Name,
                        new BreadcrumbTag(UIAControl.GenDetailIndex, ri, BreadCrumbItemSourceType.Index),
                        null));
                }
            }

            return bictns;
        }

        /// <summary>
        /// Convert list SQL to breadcrumb.
        /// </summary>
        protected BreadCrumbItemCollection ToSiblings(IEnumerable<WorkloadSQL> sqls)
        {
            BreadCrumbItemCollection bictns = new BreadCrumbItemCollection();
            // Null input gives an empty collection, as in the index overload.
            if (sqls != null)
            {
                foreach (WorkloadSQL sql in sqls)
                {
                    bictns.Add(new BreadCrumbItem(sql.CollectedSQLName,
                        new BreadcrumbTag(UIAControl.GenDetailSQL, sql, BreadCrumbItemSourceType.SQL),
                        null));
                }
            }

            return bictns;
        }

        /// <summary>
        /// Help to decide wait hand cursor
        /// </summary>
        protected void DecideCursor(bool showHand)
        {
            if (showHand)
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Call this function to try to prepare restore focus.
        /// </summary>
        /// <param name="tag">BreadcrumbTag</param>
        public void PrepareRestoreFocusFromBreadcrumb(BreadcrumbTag tag)
        {
            if (tag != null && tag.HasToRestoreFocus())
            {
                // A tag that doesn't need restoring leaves any pending tag in place rather than
                // clearing it.
                RestoreFocusBreadcrumbTag = tag;
            }
        }

        /// <summary>
        /// Restore focus according to breadcrumb
        /// </summary>
        /// <param name="gv">Grid view that to restore focus</param>
        protected void RestoreFocusFromBreadcrumb(GridView gv)
        {
            // Only the grid view recorded in the tag is restored. The pending tag is cleared after
            // one use, so later reloads of the same grid keep the user's own focus.
            if (RestoreFocusBreadcrumbTag != null && RestoreFocusBreadcrumbTag.FocusGridView == gv)
            {
                gv.FocusedRowHandle = RestoreFocusBreadcrumbTag.FocusRowHandle;
                RestoreFocusBreadcrumbTag = null;
            }
        }

        /// <summary>
        /// This function is to help to check whether input gen is current gen.
        /// </summary>
        /// <param name="aGen">gen you want to check is current gen.</param>
        protected bool IsCurrentGen(Gen aGen)
        {
            bool ret = false;
            // Matches by ID, so a different Gen instance for the same run still counts as current.
            // This differs from the reference comparison in the CurrentGen setter.
            if (CurrentGen != null && aGen != null && CurrentGen.ID == aGen.ID)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// This flat tell you whether the GenDetail window or control is loading main list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoadingMainList
        {
            get
            {
                bool ret = false;
                // A counter rather than a flag, so nested Begin/End pairs keep this true until the
                // outermost End. For example, after Begin, Begin, End it is still 1, so this stays
                // true.
                if (FIsLoadingMainList != 0)
                {
                    ret = true;
                }

                return ret;
            }
        }

        private int FIsLoadingMainList = 0;

        /// <summary>
        /// When you call this function, IsLoadingMainList will return true until
        /// EndLoadingMainList called.
        /// </summary>
        public void BeginLoadingMainList()
        {
            FIsLoadingMainList++;
        }

        /// <summary>
        /// Check BeginLoadingMainList().
        /// </summary>
        public void EndLoadingMainList()
        {
            FIsLoadingMainList--;
            // Returning at zero is the normal case. The throw below only runs once the count has
            // already gone negative, so the counter stays below zero after an unmatched End.
            if (FIsLoadingMainList == 0)
            {
                return;
            }

            if (FIsLoadingMainList < 0)
            {
                throw new Exception("Call this function before calling BeginLoadingMainList.");
            }
        }

        /// <summary>
        /// This function is needed to update current list for GenDetail UI.
        /// If no GenDetail is opened, this function will open GenDetail to update list.
        /// </summary>
        public virtual BreadCrumbItemCollection GetMainListForBreadCrumb()
        {
            // Every derived detail view must override this. Calling the base version always
            // throws.
            throw new Exception("UIAGenDetailMidLvl.GetMainListForBreadCrumb function need implement" +
                " by child class.");
        }
    }
}
