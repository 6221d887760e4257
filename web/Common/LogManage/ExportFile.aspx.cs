/*
 * When the request has a "Sql" parameter and the session holds a non-empty query under
 * "ExportSql", the page runs that query and streams the first result table as tab-separated text
 * under an .xls file name. Page_Load clears the stored query before running it, so it is used
 * once. GenerateFile sets the response headers and writes a line of column names. It then writes
 * one line per row, each built by FormatExportRow.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;

public partial class LogManage_ExportFile : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // All three conditions must hold; otherwise nothing is exported and the page renders
        // normally.
        if (Request["Sql"] != null && Session["ExportSql"] != null && Session["ExportSql"].ToString()!="")
        {
            string sql = Session["ExportSql"].ToString();
            // Emptying the session value makes a repeated request fail the check above and skip
            // the export.
            Session["ExportSql"] = "";

            GridPageBll gridPage = new GridPageBll();

            DataSet ds = gridPage.GetListBySql(sql);

            // The name is the current date in yyyy-MM-dd form followed by .xls.
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + ".xls";

            GenerateFile(this, ds, fileName);

        }
    }

    private void GenerateFile(Page page, DataSet ds, string FileName)
    {
        if (page == null || ds == null || FileName == null)
            return;

        if (!FileName.EndsWith(".xls"))
            FileName = FileName + ".xls";

        try
        {

            HttpResponse res = page.Response;
            res.ContentEncoding = Encoding.GetEncoding("GB2312"); //对出口文件进行编码(导出中文)
            res.AppendHeader("Content-Type", "*.xls; charset=gb2312");
            res.Charset = "utf-8"; //设置字符集
            res.AddFileDependency("excel1.xls");
            res.ContentType = ".xls";
            //对抛出的字符进行编码转换
            FileName = HttpUtility.UrlEncode(FileName).Replace("+", "%20");
            // The URL-encoded name has spaces as %20 rather than +.
            res.AppendHeader("Content-Disposition", "online;filename=" + FileName);

            // colCount is the last column index, so the loops run from 0 to colCount inclusive; a
            // table with 3 columns gives colCount 2.
            int colCount = ds.Tables[0].Columns.Count - 1;

            string colHeaders = null;

            DataColumn col;
            //取得数据表各列标题，各标题之间以\t分割，最后一个列标题后加回车符
            for (int i = 0; i <= colCount; i++)
            {
                col = ds.Tables[0].Columns[i];
                colHeaders = colHeaders + col.ColumnName + '\t';
            }
            // Each name is followed by a tab, so the header line keeps a trailing tab before the
            // CRLF.
            colHeaders = colHeaders + '\r' + '\n';
            //向HTTP输出流中写入取得的数据信息
            res.Write(colHeaders);  //写标题列

            //遍历各行的各列数据
            foreach (DataRow row in ds.Tables[0].Rows)
            {

                //写数据列
                res.Write(FormatExportRow(colCount, row));
            }

            // End stops the page, so no page markup follows the exported text.
            res.End();
        }
        catch (Exception ex)
        {
        }
    }

    private string FormatExportRow(int colCount, DataRow item)
    {
        string ls_item = null;
        for (int j = 0; j <= colCount; j++)
        {
            if (item[j].ToString() == null)
                item[j] = "";
            // The last column ends the line with CRLF instead of a tab, so the values "a" and "b"
            // become "a\tb\r\n".
            if (j == colCount)
                ls_item = ls_item + item[j].ToString() + '\r' + '\n';
            else
                ls_item = ls_item + item[j].ToString() + '\t';

        }
        // Commas in any value become spaces, so "1,000" is written as "1 000".
        ls_item = ls_item.Replace(",", " ");
        return ls_item;
    }
}
