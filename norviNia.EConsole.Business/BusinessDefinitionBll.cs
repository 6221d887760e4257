using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 业务定义（ENG_BUSINESSDEFINITION）：流程设计器发布的业务各版本
    /// </summary>
    public class BusinessDefinitionBll
    {
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from eng_businessdefinition";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            // Versions are listed by version, with oid breaking ties. A blank strWhere lists all
            // definitions.
            ds.Tables.Add(DbAccess.Query(sql + " order by version, oid"));
            return ds;
        }
    }
}
