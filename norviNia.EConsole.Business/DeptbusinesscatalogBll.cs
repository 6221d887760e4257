using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 部门业务分类（ENG_DEPTBUSINESSCATALOG）：部门固定流程（ENG_BUSINESS.CATALOGOID）所在的分类树
    /// </summary>
    public class DeptbusinesscatalogBll
    {
        /// <summary>
        /// Holds the message of the last failed check. Nothing resets it after a later success.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>分类，按 ORDERID、OID 排列；strWhere 为条件</summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from eng_deptbusinesscatalog";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                // strWhere is the whole condition. Unlike DepartmentBll.GetList, there is no fixed
                // filter.
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>取一个分类，没有时返回null</summary>
        public DeptbusinesscatalogData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_deptbusinesscatalog where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            DeptbusinesscatalogData data = new DeptbusinesscatalogData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Code = row["code"].ToString();
            data.Name = row["name"].ToString();
            data.Memo = row["memo"].ToString();
            // A missing department becomes -1.
            data.Departmentoid = row["departmentoid"] == DBNull.Value ? -1 : Convert.ToInt64(row["departmentoid"]);
            // A missing parent stays null, because null marks a root category.
            data.Parentoid = row["parentoid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["parentoid"]);
            data.Orderid = row["orderid"] == DBNull.Value ? 0 : Convert.ToInt64(row["orderid"]);
            return data;
        }

        /// <summary>增加分类（排在同级之后），返回新OID，失败返回-1</summary>
        public long Add(DeptbusinesscatalogData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            model.Oid = DbAccess.NewOid("eng_deptbusinesscatalog");
            // Order is counted among siblings with the same department and parent; siblings at 3
            // and 4 give 5. Roots need "is null" because "= null" never matches. When :p1 is
            // unused, -1 only fills its slot.
            model.Orderid = DbAccess.ScalarInt64("select coalesce(max(orderid), 0) + 1 from eng_deptbusinesscatalog where departmentoid = :p0 and " +
                (model.Parentoid.HasValue ? "parentoid = :p1" : "parentoid is null"), model.Departmentoid, model.Parentoid ?? -1);
            // Orderid is narrowed to int for the insert.
            DbAccess.Execute("insert into eng_deptbusinesscatalog (oid, code, name, memo, departmentoid, parentoid, orderid) values (:p0, :p1, :p2, :p3, :p4, :p5, :p6)",
                model.Oid, model.Code, model.Name, model.Memo, model.Departmentoid, model.Parentoid, (int)model.Orderid);
            return model.Oid;
        }

        /// <summary>更新分类，失败返回-1</summary>
        public int Update(DeptbusinesscatalogData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // departmentoid and orderid are left unchanged. A null Parentoid moves the category to
            // root.
            return DbAccess.Execute("update eng_deptbusinesscatalog set code = :p1, name = :p2, memo = :p3, parentoid = :p4 where oid = :p0",
                model.Oid, model.Code, model.Name, model.Memo, model.Parentoid);
        }

        /// <summary>删除分类</summary>
        public int Delete(long oid)
        {
            // The row is removed outright. GetBizCount and ContainsWorkDeptBizCatalog report what
            // still refers to it.
            return DbAccess.Execute("delete from eng_deptbusinesscatalog where oid = :p0", oid);
        }

        /// <summary>分类下的固定流程个数</summary>
        public int GetBizCount(long oid)
        {
            return (int)DbAccess.ScalarInt64("select count(*) from eng_business where catalogoid = :p0", oid);
        }

        /// <summary>分类下的在办与已办结的流程数</summary>
        public int ContainsWorkDeptBizCatalog(long oid, ref long runs, ref long stops)
        {
            // A process counts as running while endtime is null, and as finished otherwise.
            runs = DbAccess.ScalarInt64("select count(*) from eng_process where deptcatalogoid = :p0 and endtime is null", oid);
            stops = DbAccess.ScalarInt64("select count(*) from eng_process where deptcatalogoid = :p0 and endtime is not null", oid);
            // Always 0.
            return 0;
        }

        /// <summary>设置分类的排列顺序</summary>
        public int ModifyOrderId(long oid, int orderId)
        {
            return DbAccess.Execute("update eng_deptbusinesscatalog set orderid = :p1 where oid = :p0", oid, orderId);
        }

        private bool Check(DeptbusinesscatalogData model)
        {
            // Name is the only required field. Both null and "" are rejected.
            if (string.IsNullOrEmpty(model.Name))
            {
                _error = "分类名称不能为空";
                return false;
            }
            return true;
        }
    }
}
