/*
 * Keeps the generation-detail selection (the current Gen plus the index and SQL picked under it)
 * in static fields that every detail page shares. It sends breadcrumb requests to the GenDetail
 * control through BaseExecuteUIToUI. A page stores its focused grid row on the current breadcrumb
 * tag. PrepareRestoreFocusFromBreadcrumb later keeps a tag that needs that focus back, and
 * RestoreFocusFromBreadcrumb applies it once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class UIAGenDetailMidLvl : UIAPageMidLvl
    {
        /// <summary>
        /// Static, so every instance of a derived page sees one selection; go through CurrentGen so
        /// the dependent selections are reset.
        /// </summary>
        private static Gen FCurrentGen;
        protected static RecommendedIndex CurrentIndex;
        protected static WorkloadSQL CurrentSQL;
        protected BreadcrumbTag RestoreFocusBreadcrumbTag;
        private int FIsLoadingMainList;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected static Gen CurrentGen
        {
            get { return FCurrentGen; }
            set
            {
                // Assigning a different Gen drops the index and SQL picked under the old one;
                // reassigning the same Gen keeps them.
                if (FCurrentGen != value)
                {
                    CurrentIndex = null;
                    CurrentSQL = null;
                }

                FCurrentGen = value;
            }
        }

        protected BreadcrumbTag GetCurrentBreadcrumbTag()
        {
            return BaseExecuteUIToUI(UIToUI.GetCurrentBreadcrumbTag, UIAControl.GenDetail, null) as BreadcrumbTag;
        }

        protected void UpdateFocusToCurrentBreadcrumb(GridView gv)
        {
            // Records the grid and its focused row on the breadcrumb that is current now, so
            // coming back to it can refocus that row; nothing is recorded when either is null.
            BreadcrumbTag btag = GetCurrentBreadcrumbTag();
            if (btag != null && gv != null)
            {
                btag.FocusGridView = gv;
                if (btag.FocusGridView != null)
                {
                    btag.FocusRowHandle = btag.FocusGridView.FocusedRowHandle;
                }
            }
        }

        protected void BreadcrumbNavigate(String caption, BreadcrumbTag btag, BreadCrumbItemCollection siblings, bool aAllowShowDorpDown)
        {
            // With no Gen selected, or its details purged, navigation is skipped silently so no
            // breadcrumb leads to detail data that is gone.
            if (CurrentGen != null && !CurrentGen.DetailsPurged)
			{
                BaseExecuteUIToUI(UIToUI.BreadcrumbNavigate, UIAControl.GenDetail, 
                    new BreadCrumbItem(caption, btag, siblings, aAllowShowDorpDown));
			}
        }

        protected BreadCrumbItemCollection ToSiblings(IEnumerable<RecommendedIndex> indexes)
        {
            // Each index becomes one sibling item named after it and tagged for the index detail
            // control; a null sequence gives an empty collection.
            BreadCrumbItemCollection bread = new BreadCrumbItemCollection();
            if (indexes != null)
            {
                foreach (RecommendedIndex i in indexes)
                {
                    bread.Add(new BreadCrumbItem(i.Name, new BreadcrumbTag(UIAControl.GenDetailIndex, i, BreadCrumbItemSourceType.Index), null));
                }
            }
            return bread;
        }

        protected BreadCrumbItemCollection ToSiblings(IEnumerable<WorkloadSQL> sqls)
        {
            // Like the index overload, but items are named by CollectedSQLName and tagged for the
            // SQL detail control.
            BreadCrumbItemCollection bread = new BreadCrumbItemCollection();
            if (sqls != null)
            {
                foreach (WorkloadSQL a in sqls)
                {
                    bread.Add(new BreadCrumbItem(a.CollectedSQLName, new BreadcrumbTag(UIAControl.GenDetailSQL, a, BreadCrumbItemSourceType.SQL), null));
                }
            }
            return bread;
        }

        protected void DecideCursor(bool showHand)
        {
            if (showHand)
            {
                Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        public void PrepareRestoreFocusFromBreadcrumb(BreadcrumbTag tag)
        {
            // Only tags reporting pending focus are kept; any other tag leaves an earlier pending
            // tag in place.
            if (tag != null && tag.HasToRestoreFocus())
            {
                RestoreFocusBreadcrumbTag = tag;
            }
        }

        protected void RestoreFocusFromBreadcrumb(GridView gv)
        {
            // Applies only to the grid view stored on the tag and then clears it, so focus is
            // restored once; a call for another grid leaves the tag pending.
            if (RestoreFocusBreadcrumbTag != null && RestoreFocusBreadcrumbTag.FocusGridView == gv)
            {
                gv.FocusedRowHandle = RestoreFocusBreadcrumbTag.FocusRowHandle;
                RestoreFocusBreadcrumbTag = null;
            }
        }

        protected bool IsCurrentGen(Gen aGen)
        {
            bool status = false;
            // Matches by ID, so a reloaded copy of the same Gen counts as current; false when
            // either side is null.
            if (CurrentGen != null && aGen != null && CurrentGen.ID == aGen.ID)
                status = true;
            return status;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoadingMainList
        {
            get
            {
                bool status = false;
                if (FIsLoadingMainList != 0)
                    status = true;
                return status;
            }
        }

        public void BeginLoadingMainList()
        {
            // Calls nest: after Begin, Begin the counter is 2, one End leaves 1, and loading stays
            // true until the second End.
            FIsLoadingMainList++;
        }

        public void EndLoadingMainList()
        {
            FIsLoadingMainList--;
            if (FIsLoadingMainList == 0)
                return;
            // Throws when End has been called more times than Begin.
            if (FIsLoadingMainList < 0)
                throw new Exception("Call this function before calling BeginLoadingMainList.");
        }

        public virtual BreadCrumbItemCollection GetMainListForBreadCrumb()
        {
            // Pages that feed the breadcrumb with their main list must override this; the base
            // always throws.
            throw new Exception("UIAGenDetailMidLvl.GetMainListForBreadCrumb function need implement by child class.");
        }
    }
}
