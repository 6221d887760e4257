using System;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.EConsole.Business
{
    public partial class TablesBll
    {
        /// <summary>
        /// Cleared at the start of each ExecNoQuery, so it describes the last call only.
        /// </summary>
        private string _error = "";

        /// <summary>码表的全部记录</summary>
        public DataSet GetRecords(string tableName)
        {
            // tableName goes into the statement as it stands and must name an existing table.
            return new DatabaseHelper().ExecuteDataSet("select * from " + tableName);
        }

        /// <summary>执行一条增删改语句，返回影响的行数；失败返回 -1，原因由 GetError 取得</summary>
        public int ExecNoQuery(string sql)
        {
            try
            {
                _error = "";
                return new DatabaseHelper().ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return -1;
            }
        }

        /// <summary>最后一次执行失败的原因</summary>
        public string GetError()
        {
            return _error;
        }
    }
}
