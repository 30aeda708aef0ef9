/*
 * Helpers that check the current request's device type and build stylesheet link tags.
 */
using System;
using System.Web;

namespace LORVETRO
{
    public static class Utility
    {
        public static bool IsMobileDevice()
        {
            return HttpContext.Current.Request.Browser.IsMobileDevice;
        }

        public static bool IsTabletDevice()
        {
            string strUserAgent = HttpContext.Current.Request.UserAgent ?? string.Empty;
            // An iPad always counts as a tablet, and Android counts only when "Mobile" is absent
            // from the agent string.
            return strUserAgent.Contains("iPad") || (strUserAgent.Contains("Android") && !strUserAgent.Contains("Mobile"));
        }

        public static string IncludeCSS(string name)
        {
            // For example, "site" becomes a link to <app root>/Css/site.css.
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + VirtualPathUtility.ToAbsolute("~/Css/" + name + ".css") + "\" />";
        }
    }
}
