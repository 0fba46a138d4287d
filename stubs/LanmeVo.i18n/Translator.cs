// Stand-in for the maker's translation library LanmeVo.i18n: the translator and its exception.
using System;
using System.Collections.Generic;
using System.IO;

namespace LanmeVo.i18n {
    public class ExceptionRalriZaI18N : Exception {
        public ExceptionRalriZaI18N(string aMessage) : base(aMessage) {
        }
    }

    /// <summary>
    /// The current language and the texts of each language other than the base one, keyed by
    /// their base-language text.
    /// </summary>
    public static class Translator {
        private static string FBaseLanguage = "EN-US";
        private static string FLanguage = "EN-US";
        private static string[] FEnabledLanguages = { "EN-US" };
        private static Dictionary<string, Dictionary<string, string>> FTexts =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        internal static List<RalriZaFormTranslator> FFormTranslators = new List<RalriZaFormTranslator>();

        public static string BaseLanguage {
            get { return FBaseLanguage; }
            set { FBaseLanguage = value; }
        }

        public static string[] EnabledLanguages {
            get { return FEnabledLanguages; }
            set { FEnabledLanguages = value; }
        }

        /// <summary>
        /// Setting it translates every form that has a RalriZaFormTranslator again.
        /// </summary>
        public static string Language {
            get { return FLanguage; }
            set {
                FLanguage = value;
                foreach (RalriZaFormTranslator t in FFormTranslators.ToArray()) t.Translate();
            }
        }

        public static string LanguageByShortName(string aShortName) {
            foreach (string language in FEnabledLanguages) {
                if (language.Equals(aShortName, StringComparison.OrdinalIgnoreCase)) return language;
            }
            throw new ExceptionRalriZaI18N("The language \"" + aShortName + "\" is not enabled");
        }

        public static string Get(string aText) {
            Dictionary<string, string> texts;
            string text;
            if (FTexts.TryGetValue(FLanguage, out texts) && texts.TryGetValue(aText, out text)) return text;
            return aText;
        }

        /// <summary>
        /// Each line "base-language text=translation"; the text ends at the first "=".
        /// </summary>
        internal static void LoadTexts(string aLanguage, string aFileName) {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(aFileName)) {
                int i = line.IndexOf('=');
                if (i > 0) texts[line.Substring(0, i)] = line.Substring(i + 1);
            }
            FTexts[aLanguage] = texts;
        }
    }
}
