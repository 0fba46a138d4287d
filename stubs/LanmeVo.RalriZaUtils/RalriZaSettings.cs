// Stand-in for the maker's utility library LanmeVo.RalriZaUtils: the files folder, settings files
// and the form state saver.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace LanmeVo.RalriZaUtils {
    public enum RalriZaFilesSettingsPathType { ProgramData, CommonApplicationData }

    /// <summary>
    /// The process-wide folder of the program's files: every instance shares one setting.
    /// </summary>
    public class RalriZaGlobalFilesSettings : Component {
        private static string FSubDirectory = "";
        private static RalriZaFilesSettingsPathType FPathType = RalriZaFilesSettingsPathType.ProgramData;

        public RalriZaGlobalFilesSettings() {
        }

        public RalriZaGlobalFilesSettings(IContainer container) {
            container.Add(this);
        }

        public string SubDirectory {
            get { return FSubDirectory; }
            set { FSubDirectory = value; }
        }

        public RalriZaFilesSettingsPathType PathType {
            get { return FPathType; }
            set { FPathType = value; }
        }

        public string Path {
            get {
                // ProgramData is the program's own folder, as a portable install keeps its files.
                string path = FPathType == RalriZaFilesSettingsPathType.ProgramData
                    ? System.IO.Path.GetDirectoryName(Application.ExecutablePath)
                    : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FSubDirectory);
                Directory.CreateDirectory(path);
                return path + System.IO.Path.DirectorySeparatorChar;
            }
        }
    }

    /// <summary>
    /// An XML file of sections holding keys. A missing file loads empty.
    /// </summary>
    public class TmitoXmlSettings {
        private string FFileName;
        private XElement FRoot = new XElement("Settings");

        public TmitoXmlSettings(string aFileName) {
            FFileName = aFileName;
        }

        public void Load() {
            FRoot = File.Exists(FFileName) ? XElement.Load(FFileName) : new XElement("Settings");
        }

        public void Save() {
            FRoot.Save(FFileName);
        }

        public string Get(string aSection, string aKey, string aDefault) {
            XElement section = FRoot.Element(aSection);
            XElement key = section == null ? null : section.Element(aKey);
            return key == null ? aDefault : key.Value;
        }

        public void Set(string aSection, string aKey, string aValue) {
            if (FRoot.Element(aSection) == null) FRoot.Add(new XElement(aSection));
            FRoot.Element(aSection).SetElementValue(aKey, aValue ?? "");
        }

        public string GetString(string aSection, string aKey, string aDefault) {
            return Get(aSection, aKey, aDefault);
        }

        public void SetString(string aSection, string aKey, string aValue) {
            Set(aSection, aKey, aValue);
        }

        public int GetInteger(string aSection, string aKey, int aDefault) {
            int value;
            return int.TryParse(Get(aSection, aKey, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : aDefault;
        }

        public void SetInteger(string aSection, string aKey, int aValue) {
            Set(aSection, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetBool(string aSection, string aKey, bool aDefault) {
            bool value;
            return bool.TryParse(Get(aSection, aKey, null), out value) ? value : aDefault;
        }

        public void SetBool(string aSection, string aKey, bool aValue) {
            Set(aSection, aKey, aValue.ToString());
        }
    }

    /// <summary>
    /// Keeps the public string properties of the derived class in Settings.xml in the files
    /// folder, as that folder is at the moment of each call.
    /// </summary>
    public class RalriZaApplicationSettings {
        private string FileName {
            get { return new RalriZaGlobalFilesSettings().Path + "Settings.xml"; }
        }

        public bool IsExists() {
            return File.Exists(FileName);
        }

        public void Load() {
            TmitoXmlSettings xml = new TmitoXmlSettings(FileName);
            xml.Load();
            foreach (PropertyInfo p in GetType().GetProperties()) {
                if (p.CanWrite && p.PropertyType == typeof(string))
                    p.SetValue(this, xml.GetString("Settings", p.Name, (string)p.GetValue(this, null)), null);
            }
        }

        public void Save() {
            TmitoXmlSettings xml = new TmitoXmlSettings(FileName);
            foreach (PropertyInfo p in GetType().GetProperties()) {
                if (p.CanWrite && p.PropertyType == typeof(string))
                    xml.SetString("Settings", p.Name, (string)p.GetValue(this, null));
            }
            xml.Save();
        }
    }

    /// <summary>
    /// Restores the parent form's bounds and window state when it loads and saves them when it
    /// closes, unless it is minimized or hidden then: the last SaveFormState() stands.
    /// </summary>
    public class RalriZaFormStateSaver : Component {
        private string FFileNamePrefix = "";
        private Form FParentControl;

        public RalriZaFormStateSaver() {
        }

        public RalriZaFormStateSaver(IContainer container) {
            container.Add(this);
        }

        public string FileNamePrefix {
            get { return FFileNamePrefix; }
            set { FFileNamePrefix = value; }
        }

        public Form ParentControl {
            get { return FParentControl; }
            set {
                FParentControl = value;
                FParentControl.Load += ParentLoad;
                FParentControl.FormClosing += ParentClosing;
            }
        }

        private string FileName {
            get { return new RalriZaGlobalFilesSettings().Path + FFileNamePrefix + FParentControl.Name + ".xml"; }
        }

        public void SaveFormState() {
            TmitoXmlSettings xml = new TmitoXmlSettings(FileName);
            Rectangle r = FParentControl.WindowState == FormWindowState.Normal ? FParentControl.Bounds : FParentControl.RestoreBounds;
            xml.SetInteger("FormState", "Left", r.Left);
            xml.SetInteger("FormState", "Top", r.Top);
            xml.SetInteger("FormState", "Width", r.Width);
            xml.SetInteger("FormState", "Height", r.Height);
            xml.SetString("FormState", "WindowState", FParentControl.WindowState.ToString());
            xml.Save();
        }

        private void ParentLoad(object sender, EventArgs e) {
            if (!File.Exists(FileName)) return;
            TmitoXmlSettings xml = new TmitoXmlSettings(FileName);
            xml.Load();
            FParentControl.StartPosition = FormStartPosition.Manual;
            FParentControl.Bounds = new Rectangle(xml.GetInteger("FormState", "Left", 0), xml.GetInteger("FormState", "Top", 0),
                xml.GetInteger("FormState", "Width", FParentControl.Width), xml.GetInteger("FormState", "Height", FParentControl.Height));
            if (xml.GetString("FormState", "WindowState", "") == FormWindowState.Maximized.ToString())
                FParentControl.WindowState = FormWindowState.Maximized;
        }

        private void ParentClosing(object sender, FormClosingEventArgs e) {
            if (FParentControl.Visible && FParentControl.WindowState != FormWindowState.Minimized) SaveFormState();
        }
    }
}
