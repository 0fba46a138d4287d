/*
 * Holds process-wide shared objects: a logger, settings, a data engine and the main form, plus two
 * flags. The static constructor builds the logger, settings and engine once, on first use of any
 * member, so even reading a flag starts logging. mainForm only returns what other assembly code
 * stores in FmainForm, null until then.
 */
using System.Windows.Forms;
using LanmeVo.BrowserSwitcher.DataEngine;
using LanmeVo.RalriZaUtils;

namespace LanmeVo.BrowserSwitcher {
    public static class AppGlobals {
        /// <summary>
        /// Both flags start false and change only through their setters.
        /// </summary>
        static bool FIsPortable = false;
        static bool FIsFirstRun = false;
        static AppSettings FSettings;

        internal static MainForm FmainForm;
        static RalriZaLogger FLog;
        static DataEngine.DataEngine FEngine;

        /// <summary>
        /// The logger is set to debug level and started before its first message. An exception here
        /// makes every later member access fail with TypeInitializationException.
        /// </summary>
        static AppGlobals() {
            FLog = new RalriZaLogger();
            FLog.AutoStartStopMarks = false;
            FLog.LogLevel = RalriZaLogLevel.LDebug;
            FLog.Start();
            FLog.Write(RalriZaLogLevel.LInfo, "Start logging");
            FSettings = new AppSettings();
            FEngine = new DataEngine.DataEngine(Application.ExecutablePath, Application.ProductName);

        }

        public static AppSettings Settings {
            get {
                return FSettings;
            }
        }

        public static bool IsPortable {
            get {
                return FIsPortable;
            }
            set {
                FIsPortable = value;
            }
        }

        public static bool IsFirstRun {
            get {
                return FIsFirstRun;
            }
            set {
                FIsFirstRun = value;
            }
        }

        public static MainForm mainForm {
            get {
                return FmainForm;
            }
        }

        public static RalriZaLogger Log {
            get {
                return FLog;
            }
        }
        public static DataEngine.DataEngine Engine {
            get {
                return FEngine;
            }
        }
    }
}
