using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Main;
using ZenmeMex.Oracle.AnalyzeImpact;

namespace ZenmeMex.Oracle.Main
{
    /// <summary>Analyze Impact (005) in the Oracle edition: the module "AIM" (the name OpenModule gives it).</summary>
    public static class TAIMModule
    {
        public const string Name = "AIM";

        /// <summary>
        /// The module's base control, which links its pages to AIMController. The engine (AIMLib.dll beside the program)
        /// is loaded in this process by the engine host PRIVILIA.Host, whose copy-data windows live on the main window.
        /// </summary>
        public static TModule Create()
        {
            return new TModule(Name, "Analyze Impact", () =>
            {
                if (PRIVILIA.Host.Parent == null)
                    PRIVILIA.Host.InitDirect(0, string.Empty, string.Empty, 0, 0, MainChildForm.Form);
                return new ucAIMBaseUI();
            });
        }
    }
}
