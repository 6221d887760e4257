/*
 * Exports the table chosen by the "tb" query string as an HTML table, sent for download as a .xls
 * file. Page_Load resolves the table through the lazily cached curMisTb and checks its export
 * flag. It then queries with the table's name, last filters and sort order, and passes the rows to
 * GetRenderHtml. GetRenderHtml walks the column schemas, skipping built-in columns, to write one
 * header row and one row per record. The HTML is encoded as UTF-8 when "utf8=1" is given,
 * otherwise with the system default code page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mis_data_exp : BasePageMIS
{
    private misCanViewTableInfo _curMisTb;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or unmatched table name yields null here, so both checks stop before any query
        // runs.
        if (curMisTb == null)
        {
            NewAssistant.Alert(this, "数据表未知。"); return;
        }
        if (!curMisTb.canExp)
        {
            NewAssistant.Alert(this, "拒绝访问。"); return;
        }

        try
        {
            // An empty lastFilters adds no WHERE clause, but the sort order is always appended, so
            // orderBy must hold a valid expression.
            string sql = string.Format("select a.* from {0} a {1}", curMisTb.tbName, curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFilters);
            sql = sql + " order by " + curMisTb.orderBy;

            System.Data.DataTable dt = dbHelper.ExecuteDataTable(sql);

            string htmlData = GetRenderHtml(dt);

            NewAssistant.DownloadBuffer(Response,
                Request.QueryString["utf8"] == "1" ? System.Text.UTF8Encoding.UTF8.GetBytes(htmlData) : System.Text.UTF8Encoding.Default.GetBytes(htmlData),
                curMisTb.tbCNName + ".xls");
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception er)
        {
            // Other failures, from the query or the rendering, reach the user as an alert showing
            // the message.
            NewAssistant.Alert(this, er.Message);
        }
    }

    List<string> buildInCols = NewAssistant.xbizDataBuildInCols;

    private string GetRenderHtml(System.Data.DataTable dt)
    {
        string cellFmt = "<td>{0}</td>";

        string strHtml = @"<table border=""1"" cellpadding=""0"" cellspacing=""0"">";

        strHtml += "<tr>";
        // Header and data rows skip the same built-in columns, so each cell lines up under its
        // header.
        foreach (MisColumnSchema msc in curMisTb.colSchemas)
        {
            if (!buildInCols.Contains(msc.Name))
            {
                strHtml += string.Format(cellFmt, msc.CNName);
            }
        }
        strHtml += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];
            strHtml += "<tr>";
            foreach (MisColumnSchema msc in curMisTb.colSchemas)
            {
                if (!buildInCols.Contains(msc.Name))
                {
                    string val = dr[msc.Name].ToString().Trim();
                    // Whitespace-only values trim to empty and become a non-breaking space, so the
                    // cell is not left blank.
                    if (val == "")
                    {
                        strHtml += string.Format(cellFmt, "&nbsp;");
                    }
                    else
                    {
                        string strHtmlData = val;
                        // A format string longer than 2 characters goes to the formatter, and a
                        // null result falls back to the trimmed text.
                        if (msc.DataFormat.Length > 2)
                        {
                            strHtmlData = adClass2.formatXBizColVal(val, dr[msc.Name], msc.DataFormat);
                            if (strHtmlData == null)
                            {
                                strHtmlData = val;
                            }
                        }
                        else if (dr[msc.Name] is DateTime)
                        {
                            strHtmlData = ((DateTime)dr[msc.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                            // A midnight time is dropped, keeping only the first 10 characters,
                            // the yyyy-MM-dd part.
                            if (strHtmlData.EndsWith(" 00:00:00"))
                            {
                                strHtmlData = strHtmlData.Substring(0, 10);
                            }
                        }
                        strHtmlData = NewAssistant.ReplaceForInnerText(strHtmlData);
                        strHtml += string.Format(cellFmt, strHtmlData);
                    }
                }
            }
            strHtml += "</tr>";
        }

        strHtml += "</table>";
        return strHtml;
    }

    private misCanViewTableInfo curMisTb
    {
        get
        {
            // A found table is cached for the request, but with no match null is returned and the
            // search repeats on each access.
            if (_curMisTb == null)
            {
                string tbName = Request.QueryString["tb"] + "";
                if (tbName != "")
                {
                    List<misCanViewTableInfo> misTbs = misCanViewTables;
                    foreach (misCanViewTableInfo tbInfo in misTbs)
                    {
                        if (tbInfo.tbName == tbName)
                        {
                            _curMisTb = tbInfo; break;
                        }
                    }
                }
            }
            return _curMisTb;
        }
    }
}
