/*
 * Drives the main window of a browser switcher, which edits an ordered list of URL rules that each
 * pick a browser, and lets the user set a fallback browser and test URLs against the rules. The
 * constructor chooses the settings folder and the UI language, and on Load the engine reads the
 * data file and both the browser lists and the rule grid are filled. Each grid row keeps its
 * `UrlRule` in `Tag`, and rows are added in list order, so row index and rule index match. Cell
 * edits write straight into those rule objects. The rules are saved by the Save button and again
 * when the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanmeVo.i18n;
using LanmeVo.RalriZaUtils;
using LanmeVo.BrowserSwitcher.DataEngine;

namespace LanmeVo.BrowserSwitcher {
    public partial class MainForm : Form {
        /// <summary>
        /// Ident of this program's own entry in the browser list; it is compared case-insensitively
        /// to keep the switcher out of the lists a rule or the fallback can pick.
        /// </summary>
        private const string PROGRAM_IDENT = "LanmeVoBrowserSwitcher";

        public MainForm() {
            InitializeComponent();
            AppGlobals.FmainForm = this;
            // The path type must be set before `Settings.IsExists`, `Load` and any use of
            // `GlobalFilesSettings.Path`, because all of them read from that folder.
            GlobalFilesSettings.SubDirectory = Application.ProductName;
            GlobalFilesSettings.PathType = RalriZaFilesSettingsPathType.ProgramData;
            // If settings already exist under the ProgramData path type, the app runs portable and
            // keeps that folder; otherwise every later file access goes to CommonApplicationData.
            if (AppGlobals.Settings.IsExists()) {
                AppGlobals.IsPortable = true;
            } else {
                GlobalFilesSettings.PathType = RalriZaFilesSettingsPathType.CommonApplicationData;
            }
            // First run means no data file in the chosen folder; this is checked before anything
            // is saved, because closing the form writes that file.
            if (!File.Exists(GlobalFilesSettings.Path + DataEngine.DataEngine.DataFilename)) AppGlobals.IsFirstRun = true;
            AppGlobals.Settings.Load();
            ralriZaCommonTranslator1.Load();
            // `LanguageByShortName` is called only to validate the stored language: an unknown
            // name throws `ExceptionRalriZaI18N`, and the setting falls back to the base language
            // before it is applied.
            try {
                Translator.LanguageByShortName(AppGlobals.Settings.Language);
            } catch (ExceptionRalriZaI18N) {
                AppGlobals.Settings.Language = Translator.BaseLanguage;
            }
            Translator.Language = AppGlobals.Settings.Language;
            Text = Application.ProductName + " " + string.Format(Translator.Get("v{0}"), Application.ProductVersion);
            notifyIcon1.Text = Text;
            ssStatus.Text = string.Format("Example Studio, 2005-{0}", DateTime.Now.Year);
            tabControl.SelectedTab = tabRules;
            lTestResult.Text = "";
        }

        //Hides the main window to the tray on minimize,
        //and removes the tray icon on close.
        protected override void WndProc(ref Message m) {

            const int WM_SYSCOMMAND = 0x0112;
            const UInt32 SC_CLOSE = 0xF060;
            const UInt32 SC_MINIMIZE = 0xF020;
            // Check for a system menu command:
            if (m.Msg == WM_SYSCOMMAND) {
                // The WParam value identifies what menu item was selected
                if ((m.WParam.ToInt32()) == SC_MINIMIZE) {
                    // The form state is saved before the minimize is processed, while the window
                    // still has its normal size and position.
                    FSS.SaveFormState();
                    base.WndProc(ref m);
                    // After the default minimize the window is hidden too, so only the tray icon
                    // remains to restore it.
                    this.Hide();
                    //Display the tray icon
                    notifyIcon1.Visible = true;
                } else if ((m.WParam.ToInt32()) == SC_CLOSE) {
                    // On close the tray icon is hidden as well, so it does not stay in the tray
                    // after the form is gone.
                    base.WndProc(ref m);
                    //Remove the Tray Icon
                    notifyIcon1.Visible = false;
                } else base.WndProc(ref m);
            } else base.WndProc(ref m);
        }

        private void RestoreFromTray() {
            const int SW_RESTORE = 9;
            this.Show();
            // The window was minimized before it was hidden, so `Show` alone would bring it back
            // minimized; `SW_RESTORE` returns it to its normal size, and `Activate` gives it
            // focus.
            Win32Helpers.ShowWindow(this.Handle, SW_RESTORE);
            Activate();
            notifyIcon1.Visible = false;
        }

        private void FillBrowsers() {
            lbBrowsers.Items.Clear();
            cbDefaultBrowser.Items.Clear();
            cBrowser.Items.Clear();
            for (int i = 0; i < AppGlobals.Engine.Browsers.Count; i++) {
                lbBrowsers.Items.Add(AppGlobals.Engine.Browsers[i]);
                // Every browser is listed on the Browsers tab, but this program's own entry is
                // kept out of the fallback combo and the grid's browser column.
                if (!PROGRAM_IDENT.Equals(AppGlobals.Engine.Browsers[i].Ident, StringComparison.OrdinalIgnoreCase)) {
                    cbDefaultBrowser.Items.Add(AppGlobals.Engine.Browsers[i]);
                    cBrowser.Items.Add(AppGlobals.Engine.Browsers[i]);
                }
            }
            lDefault.Text = Translator.Get("Default System Browser") + ": " + AppGlobals.Engine.DefaultBrowser;
            // The fallback shown is the saved ident. If that is not found, it is the system
            // default, unless the system default is this program itself.
            Browser def = AppGlobals.Engine.GetBrowserByIdent(AppGlobals.Settings.DefaultBrowserIdent);
            if ((def == null) && (!PROGRAM_IDENT.Equals(AppGlobals.Engine.DefaultBrowser.Ident, StringComparison.OrdinalIgnoreCase)))
                def = AppGlobals.Engine.DefaultBrowser;
            // When the selection changes, this fires `cbDefaultBrowser_SelectedIndexChanged`,
            // which saves the settings.
            cbDefaultBrowser.SelectedItem = def;
            string s = Translator.Get("Set PRIRONOR Browser Switcher as default system browser");
            // The button gets the "required" suffix and the bold font of `lDefault` only while
            // this program is not the system default; otherwise it takes the regular font of
            // `lBrowsersInSystem`.
            if (!PROGRAM_IDENT.Equals(AppGlobals.Engine.DefaultBrowser.Ident, StringComparison.OrdinalIgnoreCase)) {
                s += " (" + Translator.Get("required for correct work") + ")";
                bSetDefault.Font = lDefault.Font;
            } else bSetDefault.Font = lBrowsersInSystem.Font;
            bSetDefault.Text = s;
        }

        /// <summary>
        /// Rebuilds the grid from `Engine.Rules` on every change, so grid rows always mirror the
        /// list in order; the handlers below depend on row i being rule i.
        /// </summary>
        private void FillRules() {
            gridView.Rows.Clear();
            for (int i = 0; i < AppGlobals.Engine.Rules.Count; i++) {
                gridView.Rows.Add(1);
                gridView.Rows[gridView.Rows.Count - 1].Cells[0].Value = AppGlobals.Engine.Rules[i].Expression;
                gridView.Rows[gridView.Rows.Count - 1].Cells[1].Value = AppGlobals.Engine.Rules[i].IsRegExp;
                gridView.Rows[gridView.Rows.Count - 1].Cells[2].Value = AppGlobals.Engine.Rules[i].Browser;
                gridView.Rows[gridView.Rows.Count - 1].Cells[3].Value = AppGlobals.Engine.Rules[i].Comment;
                gridView.Rows[gridView.Rows.Count - 1].Tag = AppGlobals.Engine.Rules[i];
            }
        }

        #region Event handlers

        private void MainForm_Load(object sender, EventArgs e) {
            // The engine must be loaded before `FillBrowsers`, which reads its browser list and
            // default browser.
            AppGlobals.Engine.LoadFromFile(GlobalFilesSettings.Path + DataEngine.DataEngine.DataFilename);
            FillBrowsers();
            if (!Win32Helpers.UAC_IsAdmin) Win32Helpers.UAC_AddShieldToButton(bSetDefault);
            // Example rules are offered only on first run. Each one is added only if a browser
            // with that executable is found, and one browser gets two rules.
            if (AppGlobals.IsFirstRun) {
                if (
                    RalriZaDialogs.ShowConfirm(Translator.Get("Do you want Browser Switcher to create example rules for you") + "?")) { 
                    UrlRule rule;
                    Browser b = AppGlobals.Engine.GetBrowserByUrlCommandLine("iexplore.exe");
                    if (b != null) {
                        rule = new UrlRule();
                        rule.Expression = "*microsoft.com*";
                        rule.Browser = b;
                        rule.Comment = string.Format(Translator.Get("Example rule for {0}"), b.Name);
                        AppGlobals.Engine.Rules.Add(rule);
                    }
                    b = AppGlobals.Engine.GetBrowserByUrlCommandLine("opera.exe");
                    if (b != null) {
                        rule = new UrlRule();
                        rule.Expression = "*opera.com*";
                        rule.Browser = b;
                        rule.Comment = string.Format(Translator.Get("Example rule for {0}"), b.Name);
                        AppGlobals.Engine.Rules.Add(rule);
                    }
                    b = AppGlobals.Engine.GetBrowserByUrlCommandLine("chrome.exe");
                    if (b != null) {
                        rule = new UrlRule();
                        rule.Expression = "*google.com*";
                        rule.Browser = b;
                        rule.Comment = string.Format(Translator.Get("Example rule for {0}"), b.Name);
                        AppGlobals.Engine.Rules.Add(rule);
                        rule = new UrlRule();
                        rule.Expression = "*gmail.com*";
                        rule.Browser = b;
                        rule.Comment = string.Format(Translator.Get("Example rule for {0}"), b.Name);
                        AppGlobals.Engine.Rules.Add(rule);
                    }
                    b = AppGlobals.Engine.GetBrowserByUrlCommandLine("firefox.exe");
                    if (b != null) {
                        rule = new UrlRule();
                        rule.Expression = "*mozilla.com*";
                        rule.Browser = b;
                        rule.Comment = string.Format(Translator.Get("Example rule for {0}"), b.Name);
                        AppGlobals.Engine.Rules.Add(rule);
                    }
                }
                if (!PROGRAM_IDENT.Equals(AppGlobals.Engine.DefaultBrowser.Ident, StringComparison.OrdinalIgnoreCase)) {
                    tabControl.SelectedTab = tabBrowsers;
                    RalriZaDialogs.ShowWarning(Translator.Get("PRIRONOR Browser Switcher must be set as system default browser for correct work") + ".\n" +
                        string.Format(Translator.Get("Please click \"{0}\" button now."), Translator.Get("Set PRIRONOR Browser Switcher as default system browser")));
                }
            }            
            // The grid is filled last, so any example rules just added are shown.
            FillRules();
        }
        #endregion

        private void ssLink_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(ssLink.ToolTipText);
        }

        /// <summary>
        /// Settings and rules are written on close, so edits made without pressing Save are still
        /// kept.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
            AppGlobals.Settings.Save();
            AppGlobals.Engine.SaveToFile(GlobalFilesSettings.Path + DataEngine.DataEngine.DataFilename);
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) RestoreFromTray();
        }

        private void miRestore_Click(object sender, EventArgs e) {
            RestoreFromTray();
        }

        private void miExit_Click(object sender, EventArgs e) {
            Close();
        }

        private void bExit_Click(object sender, EventArgs e) {
            Close();
        }

        private void bSettings_Click(object sender, EventArgs e) {
            SettingsForm f = new SettingsForm();
            if (f.ShowDialog(this) == DialogResult.OK) {
                AppGlobals.Settings.Save();
            }
        }

        private void cbDefaultBrowser_SelectedIndexChanged(object sender, EventArgs e) {
            // The choice is saved at once, not only when the rules are saved.
            AppGlobals.Settings.DefaultBrowserIdent = ((Browser)cbDefaultBrowser.SelectedItem).Ident;
            AppGlobals.Settings.Save();
        }

        private void bSetDefault_Click(object sender, EventArgs e) {
            // Registering as default needs admin rights; without them, the same executable is
            // started elevated with `/install`, and the browser lists are then re-read from the
            // engine.
            if (Win32Helpers.UAC_IsAdmin) Program.SetAsDefaultBrowser();
            else Win32Helpers.UAC_StartElevated(Application.ExecutablePath, "/install");
            AppGlobals.Engine.FillBrowsers();
            FillBrowsers();
        }

        /// <summary>
        /// Adds a catch-all rule that uses the saved fallback browser, which may be null if the
        /// ident is not found, then selects the new last row and starts editing its expression
        /// cell.
        /// </summary>
        private void bAddRule_Click(object sender, EventArgs e) {
            UrlRule rule=new UrlRule();
            rule.Expression = "*";
            rule.IsRegExp = false;
            rule.Browser = AppGlobals.Engine.GetBrowserByIdent(AppGlobals.Settings.DefaultBrowserIdent);
            rule.Comment = "";
            AppGlobals.Engine.Rules.Add(rule);
            FillRules();
            gridView.Rows[gridView.Rows.Count - 1].Selected = true; 
            gridView.CurrentCell = gridView.Rows[gridView.Rows.Count - 1].Cells[0];
            gridView.BeginEdit(true);
        }

        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Edits go directly into the `UrlRule` stored in the row's `Tag`, so the engine's list
            // changes as soon as a cell is left, and Save only needs to write the file.
            UrlRule rule = (UrlRule)gridView.Rows[e.RowIndex].Tag;
            switch (e.ColumnIndex) {
                case 0: {
                        rule.Expression = gridView.Rows[e.RowIndex].Cells[0].Value.ToString().Trim();
                    } break;
                case 1: {
                        rule.IsRegExp = (bool)gridView.Rows[e.RowIndex].Cells[1].Value;
                    } break;
                case 2: {
                        // The combo cell's value is turned into text and the browser is looked up
                        // by that name; if no browser has that name, the rule gets that lookup's
                        // result, which may be null.
                        Browser b = AppGlobals.Engine.GetBrowserByName(Convert.ToString(gridView.Rows[e.RowIndex].Cells[2].Value));
                        rule.Browser = b;
                    } break;
                case 3: {
                        rule.Comment = gridView.Rows[e.RowIndex].Cells[3].Value.ToString().Trim();
                    } break;
            }
        }

        /// <summary>
        /// A rule without a browser shows a translated "&lt;not set&gt;" in the browser column
        /// instead of an empty cell.
        /// </summary>
        private void gridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            switch (e.ColumnIndex) {
                case 2: {
                        if (gridView.Rows[e.RowIndex].Cells[2].Value == null) 
                            e.Value = "<" + Translator.Get("not set") + ">";
                        else
                        e.Value=gridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    } break;
            }              
        }

        /// <summary>
        /// Because a handler is attached, the grid does not show its default error dialog for data
        /// errors such as a combo value not in the item list.
        /// </summary>
        private void gridView_DataError(object sender, DataGridViewDataErrorEventArgs e) {

        }

        private void bDelRule_Click(object sender, EventArgs e) {
            if (gridView.SelectedRows.Count > 0) {
                if (!RalriZaDialogs.ShowConfirm(Translator.Get("Do you really want to delete this rule") + "?")) return;
                int i = gridView.SelectedRows[0].Index;
                // The index is taken before the delete and moves back by one if the last row is
                // removed. With 3 rows, deleting row 2 selects row 1, while deleting row 0 selects
                // the new row 0. With a single row, i becomes -1 and the empty grid skips the
                // select.
                if (i >= gridView.Rows.Count - 1) i--;
                AppGlobals.Engine.Rules.Remove((UrlRule)gridView.SelectedRows[0].Tag);
                FillRules();
                if (gridView.Rows.Count > 0) gridView.Rows[i].Selected = true;
            }
        }

        private void bSave_Click(object sender, EventArgs e) {
            // `EndEdit` commits a cell still being edited, which runs `gridView_CellEndEdit`, so
            // that change is written into the rule before the file is saved.
            gridView.EndEdit();
            AppGlobals.Engine.SaveToFile(GlobalFilesSettings.Path + DataEngine.DataEngine.DataFilename);
        }

        private void bTest_Click(object sender, EventArgs e) {
            UrlRule rule = AppGlobals.Engine.FindRule(eTestUrl.Text);
            string s;
            // With no match, the result names the saved fallback browser, or its raw ident if that
            // ident is not found; a matched rule with no browser also reports the ident.
            Browser b = AppGlobals.Engine.GetBrowserByIdent(AppGlobals.Settings.DefaultBrowserIdent);
            if (rule == null) {
                if (b == null) s = Translator.Get("No rules fired") + ". " + Translator.Get("Will use: ") + AppGlobals.Settings.DefaultBrowserIdent;
                else s = Translator.Get("No rules fired") + ". " + Translator.Get("Will use: ") + b.Name;
            } else {
                s = "\"" + rule.Expression + "\" " + Translator.Get("rule fired");
                b = rule.Browser;
                if (b == null) s += ". " + Translator.Get("Will use: ") + AppGlobals.Settings.DefaultBrowserIdent;
                else s += ". " + Translator.Get("Will use: ") + b.Name;
                // The matched rule is selected in the grid by its list index, which is its row
                // index.
                gridView.Rows[AppGlobals.Engine.Rules.IndexOf(rule)].Selected = true;
            }
            lTestResult.Text = s;
        }

        private void eTestUrl_TextChanged(object sender, EventArgs e) {
            // A shown result no longer applies once the URL changes.
            lTestResult.Text = "";
        }

        private void bMoveUp_Click(object sender, EventArgs e) {
            if (gridView.SelectedRows.Count > 0) {
                int i = gridView.SelectedRows[0].Index;
                if (i > 0 && i < gridView.Rows.Count) {
                    // Reversing two items swaps rule i with the one above it. For example, with i
                    // = 2 the rules at 1 and 2 trade places, and row 1 is selected after the
                    // rebuild.
                    AppGlobals.Engine.Rules.Reverse(i-1,2);
                    FillRules();
                    if (gridView.Rows.Count > 0) gridView.Rows[--i].Selected = true;
                }
            }
        }

        private void bMoveDown_Click(object sender, EventArgs e) {
            if (gridView.SelectedRows.Count > 0) {
                int i = gridView.SelectedRows[0].Index;
                if (i>=0&&i < gridView.Rows.Count-1) {
                    // Swaps rule i with the one below it; the range check keeps the last row from
                    // moving. For example, i = 0 swaps rules 0 and 1 and then selects row 1.
                    AppGlobals.Engine.Rules.Reverse(i, 2);
                    FillRules();
                    if (gridView.Rows.Count > 0) gridView.Rows[++i].Selected = true;
                }
            }
        }


    }
}
