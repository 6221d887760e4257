using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.OracleDAL.Console
{
    /// <summary>
    /// 用户处理（ENG_USER, ENG_USERPOST, ENG_ACTUALPOST, ENG_DEPARTMENT）
    /// </summary>
    public class UserDal : IUser
    {
        private const string UserSelect = "select u.*, u.oid as useroid, u.name as username, d.shortname, d.longname " +
            "from eng_user u left join eng_department d on u.departmentoid = d.oid ";
        private const string PostSelect = "select up.useroid, up.postoid, up.priority, up.userpriority, ap.name as postname, ap.departmentoid, ap.departmentoid as depoid, " +
            "ap.superioroid, ap.underlyingpostoid, d.shortname as depname, d.longname as deplongname from eng_userpost up " +
            "inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 " +
            "inner join eng_department d on ap.departmentoid = d.oid ";

        private string _lastError = "";

        public string CheckUserLogin(string strUserId, string strPwd, bool checkIP)
        {
            try
            {
                DataTable dt = DbAccess.Query("select oid, pwd, islocked from eng_user where lower(id) = lower(:p0) and delflag = 0", strUserId);
                if (dt.Rows.Count == 0)
                {
                    return "用户不存在！";
                }
                if (dt.Rows[0]["islocked"] != DBNull.Value && Convert.ToInt32(dt.Rows[0]["islocked"]) == 1)
                {
                    return "该用户已被锁定！";
                }
                if (dt.Rows[0]["pwd"].ToString() != strPwd)
                {
                    return "密码错误！";
                }
                return "OK:" + dt.Rows[0]["oid"].ToString();
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return "_数据库连接错误！_";
            }
        }

        public string VerifyPassWord(string aPwd)
        {
            if (aPwd == null || aPwd.Length < 6)
            {
                return "密码长度不能少于6位！";
            }
            return "";
        }

        public DataTable GetUserInfo(string strUserId)
        {
            return DbAccess.Query(UserSelect + "where lower(u.id) = lower(:p0) and u.delflag = 0", strUserId);
        }

        public DataTable GetUserInfoByOid(long strUserOid)
        {
            return DbAccess.Query(UserSelect + "where u.oid = :p0", strUserOid);
        }

        public DataTable GetUserPost(string strUserId)
        {
            return DbAccess.Query(PostSelect + "inner join eng_user u on up.useroid = u.oid where lower(u.id) = lower(:p0) order by up.priority", strUserId);
        }

        public DataTable GetUserPostByOid(long strUserOid)
        {
            return DbAccess.Query(PostSelect + "where up.useroid = :p0 order by up.priority", strUserOid);
        }

        public DataTable GetUserLeaderPost(long strUserOid)
        {
            // 主管岗位：有下级岗位的岗位
            return DbAccess.Query(PostSelect + "where up.useroid = :p0 and exists (select 1 from eng_actualpost s " +
                "where s.superioroid = ap.oid and s.isdeleted = 0) order by up.priority", strUserOid);
        }

        public DataTable Getuserpostdeps(long strUserOid)
        {
            return DbAccess.Query("select distinct d.* from eng_department d inner join eng_actualpost ap on ap.departmentoid = d.oid and ap.isdeleted = 0 " +
                "inner join eng_userpost up on up.postoid = ap.oid where up.useroid = :p0", strUserOid);
        }

        public DataTable GetNotConsignPostByUserOid(long strUserOid)
        {
            return DbAccess.Query(PostSelect + "where up.useroid = :p0 and not exists (select 1 from frm_consignreg c " +
                "where c.useroid = up.useroid and c.userpostoid = up.postoid and c.state = 1) order by up.priority", strUserOid);
        }

        public DataTable GetSysAllUserInfo()
        {
            return DbAccess.Query(UserSelect + "where u.delflag = 0 order by u.orderid, u.oid");
        }

        public DataTable GetSysUserInfoByUserOID(long strUserOid)
        {
            return DbAccess.Query(UserSelect + "where u.oid = :p0 and u.delflag = 0", strUserOid);
        }

        public DataTable GetDepInfoByUserOid(long vUserOID)
        {
            return DbAccess.Query("select d.* from eng_department d where d.oid in (select departmentoid from eng_user where oid = :p0) " +
                "or d.oid in (select ap.departmentoid from eng_actualpost ap inner join eng_userpost up on up.postoid = ap.oid " +
                "where up.useroid = :p0 and ap.isdeleted = 0)", vUserOID);
        }

        public string GetTopDepOidByUserOID(long vUserOID)
        {
            long depOid = DbAccess.ScalarInt64("select departmentoid from eng_user where oid = :p0", vUserOID);
            return new DepDal().GetTopDep(depOid).ToString();
        }

        public string GetFullUserDepNameByOid(long vUserOid)
        {
            long depOid = DbAccess.ScalarInt64("select departmentoid from eng_user where oid = :p0", vUserOid);
            string name = new DepDal().GetFullDepName(depOid);
            DataTable posts = GetUserPostByOid(vUserOid);
            if (posts.Rows.Count > 0)
            {
                name += " " + posts.Rows[0]["postname"].ToString();
            }
            return name;
        }

        public DataTable GetImOnlineUserList()
        {
            return DbAccess.Query("select u.oid as useroid, u.id, u.name, u.departmentoid, o.location, o.ip, o.logintime, o.lastactivetime " +
                "from con_onlineuser o inner join eng_user u on o.useroid = u.oid and u.delflag = 0 order by u.orderid");
        }

        public int ModifyPWD(long userOId, string NewPWD)
        {
            try
            {
                return DbAccess.Execute("update eng_user set pwd = :p0 where oid = :p1", NewPWD, userOId);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public DataTable GetBizSystemInfo(string UserLoginID)
        {
            return DbAccess.Query("select s.oid, s.name, s.url, m.mappinguserid from con_bizsystemuser m " +
                "inner join con_bizsystem s on m.bizsystemoid = s.oid inner join eng_user u on m.useroid = u.oid " +
                "where lower(u.id) = lower(:p0) order by s.orderid, s.oid", UserLoginID);
        }

        /// <summary>MappingUserID 传入本系统的登录ID，返回其在业务系统中的映射用户ID</summary>
        public bool GetOtherInfoByBizOID(long BizSystemOID, ref string MappingUserID, ref string URL)
        {
            DataTable dt = DbAccess.Query("select s.url, m.mappinguserid from con_bizsystemuser m inner join con_bizsystem s on m.bizsystemoid = s.oid " +
                "inner join eng_user u on m.useroid = u.oid where s.oid = :p0 and lower(u.id) = lower(:p1)", BizSystemOID, MappingUserID);
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            MappingUserID = dt.Rows[0]["mappinguserid"].ToString();
            URL = dt.Rows[0]["url"].ToString();
            return true;
        }

        public string MappingUserCheck(string UserCode, long BizSysID)
        {
            object o = DbAccess.Scalar("select u.id from con_bizsystemuser m inner join eng_user u on m.useroid = u.oid " +
                "where m.bizsystemoid = :p0 and m.mappinguserid = :p1 and (u.delflag <> 0 or coalesce(u.islocked, 0) = 1)", BizSysID, UserCode);
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        public DataTable GetTopDepBizCatalog(long userOid)
        {
            return DbAccess.Query("select c.* from eng_deptbusinesscatalog c where c.departmentoid in " +
                "(select ap.departmentoid from eng_actualpost ap inner join eng_userpost up on up.postoid = ap.oid where up.useroid = :p0) " +
                "order by c.orderid", userOid);
        }

        public string GetLastError()
        {
            return _lastError;
        }

        /// <summary>
        /// 欢迎页的工作数：待签收、在办、挂起、超时、发起在办、待阅通知、发出待回执督办、待回执督办、被拒督办、代理的工作
        /// </summary>
        public string GetUserCurWork(long UserOID)
        {
            DataTable dt = DbAccess.Query("select " +
                "(select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where a.performeroid = :p0 and a.state = 1 and p.state = 2) as 待签收工作, " +
                "(select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where a.performeroid = :p0 and a.state = 2 and p.state = 2) as 在办工作, " +
                "(select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where a.performeroid = :p0 and a.state = 3 and p.state = 2) as 挂起工作, " +
                "(select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where a.performeroid = :p0 and a.state in (1, 2, 3) and p.state = 2 and b.limitdate < now()) as 超时工作, " +
                "(select count(*) from eng_process where initiatoroid = :p0 and state = 2) as 发起在办, " +
                "(select count(*) from frm_noticeuser where useroid = :p0 and readtime is null) as 待阅通知, " +
                "(select count(*) from frm_hastninfo where senderoid = :p0 and state = 0) as 发出待回执督办, " +
                "(select count(*) from frm_hastninfo where accepteroid = :p0 and state = 0) as 待回执督办, " +
                "(select count(*) from frm_hastninfo where senderoid = :p0 and state = 1) as 被拒督办, " +
                "(select count(*) from eng_assignment a inner join frm_consignreg c on a.performeroid = c.useroid and a.postoid = c.userpostoid " +
                "where c.replaceuseroid = :p0 and c.state = 1 and a.state in (1, 2)) as 代理工作", UserOID);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("CurWork");
            doc.AppendChild(root);
            foreach (DataColumn col in dt.Columns)
            {
                System.Xml.XmlElement item = doc.CreateElement("Item");
                item.SetAttribute("Name", col.ColumnName);
                item.InnerText = dt.Rows[0][col].ToString();
                root.AppendChild(item);
            }
            return doc.OuterXml;
        }

        public int SetConfirmCode(long userOid, int isSet, string confirmCode)
        {
            try
            {
                return DbAccess.Execute("update eng_user set confirmcode = :p0 where oid = :p1", isSet == 1 ? confirmCode : null, userOid);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }
    }
}
