using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class BusinessBll
    {
        /// <summary>部门的固定流程（ENG_BUSINESS）及创建人姓名（USERNAME）；strWhere 为条件</summary>
        public DataSet GetDepWFList(string strWhere)
        {
            // Wrapping the join in a subquery lets strWhere use username and the business columns
            // without a prefix.
            string sql = "select * from (select a.*, u.name as username from eng_business a left join eng_user u on u.oid = a.creatoroid) t";
            // A null, empty or whitespace-only condition adds no where clause.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>固定流程（其各版本）的在办与已办结的流程数</summary>
        public int ContainsWorkBiz(long oid, ref long runningCount, ref long finishedCount)
        {
            // Versions are matched to the business by name, ignoring case, not by OID. {0} is
            // filled with "" for running processes or "not" for finished ones.
            string sql = "select count(*) from eng_process p join eng_businessdefinition d on d.oid = p.definitionoid " +
                "join eng_business b on lower(b.name) = lower(d.name) where b.oid = :p0 and p.endtime is {0} null";
            runningCount = DbAccess.ScalarInt64(string.Format(sql, ""), oid);
            finishedCount = DbAccess.ScalarInt64(string.Format(sql, "not"), oid);
            return 0;
        }

        /// <summary>更换启用版本前的检查：当前版本尚有运行中的流程时返回提示，否则返回空串</summary>
        public string IsWorkFlowHaveDelteSet(long oid)
        {
            // Unlike ContainsWorkBiz, this counts only processes of the definition currently
            // enabled on the business.
            long running = DbAccess.ScalarInt64("select count(*) from eng_process p join eng_business b on b.definitionoid = p.definitionoid " +
                "where b.oid = :p0 and p.endtime is null", oid);
            return running > 0 ? string.Format("当前启用的版本尚有 {0} 份正在运行的业务", running) : "";
        }

        /// <summary>设置固定流程的排列顺序</summary>
        public int ModifyOrderId(long oid, int orderId)
        {
            return DbAccess.Execute("update eng_business set orderid = :p1 where oid = :p0", oid, orderId);
        }
    }
}
