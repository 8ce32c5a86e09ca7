// ZenmeMex.Common.Presentation.LayoutHelper (written from 015's callers): keeps the layouts of WPF dock managers and
// grids as XML files named after the layout in the product's layout folder (TBaseCommon.GetLayoutDirectory); with no
// saved file, the default layout is the string resource of that name in the view's resource class.
using System;
using System.IO;
using System.Resources;
using System.Text;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common.Presentation
{
    /// <summary>
    /// Every public method catches and logs its own exceptions and reports failure as false, so
    /// callers never see a throw.
    /// </summary>
    public static class LayoutHelper
    {
        private static string PathOf(string aLayoutName)
        {
            // The name is used as given and must be a valid file name: Main maps to Main.xml in
            // the layout folder.
            return Path.Combine(TBaseCommon.GetLayoutDirectory(), aLayoutName + ".xml");
        }

        public static bool SaveLayout(DockLayoutManager aManager, string aLayoutName)
        {
            // Passes the manager's own save routine, bound to this instance, as the writer of the
            // path.
            return Save(aLayoutName, aManager.SaveLayoutToXml);
        }

        public static bool SaveLayout(GridControl aGrid, string aLayoutName)
        {
            return Save(aLayoutName, aGrid.SaveLayoutToXml);
        }

        public static bool LoadLayout(DockLayoutManager aManager, ResourceManager aDefaults, string aLayoutName)
        {
            return Load(aLayoutName, aDefaults, aManager.RestoreLayoutFromXml);
        }

        public static bool LoadLayout(GridControl aGrid, ResourceManager aDefaults, string aLayoutName)
        {
            return Load(aLayoutName, aDefaults, aGrid.RestoreLayoutFromXml);
        }

        /// <summary>Deletes the saved layout; false when there was none or it could not be deleted.</summary>
        public static bool DeleteLayout(string aLayoutName)
        {
            try
            {
                var lPath = PathOf(aLayoutName);
                // A missing file reports false just like a failed delete, though only the failed
                // delete is logged.
                if (!File.Exists(lPath)) return false;
                File.Delete(lPath);
                return true;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.Common, ex.ToString());
                return false;
            }
        }

        private static bool Save(string aLayoutName, Action<string> aSave)
        {
            try
            {
                var lPath = PathOf(aLayoutName);
                // Creates the folder on first save and does nothing when it already exists, so the
                // save does not fail on a missing folder.
                Directory.CreateDirectory(Path.GetDirectoryName(lPath));
                aSave(lPath);
                return true;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.Common, ex.ToString());
                return false;
            }
        }

        private static bool Load(string aLayoutName, ResourceManager aDefaults, Action<Stream> aRestore)
        {
            try
            {
                var lPath = PathOf(aLayoutName);
                if (File.Exists(lPath))
                {
                    // A saved file always wins over the default; the stream is closed whether
                    // restore returns or throws.
                    using (var lStream = File.OpenRead(lPath)) aRestore(lStream);
                    return true;
                }
                // The default is the resource named exactly like the layout; with no resource
                // manager, or a missing or empty string, the method returns false and restores
                // nothing.
                var lDefault = aDefaults == null ? null : aDefaults.GetString(aLayoutName);
                if (string.IsNullOrEmpty(lDefault)) return false;
                // The default text reaches the restore routine as UTF-8 bytes.
                using (var lStream = new MemoryStream(Encoding.UTF8.GetBytes(lDefault))) aRestore(lStream);
                return true;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.Common, ex.ToString());
                return false;
            }
        }
    }
}
