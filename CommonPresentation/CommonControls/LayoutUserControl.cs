// ZenmeMex.Common.Presentation.CommonControls.LayoutUserControl (written from 015's callers): a view that keeps its
// layout under the name its view model gives (CustomLayoutName, bound to the DataContext's property of that name).
// It loads the layout at its LoadLayoutFireTime and when asked (ILayoutView); while IsLayoutActionNeedLazy says the
// control is not ready, a load waits for the next layout pass and a save is skipped.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Presentation.CommonControls
{
    public abstract class LayoutUserControl : UserControl, ILayoutView
    {
        public static readonly DependencyProperty CustomLayoutNameProperty =
            DependencyProperty.Register("CustomLayoutName", typeof(string), typeof(LayoutUserControl));

        private bool FLoadPending;
        private bool FLoadedOnce;

        protected LayoutUserControl() : this(LoadLayoutFireTime.Once) { }

        protected LayoutUserControl(LoadLayoutFireTime aLoadLayoutFireTime)
        {
            SetBinding(CustomLayoutNameProperty, new Binding("CustomLayoutName") { Mode = BindingMode.OneWay });
            switch (aLoadLayoutFireTime)
            {
                case LoadLayoutFireTime.Once:
                    Loaded += (s, e) => { if (!FLoadedOnce) { FLoadedOnce = true; LoadLayout(); } };
                    break;
                case LoadLayoutFireTime.ViewActivated:
                    Loaded += (s, e) => LoadLayout();
                    break;
                case LoadLayoutFireTime.PopupActivated:
                    Loaded += (s, e) =>
                    {
                        var lWindow = Window.GetWindow(this);
                        if (lWindow != null && !FLoadedOnce) { FLoadedOnce = true; lWindow.Activated += (w, a) => LoadLayout(); }
                    };
                    break;
                case LoadLayoutFireTime.AfterSetDataContext:
                    DataContextChanged += (s, e) => LoadLayout();
                    break;
            }
            LayoutUpdated += (s, e) => { if (FLoadPending) LoadLayout(); };
        }

        public string CustomLayoutName
        {
            get { return (string)GetValue(CustomLayoutNameProperty); }
            set { SetValue(CustomLayoutNameProperty, value); }
        }

        /// <summary>Whether the layouts of this view belong to aModule.</summary>
        public virtual bool IsSupportedModule(TBaseCommon.ProductModule aModule)
        {
            return false;
        }

        protected abstract bool DoSaveLayout();
        protected abstract bool DoLoadLayout();
        protected abstract bool DoRestoreLayout();

        protected virtual bool IsLayoutActionNeedLazy()
        {
            return false;
        }

        public void LoadLayout()
        {
            FLoadPending = IsLayoutActionNeedLazy();
            if (!FLoadPending) DoLoadLayout();
        }

        public void SaveLayout()
        {
            if (!IsLayoutActionNeedLazy()) DoSaveLayout();
        }
    }
}
