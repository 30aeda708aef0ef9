/*
 * Carries one connection string property for the user.
 */
namespace LORVETRO.GenericBL
{
    public class UserInfo
    {
        public string OFConString { get; set; }
    }
}
