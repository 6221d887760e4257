using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.DataEntity.PersonalAssistant;
using norviNia.Web.IDAL.PersonalAssistant;

namespace norviNia.Web.OracleDAL.PersonalAssistant
{
    /// <summary>
    /// 个人信息（ENG_USER）、岗位、办公用语（FRM_OFFICELANGUAGE）与登录历史（CON_LOGINFO）
    /// </summary>
    public class PersonalInfoDAL : IPersonalInfo
    {
        /// <summary>部门管理员的基础岗位：其岗位不是一般（业务）岗位</summary>
        private const long DepAdminUnderlyingPost = 10100;

        /// <summary>
        /// Deleted posts are excluded inside the inner join, so the user's links to them are
        /// dropped. The left join keeps posts without a department. :p0 is the user oid, and
        /// callers append "and ..." or "order by".
        /// </summary>
        private const string PostSelect = "select ap.oid as postoid, ap.name as postname, ap.departmentoid as depoid, d.shortname as depname, " +
            "ap.underlyingpostoid, up.priority, up.userpriority from eng_userpost up inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 " +
            "left join eng_department d on ap.departmentoid = d.oid where up.useroid = :p0 ";

        /// <summary>办公用语的列，页面按这个次序取用</summary>
        private static readonly string[] OfficeLangColumns = { "OID", "USEROID", "OFFICELANGUAGE", "SORTID" };

        /// <summary>用户的个人信息填入 model；没有这个用户时返回 null</summary>
        public PersonalInfoData GetPersonalInfo(long OID, PersonalInfoData model)
        {
            DataTable dt = DbAccess.Query("select u.*, d.shortname as depname from eng_user u left join eng_department d on u.departmentoid = d.oid " +
                "where u.oid = :p0", OID);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow r = dt.Rows[0];
            // Both ids are set to the user oid.
            model.OID = OID;
            model.UserOID = OID;
            model.ID = Convert.ToString(r["id"]);
            model.Name = Convert.ToString(r["name"]);
            model.Sex = Convert.ToString(r["sex"]);
            model.OfficeTel = Convert.ToString(r["officetel"]);
            // A null birthdate stays null rather than failing in Convert.
            model.Birthdate = r["birthdate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["birthdate"]);
            model.TecPost = Convert.ToString(r["tecpost"]);
            model.SmaJob = Convert.ToString(r["smajob"]);
            // DmaJob is read from and written back to the memo column.
            model.DmaJob = Convert.ToString(r["memo"]);
            model.Mobele = Convert.ToString(r["mobile"]);
            model.Email = Convert.ToString(r["email"]);
            // A null department or off-job oid is read as 0.
            model.DepartMentOID = r["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["departmentoid"]);
            model.DepartMentName = Convert.ToString(r["depname"]);
            model.OffJobOID = r["offjoboid"] == DBNull.Value ? 0 : Convert.ToInt64(r["offjoboid"]);
            return model;
        }

        public bool UpdatePersonalInfo(PersonalInfoData model)
        {
            try
            {
                // True only when a row changed. A missing user or any error gives false, and no
                // message is kept.
                return DbAccess.Execute("update eng_user set name = :p0, sex = :p1, officetel = :p2, birthdate = :p3, tecpost = :p4, smajob = :p5, " +
                    "memo = :p6, mobile = :p7, email = :p8 where oid = :p9",
                    model.Name, model.Sex, model.OfficeTel, model.Birthdate, model.TecPost, model.SmaJob, model.DmaJob, model.Mobele, model.Email, model.OID) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>办公用语的改、增、删：成功返回 0，失败 -1（页面以 0 为成功）</summary>
        private static int OfficeLangExecute(string sql, params object[] args)
        {
            try
            {
                // The row count is not checked, so an update or delete of a missing oid still
                // returns 0.
                DbAccess.Execute(sql, args);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public int UpdateOfficeLanguage(long OID, string language, int sort)
        {
            return OfficeLangExecute("update frm_officelanguage set officelanguage = :p0, sortid = :p1 where oid = :p2", language, sort, OID);
        }

        /// <summary>为用户 OID 增加一条办公用语</summary>
        public int AddOfficeLanguage(long OID, string language, int sort)
        {
            // NewOid runs before OfficeLangExecute's try, so a failure there throws instead of
            // returning -1.
            return OfficeLangExecute("insert into frm_officelanguage (oid, useroid, officelanguage, sortid) values (:p0, :p1, :p2, :p3)",
                DbAccess.NewOid("frm_officelanguage"), OID, language, sort);
        }

        /// <summary>用户 OID 的办公用语</summary>
        public DataTable GetOfficeLanguage(long OID)
        {
            return DbAccess.Query("select " + string.Join(", ", OfficeLangColumns) + " from frm_officelanguage where useroid = :p0 order by sortid, oid", OID);
        }

        /// <summary>删除一条办公用语（OID 为它的编号）</summary>
        public int DelOfficeLanguage(long OID)
        {
            return OfficeLangExecute("delete from frm_officelanguage where oid = :p0", OID);
        }

        /// <summary>办公用语表的列结构（列名大写），列的次序同 GetOfficeLanguage</summary>
        public DataTable GetOfficeLangGeSchemaTable()
        {
            DataTable all = new DatabaseHelper().GetSchemaTableWithECODataType("frm_officelanguage", true);
            // Clone copies the column structure without rows, which ImportRow needs.
            DataTable schema = all.Clone();
            foreach (string col in OfficeLangColumns)
            {
                // Column names are matched in upper case. [0] throws when the schema has no such
                // column.
                schema.ImportRow(all.Select("ColumnName = '" + col + "'")[0]);
            }
            return schema;
        }

        /// <summary>一般岗位：不含部门管理员岗位</summary>
        public DataTable GetUserActualPost(long OID)
        {
            // coalesce keeps posts whose underlying post is null; a plain null <> :p1 would drop
            // them.
            return DbAccess.Query(PostSelect + "and coalesce(ap.underlyingpostoid, 0) <> :p1 order by up.priority, up.userpriority", OID, DepAdminUnderlyingPost);
        }

        public DataTable GetUserAllActualPost(long OID)
        {
            return DbAccess.Query(PostSelect + "order by up.priority, up.userpriority", OID);
        }

        /// <summary>登录历史（带用户的 USEROID、USERNAME）；filter 为页面给出的条件</summary>
        public DataTable GetUserLoginHistoryForPage(int pIndex, string filter, int pSize, ref int pCount, ref int totalCount)
        {
            // Users are matched by id without regard to case, and login rows with no undeleted
            // user are dropped. The filter follows "where", so it must be a complete, non-empty
            // condition. With no parameters of its own, limit and offset become :p0 and :p1.
            string sql = "select * from (select l.*, u.oid as useroid, u.name as username from con_loginfo l " +
                "inner join eng_user u on lower(u.id) = lower(l.userid) and u.delflag = 0) t where " + DatabaseHelper.AdaptSql(filter) + " order by logintime desc, oid desc";
            return PagedQuery.Page(sql, new List<object>(), pIndex, pSize, ref pCount, ref totalCount);
        }
    }
}
