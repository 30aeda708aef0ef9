/*
 * Reads the logged-in user from session state; the result is null when the key is absent or holds
 * another type.
 */
using System.Web;

namespace LORVETRO.GenericBL
{
    public static class SessionManager
    {
        public const string LoggedinUserKey = "LoggedinUser";

        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session[LoggedinUserKey] as User; }
        }
    }
}
