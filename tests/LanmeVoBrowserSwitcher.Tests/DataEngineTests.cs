/*
 * Tests the data engine: how wildcard and regular-expression rules match URLs, that the first rule
 * in list order decides, that rules survive a save and load, how browsers are found and given URL
 * commands, and how OpenURL puts in the URL. Each test takes a fresh engine, and one test adds
 * registry keys and removes them in finally.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanmeVo.BrowserSwitcher.DataEngine;
using Microsoft.Win32;
using Xunit;

namespace LanmeVo.BrowserSwitcher.Tests {
    public class DataEngineTests {
        /// <summary>
        /// A new engine per test keeps rules added in one test out of every other test.
        /// </summary>
        private static DataEngine.DataEngine NewEngine() {
            return new DataEngine.DataEngine(Application.ExecutablePath, Application.ProductName);
        }

        private static UrlRule Rule(string aExpression, bool aIsRegExp, Browser aBrowser) {
            UrlRule rule = new UrlRule();
            rule.Expression = aExpression;
            rule.IsRegExp = aIsRegExp;
            rule.Browser = aBrowser;
            // The comment is derived from the expression, so the save-and-load test can tell that
            // each rule came back with its own comment, as in "*google.com* note".
            rule.Comment = aExpression + " note";
            return rule;
        }

        [Fact]
        public void WildcardsMatchTheWholeUrlAndRegularExpressionsAnyPart() {
            // A wildcard rule must cover the whole URL: * takes any run and ? exactly one
            // character. So "/a" fits "/?" but "/ab" does not, and "google.com" without stars
            // fails.
            Assert.True(Rule("*.google.com/?", false, null).Check("http://www.google.com/a"));
            Assert.False(Rule("*.google.com/?", false, null).Check("http://www.google.com/ab"));
            Assert.False(Rule("google.com", false, null).Check("http://google.com/"));
            // The dot is literal in a wildcard rule, so "wwwxgoogle.com" is no match. The next
            // case shows that +, parentheses and brackets are literal too.
            Assert.False(Rule("*.google.com*", false, null).Check("http://wwwxgoogle.com/"));
            Assert.True(Rule("*/c++/(a)[1]*", false, null).Check("http://x.org/c++/(a)[1]"));
            // A regular expression may match anywhere in the URL, but ^ still anchors at its
            // start, which here is "https".
            Assert.True(Rule(@"google\.(com|ru)/", true, null).Check("https://google.ru/search"));
            Assert.False(Rule(@"^google", true, null).Check("https://google.ru/"));
        }

        [Fact]
        public void TheFirstRuleThatFiresInListOrderDecides() {
            DataEngine.DataEngine engine = NewEngine();
            engine.Rules.Add(Rule("*mail.google.com*", false, engine.GetBrowserByName("Mozilla Firefox")));
            engine.Rules.Add(Rule("*google.com*", false, engine.GetBrowserByName("Google Chrome")));
            // A rule with no browser still fires: FindRule returns it while FindBrowser gives
            // null, and the handler program then uses its fallback.
            engine.Rules.Add(Rule("*example.org*", false, null));
            Assert.Equal("Mozilla Firefox", engine.FindBrowser("http://mail.google.com/").Name);
            Assert.Equal("Google Chrome", engine.FindBrowser("http://www.google.com/").Name);
            Assert.Same(engine.Rules[2], engine.FindRule("http://example.org/"));
            Assert.Null(engine.FindBrowser("http://example.org/"));
            Assert.Null(engine.FindRule("http://example.com/"));
        }

        [Fact]
        public void SavedRulesLoadInOrderAndAMissingBrowserOrFileGivesNone() {
            DataEngine.DataEngine engine = NewEngine();
            Browser gone = new Browser();
            gone.Ident = "Gone";
            engine.Rules.Add(Rule("*google.com*", false, engine.GetBrowserByName("Google Chrome")));
            // The loading engine does not know this Ident. After loading, the rule keeps its
            // expression, flag and comment but has a null browser, which is the empty end of the
            // second expected string.
            engine.Rules.Add(Rule("^https://", true, gone));
            string file = Path.GetTempFileName();
            engine.SaveToFile(file);

            DataEngine.DataEngine loaded = NewEngine();
            loaded.LoadFromFile(file);
            Assert.Equal(new[] { "*google.com* False *google.com* note Google Chrome", "^https:// True ^https:// note " },
                loaded.Rules.Select(r => r.Expression + " " + r.IsRegExp + " " + r.Comment + " " + r.Browser));
            Assert.Null(loaded.Rules[1].Browser);

            DataEngine.DataEngine empty = NewEngine();
            empty.LoadFromFile(file + ".missing");
            Assert.Empty(empty.Rules);
        }

        [Fact]
        public void BrowsersAreFoundByTheExecutableNameOfACommandLine() {
            DataEngine.DataEngine engine = NewEngine();
            // The browser is matched by the executable's file name in any case and folder, even in
            // a quoted path with spaces. iexplore.exe matches no listed browser.
            Assert.Equal("Mozilla Firefox", engine.GetBrowserByUrlCommandLine("\"/opt/Mozilla Firefox/FIREFOX.EXE\" -url \"%1\"").Name);
            Assert.Equal("Opera", engine.GetBrowserByUrlCommandLine("/usr/bin/opera.exe %1").Name);
            Assert.Null(engine.GetBrowserByUrlCommandLine("iexplore.exe"));
        }

        [Fact]
        public void BrowsersWithoutUrlCommandGetOneAndTheUsersChoiceIsTheDefault() {
            DataEngine.DataEngine engine = NewEngine();
            Browser opera = engine.GetBrowserByName("Opera");
            // Opera has no URL command of its own, so it gets its quoted start command followed by
            // a quoted %1.
            Assert.Equal("\"" + opera.StartCommandLine + "\" \"%1\"", opera.UrlCommandLine);
            Assert.EndsWith("firefox\" -url \"%1\"", engine.GetBrowserByName("Mozilla Firefox").UrlCommandLine);
            Assert.Equal("Google Chrome", engine.DefaultBrowser.Name);
        }

        [Fact]
        public void ABrowserWithoutHttpAssociationOrCommandValueIsStillListed() {
            RegistryKey clients = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet", true);
            try {
                RegistryKey vivaldi = clients.CreateSubKey("Vivaldi");
                vivaldi.SetValue(null, "Vivaldi");
                vivaldi.CreateSubKey(@"shell\open\command").SetValue(null, "/opt/vivaldi");
                vivaldi.CreateSubKey(@"Capabilities\URLAssociations").SetValue("https", "VivaldiHTM");
                RegistryKey brave = clients.CreateSubKey("Brave");
                brave.SetValue(null, "Brave");
                brave.CreateSubKey(@"shell\open\command");
                DataEngine.DataEngine engine = NewEngine();
                // Vivaldi has an https but no http association, and its command still becomes a
                // quoted URL command. Brave's command key has no value, shown as <not found>.
                Assert.Equal("\"/opt/vivaldi\" \"%1\"", engine.GetBrowserByName("Vivaldi").UrlCommandLine);
                Assert.Equal("<not found>", engine.GetBrowserByName("Brave").StartCommandLine);
            } finally {
                clients.DeleteSubKeyTree("Vivaldi");
                clients.DeleteSubKeyTree("Brave");
            }
        }

        [Fact]
        public void OpenUrlPutsTheUrlForPercentOneWithQuotesAsPercent22() {
            Browser opera = NewEngine().GetBrowserByName("Opera");
            opera.UrlCommandLine = opera.StartCommandLine + " --new-tab %1";
            // The lines already in the log are counted first, so the assertion reads only the call
            // this OpenURL adds. The URL replaces %1, with each quote as %22.
            int calls = File.Exists(Ui.BrowserLog) ? File.ReadAllLines(Ui.BrowserLog).Length : 0;
            opera.OpenURL("http://example.org/?q=\"x\"");
            Assert.Equal("opera --new-tab http://example.org/?q=%22x%22", Ui.BrowserCalls(calls + 1).Last());
        }
    }
}
