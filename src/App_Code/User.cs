/*
 * Holds a user's login mode, allowed exchanges string and nested user info.
 */
namespace LORVETRO.GenericBL
{
    public class User
    {
        public int LoginMode { get; set; }

        public string ExchangesAllowed { get; set; }

        public UserInfo UserInfo { get; set; }
    }
}
