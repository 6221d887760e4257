/*
 * On the first, non-postback request, writes the current table's rows as an Excel download. It
 * checks the table and its list columns, builds matching arrays of column names and captions, then
 * hands a query and an empty captioned table to the export helper.
 */
using System;
using System.Web.UI;

using norviNia.Core;
using norviNia.Core.Utility;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;



public partial class mis_data_exp : BasePageMIS
{
    protected void Page_Load(object sender, EventArgs e)
    {
        misCanViewTableInfo curMisTb = this.curMisTb;
        if (curMisTb == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, "数据表未知。");
            return;
        }
        if (string.IsNullOrEmpty(curMisTb.colsForLists))
        {
            NewAssistant.ClearResponseAndShowError(Response, "无法执行导出操作：未找到字段信息。");
            return;
        }
        if (!IsPostBack)
        {
            // Export columns follow the list columns, joined with a comma only when present; for
            // example, list "a,b" and export "c" give "a,b,c".
            string fields = curMisTb.colsForLists + (string.IsNullOrEmpty(curMisTb.colsForExp) ? "" : "," + curMisTb.colsForExp);
            string[] tmparr = fields.Split(',');
            string[] vs = new string[tmparr.Length];
            string[] cs = new string[tmparr.Length];
            int i = 0;
            foreach (string fn in tmparr)
            {
                vs[i] = fn;
                // Each caption comes from fnToFdes at the same index, so header i describes query
                // column i.
                cs[i] = curMisTb.fnToFdes(fn);
                i++;
            }
            
            DataTable exportTable = NewAssistant.getEmptyDataTable("T1", cs);
            
            string queryFields = PublicAssistant.Array2String(vs, ",");
            PublicAssistant.ExportDataToExcel(NewAssistant.getFirstSheetDataInDB(string.Format("select {0} from {1} order by oid desc", queryFields,curMisTb.tbName)), exportTable, Response,100);//限100行
            exportTable.Clear(); exportTable.Dispose(); exportTable = null;
        }
    }
}
