/*
 * Holds one routing rule and decides whether a URL matches it, turning plain wildcard patterns
 * into whole-string regular expressions before matching.
 */
using System;
using System.Text.RegularExpressions;

namespace LanmeVo.BrowserSwitcher.DataEngine
{
    /// <summary>
    /// One routing rule: a pattern, the browser it sends matching links to, a note, and a continue
    /// flag that nothing here reads.
    /// </summary>
    public class UrlRule
    {
        private string FExpression;
        private bool FIsRegExp;
        private Browser FBrowser;
        private string FComment;
        private bool FContinue;

        public string Expression
        {
            get { return FExpression; }
            set { FExpression = value; }
        }
        public bool IsRegExp
        {
            get { return FIsRegExp; }
            set { FIsRegExp = value; }
        }
        public Browser Browser
        {
            get { return FBrowser; }
            set { FBrowser = value; }
        }
        public string Comment
        {
            get { return FComment; }
            set { FComment = value; }
        }
        public bool Continue
        {
            get { return FContinue; }
            set { FContinue = value; }
        }

        public bool Check(string aURL)
        {
            string expr = this.FExpression;

            if (!FIsRegExp)
            {
                // Escaping makes every character literal, then the escaped * and ? become
                // wildcards, anchored so the whole URL must match; e.g. a*.b? becomes ^a.*\.b.$.
                expr = "^" + Regex.Escape(expr).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            }
            // A regular-expression pattern is used as written, so without anchors it can match
            // anywhere in the URL; matching is case-sensitive in both modes.
            return Regex.IsMatch(aURL, expr);
        }
    }
}
