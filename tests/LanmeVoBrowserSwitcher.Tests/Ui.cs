using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanmeVo.BrowserSwitcher.DataEngine;
using LanmeVo.RalriZaUtils;
using Xunit;

// The windows, the registry and the files folder are one machine, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanmeVo.BrowserSwitcher.Tests {
    /// <summary>
    /// Drives the program as a user does, on the stand-in machine of stubs/host.sh.
    /// </summary>
    internal static class Ui {
        public static readonly string BrowserLog = Environment.GetEnvironmentVariable("BROWSER_LOG");

        /// <summary>
        /// A later start's machine: the files folder of an install that is not portable holds only
        /// Rules.xml with aRules, and the process has no rules or settings in memory.
        /// </summary>
        public static string Reset(params UrlRule[] aRules) {
            RalriZaGlobalFilesSettings files = new RalriZaGlobalFilesSettings();
            files.SubDirectory = Application.ProductName;
            files.PathType = RalriZaFilesSettingsPathType.CommonApplicationData;
            foreach (string file in Directory.GetFiles(files.Path)) File.Delete(file);
            AppGlobals.Settings.Language = "";
            AppGlobals.Settings.DefaultBrowserIdent = "";
            AppGlobals.Engine.Rules.Clear();
            AppGlobals.IsFirstRun = false;
            AppGlobals.Engine.Rules.AddRange(aRules);
            AppGlobals.Engine.SaveToFile(files.Path + DataEngine.DataEngine.DataFilename);
            AppGlobals.Engine.Rules.Clear();
            return files.Path;
        }

        public static UrlRule Rule(string aExpression, string aBrowserName) {
            UrlRule rule = new UrlRule();
            rule.Expression = aExpression;
            rule.Browser = AppGlobals.Engine.GetBrowserByName(aBrowserName);
            rule.Comment = "";
            return rule;
        }

        /// <summary>
        /// Opens the main window as Program does, answering the dialogs its start shows.
        /// </summary>
        public static MainForm Open(params Action<Form>[] aAnswers) {
            MainForm form = null;
            Answer(delegate { form = new MainForm(); form.Show(); }, aAnswers);
            return form;
        }

        /// <summary>
        /// Runs aAction, answering in turn each modal dialog it shows; fails unless every answer
        /// was used and no other dialog came.
        /// </summary>
        public static void Answer(Action aAction, params Action<Form>[] aAnswers) {
            Queue<Action<Form>> answers = new Queue<Action<Form>>(aAnswers);
            bool unexpected = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                if (answers.Count > 0) answers.Dequeue()(dialog);
                else {
                    unexpected = true;
                    dialog.Close();
                }
            };
            timer.Start();
            try {
                aAction();
            } finally {
                timer.Dispose();
            }
            Assert.False(unexpected, "a dialog came that was not expected");
            Assert.Empty(answers);
        }

        public static Action<Form> Press(string aButton) {
            return delegate(Form dialog) {
                dialog.Controls.OfType<Button>().Single(b => b.Text == aButton).PerformClick();
            };
        }

        public static T Get<T>(Form aForm, string aName) {
            return (T)aForm.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aForm);
        }

        public static void Click(Form aForm, string aName) {
            object control = Get<object>(aForm, aName);
            if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
            else ((Button)control).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The lines of the stand-in browsers' log, once it has aCount of them.
        /// </summary>
        public static string[] BrowserCalls(int aCount) {
            for (int i = 0; i < 100 && (!File.Exists(BrowserLog) || File.ReadAllLines(BrowserLog).Length < aCount); i++) Thread.Sleep(100);
            return File.ReadAllLines(BrowserLog);
        }
    }
}
