/*
 * Lists the form definitions of one catalog as an HTML table and, for the corporate admin post
 * only, lets a form be deleted on postback. Page_Load reads the catalog OID from the query string
 * and handles a "del" command posted in the hidden fields fieldCmd and fieldArg. It then calls
 * bindlist, which fetches rows through GetForms and renders them with GetRenderHtml into
 * dsHtmlString for the markup. A form that a live process still uses is not deleted; the browser
 * is told to run showformprocs instead. dtBizDefForms is loaded on the first rendered row and then
 * filtered once per row.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Core;

public partial class DepAdmin_BusinessPlan_Catalog_Forms : BasePage
{
    protected Button btnReturn;
    protected HtmlForm form1;

    DatabaseHelper dbHelper = new DatabaseHelper();
    /// <summary>
    /// dsHtmlString holds either the rendered table or an error text; the markup reads it.
    /// </summary>
    protected string codeName, dsHtmlString;
    protected long catalogOID;
    /// <summary>
    /// 表单用于流程的情况
    /// </summary>
    private DataTable dtBizDefForms;

    protected void Page_Load(object sender, EventArgs e)
    {
        codeName = Request.QueryString["codeName"];
        try
        {
            // A missing OID converts to 0, so only a non-numeric value reaches the catch, which
            // replaces the whole response with the exception message and ends it.
            catalogOID = Convert.ToInt64(Request.QueryString["OID"]);
        }
        catch (Exception ex)
        {
            Response.Clear();
            Response.Write(ex.Message);
            Response.End();
            return;
        }

        // Deletion needs a postback, fieldCmd equal to "del", and a current admin post equal to
        // the corporate admin OID.
        if (IsPostBack)
        {
            // Appending "" turns a missing field into an empty string, so the comparison cannot
            // fail on null.
            string fieldCmd = Request.Form["fieldCmd"] + "";
            if (fieldCmd == "del" && NewAssistant.CurrentAdminPostOID == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
            {
                try
                {
                    long formdefoid = long.Parse(Request.Form["fieldArg"]);
                    // Counts the distinct processes that use the form through an activity form
                    // (REMOVEASSIGNOID null, activity and process state not 20) or through a
                    // process form (process state not 20); the union merges processes found both
                    // ways.
                    object result = dbHelper.ExecuteScalar(string.Format(@"select count(*) from ( select distinct b.PROCESSOID as procoid from ENG_ACTIVITYFORM a inner join ENG_ACTIVITY b on a.ACTIVITYOID=b.oid inner join ENG_PROCESS c on b.PROCESSOID=c.oid where a.FORMDEFOID={0} and a.REMOVEASSIGNOID is null and b.state<>20 and c.state<>20 union select distinct a.PROCESSOID as procoid from ENG_PROCESSFORM a inner join ENG_PROCESS b on a.PROCESSOID=b.oid where a.FORMDEFOID={0} and b.state<>20 ) a", formdefoid));
                    if (Convert.ToInt32(result) > 0)
                    {
                        // When the form is in use, nothing is deleted and the browser runs
                        // showformprocs(formdefoid).
                        this.ClientScript.RegisterStartupScript(base.GetType(), "showformprocsjsaM211486a", string.Format(NewAssistant.JSFormatString, string.Format("showformprocs({0})", formdefoid)));
                    }
                    else
                    {
                        // The link rows in the activity, process and business-definition tables go
                        // first, and the form definition row goes last.
                        dbHelper.ExecuteNonQueries(
                            new string[4] {
                            string.Format("delete from ENG_ACTIVITYFORM where FORMDEFOID={0}", formdefoid),
                            string.Format("delete from ENG_PROCESSFORM where FORMDEFOID={0}", formdefoid),
                            string.Format("delete from ENG_BUSINESSDEFFORM where FORMDEFOID={0}", formdefoid),
                            string.Format("delete from eng_formdefinition where oid={0}", formdefoid)
                            }, true);
                        // Logs the deletion with the operator, the client IP, the table, the OID
                        // and the display name posted in fieldArgName.
                        norviNia.Core.PublicAssistant.NewOperationLog(
                            NewAssistant.CurrentUserOID
                            , "查看表单"
                            , "控制台"
                            , norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Request)
                            , "ENG_FORMDEFINITION"
                            , "删除"
                            , string.Format("OID={0}", formdefoid)
                            , Request.Form["fieldArgName"]
                            );
                    }
                }
                catch (System.Threading.ThreadAbortException) { }
                catch (Exception ex)
                {
                    // Any other error is shown as an alert, and the list is still rebuilt below.
                    NewAssistant.Alert(this, ex.Message);
                }
            }
        }
        // Runs on every request, so the table reflects a deletion made just above.
        bindlist();
    }

    private void bindlist()
    {
        try
        {
            DataTable dataTable = GetForms();
            // A null table gives a fixed error text instead of a table.
            if (dataTable == null)
            {
                dsHtmlString = "Error: Form DataTable is null(check database server please).";
                return;
            }
            dsHtmlString = GetRenderHtml(dataTable);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // The exception message is encoded before it goes into the error span.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    /// <summary>
    /// 查询分类下的表单
    /// </summary>
    /// <returns></returns>
    private DataTable GetForms()
    {
        // Column order matters to GetRenderHtml: it skips the first two columns (oid, 编码) and
        // treats the last one (状态) as a state code. Rows are sorted by name, then by version.
        string cmdtext = @"
select t.oid, t.code as 编码, t.name as 名称, t.version as 版本, t1.name as 创建人, t.createtime as 创建时间, t2.name as 发布人, t.releasetime as 发布时间, t.state as 状态 
from eng_formdefinition t 
left join eng_user t1 on t.creatoroid = t1.oid 
left join eng_user t2 on t.releaseroid = t2.oid 
where t.catalogoid = " + catalogOID.ToString() + @" 
order by t.name, t.version ";
        return dbHelper.ExecuteDataSet(cmdtext).Tables[0];
    }

    /// <summary>
    /// 根据业务表的内容, 输出HTML
    /// </summary>
    /// <param name="dataTable"></param>
    /// <returns></returns>
    private string GetRenderHtml(DataTable dataTable)
    {
        string str = "";
        str += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        str += "<tr class=\"dsRowHead\">";

        // 标杆，标出除几个系统字段外，其他的属性都是从数据库动态读取的
        // 从第3列开始，因为第一列为OID, 第二列为编码
        const int HEADSTART = 2;

        // Header titles are the column aliases from index 2 on, so 名称 through 状态.
        for (int i = HEADSTART; i < dataTable.Columns.Count; i++)
            str += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", dataTable.Columns[i].ColumnName);	// 属性名作列标题
        str += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "哪些流程在用");

        // The delete column is added only for the corporate admin; the row cells use the same
        // check, so the columns line up.
        if (NewAssistant.CurrentAdminPostOID == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
        {
            str += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
        }
        str += "</tr>";

        // {0} takes the form OID and {1} takes the "name(version)" label passed to delit.
        string tpl_delete = @"<img src=""../../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit({0}, '{1}')"" />";

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string cssAlt = "";
            // Odd rows get the "Alt" suffix. For example, row index 1 uses dsRowAlt and dsCellAlt.
            if (i % 2 != 0) cssAlt = "Alt";
            str += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", cssAlt);

            for (int j = HEADSTART; j < dataTable.Columns.Count; j++)
            {
                string strColValue;
                // Non-empty dates are formatted to the minute. DBNull gives "", so a null date
                // falls to the else branch and becomes &nbsp;. Other values have CR, LF and tab
                // replaced by spaces and are then HTML-encoded.
                if (dataTable.Columns[j].DataType.FullName == "System.DateTime" && dataTable.Rows[i][j].ToString().Length > 0)
                    strColValue = ((DateTime)dataTable.Rows[i][j]).ToString("yyyy-MM-dd HH:mm");
                else
                    strColValue = Server.HtmlEncode(dataTable.Rows[i][j].ToString().Replace("\r", " ").Replace("\n", " ").Replace("\t", " "));

                if (strColValue.Length == 0) strColValue = "&nbsp;";

                // The last column is rebuilt from the raw value: 0, 1 and 2 map to labels, and any
                // other value is shown as its text.
                if (j == dataTable.Columns.Count - 1)
                {
                    strColValue = dataTable.Rows[i][dataTable.Columns.Count - 1].ToString();
                    if (strColValue == "0")
                        strColValue = "未发布";
                    else if (strColValue == "1")
                        strColValue = "已发布";
                    else if (strColValue == "2")
                        strColValue = "修订中";
                    str += string.Format(@"<td class=""dsCell{0}"">{1}</td>", cssAlt, strColValue);
                }
                else
                    str += string.Format(@"<td class=""dsCell{0}"">{1}</td>", cssAlt, strColValue);
            }
            // 输出【表单被使用的流程】
            string txtBizDefs = "";
            string strSql;
            // The links of every form to business definitions are read once and sorted by name and
            // version; later rows reuse the same table through its DefaultView.
            if (dtBizDefForms == null)
            {
                strSql = @"
select a.*, b.name as bizdefname, b.version as bizdefver
from ENG_BUSINESSDEFFORM a inner join eng_businessdefinition b on a.bizdefoid = b.oid
";
                dtBizDefForms = dbHelper.ExecuteDataTable(strSql);
                dtBizDefForms.DefaultView.Sort = "bizdefname, bizdefver";
            }

            // Limits the view to the current form; with no match the cell shows &nbsp;.
            dtBizDefForms.DefaultView.RowFilter = string.Format("FORMDEFOID={0}", dataTable.Rows[i]["OID"]);
            string bizdefText;
            foreach (DataRowView drv in dtBizDefForms.DefaultView)
            {
                // For example, a definition with version 3 renders as 【name】v3, and entries are
                // joined with <br />.
                bizdefText = string.Format("【{0}】v{1}", Server.HtmlEncode(Convert.ToString(drv["bizdefname"])), Server.HtmlEncode(Convert.ToString(drv["bizdefver"])));
                if (txtBizDefs == "")
                    txtBizDefs = bizdefText;
                else
                    txtBizDefs = txtBizDefs + "<br />" + bizdefText;
            }
            str += string.Format(@"<td class=""dsCell{0}"" style=""text-align: left;"">{1}</td>", cssAlt, txtBizDefs == "" ? "&nbsp;" : txtBizDefs);

            if (NewAssistant.CurrentAdminPostOID == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
            {
                // The label, for example "name(2)", is JavaScript-string encoded and then
                // attribute encoded, so it survives inside the quoted onclick argument.
                str += string.Format(@"<td class=""dsCell{0}"">{1}</td>", cssAlt, string.Format(tpl_delete, dataTable.Rows[i]["oid"]
                    , System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(
                        string.Format("{0}({1})", dataTable.Rows[i]["名称"], dataTable.Rows[i]["版本"])))
                ));
            }
            str += "</tr>";
        }
        str += "</table>";
        return str;
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Redirects to the retUrl parameter read through GetParaValue.
        Response.Redirect(GetParaValue("retUrl"));
    }
}
