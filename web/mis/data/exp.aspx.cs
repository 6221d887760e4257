/*
 * Exports one table's rows as an HTML table downloaded with a .xls name. The table is chosen by
 * the "tb" query-string value from the tables this user may view. Page_Load checks the table,
 * queries it with its saved filter and sort order, and passes the result to GetRenderHtml.
 * GetRenderHtml writes a header row of column captions and then one row per record, skipping
 * built-in columns in both. The curMisTb property looks the table up once per request and caches
 * it in _curMisTb.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

public partial class mis_data_exp : BasePageMIS
{
    private List<string> builtInCols = NewAssistant.xbizDataBuiltInCols;
    /// <summary>
    /// Stays null when tb is missing or matches no viewable table, so the lookup runs again on
    /// every access in that case.
    /// </summary>
    private misCanViewTableInfo _curMisTb = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        //
        // 判断数据表
        //
        if ( curMisTb == null )
        {
            NewAssistant.Alert(this, "数据表未知。");
            return;
        }

        try
        {
            //
            // 取网站数据
            //
            string sql = string.Format("select a.* from {0} a {1}",
                curMisTb.tbName, curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFilters);
            sql += " order by " + curMisTb.orderBy;
            DataTable dt = dbHelper.ExecuteDataTable(sql);
            string html = GetRenderHtml(dt);
            // With utf8=1 the HTML is encoded as UTF-8; otherwise it uses the system's default
            // code page.
            if ( Request.QueryString["utf8"] == "1" )
            {
                NewAssistant.DownloadBuffer(Response, Encoding.UTF8.GetBytes(html), curMisTb.tbCNName + ".xls");
            }
            else
            {
                NewAssistant.DownloadBuffer(Response, Encoding.Default.GetBytes(html), curMisTb.tbCNName + ".xls");
            }
        }
        catch ( System.Threading.ThreadAbortException )
        {
        }
        catch ( Exception ex )
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    /// <summary>
    /// Render 下网页数据
    /// </summary>
    /// <param name="dt"></param>
    private string GetRenderHtml(DataTable dt)
    {
        string cellFormat = "<td>{0}</td>";
        string html = "<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\">";

        //
        // 数据标题
        //
        html += "<tr>";
        foreach ( MisColumnSchema cs in curMisTb.colSchemas )
        {
            // Headers and data rows use the same built-in column test, which keeps each cell under
            // its caption.
            if ( builtInCols.Contains(cs.Name) )
            {
                continue;
            }

            html += string.Format(cellFormat, cs.CNName);
        }
        html += "</tr>";

        //
        // 数据项
        //
        for ( int i = 0; i < dt.Rows.Count; i++ )
        {
            DataRow dr = dt.Rows[i];
            html += "<tr>";
            foreach ( MisColumnSchema cs in curMisTb.colSchemas )
            {
                if ( builtInCols.Contains(cs.Name) )
                {
                    continue;
                }

                // An empty value, including DBNull, becomes a non-breaking space so the cell still
                // renders with a border.
                string orgv = dr[cs.Name].ToString().Trim();
                if ( orgv == "" )
                {
                    html += string.Format(cellFormat, "&nbsp;");
                }
                else
                {
                    string formatedV = orgv;
                    // A DataFormat longer than two characters goes to formatXBizColVal, and a null
                    // result falls back to the trimmed raw text.
                    if ( cs.DataFormat.Length > 2 )
                    {
                        formatedV = adClass2.formatXBizColVal(orgv, dr[cs.Name], cs.DataFormat);
                        if ( formatedV == null )
                        {
                            formatedV = orgv;
                        }
                    }
                    else if ( dr[cs.Name] is DateTime )
                    {
                        formatedV = ((DateTime)dr[cs.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                        // A midnight value keeps only its first 10 characters, the yyyy-MM-dd
                        // part, while any other time keeps the full timestamp.
                        if ( formatedV.EndsWith(" 00:00:00") )
                        {
                            formatedV = formatedV.Substring(0, 10);
                        }
                    }

                    //
                    // 放置之前，需要把 formatedV 变换一下
                    // 以免这些数据与网页渲染冲突
                    //
                    formatedV = NewAssistant.ReplaceForInnerText(formatedV);
                    html += string.Format(cellFormat, formatedV);
                }
            }
            html += "</tr>";
        }

        html += "</table>";
        return html;
    }

    private misCanViewTableInfo curMisTb
    {
        get
        {
            if ( _curMisTb == null )
            {
                // Appending "" turns a missing tb parameter into an empty string, and the first
                // table whose name matches exactly is used.
                string tbName = Request.QueryString["tb"] + "";
                if ( tbName != "" )
                {
                    List<misCanViewTableInfo> canViewTables = misCanViewTables;
                    foreach ( misCanViewTableInfo tb in canViewTables )
                    {
                        if ( tb.tbName == tbName )
                        {
                            _curMisTb = tb;
                            break;
                        }
                    }
                }
            }
            return _curMisTb;
        }
    }
}
