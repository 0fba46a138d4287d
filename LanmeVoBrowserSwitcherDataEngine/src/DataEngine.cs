/*
 * Builds a list of installed browsers from the Windows registry and keeps an ordered list of URL
 * rules that map addresses to those browsers. It also registers a processor executable as a
 * browser and as the handler for http, https, .htm and .html. The constructor fills the browser
 * list at once, so rules loaded later with LoadFromFile can resolve their browser idents against
 * it. Rules whose ident matches no browser keep a null Browser. FindRule walks the rules in list
 * order and returns the first whose Check accepts the URL, and Browser.OpenURL splits a stored
 * command line into executable and arguments and puts the URL in place of %1.
 * AddGlobalBrowserEntry writes machine-wide keys and the protocol class, while SetAsDefaultBrowser
 * points the per-user associations at that class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using LanmeVo.RalriZaUtils;
using System.Security.AccessControl;

namespace LanmeVo.BrowserSwitcher.DataEngine
{
    /// <summary>
    /// FBrowsers is rebuilt by FillBrowsers, FRules is appended to by LoadFromFile and exposed for
    /// editing through Rules, and FIsSaved records whether the rules were last written to or read
    /// from a file.
    /// </summary>
    public class DataEngine
    {
        public const string Ident = "LanmeVoBrowserSwitcher";
        /// <summary>
        /// Class name created under HKCR and written as the Progid for http, https, .htm and .html,
        /// so every association ends in the processor command.
        /// </summary>
        public const string ProtoIdent = "LanmeVoBrowserSwitcher.Protocol";
        public const string ProtoName = "MT BrowserSwitcher Protocol Processor";
        /// <summary>
        /// Executable expected in the same directory as FExePath; OpenCommand builds its path from
        /// that directory.
        /// </summary>
        public const string ProcessorName = "LanmeVoHttpProcessor.exe";
        public const string DataFilename = "Rules.xml";

        /// <summary>
        /// Set true by SaveToFile and LoadFromFile; within this class only the constructor sets it
        /// false, so rule edits must clear it through the setter.
        /// </summary>
        private bool FIsSaved;
        private List<Browser> FBrowsers;
        private List<UrlRule> FRules;
        /// <summary>
        /// Starts as the first browser found by FillBrowsers and is replaced by the browser whose
        /// URL command matches the system http handler when one is found.
        /// </summary>
        private Browser FDefaultBrowser;
        /// <summary>
        /// Full path of the running executable: its directory locates the processor, and the path
        /// itself is the icon source in AddGlobalBrowserEntry.
        /// </summary>
        private string FExePath;
        private string FAppName;

        public DataEngine(string aExePath, string aAppName)
        {
            this.FExePath = aExePath;
            this.FAppName = aAppName;
            FIsSaved = false;
            FBrowsers = new List<Browser>();
            FRules = new List<UrlRule>();
            this.FillBrowsers();
        }

        public bool IsSaved
        {
            get { return FIsSaved; }
            set { FIsSaved = value; }
        }

        public List<Browser> Browsers
        {
            get { return FBrowsers; }
        }

        public Browser DefaultBrowser
        {
            get { return FDefaultBrowser; }
        }

        public List<UrlRule> Rules
        {
            get { return FRules; }
        }

        /// <summary>
        /// Quoted processor path. For example, directory C:\App gives
        /// "C:\App\LanmeVoHttpProcessor.exe". IsGlobalEntryAdded compares the stored value with
        /// this exact string, so any change in its formatting makes that check report false.
        /// </summary>
        private string OpenCommand
        {
            get
            {
                return "\"" + Path.GetDirectoryName(FExePath) + Path.DirectorySeparatorChar + ProcessorName + "\"";
            }
        }
        /// <summary>
        /// Appends the %1 placeholder in quotes so the shell passes the URL to the processor as one
        /// argument.
        /// </summary>
        private string OpenURLCommand
        {
            get
            {
                return this.OpenCommand + " \"%1\"";
            }
        }

        /// <summary>
        /// True only when the machine-wide Ident entry exists and its shell\open\command default
        /// value equals OpenCommand exactly. Moving the executable therefore makes it false until
        /// the entry is written again.
        /// </summary>
        public bool IsGlobalEntryAdded
        {
            get
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
                RegistryKey key2 = key.OpenSubKey(DataEngine.Ident);
                // Each parent key is closed right after its child is opened; the child handle
                // stays usable on its own.
                key.Close();
                if (key2 == null)
                    return false;
                RegistryKey key3 = key2.OpenSubKey(@"shell\open\command");
                key2.Close();
                if (key3 == null)
                    return false;

                object value = key3.GetValue(null);
                key3.Close();
                if ((value == null) || (value.ToString() != this.OpenCommand))
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Writes the rule count under Common and each rule under a section Rule0, Rule1 and so on
        /// in list order, because LoadFromFile reads sections by index up to that count. A rule
        /// with a null Browser gets no Browser key, which loading later resolves to null again.
        /// </summary>
        public void SaveToFile(string aFileName)
        {
            TmitoXmlSettings Xml = new TmitoXmlSettings(aFileName);

            Xml.SetInteger("Common", "Count", this.FRules.Count);
            for (int i = 0; i < FRules.Count; i++)
            {
                Xml.SetString("Rule" + i.ToString(), "Expression", this.Rules[i].Expression);
                Xml.SetBool("Rule" + i.ToString(), "IsRegExp", this.Rules[i].IsRegExp);
                Xml.SetBool("Rule" + i.ToString(), "Continue", this.Rules[i].Continue);
                if (this.Rules[i].Browser != null)
                {
                    Xml.SetString("Rule" + i.ToString(), "Browser", this.Rules[i].Browser.Ident);
                }
                Xml.SetString("Rule" + i.ToString(), "Comment", this.Rules[i].Comment);
            }
            Xml.Save();
            this.FIsSaved = true;
        }

        /// <summary>
        /// Appends to the current rule list rather than replacing it, so rules already present stay
        /// ahead of the loaded ones. Missing keys fall back to Expression "*", IsRegExp false,
        /// Continue true and an empty Comment.
        /// </summary>
        public void LoadFromFile(string aFileName)
        {
            int Count;
            TmitoXmlSettings Xml = new TmitoXmlSettings(aFileName);

            Xml.Load();
            {
                Count = Xml.GetInteger("Common", "Count", 0);
                for (int i = 0; i < Count; i++)
                {
                    UrlRule Rule = new UrlRule();
                    Rule.Expression = Xml.GetString("Rule" + i.ToString(), "Expression", "*");
                    Rule.IsRegExp = Xml.GetBool("Rule" + i.ToString(), "IsRegExp", false);
                    // An absent or unknown ident resolves to null through GetBrowserByIdent,
                    // leaving the rule without a browser.
                    Rule.Browser = GetBrowserByIdent(Xml.GetString("Rule" + i.ToString(), "Browser", "no!"));
                    Rule.Comment = Xml.GetString("Rule" + i.ToString(), "Comment", "");
                    Rule.Continue = Xml.GetBool("Rule" + i.ToString(), "Continue", true);
                    FRules.Add(Rule);
                }
            }
            this.FIsSaved = true;
        }
        /// <summary>
        /// Rebuilds the list from the HKLM subkeys of SOFTWARE\Clients\StartMenuInternet. It adds
        /// one Browser per subkey that has a default value and skips the others, then picks the
        /// default browser.
        /// </summary>
        public void FillBrowsers()
        {
            object Value;
            string CommandLine;
            Browser Browser;
            string BrowsersPath = @"SOFTWARE\Clients\StartMenuInternet\";
            this.FBrowsers.Clear();

            RegistryKey LMkey = Registry.LocalMachine.OpenSubKey(BrowsersPath);
            string[] SubKeyNames = LMkey.GetSubKeyNames();
            RegistryKey Key, Key2;
            for (int i = 0; i < SubKeyNames.Length; i++)
            {
                Key = LMkey.OpenSubKey(SubKeyNames[i]);
                Browser = new Browser();
                // The subkey name becomes Ident, which is what rules store and what
                // GetBrowserByIdent matches case-insensitively.
                Browser.Ident = SubKeyNames[i];

                Value = Key.GetValue(null);
                if (Value != null)
                {
                    Browser.Name = Value.ToString();
                    Key2 = Key.OpenSubKey(@"shell\open\command");
                    if (Key2 != null)
                    {
                        // When the command key or its value is missing, StartCommandLine holds the
                        // text <not found>.
                        Browser.StartCommandLine = Key2.GetValue(null, "<not found>").ToString();
                        Key2.Close();
                    }
                    else
                    {
                        Browser.StartCommandLine = "<not found>";
                    }

                    // The preferred URL command comes from the http ProgId under
                    // Capabilities\URLAssociations, resolved under HKCR to that class's
                    // shell\open\command.
                    Key2 = Key.OpenSubKey(@"Capabilities\URLAssociations\");
                    if (Key2 != null)
                    {
                        Value = Key2.GetValue("http");
                        Key2.Close();
                        Key2 = (Value == null) ? null : Registry.ClassesRoot.OpenSubKey(Value.ToString() + @"\shell\open\command");
                        if (Key2 != null)
                        {
                            Browser.UrlCommandLine = Convert.ToString(Key2.GetValue(null));
                            Key2.Close();
                        }
                    }
                    // Without such a command, the start command is used: it is quoted if it does
                    // not start with a quote, and "%1" is appended. For example, C:\B\b.exe
                    // becomes "C:\B\b.exe" "%1".
                    if ((Browser.UrlCommandLine == null)||(Browser.UrlCommandLine.Length==0))
                    {
                        Browser.UrlCommandLine = Browser.StartCommandLine;
                        if (Browser.UrlCommandLine[0] != '"')
                        {
                            Browser.UrlCommandLine = "\"" + Browser.UrlCommandLine + "\"";
                        }
                        Browser.UrlCommandLine = Browser.UrlCommandLine + " \"%1\"";
                    }
                    // Trimmed so later parsing can test the first character for an opening quote.
                    Browser.UrlCommandLine = Browser.UrlCommandLine.Trim();
                    FBrowsers.Add(Browser);
                }
                Key.Close();
            }
            LMkey.Close();
            // If no machine-wide entry carries this name, a per-user class registration under HKCU
            // is tried instead. That entry uses the same command for start and URL and is added
            // only when its key has a default value.
            Browser = this.GetBrowserByName("Google Chrome");
            if (Browser == null)
            {
                Key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\ChromeHTML\shell\open\command");
                if (Key != null)
                {
                    Browser = new Browser();
                    Browser.Ident = "Google Chrome";
                    Browser.Name = "Google Chrome";
                    Value = Key.GetValue(null);
                    if (Value != null)
                    {
                        Browser.StartCommandLine = Value.ToString();
                        Browser.UrlCommandLine = Value.ToString();
                        FBrowsers.Add(Browser);
                    }
                }
            }
            // Takes the first entry and so assumes at least one browser was found. The association
            // lookup below may then replace it.
            this.FDefaultBrowser = FBrowsers[0];
            // Finds the system http handler class: the per-user UserChoice Progid when
            // Win32Helpers.IsVistaOrHigher is true, the http class otherwise. It then reads that
            // class's open command and matches it to a list entry by executable name. Each missing
            // step returns early and keeps the first entry as default.
            if (Win32Helpers.IsVistaOrHigher)
            {
                // Vista
                Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice");
                if (Key == null)
                {
                    // not defined
                    return;
                }
                Value = Key.GetValue("Progid", null);
                if (Value == null)
                {
                    // not defined
                    return;
                }
                Key = Registry.ClassesRoot.OpenSubKey(Value.ToString());
            }
            else
            {
                // Windows XP
                Key = Registry.ClassesRoot.OpenSubKey(@"http");
            }
            if (Key == null)
            {
                return;
            }
            Key = Key.OpenSubKey(@"shell\open\command");
            if (Key == null)
            {
                // not defined
                return;
            }
            Value = Key.GetValue(null, null);
            if (Value == null)
            {
                // not defined
                return;
            }
            CommandLine = Value.ToString();
            Browser = GetBrowserByUrlCommandLine(CommandLine);
            if (Browser != null)
            {
                this.FDefaultBrowser = Browser;
            }
        }

        /// <summary>
        /// Linear, case-insensitive ordinal search over Ident. Null input or no match returns null,
        /// and on duplicate idents the first entry wins.
        /// </summary>
        public Browser GetBrowserByIdent(string aIdent)
        {
            if (aIdent != null)
            {
                for (int i = 0; i < this.FBrowsers.Count; i++)
                {
                    if (aIdent.Equals(this.FBrowsers[i].Ident, StringComparison.OrdinalIgnoreCase))
                    {
                        return FBrowsers[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches by executable base name only, ignoring directory, extension, case and arguments.
        /// For example, "C:\P\X.exe" -url %1 and X.EXE %1 both reduce to X. A quoted command is cut
        /// at its closing quote, an unquoted one at its first space.
        /// </summary>
        public Browser GetBrowserByUrlCommandLine(string aUrlCommandLine)
        {
            string U;
            int i;

            // exe file name
            U = aUrlCommandLine.Trim();
            if (U[0] == '"')
            {
                U = U.Remove(0, 1);
                i = U.IndexOf('"');
            }
            else
            {
                i = U.IndexOf(' ');
            }
            if (i >= 0)
            {
                U = U.Remove(i);
            }
            U = Path.GetFileNameWithoutExtension(U).ToUpper();

            if (aUrlCommandLine != null)
            {
                for (int n = 0; n < this.FBrowsers.Count; n++)
                {
                    // Each stored URL command is reduced the same way before comparing. Entries
                    // with a null command are skipped, and the first equal name wins.
                    string U1 = this.FBrowsers[n].UrlCommandLine;
                    if (U1 != null)
                    {
                        if (U1[0] == '"')
                        {
                            U1 = U1.Remove(0, 1);
                            i = U1.IndexOf('"');
                        }
                        else
                        {
                            i = U1.IndexOf(' ');
                        }
                        if (i >= 0)
                        {
                            U1 = U1.Remove(i);
                        }
                        if (U1 != null)
                        {
                            U1 = Path.GetFileNameWithoutExtension(U1).ToUpper();
                            if (U.Equals(U1))
                            {
                                return this.FBrowsers[n];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetBrowserByIdent, but over the display Name.
        /// </summary>
        public Browser GetBrowserByName(string aName)
        {
            if (aName != null)
            {
                for (int i = 0; i < this.FBrowsers.Count; i++)
                {
                    if (aName.Equals(this.FBrowsers[i].Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return FBrowsers[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// For .htm and .html, it grants the current user full control on the Explorer UserChoice
        /// key and then deletes the whole extension key under FileExts, ignoring errors. It then
        /// sets http and https, maps .htm and .html under HKCU Software\Classes to ProtoIdent, and
        /// sets the per-user StartMenuInternet default to Ident. The ProtoIdent class these
        /// associations name is created by AddGlobalBrowserEntry.
        /// </summary>
        public void SetAsDefaultBrowser()
        {
            RegistryKey CUkey, key;

            RegistrySecurity rs = new RegistrySecurity();
            rs.AddAccessRule(new RegistryAccessRule(Environment.UserDomainName + "\\" + Environment.UserName,
                RegistryRights.FullControl, AccessControlType.Allow));

            key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm");
            if (key != null)
            {
                key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm\UserChoice", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions);
                if (key != null)
                {
                    key.SetAccessControl(rs);
                    key.Close();
                }
                key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts", true);
                // Deletion failures are swallowed so the remaining association steps still run.
                try
                {
                    key.DeleteSubKeyTree(".htm");
                }
                catch
                {
                }
            }
            key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.html");
            if (key != null)
            {
                key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.html\UserChoice", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions);
                if (key != null)
                {
                    key.SetAccessControl(rs);
                    key.Close();
                }
                key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts", true);
                try
                {
                    key.DeleteSubKeyTree(".html");
                }
                catch
                {
                }
            }
            // _SetAsDefaultForProto also writes the UrlAssociations UserChoice Progid for each
            // protocol.
            this._SetAsDefaultForProto("http");
            this._SetAsDefaultForProto("https");
            
            CUkey = Registry.CurrentUser.OpenSubKey(@"Software\Classes", true);
            if (CUkey != null)
            {
                key = CUkey.CreateSubKey(".htm");
                key.SetValue(null, DataEngine.ProtoIdent);
                key.Close();

                key = CUkey.CreateSubKey(".html");
                key.SetValue(null, DataEngine.ProtoIdent);
                key.Close();
                CUkey.Close();

                key = Registry.CurrentUser.CreateSubKey(@"Software\Clients\StartMenuInternet");
                key.SetValue(null, DataEngine.Ident);
                key.Close();
            }
        }

        /// <summary>
        /// Recreates the machine-wide entry from scratch. It deletes any existing Ident subtree,
        /// then writes the display name, the open command (OpenCommand, without %1), the icon and
        /// the Capabilities values. Last, it rebuilds the ProtoIdent class. All writes go to HKLM
        /// and HKCR.
        /// </summary>
        public void AddGlobalBrowserEntry()
        {
            RegistryKey LMkey, key, key2;

            LMkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (LMkey.OpenSubKey(DataEngine.Ident) != null)
            {
                LMkey.DeleteSubKeyTree(DataEngine.Ident);
            }
            key = LMkey.CreateSubKey(DataEngine.Ident);
            key.SetValue(null, FAppName);
            key2 = key.CreateSubKey(@"shell\open\command");
            key2.SetValue(null, this.OpenCommand);

            key2 = key.CreateSubKey(@"DefaultIcon");
            // Icon reference in the form "path",0, the first icon resource of the executable.
            key2.SetValue(null, "\"" + FExePath + "\",0");

            key2 = key.CreateSubKey(@"Capabilities");
            key2.SetValue("ApplicationDescription", FAppName);
            key2.SetValue("ApplicationIcon", "\"" + FExePath + "\",0");
            key2.SetValue("ApplicationName", FAppName);

            key.Close();
            LMkey.Close();

            this._CreateProtoIdent();
        }


        /// <summary>
        /// When Win32Helpers.IsVistaOrHigher is false, it replaces HKCU
        /// Software\Classes\&lt;proto&gt; with a class whose open verb runs OpenURLCommand and is
        /// set as the default verb. In every case it then writes ProtoIdent as the per-user
        /// UrlAssociations UserChoice Progid.
        /// </summary>
        private void _SetAsDefaultForProto(string aProto)
        {
            RegistryKey key, key2;

            if (!Win32Helpers.IsVistaOrHigher)
            {
                key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + aProto);
                if (key != null)
                {
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + aProto);
                }
                key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + aProto);
                key2 = key.CreateSubKey(@"shell\open\command");
                key2.SetValue(null, this.OpenURLCommand);

                key2 = key.OpenSubKey(@"shell", true);
                key2.SetValue(null, "open");
            }
            key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\" + aProto + @"\UserChoice");
            if (key != null)
                key.SetValue(@"Progid", DataEngine.ProtoIdent);
        }

        /// <summary>
        /// Deletes and recreates the ProtoIdent class under HKCR, so none of its earlier contents
        /// remain. The new class gets a friendly name and an open verb that runs OpenURLCommand,
        /// set as the default verb.
        /// </summary>
        private void _CreateProtoIdent()
        {
            RegistryKey key, key2;

            key = Registry.ClassesRoot.OpenSubKey(DataEngine.ProtoIdent);
            if (key != null)
            {
                Registry.ClassesRoot.DeleteSubKeyTree(DataEngine.ProtoIdent);
            }
            key = Registry.ClassesRoot.CreateSubKey(DataEngine.ProtoIdent);
            key.SetValue(@"FriendlyTypeName", DataEngine.ProtoName);
            key2 = key.CreateSubKey(@"shell\open\command");
            key2.SetValue(null, this.OpenURLCommand);

            key2 = key.OpenSubKey(@"shell", true);
            key2.SetValue(null, "open");
        }

        /// <summary>
        /// List order sets priority: the first rule whose Check accepts the URL is returned, or
        /// null if none does.
        /// </summary>
        public UrlRule FindRule(string aURL)
        {
            for (int i = 0; i < this.FRules.Count; i++)
            {
                if (FRules[i].Check(aURL))
                {
                    return this.FRules[i];
                }
            }
            return null;
        }

        /// <summary>
        /// A matched rule with a null Browser and no match at all both return null, so the result
        /// alone does not tell the two cases apart.
        /// </summary>
        public Browser FindBrowser(string aURL)
        {
            UrlRule Rule = this.FindRule(aURL);
            if (Rule != null)
            {
                return Rule.Browser;
            }
            return null;
        }
    }

    /// <summary>
    /// Plain data for one browser: UrlCommandLine carries %1 where the URL goes, while
    /// StartCommandLine is started without a URL.
    /// </summary>
    public class Browser
    {
        public string Name;
        public string Ident;
        public string UrlCommandLine;
        public string StartCommandLine;

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Splits UrlCommandLine into executable and arguments the same way
        /// GetBrowserByUrlCommandLine does. It then puts the URL in place of %1 in the arguments
        /// and starts the process. Double quotes in the URL become %22 so they cannot close the
        /// quoted argument; for example, a"b is passed as a%22b.
        /// </summary>
        public void OpenURL(string aURL)
        {
            // execute
            string U, P;
            int i;
            
            U = this.UrlCommandLine;

            if (U[0] == '"')
            {
                U = U.Remove(0, 1);
                i = U.IndexOf('"');
            }
            else
            {
                i = U.IndexOf(' ');
            }
            // parameters
            P = (i >= 0) ? U.Substring(i + 1).Trim() : "";

            // exe file name
            if (i >= 0)
            {
                U = U.Remove(i);
            }
            // insert url
            P = P.Replace("%1", aURL == null ? aURL : aURL.Replace("\"", "%22"));

            Process.Start(U, P);
        }

        public void Start()
        {
            Process.Start(StartCommandLine);
        }
    }

}
