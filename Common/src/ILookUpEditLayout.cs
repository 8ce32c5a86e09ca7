/*
 * Settings for loading a lookup editor's layout from a file or a resource manager, and a switch
 * for whether to use it.
 */
using System.Resources;

namespace ZenmeMex.Common
{
    public interface ILookUpEditLayout
    {
        string LayoutFileName { get; set; }
        ResourceManager LayoutResourceManager { get; set; }
        TLoadLayoutType LoadLayoutType { get; set; }
        bool UseLayout { get; set; }
    }
}
