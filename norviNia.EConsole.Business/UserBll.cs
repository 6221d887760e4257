using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.DALFactory.Console;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的用户登录
    /// </summary>
    public partial class UserBll
    {
        /// <summary>以明文密码登录：成功返回空串，否则返回提示消息</summary>
        public string Login(string userId, string password, bool isReplace)
        {
            // When isReplace is set, single quotes, double quotes and semicolons are stripped from
            // the login ID before it is checked, so "ab'c" is looked up as "abc".
            if (isReplace)
            {
                userId = userId.Replace("'", "").Replace("\"", "").Replace(";", "");
            }
            // The password is hashed here with "MD5", and the IP check is always off on this path.
            return LoginWithEncryptPassword(userId, norviNia.EConsole.Common.Utility.EncryptPassword(password, "MD5"), false);
        }

        /// <summary>以已加密的密码登录：成功返回空串，否则返回提示消息</summary>
        public string LoginWithEncryptPassword(string userId, string encryptedPassword, bool checkIP)
        {
            string ret = UserDFactory.CreateInstance().CheckUserLogin(userId, encryptedPassword, checkIP);
            // The data layer reports success as text starting with "OK:". Callers test for an
            // empty string, so that text becomes "" and any other text is returned as the message.
            return ret.StartsWith("OK:") ? "" : ret;
        }

        /// <summary>按登录ID取用户，没有则返回null</summary>
        public UserData GetByLoginID(string userId)
        {
            DataTable dt = UserDFactory.CreateInstance().GetUserInfo(userId);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            UserData user = new UserData();
            // Convert.ToInt64 throws if oid is DBNull. The other columns read DBNull as "".
            user.Oid = Convert.ToInt64(row["oid"]);
            user.Id = row["id"].ToString();
            user.Name = row["name"].ToString();
            user.Pwd = row["pwd"].ToString();
            return user;
        }
    }
}
