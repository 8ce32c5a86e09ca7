using System;
using ZenmeMex.Common.Business;
using ZenmeMex.Main;
using ZenmeMex.Oracle.SQLab;

namespace ZenmeMex.Oracle.Main
{
    public static class Program
    {
        /// <summary>The Oracle edition: Analyze Impact (005); SQL Lab (011) gives its preferences dialog.</summary>
        public static readonly TStart Edition = new TStart(TDatabaseType.Oracle, "5691f825-9b46-45d7-87a3-ae73112abac7")
        {
            CreatePreferences = () => new frmSQLabPreference()
        };

        static Program()
        {
            Edition.Modules.Add(TAIMModule.Create());
        }

        [STAThread]
        public static int Main()
        {
            return Edition.Run();
        }
    }
}
