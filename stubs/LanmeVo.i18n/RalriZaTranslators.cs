// Stand-in for the maker's translation library LanmeVo.i18n: the translator components.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LanmeVo.i18n {
    /// <summary>
    /// Sets Translator up and loads the texts of each enabled language from "&lt;language&gt;.txt"
    /// beside the program.
    /// </summary>
    public class RalriZaCommonTranslator : Component {
        private string FBaseLanguage = "EN-US";
        private string FEnabledLanguages = "EN-US";
        private string FLanguage = "EN-US";

        public RalriZaCommonTranslator() {
        }

        public RalriZaCommonTranslator(IContainer container) {
            container.Add(this);
        }

        public string BaseLanguage {
            get { return FBaseLanguage; }
            set { FBaseLanguage = value; }
        }

        public string EnabledLanguages {
            get { return FEnabledLanguages; }
            set { FEnabledLanguages = value; }
        }

        public string Language {
            get { return FLanguage; }
            set { FLanguage = value; }
        }

        public void Load() {
            List<string> languages = new List<string>();
            foreach (string language in FEnabledLanguages.Split(',')) languages.Add(language.Trim());
            Translator.BaseLanguage = FBaseLanguage;
            Translator.EnabledLanguages = languages.ToArray();
            foreach (string language in languages) {
                if (!language.Equals(FBaseLanguage, StringComparison.OrdinalIgnoreCase))
                    Translator.LoadTexts(language, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, language + ".txt"));
            }
            Translator.Language = FLanguage;
        }
    }

    /// <summary>
    /// Translates the designer texts of the parent form: its title, controls, tool strip and menu
    /// items and grid column headers, when it loads and whenever Translator.Language changes.
    /// </summary>
    public class RalriZaFormTranslator : Component {
        private Form FParentControl;
        private Dictionary<object, string> FOriginals = new Dictionary<object, string>();
        private Dictionary<object, string> FApplied = new Dictionary<object, string>();

        public RalriZaFormTranslator() {
        }

        public RalriZaFormTranslator(IContainer container) {
            container.Add(this);
        }

        public Form ParentControl {
            get { return FParentControl; }
            set {
                FParentControl = value;
                Translator.FFormTranslators.Add(this);
                FParentControl.Load += delegate { Translate(); };
                FParentControl.Disposed += delegate { Translator.FFormTranslators.Remove(this); };
            }
        }

        internal void Translate() {
            TranslateText(FParentControl, typeof(Control).GetProperty("Text"));
            // The designer keeps every control, item and column in a field of the form.
            foreach (FieldInfo field in FParentControl.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) {
                object o = field.GetValue(FParentControl);
                if (o is Control) TranslateText(o, typeof(Control).GetProperty("Text"));
                else if (o is ToolStripItem) TranslateText(o, typeof(ToolStripItem).GetProperty("Text"));
                else if (o is DataGridViewColumn) TranslateText(o, typeof(DataGridViewColumn).GetProperty("HeaderText"));
            }
        }

        private void TranslateText(object aComponent, PropertyInfo aText) {
            string text = (string)aText.GetValue(aComponent, null);
            string original;
            if (!FOriginals.TryGetValue(aComponent, out original)) {
                FOriginals[aComponent] = original = text;
                FApplied[aComponent] = text;
            }
            // A text that the code has set since the last translation is its own, and stays.
            if (text != FApplied[aComponent]) return;
            FApplied[aComponent] = Translator.Get(original);
            if (FApplied[aComponent] != text) aText.SetValue(aComponent, FApplied[aComponent], null);
        }
    }
}
