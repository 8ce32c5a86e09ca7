// ZenmeMex.Common.Applications.Services.BaseModuleService (the program's own, written from its callers in 012): the
// base of a module's main service. 007's ConcurrentProcessor keeps the module's running jobs (a key - a search id or a
// connection profile - with the action running on it) in its table and checks an action against the rules that the
// module adds in AddConcurrentRules.
using System;
using System.Collections.Generic;
using System.Waf.Foundation;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Business.Concurrent;
using ZenmeMex.Common.Business.StatusBar;

namespace ZenmeMex.Common.Applications.Services
{
    public abstract class BaseModuleService : Model, IModuleService
    {
        public IStatusBarNotificationService StatusBarNotificationService { get; protected set; }

        protected readonly ConcurrentProcessor FConcurrentProcessor = new ConcurrentProcessor(aStatus => true);

        protected BaseModuleService()
        {
            AddConcurrentRules();
        }

        /// <summary>Adds the module's rules: which running actions an action conflicts with.</summary>
        protected abstract void AddConcurrentRules();

        /// <summary>Runs one request on the processor's table of running jobs: the action on the key checked, added or removed.</summary>
        protected ConcurrentSearchingRtn Concurrent(string isCheckProfileKeys, object aActionWantToPerform, ConcurrentAction aRequest = ConcurrentAction.IsRuleNotHit)
        {
            var lObj = new TConcurrentObj(new List<string> { isCheckProfileKeys }, new List<object> { aActionWantToPerform }, null);
            var lSearch = new List<TConcurrentSearchingObj> { new TConcurrentSearchingObj(lObj, aRequest) };
            ConcurrentSearchingRtn lRtn = FConcurrentProcessor.ConcurrentManipulation(ref lSearch);
            return lSearch[0].HitConcurrentRuleRtn == ConcurrentSearchingRtn.NoHit ? lRtn : lSearch[0].HitConcurrentRuleRtn;
        }

        public void ConcurrentAdd(string aKey, object aAction)
        {
            Concurrent(aKey, aAction, ConcurrentAction.AddUpdateObjIfRuleNotHit);
        }

        public void ConcurrentRemove(string aKey, object aAction)
        {
            Concurrent(aKey, aAction, ConcurrentAction.RemoveAction);
        }

        /// <summary>False while a job that conflicts with the action runs on the key; an empty key is always allowed.</summary>
        public virtual bool IsActionAllowed(object aActionWantToPerform, string aKeys)
        {
            if (string.IsNullOrEmpty(aKeys)) return true;
            ConcurrentSearchingRtn lRtn = Concurrent(aKeys, aActionWantToPerform);
            return lRtn == ConcurrentSearchingRtn.AllConcurrentNoHit || lRtn == ConcurrentSearchingRtn.NoHit;
        }
    }
}
