using System;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// One page of the rows of sql (PKG_PUBLIC.GetPagedRecordSet): colNames is the select list
        /// over the rows (null = *), orderBy the order by clause of sql; pageNumber comes back
        /// clamped to the existing pages, recordCount is the number of rows of sql.
        /// </summary>
        public static DataTable GetPagedDataTable(string sql, string colNames, string orderBy, ref int pageNumber, int pageSize, ref int recordCount)
        {
            DatabaseHelper db = new DatabaseHelper();
            DbParameter pSql = db.CreateParameter("v_sql", norviNiaDataType.String, sql);
            DbParameter pCols = db.CreateParameter("v_colNames", norviNiaDataType.String, colNames);
            DbParameter pOrder = db.CreateParameter("v_orderBy", norviNiaDataType.String, orderBy);
            DbParameter pNumber = db.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber, ParameterDirection.InputOutput);
            DbParameter pSize = db.CreateParameter("v_pageSize", norviNiaDataType.Int32, pageSize);
            DbParameter pCount = db.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
            DbParameter pCur = db.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);
            DataSet ds = db.ExecuteSPDataSet("PKG_PUBLIC.GetPagedRecordSet",
                new DbParameter[] { pSql, pCols, pOrder, pNumber, pSize, pCount, pCur }, true);
            pageNumber = Convert.ToInt32(db.GetParameterValue(pNumber) ?? 0);
            recordCount = Convert.ToInt32(db.GetParameterValue(pCount) ?? 0);
            return ds.Tables[0];
        }
    }
}
