using System;
using System.Windows.Forms;
using LanmeVo.BrowserSwitcher.DataEngine;
using LanmeVo.RalriZaUtils;

namespace LanmeVo.BrowserSwitcher {
    /// <summary>
    /// The registered handler of links: opens each URL in the browser of the first rule that
    /// fires, or in the fallback browser chosen in the main window.
    /// </summary>
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            // The files folder is found as MainForm finds it: beside the program when the settings
            // are there (a portable install), else under CommonApplicationData.
            RalriZaGlobalFilesSettings files = new RalriZaGlobalFilesSettings();
            files.SubDirectory = Application.ProductName;
            files.PathType = RalriZaFilesSettingsPathType.ProgramData;
            AppSettings settings = new AppSettings();
            if (!settings.IsExists()) files.PathType = RalriZaFilesSettingsPathType.CommonApplicationData;
            settings.Load();
            DataEngine.DataEngine engine = new DataEngine.DataEngine(Application.ExecutablePath, Application.ProductName);
            engine.LoadFromFile(files.Path + DataEngine.DataEngine.DataFilename);

            Browser fallback = engine.GetBrowserByIdent(settings.DefaultBrowserIdent);
            if (args.Length == 0) {
                fallback.Start();
                return;
            }
            Browser browser = engine.FindBrowser(args[0]);
            if (browser == null) browser = fallback;
            browser.OpenURL(args[0]);
        }
    }
}
