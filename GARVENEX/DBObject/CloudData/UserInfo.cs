/*
 * Holds the account name and password sent with a sync envelope.
 */
namespace GARVENEX.DBObject.CloudData
{
    public class UserInfo
    {
        public string ClientUserAccount;
        public string UserPwd;
    }
}
