using System;
using System.Data;
using norviNia.Web.DALFactory.Console;

namespace norviNia.Web.Business.Console
{
    /// <summary>
    /// 公共信息
    /// </summary>
    public partial class CommonInfoBll
    {
        /// <summary>
        /// 取字典表的绑定列表：每行的 binddata 列为 "显示字段值,值字段值"
        /// </summary>
        public static DataTable GetDicBindList(string tableName, string fieldS, string fieldV)
        {
            // Column 0 of the source is taken as the display value and column 1 as the value.
            DataTable src = CommonInfoDFactory.CreateInstance().GetDicBindList(tableName, fieldS, fieldV);
            DataTable dt = new DataTable();
            dt.Columns.Add("binddata", typeof(string));
            foreach (DataRow row in src.Rows)
            {
                // For example, display "Sales" and value 12 give "Sales,12". Callers split this on
                // the comma.
                dt.Rows.Add(string.Format("{0},{1}", row[0], row[1]));
            }
            return dt;
        }
    }
}
