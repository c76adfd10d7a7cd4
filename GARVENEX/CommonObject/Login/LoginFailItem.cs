/*
 * Login failure item holding a single message text through the Msg property.
 */
using System;

namespace GARVENEX.CommonObject.Login
{
    public class LoginFailItem : CommonItem
    {            
        private String msg;

        public String Msg
        {
            get { return msg; }
            set { msg = value; }
        }
    }
}
