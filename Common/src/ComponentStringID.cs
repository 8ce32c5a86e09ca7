/*
 * Holds string keys for docking-window commands, their context-menu items and a next-window
 * navigation form. Every value equals its own identifier, so a key found in a resource or log
 * leads straight to its constant by name. The members are const and copied into referencing
 * assemblies at compile time.
 */
namespace ZenmeMex.Common
{
    public class ComponentStringID
    {
        /// <summary>
        /// Does nothing; all members are constants, so an instance adds no state.
        /// </summary>
        public ComponentStringID()
        {
        }
        #region Constant
        /// <summary>
        /// The _Text suffix on these four command keys is part of the value itself.
        /// </summary>
        public const string Dock_Command_ActiveFiles_Text = "Dock_Command_ActiveFiles_Text";
        public const string Dock_Command_AutoHide_Text = "Dock_Command_AutoHide_Text";
        public const string Dock_Command_Close_Text = "Dock_Command_Close_Text";
        public const string Dock_Command_Options_Text = "Dock_Command_Options_Text";

        public const string Dock_MenuItem_AutoHide = "Dock_MenuItem_AutoHide";
        public const string Dock_MenuItem_Cancel = "Dock_MenuItem_Cancel";
        public const string Dock_MenuItem_Close = "Dock_MenuItem_Close";
        public const string Dock_MenuItem_Dockable = "Dock_MenuItem_Dockable";
        public const string Dock_MenuItem_Floating = "Dock_MenuItem_Floating";
        public const string Dock_MenuItem_Hide = "Dock_MenuItem_Hide";
        public const string Dock_MenuItem_MoveToNextTabbedMdiContainer = "Dock_MenuItem_MoveToNextTabbedMdiContainer";
        public const string Dock_MenuItem_MoveToPreviousTabbedMdiContainer = "Dock_MenuItem_MoveToPreviousTabbedMdiContainer";
        public const string Dock_MenuItem_NewHorizontalTabbedMdiContainer = "Dock_MenuItem_NewHorizontalTabbedMdiContainer";
        public const string Dock_MenuItem_NewVerticalTabbedMdiContainer = "Dock_MenuItem_NewVerticalTabbedMdiContainer";
        public const string Dock_MenuItem_TabbedDocument = "Dock_MenuItem_TabbedDocument";

        public const string NextWindowNavForm_ActiveFiles = "NextWindowNavForm_ActiveFiles";
        public const string NextWindowNavForm_ActiveToolWindows = "NextWindowNavForm_ActiveToolWindows";
        #endregion
    }
}
