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

        /// <summary>字段的取值，逗号分隔（供下拉列表绑定）：字典“表名.字段名”（CON_DICITEMS）的各项依次，再加表中该字段已有的其它取值；
        /// 基础岗位的级别（ENG_UNDERLYINGPOST.LEVELNO）取码表 CON_UNDERLYINGPOSTLEVEL 的各级“名称:级别序号”，再加码表中没有的已用级别</summary>
        public string GetFKeyValues(string tableName, string fieldName)
        {
            // Dictionary names are matched in upper case, e.g. eng_user.sex looks up ENG_USER.SEX.
            string dicName = (tableName + "." + fieldName).ToUpper();
            // Levels come as name:levelno, e.g. a level 3 named Manager gives "Manager:3". Used
            // levels missing from the level table follow as the bare number. Both are ordered by
            // level, and union drops duplicates.
            string sql = dicName == "ENG_UNDERLYINGPOST.LEVELNO"
                ? "select v from (select name || ':' || levelno as v, levelno as o from con_underlyingpostlevel union select distinct cast(levelno as varchar), levelno " +
                    "from eng_underlyingpost where levelno not in (select levelno from con_underlyingpostlevel)) x order by o, v"
                : string.Format("select v from (select dicitem as v, orderid as o from con_dicitems where dicname = :p0 " +
                    "union select distinct cast({1} as varchar), cast(null as integer) from {0} where {1} is not null and cast({1} as varchar) not in " +
                    "(select dicitem from con_dicitems where dicname = :p0)) x order by o, v", tableName, fieldName);
            DataTable dt = DbAccess.Query(sql, dicName);
            string[] vals = new string[dt.Rows.Count];
            for (int i = 0; i < vals.Length; i++)
            {
                vals[i] = dt.Rows[i][0].ToString();
            }
            // No rows give an empty string.
            return string.Join(",", vals);
        }
    }
}
