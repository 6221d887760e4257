using System;
using System.Configuration;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class UserBll
    {
        /// <summary>
        /// Set by Add and SetUserPwd on failure and never cleared.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>取一个用户，没有则返回null</summary>
        public UserData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_user where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            UserData user = new UserData();
            user.Oid = Convert.ToInt64(row["oid"]);
            user.Id = row["id"].ToString();
            user.Name = row["name"].ToString();
            user.Pwd = row["pwd"].ToString();
            user.Code = row["code"].ToString();
            // Null departmentoid, islocked and creatoroid read as 0, while a null birthdate or
            // offjoboid stays null. delflag is expected to be non-null.
            user.Departmentoid = row["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["departmentoid"]);
            user.Officetel = row["officetel"].ToString();
            user.Birthdate = row["birthdate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["birthdate"]);
            user.Delflag = Convert.ToInt32(row["delflag"]);
            user.Islocked = row["islocked"] == DBNull.Value ? 0 : Convert.ToInt32(row["islocked"]);
            user.Creatoroid = row["creatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(row["creatoroid"]);
            user.Memo = row["memo"].ToString();
            user.Sex = row["sex"].ToString();
            user.Mobile = row["mobile"].ToString();
            user.Confirmcode = row["confirmcode"].ToString();
            user.Email = row["email"].ToString();
            user.EmailConfirmCode = row["emailconfirmcode"].ToString();
            user.OffJobOID = row["offjoboid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["offjoboid"]);
            return user;
        }

        /// <summary>增加用户（密码为初始密码，排在机构的用户之后），返回新OID，失败返回-1</summary>
        public long Add(UserData model)
        {
            // Login IDs are compared ignoring case and only among undeleted users, so a deleted
            // user's ID can be used again.
            if (DbAccess.ScalarInt64("select count(*) from eng_user where upper(id) = upper(:p0) and delflag = 0", model.Id) > 0)
            {
                _error = "该登录ID已经存在，请用其它登录ID！";
                return -1;
            }
            // Written into the model as well, so the caller sees the new OID after Add.
            model.Oid = DbAccess.NewOid("eng_user");
            // orderid is one past the largest in the department, e.g. 1 for the first user and 8
            // after 7. The aggregate yields a row even for an empty department. Mobile, email and
            // confirm codes are not set here.
            DbAccess.Execute("insert into eng_user (oid, id, name, code, departmentoid, officetel, birthdate, delflag, islocked, creatoroid, memo, sex, pwd, orderid) " +
                "select :p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, :p12, coalesce(max(orderid), 0) + 1 from eng_user where departmentoid = :p4",
                model.Oid, model.Id, model.Name, model.Code, model.Departmentoid, model.Officetel, model.Birthdate, model.Delflag, model.Islocked, model.Creatoroid, model.Memo,
                Sex(model.Sex), InitialPassword());
            return model.Oid;
        }

        /// <summary>更新用户（不改登录ID与密码），失败返回-1</summary>
        public int Update(UserData model, long operatorOid)
        {
            // id, pwd, creatoroid and orderid are left as they are.
            return DbAccess.Execute("update eng_user set name = :p1, code = :p2, departmentoid = :p3, officetel = :p4, birthdate = :p5, mobile = :p6, email = :p7, " +
                "delflag = :p8, islocked = :p9, memo = :p10, sex = :p11 where oid = :p0",
                model.Oid, model.Name, model.Code, model.Departmentoid, model.Officetel, model.Birthdate, model.Mobile, model.Email, model.Delflag, model.Islocked, model.Memo, Sex(model.Sex));
        }

        /// <summary>把用户的密码重置为初始密码，失败返回-1</summary>
        public int SetUserPwd(long oid)
        {
            // No row updated means no such user.
            if (DbAccess.Execute("update eng_user set pwd = :p1 where oid = :p0", oid, InitialPassword()) == 0)
            {
                _error = "用户不存在";
                return -1;
            }
            return 1;
        }

        /// <summary>删除用户（置删除标记并解除其岗位）</summary>
        public int Delete(long oid, long operatorOid)
        {
            // Post links are removed outright, while the user row is only flagged.
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", oid);
            return DbAccess.Execute("update eng_user set delflag = 1 where oid = :p0", oid);
        }

        /// <summary>用户正在办理的业务数（count），失败返回-1</summary>
        public int ContainsWorkUser(long oid, ref long userOid, ref long count)
        {
            // userOid echoes oid, and the return is always 0.
            userOid = oid;
            // Processes in state 2 or 4 where the user performs some activity; several assignments
            // in one process count once.
            count = DbAccess.ScalarInt64("select count(distinct p.oid) from eng_process p join eng_activity a on a.processoid = p.oid " +
                "join eng_assignment s on s.activityoid = a.oid where s.performeroid = :p0 and p.state in (2, 4)", oid);
            return 0;
        }

        /// <summary>工作流环节的参与者中是否设置了该用户：没有返回空串，否则返回提示</summary>
        public string VerifyUserCanDeleteByUserOID(long oid)
        {
            // Reuses the department and post check and rewords its message; an empty result stays
            // empty.
            return new DepartmentBll().DepOrPostIsSetInWorkFlow(oid).Replace("该机构或岗位", "该用户");
        }

        /// <summary>机构的用户（含 ORDERID、所在部门 SHORTNAME）</summary>
        public DataSet GetUsers(long depOid)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query("select u.oid, u.id, u.name, u.code, u.orderid, d.shortname from eng_user u left join eng_department d on d.oid = u.departmentoid " +
                "where u.delflag = 0 and u.departmentoid = :p0 order by u.orderid, u.oid", depOid));
            return ds;
        }

        /// <summary>导出机构的用户（列名为中文标题）；filter 为页面给出的用户列条件</summary>
        public DataSet ExportAllUsers(long depOid, string filter)
        {
            DataSet ds = new DataSet();
            // Aliases are the export headings; the ID heading is quoted so it keeps its case.
            ds.Tables.Add(DbAccess.Query("select u.id as \"登录ID\", u.code as 用户编号, u.name as 用户名称, u.mobile as 手机, u.officetel as 办公电话, u.email as 电子邮件, d.shortname as 所在部门 " +
                "from (select * from eng_user where delflag = 0 and departmentoid = :p0) u left join eng_department d on d.oid = u.departmentoid " +
                (string.IsNullOrEmpty(filter) ? "" : "where " + filter) + " order by u.orderid, u.oid", depOid));
            return ds;
        }

        /// <summary>设置用户的排列顺序</summary>
        public int ModifyOrderId(long oid, int orderId)
        {
            // Stored as given; other users' orders are not shifted.
            return DbAccess.Execute("update eng_user set orderid = :p1 where oid = :p0", oid, orderId);
        }

        /// <summary>初始密码（设置项 ForbidPassword，用户须在登录后改掉）的加密值</summary>
        private static string InitialPassword()
        {
            // Add and SetUserPwd both store this value, hashed with MD5 from the ForbidPassword
            // setting.
            return norviNia.EConsole.Common.Utility.EncryptPassword(ConfigurationManager.AppSettings["ForbidPassword"], "MD5");
        }

        /// <summary>
        /// A non-numeric sex, e.g. "M" or empty, is stored as null; "1" becomes 1.
        /// </summary>
        private static object Sex(string sex)
        {
            int value;
            return int.TryParse(sex, out value) ? (object)value : null;
        }
    }
}
