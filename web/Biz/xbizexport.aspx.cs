/*
 * Runs a query saved in session state and sends the rows back as an HTML table under a .xls file
 * name. Page_Load checks the user, reads the "type", "_sk" and "cnname" query values, appends the
 * ordering from XBizDataOrderBy to the saved SQL and executes it. GetRenderHtml turns the first
 * result table into a title row, a header row and data rows, hiding some columns and formatting
 * cells from a saved schema table. It then adds average and sum rows from a second saved query.
 * Every session-backed property reads a key made of sessionKeyPre plus its own name, so
 * sessionKeyPre must be set before any of them is read.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using System.Text;

using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Model;

using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;

using norviNia.Core.Database;

public partial class Biz_xbizexport : System.Web.UI.Page
{
    /// <summary>
    /// Runs both the export query and the sum/average query, using the command timeout from the
    /// shared settings.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    /// <summary>
    /// Set from the "type" query value. 0 selects key-column ordering in XBizDataOrderBy; any other
    /// value selects process/title/ID ordering. A missing or non-numeric value leaves 0.
    /// </summary>
    private int xbizType;
    /// <summary>
    /// Trimmed "_sk" query value. Each session property appends its own name to it, so different
    /// prefixes address separate sets of saved settings.
    /// </summary>
    private string sessionKeyPre;

    /// <summary>
    /// Built-in column names from NewAssistant. GetRenderHtml skips these unless
    /// XBizCustomBuildInCols also lists them. The ones it shows are formatted through
    /// GetBuildInColumnValueString.
    /// </summary>
    private List<string> buildInCols;

    /// <summary>
    /// Title used both for the downloaded file name and for the table's first row.
    /// </summary>
    private string cnname;

    /// <summary>
    /// Guards and parameters are checked first; a failing guard shows a message and ends the
    /// handler. Otherwise the query runs and the rendered table is sent as a download.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires at once and forbids caching, so each request runs the query again rather than
        // reusing an earlier export.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        // A user id of zero or below means no signed-in user. The response is cleared and an error
        // shown before any session data is read.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        
        int.TryParse(Request.QueryString["type"], out xbizType);

        // Appending an empty string turns a missing query value into "", so Trim cannot fail on
        // null.
        sessionKeyPre = Request.QueryString["_sk"] + "";        
        sessionKeyPre = sessionKeyPre.Trim();
        // Both a prefix and a saved export query are required. The XBizLastSql_Export check reads
        // the session under the prefix just set.
        if (sessionKeyPre == "" || XBizLastSql_Export == "")
        {
            NewAssistant.Alert(this, "缺少查询条件。");
            return;
        }

        
        cnname = Request.QueryString["cnname"] + "";        

        cnname = cnname.Trim();
        // Keeps only the text after the first backslash, when that backslash is not at the start
        // and something follows it. For example, "dept\Sales" becomes "Sales", while "\Sales" and
        // "dept\" are left unchanged.
        int ii = cnname.IndexOf("\\");
        if (ii > 0 && cnname.Length > ii + 1)
        {
            cnname = cnname.Substring(ii + 1);
        }
        if (cnname == "")
        {
            cnname = "export";
        }

        buildInCols = NewAssistant.xbizDataBuildInCols;

        try
        {
            
            // Ordering is added at export time. If XBizDataOrderBy is empty, the SQL runs as
            // saved.
            string sqlData = XBizLastSql_Export;
            if (XBizDataOrderBy != "")
            {
                sqlData += " order by " + XBizDataOrderBy;
            }
            DataSet ds = _dbHelper.ExecuteDataSet(sqlData);
           
            // Only the first table of the result set is rendered.
            string result = GetRenderHtml(ds.Tables[0]);

            // A "utf8" query value of "1" selects UTF-8 bytes; otherwise Encoding.Default is used.
            // A ThreadAbortException raised in this step is caught and ignored below, so only
            // other exceptions reach the alert.
            NewAssistant.DownloadBuffer(Response, (Request.QueryString["utf8"] == "1" ? Encoding.UTF8.GetBytes(result) : Encoding.Default.GetBytes(result)), cnname + ".xls");
        }
        catch (System.Threading.ThreadAbortException)
        {            
            
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    /// <summary>
    /// Builds the whole table as one string. The order is: a title row spanning every output
    /// column, the header row, one row per data row, then optional average and sum rows. keyList
    /// records the output columns in order, with "" for the row-number column. The summary rows use
    /// it to line up with the headers, and the title uses its count as colspan.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        string html = "";

        html += "<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\">";

        string htmlTitle = "<tr>";

        List<string> keyList = new List<string>();

        // When a row-number caption is stored, an extra first column holds a 1-based counter. Its
        // empty key in keyList marks it as having no data.
        if (XBizDataIDColCNName != "")
        {
            htmlTitle += string.Format("<td style=\"{0}\">{1}</td>",
                System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"],
                NewAssistant.ReplaceForInnerText(XBizDataIDColCNName));
            keyList.Add("");
        }

        string colName;
        for (int iCol = 0; iCol < dataTable.Columns.Count; iCol++)
        {
            // Names are upper-cased before every lookup, so entries in the built-in, hidden and
            // schema lists only match when written in upper case.
            colName = dataTable.Columns[iCol].ColumnName.ToUpper();

            // The same two skip tests run again in the row loop. Both places must agree, or cells
            // end up under the wrong headers.
            if (buildInCols.Contains(colName) && !XBizCustomBuildInCols.Contains(colName))
            {
                continue;
            }

            if (XBizHideColumns.Contains(colName))
            {
                continue;
            }

            htmlTitle += string.Format("<td style=\"{0}\">{1}</td>",
                System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"],
                getBizColCNName(colName));

            keyList.Add(colName);
        }

        htmlTitle += "</tr>";

        // The title row is added before the header row but needs keyList.Count, so it is built
        // only after the header loop. For example, a row-number column plus three shown columns
        // gives colspan 4.
        html += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
            System.Configuration.ConfigurationManager.AppSettings["exportTableHeadStyle"],
            keyList.Count,
            NewAssistant.ReplaceForInnerText(cnname));
        html += htmlTitle;

        // One formatting object is shared by all data and summary cells.
        norviNia.Web.Common.ADClass2 objAD2 = new norviNia.Web.Common.ADClass2();
        int ri = 1;

        
        for (int iRow = 0; iRow < dataTable.Rows.Count; iRow++)
        {
            html += "<tr>";

            if (XBizDataIDColCNName != "")
            {
                html += string.Format("<td>{0}</td>", ri++);
            }

            for (int iCol = 0; iCol < dataTable.Columns.Count; iCol++)
            {
                colName = dataTable.Columns[iCol].ColumnName.ToUpper();
                if (buildInCols.Contains(colName) && !XBizCustomBuildInCols.Contains(colName))
                {
                    continue;
                }

                if (XBizHideColumns.Contains(colName))
                {
                    continue;
                }

                string colDataFmt = getBizColDataFmt(colName);

                // Cells are read by column index, so the loop stays aligned with the table columns
                // whichever ones are skipped.
                object oCellVal = dataTable.Rows[iRow][iCol];
                string sCellVal = oCellVal.ToString().Trim();

                string xbizTdVal = "";

                // Built-in columns go through GetBuildInColumnValueString with the raw value and
                // the schema format. If that throws, the trimmed text is used instead.
                if (buildInCols.Contains(colName))
                {
                    try
                    {
                        xbizTdVal = objAD2.GetBuildInColumnValueString(colName, oCellVal, colDataFmt);
                    }
                    catch
                    {
                        xbizTdVal = sCellVal;
                    }                    
                }
                else
                {
                    xbizTdVal = sCellVal;
                    // Other columns are formatted only when the text is non-empty and the schema
                    // format has at least two characters. A null result falls back to the trimmed
                    // text.
                    if (sCellVal != "" && colDataFmt.Length >= 2)
                    {
                        xbizTdVal = objAD2.formatXBizColVal(sCellVal, oCellVal, colDataFmt);
                        if (xbizTdVal == null)
                        {
                            xbizTdVal = sCellVal;
                        }
                    }
                }

                // Empty cells get a non-breaking space so the cell is still drawn. Text is passed
                // through ReplaceForInnerText before CRLF becomes <br />, so the inserted tags do
                // not themselves go through that replacement.
                if (xbizTdVal == "")
                {
                    xbizTdVal = "&nbsp;";
                }
                else
                {                    
                    xbizTdVal = NewAssistant.ReplaceForInnerText(xbizTdVal).Replace("\r\n", "<br />");
                }                

                html += string.Format("<td>{0}</td>", xbizTdVal);
            }

            html += "</tr>";
        }

        // Summary rows are added only when a sum/average query is saved and the export returned at
        // least one row. Only the first row of that query's result is read, with one column per
        // field named as the upper-case column name plus _AVG or _SUM.
        if (XBizLastSql_SumAvg != "" && dataTable.Rows.Count > 0)
        {
            try
            {
                DataTable sumAvgTable = _dbHelper.ExecuteDataSet(XBizLastSql_SumAvg).Tables[0];
                if (sumAvgTable.Rows.Count > 0)
                {
                    // The average row comes before the sum row. Each row walks keyList so its
                    // cells line up with the header. A column with no matching _AVG value gets an
                    // empty cell.
                    if (XBizAvgColumns.Count > 0)
                    {
                        html += "<tr>";
                        DataRow dataRow = sumAvgTable.Rows[0];
                        for (int iCol = 0; iCol < keyList.Count; iCol++)
                        {
                            colName = keyList[iCol];

                            string sumAvgCol = colName + "_AVG";

                            bool getSumAvgResult = sumAvgTable.Columns.Contains(sumAvgCol);

                            // The first cell doubles as the row label. It shows the caption when
                            // it is the row-number column or has no average; otherwise it holds
                            // the value and the row has no label. For example, keyList ["", "QTY"]
                            // with a QTY_AVG column gives the label, then QTY's average.
                            if (iCol == 0)
                            {
                                if (colName == "" || !getSumAvgResult)
                                {
                                    html += string.Format("<td style=\"{0}\">平均</td>",
                                        System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"]);
                                    continue;
                                }
                            }

                            if (!getSumAvgResult)
                            {
                                html += "<td>&nbsp;</td>";
                                continue;
                            }

                            // Summary values follow the same format rule as data cells. They are
                            // not passed through ReplaceForInnerText and never go through the
                            // built-in column formatter.
                            string colVal = dataRow[sumAvgCol].ToString();
                            string colDataFmt = getBizColDataFmt(colName);

                            string xbizTdVal = colVal;
                            if (colVal != "" && colDataFmt.Length >= 2)
                            {
                                xbizTdVal = objAD2.formatXBizColVal(colVal, dataRow[sumAvgCol], colDataFmt);
                                if (xbizTdVal == null)
                                {
                                    xbizTdVal = colVal;
                                }
                            }

                            html += string.Format("<td>{0}</td>",
                                xbizTdVal == "" ? "&nbsp;" : xbizTdVal);
                        }
                        html += "</tr>";
                    }
                    
                    // Mirrors the average block, using the _SUM suffix and the sum caption. The
                    // two blocks are identical apart from those two points.
                    if (XBizSumColumns.Count > 0)
                    {
                        html += "<tr>";
                        DataRow dataRow = sumAvgTable.Rows[0];
                        for (int iCol = 0; iCol < keyList.Count; iCol++)
                        {
                            colName = keyList[iCol];

                            string sumAvgCol = colName + "_SUM";

                            bool getSumAvgResult = sumAvgTable.Columns.Contains(sumAvgCol);

                            if (iCol == 0)
                            {
                                if (colName == "" || !getSumAvgResult)
                                {
                                    html += string.Format("<td style=\"{0}\">合计</td>",
                                        System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"]);
                                    continue;
                                }
                            }

                            if (!getSumAvgResult)
                            {
                                html += "<td>&nbsp;</td>";
                                continue;
                            }

                            string colVal = dataRow[sumAvgCol].ToString();
                            string colDataFmt = getBizColDataFmt(colName);

                            string xbizTdVal = colVal;
                            if (colVal != "" && colDataFmt.Length >= 2)
                            {
                                xbizTdVal = objAD2.formatXBizColVal(colVal, dataRow[sumAvgCol], colDataFmt);
                                if (xbizTdVal == null)
                                {
                                    xbizTdVal = colVal;
                                }
                            }

                            html += string.Format("<td>{0}</td>",
                                xbizTdVal == "" ? "&nbsp;" : xbizTdVal);
                        }
                        html += "</tr>";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing summary query does not stop the export. A single red row spanning
                // every column carries the message after ReplaceForInnerText, and the table is
                // still closed below.
                html += "<tr>";
                html += string.Format("<td colspan=\"{0}\" style=\"color: red;\">汇总出错：{1}</td>", keyList.Count, NewAssistant.ReplaceForInnerText(ex.Message));
                html += "</tr>";
            }
        }

        html += "</table>";

        return html;
    }

    /// <summary>
    /// Finds the column's row in the saved schema table by its columnname field and returns the
    /// trimmed DATAFORMAT, or "" when no row matches. Callers treat anything shorter than two
    /// characters as no format.
    /// </summary>
    private string getBizColDataFmt(string colName)
    {
        DataRow[] drSchemaList = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (drSchemaList.Length == 0)
        {
            return "";
        }
        else
        {
            return drSchemaList[0]["DATAFORMAT"].ToString().Trim();
        }
    }

    /// <summary>
    /// Returns the schema's trimmed CNNAME, falling back to the column name itself when there is no
    /// schema row or the caption is blank. The caption goes into the header as is.
    /// </summary>
    private string getBizColCNName(string colName)
    {
        string cnName = "";
        DataRow[] drSchemaList = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (drSchemaList.Length > 0)
        {
            cnName = drSchemaList[0]["CNNAME"].ToString().Trim();
        }
        if (cnName == "")
        {
            cnName = colName;
        }
        return cnName;
    }

    /// <summary>
    /// Each session property reads and writes Session[sessionKeyPre + its own name]. The table and
    /// list properties return null when nothing is stored; the string properties return "".
    /// </summary>
    private DataTable XBizDataSchema
    {
        get
        {
            if (Session[sessionKeyPre + "XBizDataSchema"] == null)
            {
                return null;
            }
            else
            {
                return (DataTable)Session[sessionKeyPre + "XBizDataSchema"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizDataSchema"] = value;
        }
    }

    private List<string> XBizSumColumns
    {
        get
        {
            if (Session[sessionKeyPre + "XBizSumColumns"] == null)
            {
                return null;
            }
            else
            {
                return (List<string>)Session[sessionKeyPre + "XBizSumColumns"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizSumColumns"] = value;
        }
    }

    private List<string> XBizAvgColumns
    {
        get
        {
            if (Session[sessionKeyPre + "XBizAvgColumns"] == null)
            {
                return null;
            }
            else
            {
                return (List<string>)Session[sessionKeyPre + "XBizAvgColumns"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizAvgColumns"] = value;
        }
    }

    private List<string> XBizDataKeyColumns
    {
        get
        {
            if (Session[sessionKeyPre + "XBizDataKeyColumns"] == null)
            {
                return null;
            }
            else
            {
                return (List<string>)Session[sessionKeyPre + "XBizDataKeyColumns"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizDataKeyColumns"] = value;
        }
    }

    private List<string> XBizCustomBuildInCols
    {
        get
        {
            if (Session[sessionKeyPre + "XBizCustomBuildInCols"] == null)
            {
                return null;
            }
            else
            {
                return (List<string>)Session[sessionKeyPre + "XBizCustomBuildInCols"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizCustomBuildInCols"] = value;
        }
    }

    private List<string> XBizHideColumns
    {
        get
        {
            if (Session[sessionKeyPre + "XBizHideColumns"] == null)
            {
                return null;
            }
            else
            {
                return (List<string>)Session[sessionKeyPre + "XBizHideColumns"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizHideColumns"] = value;
        }
    }

    /// <summary>
    /// Raw custom ORDER BY text as saved, possibly with table aliases and sort directions.
    /// </summary>
    private string XBizDataCustomOrderBy
    {
        get
        {
            if (Session[sessionKeyPre + "XBizDataCustomOrderBy"] == null)
            {
                return "";
            }
            else
            {
                return (string)Session[sessionKeyPre + "XBizDataCustomOrderBy"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizDataCustomOrderBy"] = value;
        }
    }

    /// <summary>
    /// Turns the custom ORDER BY into entries of the form "COLUMN DIR". Any alias before the dot is
    /// dropped, names and directions are upper-cased, and ASC is added when no direction follows.
    /// For example, "a.qty desc, b.Name" gives ["QTY DESC", "NAME ASC"].
    /// </summary>
    private List<string> XBizDataCustomOrderByList
    {
        get
        {
            List<string> ls = new List<string>();

            if (XBizDataCustomOrderBy == "")
            {
                return ls;
            }

            string[] cols = XBizDataCustomOrderBy.Split(',');
            foreach (string col in cols)
            {
                // Only the word directly after the name is read as the direction. With two spaces
                // between them that word is empty, so the entry falls back to ASC.
                string[] cc = col.Trim().Split(' ');
                string[] cs = cc[0].Split('.');

                string colname = cs[0].Trim().ToUpper();
                if (cs.Length > 1)
                {
                    colname = cs[1].Trim().ToUpper();
                }

                // An empty item, such as one left by a trailing comma, adds nothing.
                if (colname == "")
                {
                    continue;
                }

                string odr = "";
                if (cc.Length > 1)
                {
                    odr = cc[1].Trim().ToUpper();
                }
                if (odr == "")
                {
                    odr = "ASC";
                }

                ls.Add(colname + " " + odr);
            }

            return ls;
        }
    }

    /// <summary>
    /// Caption of the extra row-number column; "" means no such column and no summary label in that
    /// position.
    /// </summary>
    private string XBizDataIDColCNName
    {
        get
        {
            if (Session[sessionKeyPre + "XBizDataIDColCNName"] == null)
            {
                return "";
            }
            else
            {
                return (string)Session[sessionKeyPre + "XBizDataIDColCNName"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizDataIDColCNName"] = value;
        }
    }

    private string XBizDataKeyOrderByString
    {
        get
        {
            if (Session[sessionKeyPre + "XBizDataKeyOrderByString"] == null)
            {
                return "";
            }
            else
            {
                return (string)Session[sessionKeyPre + "XBizDataKeyOrderByString"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizDataKeyOrderByString"] = value;
        }
    }

    private string XBizLastSql_Export
    {
        get
        {
            if (Session[sessionKeyPre + "XBizLastSql_Export"] == null)
            {
                return "";
            }
            else
            {
                return (string)Session[sessionKeyPre + "XBizLastSql_Export"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizLastSql_Export"] = value;
        }
    }

    private string XBizLastSql_SumAvg
    {
        get
        {
            if (Session[sessionKeyPre + "XBizLastSql_SumAvg"] == null)
            {
                return "";
            }
            else
            {
                return (string)Session[sessionKeyPre + "XBizLastSql_SumAvg"];
            }
        }
        set
        {
            Session[sessionKeyPre + "XBizLastSql_SumAvg"] = value;
        }
    }

    /// <summary>
    /// For type 0, a custom order is extended with each key column not already in it, prefixed with
    /// "a."; with no custom order, the stored key order string is used. For other types, the custom
    /// order gets PROCESSOID DESC, FORMTITLE and ID where they are missing; with no custom order, a
    /// fixed order on those three is used. For example, "a.FORMTITLE desc" becomes "a.FORMTITLE
    /// desc,a.PROCESSOID DESC,a.ID".
    /// </summary>
    private string XBizDataOrderBy
    {
        get
        {
            if (xbizType == 0)
            {
                if (XBizDataCustomOrderBy != "")
                {
                    string customOrderBy = XBizDataCustomOrderBy;
                    List<string> ddd = XBizDataCustomOrderByList;
                    foreach (string kkk in XBizDataKeyColumns)
                    {
                        // Keys are compared with the normalised list, so a key already sorted in
                        // either direction is not added twice. This holds only when key names are
                        // upper case, like the list entries.
                        if (ddd.Contains(kkk + " ASC") || ddd.Contains(kkk + " DESC"))
                        {
                            continue;
                        }

                        customOrderBy += ",a." + kkk;
                    }

                    return customOrderBy;
                }
                else
                {
                    return XBizDataKeyOrderByString;
                }
            }
            else
            {
                string customOrderBy;
                List<string> ddd;

                if (XBizDataCustomOrderBy != "")
                {
                    customOrderBy = XBizDataCustomOrderBy;
                    ddd = XBizDataCustomOrderByList;
                    if (!ddd.Contains("PROCESSOID ASC") && !ddd.Contains("PROCESSOID DESC"))
                    {
                        customOrderBy += ",a.PROCESSOID DESC";
                    }
                    if (!ddd.Contains("FORMTITLE ASC") && !ddd.Contains("FORMTITLE DESC"))
                    {
                        customOrderBy += ",a.FORMTITLE";                        
                    }
                    if (!ddd.Contains("ID ASC") && !ddd.Contains("ID DESC"))
                    {
                        customOrderBy += ",a.ID";                        
                    }

                    return customOrderBy;
                }
                else
                {
                    return "a.PROCESSOID desc, a.FORMTITLE, a.ID";
                }
            }
        }
    }
}
