using System;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business.Layout
{
    /// <summary>
    /// This is a central service for save / load layout information
    /// <para>All Layout objects are required to regist here and all concrete implements are transparent for Layout client</para>
    /// </summary>
    public class LayoutService
    {
        #region fields / property

        /// <summary>
        /// Registration order is the order in which layouts are saved, loaded and restored; the
        /// same object may be added twice and then runs twice.
        /// </summary>
        private List<ILayout> FLayoutList = new List<ILayout>();
        #endregion
        // define a singleton instance
        private static readonly LayoutService FInstance = new LayoutService();

        /// <summary>
        /// Singleton access to LayoutService
        /// </summary>
        public static LayoutService Instance
        {
            get {
                return FInstance;
            }
        }

        /// <summary>
        /// hidden default constructor
        /// </summary>
        private LayoutService()
        {
        }

        /// <summary>
        /// Register Layout
        /// </summary>
        /// <param name="aLayout"></param>
        public void RegistLayout(ILayout aLayout)
        {
            if (aLayout == null)
            {
                // A null entry would make every later Save/Load/Restore pass fail, so it is
                // refused at registration.
                throw new ArgumentNullException(rcCommonBusiness.RegistLayoutException);
            }

            FLayoutList.Add(aLayout);
        }

        /// <summary>
        /// cancel register of Layout
        /// </summary>
        /// <param name="aLayout"></param>
        public void UnRegistLayout(ILayout aLayout)
        {
            // Removes only the first matching entry; an unregistered layout is ignored without
            // error.
            FLayoutList.Remove(aLayout);
        }

        /// <summary>
        /// Save Layout
        /// </summary>
        public void SaveLayout()
        {
            SaveLayout(TBaseCommon.ProductModule.None);
        }

        /// <summary>
        /// Save Layout for specify Module
        /// </summary>
        public void SaveLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                // None means every registered layout regardless of module; any other value keeps
                // only layouts that report support for it.
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.SaveLayout();
                }
            }
        }

        /// <summary>
        /// Load Layout
        /// </summary>
        public void LoadLayout()
        {
            LoadLayout(TBaseCommon.ProductModule.None);
        }

        /// <summary>
        /// Load Layout
        /// </summary>
        public void LoadLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                // Same filter as saving, so a module loads exactly the layouts it saves.
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.LoadLayout();
                }
            }
        }

        /// <summary>
        /// Restore Layout
        /// </summary>
        public void RestoreLayout()
        {
            RestoreLayout(TBaseCommon.ProductModule.None);
        }

        /// <summary>
        /// Restore Layout
        /// </summary>
        public void RestoreLayout(TBaseCommon.ProductModule aModule)
        {
            foreach (ILayout item in FLayoutList)
            {
                // Same filter as saving and loading; an exception from one layout stops the
                // remaining ones.
                if (aModule == TBaseCommon.ProductModule.None || item.IsSupportedModule(aModule))
                {
                    item.RestoreLayout();
                }
            }
        }
    }
}
