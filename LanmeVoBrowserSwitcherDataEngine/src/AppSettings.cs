/*
 * Holds two string settings, interface language and default browser ident, on top of
 * RalriZaApplicationSettings, both starting empty rather than null.
 */
using LanmeVo.RalriZaUtils;

namespace LanmeVo.BrowserSwitcher.DataEngine
{
    public class AppSettings: RalriZaApplicationSettings
	{
        private string FLanguage;
        private string FDefaultBrowserIdent;
		
		public AppSettings()
		{
            FLanguage = "";
            FDefaultBrowserIdent = "";
		}

		public string Language
		{
			get {return FLanguage;}
			set {FLanguage = value;}
		}
		public string DefaultBrowserIdent
		{
			get { return FDefaultBrowserIdent; }
			set { FDefaultBrowserIdent = value; }
		}
	}

}
