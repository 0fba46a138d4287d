// Stand-in for the maker's utility library LanmeVo.RalriZaUtils: message boxes and the Windows
// helpers, done with what Mono offers (there is no user32 here).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

namespace LanmeVo.RalriZaUtils {
    public static class RalriZaDialogs {
        public static bool ShowConfirm(string aText) {
            return MessageBox.Show(aText, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void ShowWarning(string aText) {
            MessageBox.Show(aText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    public static class Win32Helpers {
        private const int SW_RESTORE = 9;

        /// <summary>
        /// True from Windows 6.0 on, and on any other host, whose version number is not Windows'.
        /// </summary>
        public static bool IsVistaOrHigher {
            get { return Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major >= 6; }
        }

        public static bool UAC_IsAdmin {
            get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
        }

        public static void UAC_AddShieldToButton(Button aButton) {
            aButton.FlatStyle = FlatStyle.Standard;
            aButton.Image = SystemIcons.Shield.ToBitmap();
            aButton.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        /// <summary>
        /// Waits for the elevated process, so the caller can read what it changed.
        /// </summary>
        public static void UAC_StartElevated(string aExePath, string aArguments) {
            ProcessStartInfo info = new ProcessStartInfo(aExePath, aArguments);
            info.Verb = "runas";
            info.UseShellExecute = true;
            Process.Start(info).WaitForExit();
        }

        public static void ShowWindow(IntPtr hWnd, int nCmdShow) {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form != null && nCmdShow == SW_RESTORE) form.WindowState = FormWindowState.Normal;
        }
    }
}
