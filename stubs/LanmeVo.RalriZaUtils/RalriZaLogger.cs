// Stand-in for the maker's utility library LanmeVo.RalriZaUtils: the logger.
using System;
using System.IO;
using System.Windows.Forms;

namespace LanmeVo.RalriZaUtils {
    public enum RalriZaLogLevel { LDebug, LInfo, LWarning, LError }

    /// <summary>
    /// Appends timestamped lines to a log file in the temp folder named after the program.
    /// </summary>
    public class RalriZaLogger {
        private bool FAutoStartStopMarks = true;
        private RalriZaLogLevel FLogLevel = RalriZaLogLevel.LInfo;
        private string FFileName;

        public bool AutoStartStopMarks {
            get { return FAutoStartStopMarks; }
            set { FAutoStartStopMarks = value; }
        }

        public RalriZaLogLevel LogLevel {
            get { return FLogLevel; }
            set { FLogLevel = value; }
        }

        public void Start() {
            FFileName = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".log");
            if (FAutoStartStopMarks) Write(RalriZaLogLevel.LInfo, "Log started");
        }

        public void Write(RalriZaLogLevel aLevel, string aText) {
            // Nothing is written before Start or below the chosen level.
            if (FFileName == null || aLevel < FLogLevel) return;
            File.AppendAllText(FFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + aLevel + " " + aText + Environment.NewLine);
        }
    }
}
