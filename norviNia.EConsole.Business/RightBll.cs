using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 权限（CON_RIGHT）
    /// </summary>
    public class RightBll
    {
        /// <summary>权限，按 ORDERID、OID 排列；strWhere 为附加条件</summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from con_right";
            // Blank or whitespace strWhere returns every right.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>取一项权限，没有则返回null</summary>
        public RightData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from con_right where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            RightData data = new RightData();
            // Only oid, name and righttype are read; other RightData fields keep their defaults.
            data.Oid = Convert.ToInt64(dt.Rows[0]["oid"]);
            data.Name = dt.Rows[0]["name"].ToString();
            data.Righttype = dt.Rows[0]["righttype"].ToString();
            return data;
        }
    }
}
