using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Main;
using ZenmeMex.SQLSvr.UIA;

namespace ZenmeMex.SQLSvr.Main
{
    /// <summary>Optimize Indexes (017) in the SQL Server edition: the module "UIAMS" (the name OpenModule gives it).</summary>
    public static class TUIAModule
    {
        public const string Name = "UIAMS";

        /// <summary>The module's base control over its status bar; the base links its pages and its controller.</summary>
        public static TModule Create()
        {
            return new TModule(Name, "Optimize Indexes", () =>
            {
                Panel vView = new Panel();
                PanelControl vStatus = new PanelControl { Dock = DockStyle.Bottom, Height = 22 };
                ucUIABaseUI vUIA = new ucUIABaseUI { Dock = DockStyle.Fill };
                vView.Controls.Add(vUIA);
                vView.Controls.Add(vStatus);
                vUIA.StartStatusBar(vStatus);
                return vView;
            });
        }
    }
}
