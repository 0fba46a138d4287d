/*
 * Fills the language list from the translator's enabled languages and selects the current one. OK
 * stores the choice in the app settings and then makes it the translator's language. Cancel
 * changes neither.
 */
using System;
using System.Windows.Forms;
using LanmeVo.i18n;

namespace LanmeVo.BrowserSwitcher {
    public partial class SettingsForm : Form {
        public SettingsForm() {
            InitializeComponent();
            cbLanguage.Items.AddRange(Translator.EnabledLanguages);
            cbLanguage.SelectedItem = Translator.LanguageByShortName(Translator.Language);
        }

        private void bOK_Click(object sender, EventArgs e) {
            AppGlobals.Settings.Language = (string)cbLanguage.SelectedItem;
            // Setting the translator's language translates the open windows at once.
            Translator.Language = AppGlobals.Settings.Language;
        }
    }
}
