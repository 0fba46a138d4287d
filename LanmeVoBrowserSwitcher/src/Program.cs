using System;
using System.Windows.Forms;

namespace LanmeVo.BrowserSwitcher {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            // "/install" is the elevated restart that bSetDefault_Click asks for.
            if (args.Length > 0 && args[0] == "/install") {
                SetAsDefaultBrowser();
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// The machine-wide entry is added first, since SetAsDefaultBrowser's associations point to
        /// its ProgID.
        /// </summary>
        internal static void SetAsDefaultBrowser() {
            if (!AppGlobals.Engine.IsGlobalEntryAdded) AppGlobals.Engine.AddGlobalBrowserEntry();
            AppGlobals.Engine.SetAsDefaultBrowser();
        }
    }
}
