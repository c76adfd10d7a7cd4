/*
 * A CommonItem carrying login and offline flags plus the ClientUser.
 */
using GARVENEX.CommonObject.WebObjects;

namespace GARVENEX.CommonObject{
    public class WebLoginItem : CommonItem{
        public bool IsLogin;
        public bool IsOffline;
        public ClientUser WebUser;
    }
}
