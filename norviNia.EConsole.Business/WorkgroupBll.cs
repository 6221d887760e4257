using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 工作组管理（ENG_DEPARTMENT 中 ISGROUP 非0的行：上级为机构时 ISGROUP=1，上级为工作组时 ISGROUP=2）
    /// </summary>
    public class WorkgroupBll
    {
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>未删除的工作组；strWhere 为附加条件</summary>
        public DataSet GetList(string strWhere)
        {
            // Query appends strWhere in parentheses and orders the rows by orderid, oid.
            return Query("select * from eng_department where isgroup <> 0 and isdeleted = 0", strWhere);
        }

        /// <summary>同 GetList，另带上级的名称 DEPNAME</summary>
        public DataSet GetListWithFK(string strWhere)
        {
            // The subquery lets isgroup, isdeleted and the extra condition refer to the
            // workgroup's own columns, not the parent's. A missing parent leaves depname null.
            return Query("select * from (select w.*, p.shortname as depname from eng_department w left join eng_department p on p.oid = w.parentoid) x " +
                "where isgroup <> 0 and isdeleted = 0", strWhere);
        }

        public WorkgroupData GetModel(long oid)
        {
            // An organization OID, or a deleted workgroup, gives null.
            DataTable dt = DbAccess.Query("select * from eng_department where oid = :p0 and isgroup <> 0 and isdeleted = 0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            WorkgroupData data = new WorkgroupData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Code = row["code"].ToString();
            data.Shortname = row["shortname"].ToString();
            data.Longname = row["longname"].ToString();
            data.Isgroup = Convert.ToInt32(row["isgroup"]);
            // Throws if parentoid is DBNull.
            data.Parentoid = Convert.ToInt64(row["parentoid"]);
            data.Address = row["address"].ToString();
            data.Zip = row["zip"].ToString();
            data.Contact = row["contact"].ToString();
            data.Memo = row["memo"].ToString();
            return data;
        }

        /// <summary>增加工作组，返回新OID，失败返回-1</summary>
        public long Add(WorkgroupData model)
        {
            // Check also sets Isgroup from the parent, so it must run before the insert.
            if (!Check(model))
            {
                return -1;
            }
            model.Oid = DbAccess.NewOid("eng_department");
            // Next order number under the same parent, deleted siblings included. Siblings 1, 2, 5
            // give 6; no siblings give 1.
            int orderId = (int)DbAccess.ScalarInt64("select coalesce(max(orderid), 0) + 1 from eng_department where parentoid = :p0", model.Parentoid);
            DbAccess.Execute("insert into eng_department (oid, code, shortname, longname, isgroup, parentoid, address, zip, contact, memo, orderid, isdeleted) " +
                "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, 0)",
                model.Oid, model.Code, model.Shortname, model.Longname, model.Isgroup, model.Parentoid, model.Address, model.Zip, model.Contact, model.Memo, orderId);
            return model.Oid;
        }

        /// <summary>更新工作组，失败返回-1</summary>
        public int Update(WorkgroupData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // The recursive query collects this group and all groups below it. A parent in that
            // set is refused: with A over B over C, moving A under C fails.
            if (model.Parentoid == model.Oid || DbAccess.ScalarInt64(
                "with recursive t as (select oid from eng_department where oid = :p0 union all select d.oid from eng_department d join t on d.parentoid = t.oid) " +
                "select count(*) from t where oid = :p1", model.Oid, model.Parentoid) > 0)
            {
                _error = "所属工作组不能是本工作组或其下级";
                return -1;
            }
            // isgroup is written from Check's result, so a move under an organization sets 1 and a
            // move under a workgroup sets 2.
            return DbAccess.Execute("update eng_department set code = :p1, shortname = :p2, longname = :p3, parentoid = :p4, isgroup = :p5, address = :p6, zip = :p7, contact = :p8, memo = :p9 where oid = :p0",
                model.Oid, model.Code, model.Shortname, model.Longname, model.Parentoid, model.Isgroup, model.Address, model.Zip, model.Contact, model.Memo);
        }

        /// <summary>删除工作组（置删除标记）；尚有岗位时不能删除，返回-1</summary>
        public int Delete(long oid, long userOid)
        {
            // Only non-deleted posts directly in this group are counted.
            if (DbAccess.ScalarInt64("select count(*) from eng_actualpost where departmentoid = :p0 and isdeleted = 0", oid) > 0)
            {
                _error = "该工作组下尚有岗位，不能删除";
                return -1;
            }
            // The row only gets a delete flag, so it still counts in the orderid maximum used by
            // Add.
            return DbAccess.Execute("update eng_department set isdeleted = 1 where oid = :p0", oid);
        }

        private DataSet Query(string sql, string strWhere)
        {
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>简称不能为空；ISGROUP 随上级而定（机构为1，工作组为2）</summary>
        private bool Check(WorkgroupData model)
        {
            // Only the exact empty string is refused.
            if (model.Shortname == "")
            {
                _error = "工作组简称不能为空";
                return false;
            }
            // A missing or deleted parent gives null here. A parent with isgroup 0 is an
            // organization, so the group gets 1; otherwise 2.
            object parentIsGroup = DbAccess.Scalar("select isgroup from eng_department where oid = :p0 and isdeleted = 0", model.Parentoid);
            if (parentIsGroup == null)
            {
                _error = "所属机构或工作组不存在";
                return false;
            }
            model.Isgroup = Convert.ToInt32(parentIsGroup) == 0 ? 1 : 2;
            return true;
        }
    }
}
