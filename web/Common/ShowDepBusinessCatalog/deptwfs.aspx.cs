/*
 * Renders every business of one department as a hand-built HTML table string in dsHtmlString,
 * which the page markup outputs. Page_Load reads the department name and oid from the query
 * string, and GetWorFlows runs one SQL query. That query joins the business, definition, user and
 * catalog tables. GetRenderHtml then turns the resulting DataTable into rows with alternating
 * style classes. Conversion and query failures replace the response with the exception message and
 * end it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using norviNia.Core.Database;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.Utility;

public partial class Common_ShowDepBusinessCatalog_deptwfs : BasePage
{
    protected long deptOID;
    protected string deptName;
    protected string dsHtmlString;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        deptName = Request.QueryString["name"];
        try
        {
            // Convert.ToInt64 turns a missing oid into 0, so only a non-numeric or out-of-range
            // value reaches the catch.
            deptOID = Convert.ToInt64(Request.QueryString["oid"]);
        }
        catch (Exception ex)
        {
            Response.Clear();
            Response.Write(ex.Message);
            Response.End();
            return;
        }

        if (!IsPostBack)
        {
            DataTable dataTable = GetWorFlows();
            // Null comes back only after a failed query whose message was already written, leaving
            // dsHtmlString null.
            if (dataTable == null)
                return;
            dsHtmlString = GetRenderHtml(dataTable);
        }
    }

    private DataTable GetWorFlows()
    {
        // Column order matters to GetRenderHtml: the first column (code) is fetched but not shown,
        // the aliases become header text, and the last column (state) is mapped to a label; rows
        // are sorted by business name.
        string query = "select a.code as 编码, a.name as 名称, c.name as 创建人, a.createtime as 创建时间, b.version as 当前版本, d.name as 发布人, b.releasetime as 发布时间, f.name as 所属类别, a.state as 状态 from eng_business a left join eng_businessdefinition b on a.definitionoid = b.oid left join eng_user c on a.creatoroid = c.oid left join eng_user d on b.releaseroid = d.oid left join eng_deptbusinesscatalog f on a.catalogoid = f.oid where a.departmentoid = " + this.deptOID.ToString() + " order by a.name";
        try
        {
            DatabaseHelper db = new DatabaseHelper();
            return db.ExecuteDataSet(query).Tables[0];
        }
        catch (Exception ex)
        {
            Response.Clear();
            Response.Write(ex.Message);
            Response.End();
        }
        return null;
    }
    private string GetRenderHtml(DataTable dataTable)
    {
        //渲染table
        string dsHtmlString = "";
        dsHtmlString += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        dsHtmlString += "<tr class=\"dsRowHead\">";
        // Starts at 1, so the first query column gets no header, matching the cell loop below.
        for (int i = 1; i < dataTable.Columns.Count; i++)
        {
            dsHtmlString += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", dataTable.Columns[i].ColumnName);
        }
        dsHtmlString += "</tr>";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string altSuffix ="";
            // Odd rows get the Alt suffix: row 0 uses dsRow and dsCell, row 1 uses dsRowAlt and
            // dsCellAlt.
            if (i % 2 != 0)
                altSuffix = "Alt"; //底纹
            // The row's class is saved in the page-level script variable currentClassName on
            // mouseover and restored on mouseout.
            dsHtmlString += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", altSuffix);
            for (int j = 1; j < dataTable.Columns.Count; j++)
            {
                string DataValue;
                // DateTime columns with a value become yyyy-MM-dd HH:mm; DBNull gives an empty
                // string and takes the other branch, where CR, LF and tab are replaced by spaces.
                DataValue = dataTable.Columns[j].DataType.FullName == "System.DateTime" && dataTable.Rows[i][j].ToString().Length > 0
                    ? ((DateTime)dataTable.Rows[i][j]).ToString("yyyy-MM-dd HH:mm")
                    : dataTable.Rows[i][j].ToString().Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
                // The name column is passed to GetSubStringByByteLen with 0, 40 and an ellipsis
                // for display, while the full value goes into the title tooltip; both are
                // HTML-encoded.
                if (j == 1)
                {
                    String ShowValue = BaseHelper.GetSubStringByByteLen(DataValue, 0, 40, "…");
                    dsHtmlString += string.Format("<td class=\"dsCell{0}\" title=\"{2}\">{1}</td>", altSuffix, HttpUtility.HtmlEncode(ShowValue), HttpUtility.HtmlEncode(DataValue));
                }
                else
                {
                    // The last column is the state: 0 shows 禁用 (disabled), and any other value,
                    // including an empty one, shows 开启 (enabled).
                    if (j == dataTable.Columns.Count - 1)
                    {
                        if (DataValue == "0")
                            DataValue = "禁用";
                        else
                            DataValue = "开启";
                    }
                    // Empty values become a non-breaking space entity, added without encoding;
                    // every other value is HTML-encoded.
                    if (DataValue.Length == 0)
                        DataValue = "&nbsp;";
                    else
                        DataValue = HttpUtility.HtmlEncode(DataValue);
                    dsHtmlString += string.Format("<td class=\"dsCell{0}\">{1}</td>", altSuffix, DataValue);
                }
            }
            dsHtmlString += "</tr>";
        }
        dsHtmlString += "</table>";
        //渲染table结束
        return dsHtmlString;
    }

}
