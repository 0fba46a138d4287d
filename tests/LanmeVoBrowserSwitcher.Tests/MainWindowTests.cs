/*
 * Tests that drive the main window the way a user would and check the rules engine, the settings
 * saved on disk, the data file and the registry. Every test calls Ui.Reset first, opens the form
 * through Ui.Open, and reaches its private controls by field name. Modal dialogs are answered
 * through Ui.Answer. The window, AppGlobals, the files folder and the registry are shared by all
 * tests, so each one reopens from a reset state and closes its form before it ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanmeVo.BrowserSwitcher.DataEngine;
using Microsoft.Win32;
using Xunit;

namespace LanmeVo.BrowserSwitcher.Tests {
    /// <summary>
    /// Each fact works on the process-wide AppGlobals objects, so it clears them through Ui.Reset
    /// before it opens a window.
    /// </summary>
    public class MainWindowTests {
        /// <summary>
        /// Loads a fresh AppSettings from storage, so asserts see what was persisted and not the
        /// in-memory AppGlobals.Settings the form changes.
        /// </summary>
        private static AppSettings SavedSettings() {
            AppSettings settings = new AppSettings();
            settings.Load();
            return settings;
        }

        /// <summary>
        /// Makes the given column of the current row the current cell and puts the value into
        /// whichever editor it opens. A combo takes it as SelectedItem. A text editor takes it as
        /// Text, so the value must be a string there. A cell with no editing control, such as a
        /// check box, takes its formatted value directly. EndEdit then commits the value to the
        /// grid's handlers.
        /// </summary>
        private static void Edit(DataGridView aGrid, int aColumn, object aValue) {
            aGrid.CurrentCell = aGrid.CurrentRow.Cells[aColumn];
            aGrid.BeginEdit(true);
            if (aGrid.EditingControl is ComboBox) ((ComboBox)aGrid.EditingControl).SelectedItem = aValue;
            else if (aGrid.EditingControl != null) aGrid.EditingControl.Text = (string)aValue;
            else ((IDataGridViewEditingCell)aGrid.CurrentCell).EditingCellFormattedValue = aValue;
            aGrid.EndEdit();
        }

        [Fact]
        public void StartShowsTitleAndStatusAndSavesTheBaseLanguageForAnUnknownOne() {
            Ui.Reset();
            AppGlobals.Settings.Language = "XX";
            // The unknown language is saved to disk before the window opens, so the start reads it
            // from there.
            AppGlobals.Settings.Save();
            MainForm form = Ui.Open();
            string version = typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            Assert.Equal("PRIRONOR Browser Switcher v" + version, form.Text);
            Assert.Equal("Example Studio, 2005-" + DateTime.Now.Year, Ui.Get<ToolStripStatusLabel>(form, "ssStatus").Text);
            form.Close();
            // After close, the stored language is the base one, which shows that the unknown value
            // was replaced and saved.
            Assert.Equal("EN-US", SavedSettings().Language);
        }

        [Fact]
        public void AStoredRussianSettingGivesARussianWindow() {
            Ui.Reset();
            AppGlobals.Settings.Language = "RU";
            AppGlobals.Settings.Save();
            // Clearing the in-memory language after the save shows that the Russian text comes
            // from the stored settings and not from the shared object.
            AppGlobals.Settings.Language = "";
            MainForm form = Ui.Open();
            // With an empty URL the test button still writes the fallback message into
            // lTestResult, so that label's translation can be checked.
            Ui.Click(form, "bTest");
            Assert.Equal("Правила", Ui.Get<TabPage>(form, "tabRules").Text);
            Assert.Equal("Добавить правило", Ui.Get<ToolStripButton>(form, "bAddRule").Text);
            Assert.Equal("Выражение", Ui.Get<DataGridViewColumn>(form, "cExpression").HeaderText);
            Assert.Equal("Восстановить", Ui.Get<ToolStripMenuItem>(form, "miRestore").Text);
            Assert.Equal("Системный браузер по умолчанию: Google Chrome", Ui.Get<Label>(form, "lDefault").Text);
            Assert.Equal("Ни одно правило не сработало. Будет использован: Google Chrome", Ui.Get<Label>(form, "lTestResult").Text);
            form.Close();
        }

        [Fact]
        public void SettingsOkSavesTheChosenLanguageAndCancelChangesNothing() {
            Ui.Reset();
            MainForm form = Ui.Open();
            // Adding the two delegates makes one answer that selects the language first and then
            // presses the button, in that order.
            Action<Form> chooseRussian = delegate(Form dialog) { Ui.Get<ComboBox>(dialog, "cbLanguage").SelectedItem = "RU"; };
            // Cancel must leave both the window text and the saved language unchanged; OK applies
            // the language to the open window and saves it.
            Ui.Answer(delegate { Ui.Click(form, "bSettings"); }, chooseRussian + Ui.Press("Cancel"));
            Assert.Equal("Rules", Ui.Get<TabPage>(form, "tabRules").Text);
            Assert.Equal("EN-US", SavedSettings().Language);
            Ui.Answer(delegate { Ui.Click(form, "bSettings"); }, chooseRussian + Ui.Press("OK"));
            Assert.Equal("Правила", Ui.Get<TabPage>(form, "tabRules").Text);
            Assert.Equal("RU", SavedSettings().Language);
            form.Close();
        }

        [Fact]
        public void FirstRunCreatesExampleRulesAndAsksToBecomeTheDefault() {
            // Reset returns the files folder with the file name appended directly, and deleting
            // the rules file makes the next start a first run.
            File.Delete(Ui.Reset() + DataEngine.DataEngine.DataFilename);
            // Two dialogs come at start: Yes answers the first and OK the second. Ui.Answer fails
            // if either answer goes unused or a third dialog appears.
            MainForm form = Ui.Open(Ui.Press("Yes"), Ui.Press("OK"));
            Assert.Equal(new[] { "*opera.com* Opera", "*google.com* Google Chrome", "*gmail.com* Google Chrome", "*mozilla.com* Mozilla Firefox" },
                AppGlobals.Engine.Rules.Select(r => r.Expression + " " + r.Browser));
            Assert.Equal(4, Ui.Get<DataGridView>(form, "gridView").Rows.Count);
            // After the first-run answers, the window is left on the browsers tab.
            Assert.Same(Ui.Get<TabPage>(form, "tabBrowsers"), Ui.Get<TabControl>(form, "tabControl").SelectedTab);
            form.Close();
        }

        [Fact]
        public void RulesAreAddedEditedDeletedAndMoved() {
            // The second rule names a browser that is not in the list, which gives the null
            // Browser checked below once the grid ends the edit for row 1, column 2.
            Ui.Reset(Ui.Rule("*a*", "Opera"), Ui.Rule("*b*", "Gone"));
            MainForm form = Ui.Open();
            DataGridView grid = Ui.Get<DataGridView>(form, "gridView");
            // Leaving a browser cell unchosen ends its edit with the value still null on Windows;
            // Mono's grid commits the combo's text instead, so the grid's end of edit is raised here.
            typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 1) });
            Assert.Null(AppGlobals.Engine.Rules[1].Browser);
            // A new rule is appended at index 2 with expression "*", no regular expression and the
            // fallback browser. Its expression cell is left open for typing.
            Ui.Click(form, "bAddRule");
            UrlRule rule = AppGlobals.Engine.Rules[2];
            Assert.Equal("* False Google Chrome", rule.Expression + " " + rule.IsRegExp + " " + rule.Browser);
            Assert.True(grid.IsCurrentCellInEditMode);
            Assert.Equal(2, grid.CurrentCell.RowIndex);
            // The surrounding spaces are trimmed on commit, giving "c$"; the comment " third " is
            // trimmed the same way.
            grid.EditingControl.Text = " c$ ";
            grid.EndEdit();
            // Column 1 is the check box for regular expressions, so Edit takes its
            // no-editing-control branch.
            Edit(grid, 1, true);
            Edit(grid, 2, AppGlobals.Engine.GetBrowserByName("Mozilla Firefox"));
            Edit(grid, 3, " third ");
            Assert.Equal("c$ True Mozilla Firefox third", rule.Expression + " " + rule.IsRegExp + " " + rule.Browser + " " + rule.Comment);

            // The rule at index 2 moves to index 1, and the selection follows it; moving down puts
            // it back at 2.
            Ui.Click(form, "bMoveUp");
            Assert.Equal("*a* c$ *b*", string.Join(" ", AppGlobals.Engine.Rules.Select(r => r.Expression)));
            Assert.Equal(1, grid.SelectedRows[0].Index);
            Ui.Click(form, "bMoveDown");
            Assert.Equal("*a* *b* c$", string.Join(" ", AppGlobals.Engine.Rules.Select(r => r.Expression)));
            Assert.Equal(2, grid.SelectedRows[0].Index);

            // Answering No leaves all three rules. Yes removes the selected last rule, and the
            // selection falls back to the new last row, index 1.
            Ui.Answer(delegate { Ui.Click(form, "bDelRule"); }, Ui.Press("No"));
            Assert.Equal(3, AppGlobals.Engine.Rules.Count);
            Ui.Answer(delegate { Ui.Click(form, "bDelRule"); }, Ui.Press("Yes"));
            Assert.Equal("*a* *b*", string.Join(" ", AppGlobals.Engine.Rules.Select(r => r.Expression)));
            Assert.Equal(1, grid.SelectedRows[0].Index);
            form.Close();
        }

        [Fact]
        public void SavedAndClosedRulesComeBackAtTheNextStart() {
            string path = Ui.Reset();
            MainForm form = Ui.Open();
            DataGridView grid = Ui.Get<DataGridView>(form, "gridView");
            Ui.Click(form, "bAddRule");
            // The text is still in the editor when Save is clicked, yet it reaches the file, so
            // saving commits a pending edit.
            grid.EditingControl.Text = "*first*";
            Ui.Click(form, "bSave");
            Assert.Contains("*first*", File.ReadAllText(path + DataEngine.DataEngine.DataFilename));
            Ui.Click(form, "bAddRule");
            // The second rule is never saved explicitly, so finding it after reopening shows that
            // closing the window saves the rules.
            Edit(grid, 0, "*second*");
            form.Close();
            // Emptying the in-memory rules makes the reopened window's grid come only from the
            // file.
            AppGlobals.Engine.Rules.Clear();
            form = Ui.Open();
            grid = Ui.Get<DataGridView>(form, "gridView");
            Assert.Equal(new object[] { "*first*", "*second*" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            form.Close();
        }

        [Fact]
        public void TheTestShowsTheRuleThatFiresOrTheFallback() {
            Ui.Reset(Ui.Rule("*mozilla.org*", "Mozilla Firefox"), Ui.Rule("*google.com*", "Opera"));
            MainForm form = Ui.Open();
            TextBox url = Ui.Get<TextBox>(form, "eTestUrl");
            Label result = Ui.Get<Label>(form, "lTestResult");
            url.Text = "http://www.google.com/";
            Ui.Click(form, "bTest");
            Assert.Equal("\"*google.com*\" rule fired. Will use: Opera", result.Text);
            // The rule that fired is selected in the grid, here row 1.
            Assert.True(Ui.Get<DataGridView>(form, "gridView").Rows[1].Selected);
            url.Text = "http://example.org/";
            // Changing the URL clears the previous result before any new test runs.
            Assert.Equal("", result.Text);
            Ui.Click(form, "bTest");
            Assert.Equal("No rules fired. Will use: Google Chrome", result.Text);
            form.Close();
        }

        [Fact]
        public void BrowsersTabListsBrowsersAndSavesTheChosenFallbackAtOnce() {
            Ui.Reset();
            MainForm form = Ui.Open();
            Assert.Equal(new[] { "Google Chrome", "Mozilla Firefox", "Opera" }, Ui.Get<ListBox>(form, "lbBrowsers").Items.Cast<Browser>().Select(b => b.Name));
            Assert.Equal("Default System Browser: Google Chrome", Ui.Get<Label>(form, "lDefault").Text);
            // Picking the fallback browser saves it at once, with no Save click; it is stored
            // under the lower-case ident.
            Ui.Get<ComboBox>(form, "cbDefaultBrowser").SelectedItem = AppGlobals.Engine.GetBrowserByName("Opera");
            Assert.Equal("opera", SavedSettings().DefaultBrowserIdent);
            form.Close();
        }

        [Fact]
        public void MinimizingGoesToTheTrayAndTheTrayMenuRestoresAndExits() {
            Ui.Reset();
            MainForm form = Ui.Open();
            NotifyIcon tray = Ui.Get<NotifyIcon>(form, "notifyIcon1");
            // A window message is built for the form's handle and fed straight to the protected
            // WndProc through reflection, so the form's own minimize handling runs.
            Message minimize = Message.Create(form.Handle, 0x0112, (IntPtr)0xF020, IntPtr.Zero);
            typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { minimize });
            Assert.False(form.Visible);
            Assert.True(tray.Visible);
            Ui.Click(form, "miRestore");
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.False(tray.Visible);
            // Exit from the tray menu disposes the form, and the window's own exit button does the
            // same on a second window.
            Ui.Click(form, "miExit");
            Assert.True(form.IsDisposed);
            form = Ui.Open();
            Ui.Click(form, "bExit");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SetAsDefaultMakesTheSwitcherTheDefaultBrowser() {
            Ui.Reset();
            MainForm form = Ui.Open();
            try {
                Ui.Get<TabControl>(form, "tabControl").SelectedTab = Ui.Get<TabPage>(form, "tabBrowsers");
                // The per-user Clients key is removed first, so the StartMenuInternet value
                // checked below can only come from this click.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Clients");
                Ui.Click(form, "bSetDefault");
                Assert.Equal("Default System Browser: PRIRONOR Browser Switcher", Ui.Get<Label>(form, "lDefault").Text);
                Assert.Equal("Set PRIRONOR Browser Switcher as default system browser", Ui.Get<Button>(form, "bSetDefault").Text);
                foreach (string proto in new[] { "http", "https" }) {
                    Assert.Equal(DataEngine.DataEngine.ProtoIdent, Registry.CurrentUser.OpenSubKey(
                        @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\" + proto + @"\UserChoice").GetValue("Progid"));
                }
                Assert.Equal(DataEngine.DataEngine.Ident, Registry.CurrentUser.OpenSubKey(@"Software\Clients\StartMenuInternet").GetValue(null));
                // The protocol's open command must end with the quoted processor path followed by
                // the quoted URL placeholder.
                Assert.EndsWith("/LanmeVoHttpProcessor.exe\" \"%1\"",
                    (string)Registry.ClassesRoot.OpenSubKey(DataEngine.DataEngine.ProtoIdent + @"\shell\open\command").GetValue(null));
            } finally {
                // The machine goes back to its own default for the tests after this one.
                form.Close();
                // Resetting http's choice and removing the switcher's machine-wide key puts the
                // registry back for later tests.
                Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice").SetValue("Progid", "ChromeHTML");
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet", true).DeleteSubKeyTree(DataEngine.DataEngine.Ident);
                // FillBrowsers runs after the registry is restored, so the engine's browsers match
                // the state later tests start from.
                AppGlobals.Engine.FillBrowsers();
            }
        }

        [Fact]
        public void TheProcessorOpensEachUrlInTheBrowserOfItsRuleOrInTheFallback() {
            Ui.Reset(Ui.Rule("*google.com*", "Google Chrome"));
            MainForm form = Ui.Open();
            // The fallback is saved as soon as it is chosen, and the processor reads it from the
            // settings file.
            Ui.Get<ComboBox>(form, "cbDefaultBrowser").SelectedItem = AppGlobals.Engine.GetBrowserByName("Opera");
            form.Close();
            string processor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataEngine.DataEngine.ProcessorName);
            // The browser log may already exist from earlier tests, so only lines after its
            // current count are checked.
            int calls = File.Exists(Ui.BrowserLog) ? File.ReadAllLines(Ui.BrowserLog).Length : 0;
            // Inner quotes in the argument arrive as %22 in the logged URL. A URL matched by a
            // rule is passed with "--" before it.
            Process.Start(processor, "\"http://mail.google.com/?q=\\\"x\\\"\"").WaitForExit();
            // BrowserCalls polls for up to about ten seconds until the log holds the expected
            // number of lines.
            Assert.Equal("chrome -- http://mail.google.com/?q=%22x%22", Ui.BrowserCalls(calls + 1)[calls]);
            Process.Start(processor, "http://example.org/").WaitForExit();
            // A URL that no rule matches goes to the saved fallback, without the "--".
            Assert.Equal("opera http://example.org/", Ui.BrowserCalls(calls + 2)[calls + 1]);
        }
    }
}
