// ZenmeMex.Common.Presentation.CommonControls.LoadLayoutFireTime (written from 015's callers): when a layout user
// control loads its saved layout by itself.
namespace ZenmeMex.Common.Presentation.CommonControls
{
    public enum LoadLayoutFireTime
    {
        /// <summary>The first time the control is loaded.</summary>
        Once,
        /// <summary>Each time the control is loaded (shown again in its tab or page).</summary>
        ViewActivated,
        /// <summary>Each time the window holding the control is activated.</summary>
        PopupActivated,
        /// <summary>Each time its DataContext (view model) is set.</summary>
        AfterSetDataContext
    }
}
