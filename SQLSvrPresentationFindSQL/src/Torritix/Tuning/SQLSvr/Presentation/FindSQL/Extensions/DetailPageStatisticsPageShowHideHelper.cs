/*
 * Attached properties for a DevExpress DXTabControl that switch a detail page into a
 * statistics-only view and back. A tab item to show is attached through StatisticsTabItem, and
 * StatisticsOnly drives the switch. Turning it on records the current tab index in a private
 * attached property, selects the statistics tab and hides the tab headers. Turning it off restores
 * the saved index and puts the headers back on top.
 */
using DevExpress.Xpf.Core;
using System.Windows;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Extensions {
    static class DetailPageStatisticsPageShowHideHelper {
        /// <summary>
        /// A private store kept on the tab control itself, holding the index selected before
        /// statistics-only mode; its default is 0.
        /// </summary>
        static readonly DependencyProperty PreSelectedTabIndexProperty =
            DependencyProperty.RegisterAttached(
                "PreSelectedTabIndex",
                typeof(int),
                typeof(DetailPageStatisticsPageShowHideHelper),
                new PropertyMetadata(0));

        static int GetPreSelectedTabIndex(DependencyObject obj) {
            return (int)obj.GetValue(PreSelectedTabIndexProperty);
        }

        static void SetPreSelectedTabIndex(DependencyObject obj, int value) {
            obj.SetValue(PreSelectedTabIndexProperty, value);
        }

        /// <summary>
        /// The tab item that statistics-only mode selects; it should be one of the same control's
        /// tabs.
        /// </summary>
        public static readonly DependencyProperty StatisticsTabItemProperty =
            DependencyProperty.RegisterAttached(
                "StatisticsTabItem",
                typeof(DXTabItem),
                typeof(DetailPageStatisticsPageShowHideHelper)
                , new PropertyMetadata(null));

        [AttachedPropertyBrowsableForType(typeof(DXTabControl))]
        public static DXTabItem GetStatisticsTabItem(DependencyObject obj) {
            return (DXTabItem)obj.GetValue(StatisticsTabItemProperty);
        }

        public static void SetStatisticsTabItem(DependencyObject obj, DXTabItem value) {
            obj.SetValue(StatisticsTabItemProperty, value);
        }

        public static readonly DependencyProperty StatisticsOnlyProperty =
            DependencyProperty.RegisterAttached(
                "StatisticsOnly",
                typeof(bool),
                typeof(DetailPageStatisticsPageShowHideHelper),
                new PropertyMetadata(false, StatisticsOnlyChanged));

        public static bool GetStatisticsOnly(DependencyObject obj) {
            return (bool)obj.GetValue(StatisticsOnlyProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(DXTabControl))]
        public static void SetStatisticsOnly(DependencyObject obj, bool value) {
            obj.SetValue(StatisticsOnlyProperty, value);
        }

        static void StatisticsOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            // Direct cast: attaching StatisticsOnly to anything other than a DXTabControl throws
            // InvalidCastException.
            DXTabControl dxTabControl = (DXTabControl)d;
            bool visibilityDefineBool = (bool)e.NewValue;

            if (visibilityDefineBool) {
                // The index must be saved before the selection changes; otherwise the statistics
                // tab's own index would be stored and later restored.
                SetPreSelectedTabIndex(d, dxTabControl.SelectedIndex);
                dxTabControl.SelectedTabItem = GetStatisticsTabItem(d);
                // Hiding the headers stops the user from leaving the statistics tab while the mode
                // is on.
                dxTabControl.View.HeaderLocation = HeaderLocation.None;
            }
            else {
                // Restores the tab that was selected before the mode was switched on; if no index
                // was saved, the default 0 selects the first tab.
                dxTabControl.SelectedIndex = GetPreSelectedTabIndex(d);
                dxTabControl.View.HeaderLocation = HeaderLocation.Top;
            }
        }
    }
}
