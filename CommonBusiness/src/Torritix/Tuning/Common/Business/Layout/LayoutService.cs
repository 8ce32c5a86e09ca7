/*
 * Keeps one process-wide list of ILayout objects and sends save, load and restore requests to them
 * in the order they were registered. Each parameterless method passes ProductModule.None, which
 * the filtering overloads treat as "all layouts". Any other module reaches only the layouts whose
 * IsSupportedModule accepts it.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Layout
{
    public class LayoutService
    {
        private static readonly LayoutService FInstance = new LayoutService();

        private LayoutService() { }

        public static LayoutService Instance
        {
            get { return FInstance; }
        }

        private List<ILayout> FLayoutList = new List<ILayout>();

        public void RegistLayout(ILayout aLayout)
        {
            // Null is rejected before it reaches the list, so the loops can call members on every
            // item without a check. Adding the same instance twice is allowed, and that layout is
            // then called twice.
            if (aLayout == null) throw new ArgumentNullException(rcCommonBusiness.RegistLayoutException);
            FLayoutList.Add(aLayout);
        }

        public void SaveLayout()
        {
            SaveLayout(TBaseCommon.ProductModule.None);
        }

        public void SaveLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                // Example: with None every registered layout saves; with a specific module, a
                // layout that reports false for it is skipped. The load and restore loops use this
                // same test.
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.SaveLayout();
                }
            }
        }

        public void LoadLayout()
        {
            LoadLayout(TBaseCommon.ProductModule.None);
        }

        public void LoadLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.LoadLayout();
                }
            }
        }

        public void RestoreLayout()
        {
            RestoreLayout(TBaseCommon.ProductModule.None);
        }

        public void RestoreLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.RestoreLayout();
                }
            }
        }
    }
}
