/*
 * Serializable login credentials: login name, password and numeric user type.
 */
using System;

namespace TalmeLia.Bizlogic.Model
{
    [Serializable]
    public class LoginUser
    {
        //用户名为登录名
        public string UserID { get; set; }
        public string Pwd { get; set; }
        public int UserType { get; set; }
    }
}
