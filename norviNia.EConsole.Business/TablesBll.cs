using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 系统码表（CON_TABLES）
    /// </summary>
    public partial class TablesBll
    {
        /// <summary>码表列表；strWhere 为空时取全部</summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from con_tables";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by tablename"));
            return ds;
        }

        /// <summary>表中某字段已有的取值，逗号分隔（供下拉列表绑定）</summary>
        public string GetFKeyValues(string tableName, string fieldName)
        {
            DataTable dt = DbAccess.Query(string.Format("select distinct {1} from {0} where {1} is not null order by {1}", tableName, fieldName));
            string[] vals = new string[dt.Rows.Count];
            for (int i = 0; i < vals.Length; i++)
            {
                vals[i] = dt.Rows[i][0].ToString();
            }
            return string.Join(",", vals);
        }
    }
}
