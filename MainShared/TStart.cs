using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.CollectUserStatistics;

namespace ZenmeMex.Main
{
    /// <summary>A module of an edition: the name that OpenModule asks for, its tab text and the control that shows it.</summary>
    public class TModule
    {
        public readonly string Name, Text;
        public readonly Func<Control> Create;

        public TModule(string aName, string aText, Func<Control> aCreate)
        {
            Name = aName;
            Text = aText;
            Create = aCreate;
        }
    }

    /// <summary>The start of one edition, shared by ZenmeMex.SQLSvr.Main and ZenmeMex.Oracle.Main.</summary>
    public class TStart
    {
        /// <summary>This build's telemetry identity of the product; the source names none.</summary>
        private const string C_ProductGuid = "5a40e297-4c3e-4203-ba92-a74e6d5ee67a";

        public readonly TDatabaseType DatabaseType;
        private readonly string FSubProductGuid;

        /// <summary>The edition's modules; each part adds its own as it comes into the build.</summary>
        public readonly List<TModule> Modules = new List<TModule>();

        /// <summary>The edition's preferences dialog; none where the edition's part is not yet in the build.</summary>
        public Func<Form> CreatePreferences;

        public TStart(TDatabaseType aDatabaseType, string aSubProductGuid)
        {
            DatabaseType = aDatabaseType;
            FSubProductGuid = aSubProductGuid;
        }

        /// <summary>Run on the new main window before the message loop: the edition's MEF-composed modules join it here.</summary>
        public Action<frmMain> Started;

        /// <summary>Everything before the message loop; null when the edition already runs.</summary>
        public frmMain Start()
        {
            TBaseCommon.DatabaseType = DatabaseType;
            if (TSingleton.Instance.IsRunning())
                return null;
            // No setting chooses a UI culture, so the system's stays between the two steps.
            ComponentLocalization.InitBeforeSetUICulture();
            ComponentLocalization.InitAfterSetUICulture();
            // The source names no tier.
            UserStatisticsCollector.Initialize(C_ProductGuid, FSubProductGuid, TBaseCommon.GetProductVersion(), string.Empty, new Dictionary<string, string>());
            frmMain vForm = new frmMain(Modules);
            vForm.Tabs.CreatePreferences = CreatePreferences;
            MainChildForm.Form = vForm;
            // The message boxes and the pages that size themselves on the program's window find it here.
            ZenmeMex.MessageBox.ShowMessage.OwnerForm = vForm;
            TSingleton.Instance.InitSingleton(vForm.Handle, DatabaseType);
            // Where the log file goes once file logging is switched on (the error box switches it on): the product's
            // log directory, a file named after the program.
            ZenmeMex.Common.Business.DebugLog.TBaseLogMessage.LogFilePath = TBaseCommon.GetLogDirectory();
            ZenmeMex.Common.Business.DebugLog.TBaseLogMessage.LogFileName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".log";
            // The error box of an unexpected exception offers the support bundle (009 ucSupportBundle), in a window
            // of its own; the bundle is on while that window is open.
            // The bundle's registry file: the product's key, through ucSupportBundle.WriteRegistry, which nothing else calls.
            TSupport.AddSupportInfoHandler((aDir, aName) => ucSupportBundle.WriteRegistry(aDir, aName,
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER)), "Registry.txt");
            Form vSupport = null;
            ZenmeMex.Common.Business.DebugLog.TBaseLogMessage.IsSupportBundleON = () => vSupport != null && !vSupport.IsDisposed;
            ZenmeMex.Common.Business.DebugLog.TBaseLogMessage.OnOpenSupport = () =>
            {
                if (vSupport == null || vSupport.IsDisposed)
                {
                    ucSupportBundle vBundle = new ucSupportBundle { Dock = DockStyle.Fill };
                    vSupport = new Form { Text = vBundle.Text, Size = new System.Drawing.Size(800, 600) };
                    vSupport.Controls.Add(vBundle);
                    vBundle.OnClose += vSupport.Close;
                    vBundle.LoadInfo();
                    vSupport.Show(vForm);
                }
                vSupport.Activate();
            };
            Started?.Invoke(vForm);
            return vForm;
        }

        /// <summary>A second start hands its arguments to the running one and ends.</summary>
        public int Run()
        {
            frmMain vForm = Start();
            if (vForm == null)
                return TSingleton.Instance.NotifyTarget() ? 0 : 1;
            Application.Run(vForm);
            // The engine hosts that the modules used unload their engines and close their copy-data windows, whose
            // dispatch threads would otherwise keep the process running.
            PRIVILIA.Host.Cleanup();
            PRIVILIA.UIAHost.Cleanup();
            TSingleton.Instance.UnInitSingleton();
            return 0;
        }
    }
}
