using System;
using System.Collections;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class ActualpostBll
    {
        /// <summary>
        /// Set by Check and Update when they refuse a model, and read through GetError. It is not
        /// cleared on success.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>取一个岗位（含所属机构或工作组的名称），没有则返回null</summary>
        public ActualpostData GetModel(long oid)
        {
            // The left join keeps a post whose department row is missing. depname is then an empty
            // string.
            DataTable dt = DbAccess.Query("select a.*, d.shortname as depname from eng_actualpost a left join eng_department d on d.oid = a.departmentoid where a.oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            ActualpostData data = new ActualpostData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Name = row["name"].ToString();
            data.Code = row["code"].ToString();
            data.Responsibility = row["responsibility"].ToString();
            data.Superioroid = row["superioroid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["superioroid"]);
            data.Memo = row["memo"].ToString();
            data.Departmentoid = Convert.ToInt64(row["departmentoid"]);
            data.Departmentname = row["depname"].ToString();
            data.Underlyingpostoid = row["underlyingpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["underlyingpostoid"]);
            data.Creatoroid = row["creatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(row["creatoroid"]);
            data.Isdeleted = Convert.ToInt32(row["isdeleted"]);
            // Any value other than "1", including DBNull, reads as 0.
            data.AssignFirstUser = row["assignfirstuser"].ToString() == "1" ? 1 : 0;
            return data;
        }

        /// <summary>增加岗位（排在机构的岗位之后），返回新OID，失败返回-1</summary>
        public long Add(ActualpostData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // The new OID is written back onto the model, so the caller sees it after the call.
            model.Oid = DbAccess.NewOid("eng_actualpost");
            // The post gets the next orderid within its department: the maximum plus 1, or 1 for
            // the first post. departmentname is copied from the department's short name at insert
            // time.
            DbAccess.Execute("insert into eng_actualpost (oid, name, code, responsibility, superioroid, memo, departmentoid, departmentname, underlyingpostoid, creatoroid, assignfirstuser, isdeleted, orderid) " +
                "select :p0, :p1, :p2, :p3, :p4, :p5, :p6, (select shortname from eng_department where oid = :p6), :p7, :p8, :p9, 0, coalesce(max(orderid), 0) + 1 from eng_actualpost where departmentoid = :p6",
                model.Oid, model.Name, model.Code, model.Responsibility, model.Superioroid, model.Memo, model.Departmentoid, model.Underlyingpostoid, model.Creatoroid, model.AssignFirstUser.ToString());
            return model.Oid;
        }

        /// <summary>更新岗位，失败返回-1</summary>
        public int Update(ActualpostData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // Only a post naming itself as its own superior is refused here.
            if (model.Superioroid == model.Oid)
            {
                _error = "上级岗位不能是本岗位";
                return -1;
            }
            // departmentname is refreshed from the department on every update. creatoroid, orderid
            // and isdeleted are left as they are.
            return DbAccess.Execute("update eng_actualpost set name = :p1, code = :p2, responsibility = :p3, superioroid = :p4, memo = :p5, departmentoid = :p6, " +
                "departmentname = (select shortname from eng_department where oid = :p6), underlyingpostoid = :p7, assignfirstuser = :p8 where oid = :p0",
                model.Oid, model.Name, model.Code, model.Responsibility, model.Superioroid, model.Memo, model.Departmentoid, model.Underlyingpostoid, model.AssignFirstUser.ToString());
        }

        /// <summary>按基础岗位批量增加岗位（ActualpostData 的列表），返回增加的个数，失败返回-1</summary>
        public int AddThisBasicPosts(ArrayList posts)
        {
            int count = 0;
            // Posts are added one by one. On the first failure, the posts already added stay and
            // -1 is returned. Every item must be an ActualpostData, or the cast throws.
            foreach (ActualpostData post in posts)
            {
                if (Add(post) == -1)
                {
                    return -1;
                }
                count++;
            }
            return count;
        }

        /// <summary>岗位上正在运行的业务数（wfCount）与在办的用户（userOid），失败返回-1</summary>
        public int ContainsWorkPost(long postOid, ref long userOid, ref long wfCount)
        {
            // Counts unfinished processes (endtime null) that have a work item on this post,
            // grouped by performer.
            DataTable dt = DbAccess.Query("select s.performeroid, count(distinct p.oid) as cnt from eng_process p join eng_activity a on a.processoid = p.oid " +
                "join eng_assignment s on s.activityoid = a.oid where s.postoid = :p0 and p.endtime is null group by s.performeroid", postOid);
            wfCount = 0;
            foreach (DataRow row in dt.Rows)
            {
                // With several performers, userOid ends as the last row's performer. With no rows,
                // it is left as passed in.
                userOid = row["performeroid"] == DBNull.Value ? 0 : Convert.ToInt64(row["performeroid"]);
                wfCount += Convert.ToInt64(row["cnt"]);
            }
            return 0;
        }

        /// <summary>能否删除岗位：能删除返回空串，否则返回原因</summary>
        public string VerifyPostCanDeleteByPostOID(long postOid)
        {
            // Any user linked to the post blocks deletion.
            if (DbAccess.ScalarInt64("select count(*) from eng_userpost where postoid = :p0", postOid) > 0)
            {
                return "该岗位上尚有用户";
            }
            // Only posts not marked deleted count as subordinates here.
            if (DbAccess.ScalarInt64("select count(*) from eng_actualpost where superioroid = :p0 and isdeleted = 0", postOid) > 0)
            {
                return "该岗位是其他岗位的上级岗位";
            }
            return "";
        }

        /// <summary>删除岗位（置删除标记）</summary>
        public int DeleteFalse(long postOid, long userOid)
        {
            // The row stays in the table. GetList and GetExportList skip it through isdeleted = 0.
            return DbAccess.Execute("update eng_actualpost set isdeleted = 1 where oid = :p0", postOid);
        }

        /// <summary>导出机构的岗位（列名为中文标题）；postDep 同 GetList</summary>
        public DataSet GetExportList(long postDep, long depOid)
        {
            DataSet ds = new DataSet();
            // The users of each post are joined into one comma-separated column. A post without
            // users gets null there.
            ds.Tables.Add(DbAccess.Query("select a.code as 岗位编码, a.name as 岗位名称, u.name as 基础岗位, s.name as 上级岗位, " +
                "(select string_agg(us.name, ',') from eng_userpost up join eng_user us on us.oid = up.useroid where up.postoid = a.oid) as 用户 " +
                "from eng_actualpost a left join eng_underlyingpost u on u.oid = a.underlyingpostoid left join eng_actualpost s on s.oid = a.superioroid " +
                "where a.isdeleted = 0 and a.departmentoid = :p0 order by a.orderid, a.oid", depOid));
            return ds;
        }

        /// <summary>设置岗位的排列顺序</summary>
        public int ModifyOrderId(long oid, int orderId)
        {
            return DbAccess.Execute("update eng_actualpost set orderid = :p1 where oid = :p0", oid, orderId);
        }

        private bool Check(ActualpostData model)
        {
            // Only the name is required. Null and empty are both refused.
            if (string.IsNullOrEmpty(model.Name))
            {
                _error = "岗位名称不能为空";
                return false;
            }
            return true;
        }
    }
}
