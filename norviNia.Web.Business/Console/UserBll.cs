using System.Data;
using norviNia.Web.DALFactory.Console;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.Business.Console
{
    /// <summary>
    /// 用户
    /// </summary>
    public partial class UserBll
    {
        /// <summary>
        /// Every access goes through the factory. This class holds no data layer instance of its
        /// own.
        /// </summary>
        private static IUser Dal
        {
            get { return UserDFactory.CreateInstance(); }
        }

        /// <summary>验证登录：成功返回空串，否则返回提示消息</summary>
        public static string CheckUserLogin(string strUserId, string strPwd, bool checkIP)
        {
            string ret = Dal.CheckUserLogin(strUserId, strPwd, checkIP);
            // The data layer reports success with text starting "OK:". Any other reply is returned
            // as the message, and a null reply throws here.
            return ret.StartsWith("OK:") ? "" : ret;
        }

        /// <summary>密码复杂性规则：符合返回空串</summary>
        public static string VerifyPassWord(string aPwd)
        {
            return Dal.VerifyPassWord(aPwd);
        }

        /// <summary>用户是否有办理业务的岗位（管理员岗位 10100 不是业务岗位）</summary>
        public static bool IsHaveBusinessPost(string strUserId)
        {
            DataTable dt = Dal.GetUserPost(strUserId);
            // A post with no underlying post counts as 0, so it counts as a business post. A null
            // table gives false.
            return dt != null && dt.Select("isnull(underlyingpostoid, 0) <> 10100").Length > 0;
        }

        public static DataTable GetUserInfo(string strUserId)
        {
            return Dal.GetUserInfo(strUserId);
        }

        public static DataTable GetUserInfoByOid(long strUserOid)
        {
            return Dal.GetUserInfoByOid(strUserOid);
        }

        public static string GetUserCNNameByOid(long userOid)
        {
            DataTable dt = Dal.GetUserInfoByOid(userOid);
            // Returns an empty string when no user row is found.
            return dt.Rows.Count > 0 ? dt.Rows[0]["name"].ToString() : "";
        }

        public static DataTable GetUserPostByOid(long strUserOid)
        {
            return Dal.GetUserPostByOid(strUserOid);
        }

        public static DataTable GetUserLeaderPost(long strUserOid)
        {
            return Dal.GetUserLeaderPost(strUserOid);
        }

        public static DataTable Getuserpostdeps(long strUserOid)
        {
            return Dal.Getuserpostdeps(strUserOid);
        }

        public static string GetFullUserDepNameByOid(long vUserOid)
        {
            return Dal.GetFullUserDepNameByOid(vUserOid);
        }

        /// <summary>修改密码，返回-1为失败</summary>
        public static int ModifyPWD(long userOId, string NewPWD)
        {
            return Dal.ModifyPWD(userOId, NewPWD);
        }

        /// <summary>欢迎页的各项工作数，次序同 GetUserCurWork 的 xml</summary>
        public static string[] GetUserCurWorkCounts(long userOid)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // LoadXml throws on malformed text. Every child node of the root gives one entry, in
            // document order, comment nodes included.
            doc.LoadXml(Dal.GetUserCurWork(userOid));
            System.Xml.XmlNodeList items = doc.DocumentElement.ChildNodes;
            // A root with no children gives an empty array.
            string[] counts = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                counts[i] = items[i].InnerText;
            }
            return counts;
        }

        public static int SetConfirmCode(long userOid, int isSet, string confirmCode)
        {
            return Dal.SetConfirmCode(userOid, isSet, confirmCode);
        }
    }
}
