/*
 * Works out which view and formatted plan style a toggle should move to, so that it lands on
 * something other than what is shown. It also links other plan controls to this one's
 * setting-change handler and brackets batched updates, which end with a visibility refresh.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        private PanlViewType GetLastView()
        {
            PanlViewType treeView = PanlViewType.TreeView;
            PanlViewType secondaryView = GetDefaultSecondaryView();
            // On first use there is no remembered view, so the secondary view is the default.
            if (FLastViewType == null)
                FLastViewType = secondaryView;
            // If the remembered view equals the current one, swap between tree and secondary:
            // current TreeView gives the secondary view. Any other current type leaves it
            // unchanged.
            if (FLastViewType == FCurrentViewType)
            {
                if (FCurrentViewType == treeView)
                    FLastViewType = secondaryView;
                else if (FCurrentViewType == secondaryView)
                    FLastViewType = treeView;
            }
            return FLastViewType.Value;
        }

        private DBMSXPlanFormattedViewStyle GetLastDBMSXPlanViewStyle()
        {
            DBMSXPlanFormattedViewStyle typical = DBMSXPlanFormattedViewStyle.vsTypical;
            DBMSXPlanFormattedViewStyle advanced = DBMSXPlanFormattedViewStyle.vsAdvanced;
            DBMSXPlanFormattedViewStyle ret = LastDBMSXPlanViewStyle;
            if (ret == CurrDBMSXPlanViewStyle)
            {
                if (CurrDBMSXPlanViewStyle == typical)
                    ret =advanced;
                else if (CurrDBMSXPlanViewStyle == advanced)
                    ret = typical;
                LastDBMSXPlanViewStyle = ret;
            }
            return ret;
        }

        public void SynchronizeLook(ucExplainPlan otherplan)
        {
            // Add returns false for a plan that is already linked, so its handler is attached only
            // once.
            if (FSynchPlans.Add(otherplan))
            {
                otherplan.PlanSettingChange -= ComparePlan_PlanSettingChange;
                otherplan.PlanSettingChange += ComparePlan_PlanSettingChange;
            }
        }

        #region updating

        public void BeginUpdate()
        {
            // Counts nesting depth, so every BeginUpdate needs a matching EndUpdate.
            updating++;
            htmlDBMSXPlanInfo1.BeginUpdate();
        }

        public void EndUpdate()
        {
            updating--;
            htmlDBMSXPlanInfo1.EndUpdate();
            // Runs on every EndUpdate, even while outer updates are still open.
            UpdateUIVisibility(CurrentPlanType);
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
