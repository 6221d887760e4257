using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 部门的复核岗位（CON_VERPOST，每个部门一行）
    /// </summary>
    public class VerpostBll
    {
        /// <summary>未删除的部门（OID, SHORTNAME）及其复核岗位（POSTOID, POSTNAME，未设定为空），按 ORDERID、OID 排列；strWhere 为附加条件</summary>
        public DataSet GetList(string strWhere)
        {
            // The left joins keep departments that have no review post; their postoid and postname
            // are null. isgroup = 0 leaves workgroups out.
            string sql = "select d.oid, d.shortname, v.postoid, a.name as postname from eng_department d " +
                "left join con_verpost v on v.depoid = d.oid left join eng_actualpost a on a.oid = v.postoid " +
                "where d.isgroup = 0 and d.isdeleted = 0";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                // The extra condition is wrapped in parentheses, so an "or" inside it cannot
                // override the fixed filters.
                sql += " and (" + strWhere + ")";
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by d.orderid, d.oid"));
            return ds;
        }

        /// <summary>部门的复核岗位，未设定返回null</summary>
        public VerpostData GetModel(long depOid)
        {
            // There is one row per department, so only the first row is read.
            DataTable dt = DbAccess.Query("select depoid, postoid from con_verpost where depoid = :p0", depOid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            VerpostData data = new VerpostData();
            data.Depoid = Convert.ToInt64(dt.Rows[0]["depoid"]);
            data.Postoid = Convert.ToInt64(dt.Rows[0]["postoid"]);
            return data;
        }

        /// <summary>
        /// Lets callers choose between Add and Update for a department.
        /// </summary>
        public bool Exists(long depOid)
        {
            return DbAccess.ScalarInt64("select count(*) from con_verpost where depoid = :p0", depOid) > 0;
        }

        /// <summary>设定部门的复核岗位，返回部门OID，失败返回-1</summary>
        public long Add(VerpostData model)
        {
            // Returns -1 unless exactly one row was inserted.
            return DbAccess.Execute("insert into con_verpost (depoid, postoid) values (:p0, :p1)", model.Depoid, model.Postoid) == 1 ? model.Depoid : -1;
        }

        /// <summary>更换部门的复核岗位，返回更新的行数</summary>
        public int Update(VerpostData model)
        {
            // Returns 0 when the department has no review post yet; no row is created.
            return DbAccess.Execute("update con_verpost set postoid = :p1 where depoid = :p0", model.Depoid, model.Postoid);
        }

        /// <summary>清除部门的复核岗位，返回删除的行数</summary>
        public int Delete(long depOid)
        {
            return DbAccess.Execute("delete from con_verpost where depoid = :p0", depOid);
        }
    }
}
