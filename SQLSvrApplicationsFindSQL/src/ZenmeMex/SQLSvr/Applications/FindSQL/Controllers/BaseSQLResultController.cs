/*
 * Tracks the current SetDataModel and the one it replaced. Assigning CurrentSet a different
 * instance moves the old one into PreviousSet and then calls OnCurrentSetChanged, so an override
 * can read both. Assigning the same instance does nothing.
 */
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    public class BaseSQLResultController : Controller
    {
        private SetDataModel FPreviousSet;
        private SetDataModel FCurrentSet;

        protected SetDataModel PreviousSet
        {
            get { return FPreviousSet; }
        }


        public SetDataModel CurrentSet
        {
            get { return FCurrentSet; }
            protected set
            {
                if (FCurrentSet != value)
                {
                    // The old set is saved before the swap so that the hook can still see it.
                    FPreviousSet = FCurrentSet;
                    FCurrentSet = value;
                    OnCurrentSetChanged();
                }
            }
        }


        protected virtual void OnCurrentSetChanged()
        {

        }
    }
}
