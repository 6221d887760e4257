/*
 * Lists the custom forms and reports of one catalog, chosen by the OID query value, as an HTML
 * table string, and lets the corporate admin delete entries. Page_Load checks the OID. On first
 * load it builds the table through bindlist, which queries the rows and hands them to
 * GetRenderHtml. On postback it reads a command and argument from the posted fields fieldCmd and
 * fieldArg. A "del" command deletes the definition only if no business or activity definition uses
 * it, logs the deletion and rebuilds the table; the admin check also decides whether the delete
 * column is drawn.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.EConsole.Entity;
using norviNia.Utility;

public partial class DepAdmin_BusinessPlan_Catalog_czxforms : BasePage
{
    #region Fields
    /// <summary>
    /// One helper per page instance, shared by the delete queries and by bindlist.
    /// </summary>
    DatabaseHelper dbHelper = new DatabaseHelper();

    protected string codeName;
    /// <summary>
    /// Holds the markup built by GetRenderHtml, or an error span if the query failed.
    /// </summary>
    protected string dsHtmlString;
    protected long catalogOID;
    #endregion Fields

    #region Properties
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion Properties

    #region Page Load
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Formatting with "{0}" turns a missing query value into an empty string instead of null.
        codeName = string.Format("{0}", Request.QueryString["codeName"]);

        // A missing or non-numeric OID leaves catalogOID at 0, so the check below rejects it the
        // same as a negative value.
        long.TryParse(Request.QueryString["OID"], out catalogOID);

        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        if (!IsPostBack)
        {
            bindlist();

            // Non-admins still get the list built above but lose the add button.
            if (NewAssistant.CurrentAdminPostOID != ConstData.GetCorpAdminOid())
            {
                btnAdd.Visible = false;
                return;
            }
        }
        else
        {
            // As with codeName, a missing field becomes an empty string, so the comparisons below
            // never see null.
            string ac = string.Format("{0}", Request.Form["fieldCmd"]);

            if (ac == "editok")
            {
                bindlist();
            }

            // Only the corporate admin may delete; for anyone else a "del" post does nothing here.
            if (ac == "del" && NewAssistant.CurrentAdminPostOID == ConstData.GetCorpAdminOid())
            {
                try
                {
                    // A non-numeric argument makes long.Parse throw, which the catch below shows
                    // as an alert.
                    long oid = long.Parse(Request.Form["fieldArg"]);
                    // 存放字符串的容器
                    StringBuilder stringBuilder = new StringBuilder();
                    // 业务流程使用的表单
                    stringBuilder.Append("select b.name, b.version from eng_businessdefxform a ");
                    // 业务流程
                    stringBuilder.Append("inner join eng_businessdefinition b on a.bizdefoid = b.oid ");
                    // 表单的oid
                    stringBuilder.Append(string.Format("where a.xbiztbname is null and a.xformoid = {0} ", oid));
                    // 从活动节点上联合查询
                    stringBuilder.Append("union ");
                    // 活动流程使用的表单
                    stringBuilder.Append("select b.name, b.version from eng_activitydefxform a ");
                    // 业务流程
                    stringBuilder.Append("inner join eng_businessdefinition b on a.bizdefoid = b.oid ");
                    // 表单的oid
                    stringBuilder.Append(string.Format("where a.xbiztbname is null and a.xformoid = {0}", oid));

                    // 查询sql语句
                    string sql = stringBuilder.ToString();

                    // The union gathers every business definition that uses this form, whether
                    // directly or through an activity, as name and version pairs.
                    DataSet ds = dbHelper.ExecuteDataSet(sql);

                    // Any row means the form is still in use, so the delete is refused.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string errorMsg = string.Empty;
                        string temp = string.Empty;

                        int i = 0;
                        while (i < ds.Tables[0].Rows.Count)
                        {
                            // At most five names are listed; with 7 rows the loop stops at i = 5,
                            // and the line after it adds the total of 7.
                            if (i >= 5) break;
                            temp = string.Format("【{0}】v{1}", ds.Tables[0].Rows[i]["name"], ds.Tables[0].Rows[i]["version"]);

                            if (errorMsg == "")
                                errorMsg = temp;
                            else
                                errorMsg += "\r\n" + temp;
                            i++;
                        }
                        if (ds.Tables[0].Rows.Count > 5) errorMsg += "\r\n" + string.Format("…等{0}个", ds.Tables[0].Rows.Count);

                        // The throw skips the delete and lands in the catch, which shows this text
                        // as an alert.
                        throw new Exception(string.Format("该表单已被流程：\r\n{0}\r\n使用，无法删除。", errorMsg));
                    }

                    // Name and custom page, joined by a comma, make up the before-change record
                    // for the log; either part is left out when its query returns null.
                    string recBeforeChange = "";
                    object obj1 = dbHelper.ExecuteScalar(string.Format("select name from eng_xformdefinition where oid = {0}", oid));
                    if (obj1 != null)
                        recBeforeChange += obj1.ToString();
                    obj1 = dbHelper.ExecuteScalar(string.Format("select custompage from eng_xformdefinition where oid = {0}", oid));
                    if (obj1 != null)
                        recBeforeChange += "," + obj1.ToString();
                    sql = string.Format("delete from eng_xformdefinition where oid = {0}", oid);
                    dbHelper.ExecuteNonQuery(sql);
                    // The log entry is written only after the delete has run without throwing.
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "定制表单设置", "控制台", BaseHelper.GetClientIPInHttpRequest(this.Request), "ENG_XFORMDEFINITION", "删除", string.Format("OID={0}", oid), recBeforeChange);
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, ex.Message);
                }

                // The table is rebuilt whether the delete succeeded or was refused.
                bindlist();
            }
        }
    }
    #endregion Page Load

    #region 返回
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Goes back to the page named by the retUrl parameter.
        Response.Redirect(GetParaValue("retUrl"));
    }
    #endregion 返回

    #region 增加
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The button only rebuilds the list here.
        bindlist();
    }
    #endregion 增加

    #region 绑定
    private void bindlist()
    {
        try
        {
            // Only definitions with a custom page are listed, sorted by name.
            string sql = string.Format("select * from eng_xformdefinition where catalogoid = {0} and custompage is not null order by name", catalogOID);

            DataSet ds = dbHelper.ExecuteDataSet(sql);

            this.dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // The exception text is escaped and wrapped in the error span format, so it shows
            // where the table would be.
            this.dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        string dataHtml = "";

        dataHtml += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";

        dataHtml += @"<tr class=""dsRowHead"">";
        dataHtml += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "名称");
        dataHtml += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "类型");
        dataHtml += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "页面");
        dataHtml += string.Format(@"<td class=""dsCellHead"" style=""width: 80px;"" nowrap>{0}</td>", "完全自定义");
        dataHtml += string.Format(@"<td class=""dsCellHead"" style=""width: 60px;"" nowrap>{0}</td>", "默认权限");
        dataHtml += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "公开");
        dataHtml += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "授权");
        // This empty header cell matches the delete cell added to each row for admins, so header
        // and rows keep the same number of columns.
        if (NewAssistant.CurrentAdminPostOID == ConstData.GetCorpAdminOid())
        {
            dataHtml += string.Format(@"<td class=""dsCellHead"" style=""width: 20px;"" nowrap>{0}</td>", "&nbsp;");
        }
        dataHtml += @"</tr>";

        string dataTdFmt = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
        // Non-public reports get a working grant link that passes oid and name to onshq; public
        // ones get the disabled link below.
        string dataBtnFmt = @"<td class=""dsCell{0}""><a href=""javascript:onshq({1}, '{2}');"">授权</a></td>";
        string dataBtnFmtDis = @"<td class=""dsCell{0}""><a href=""javascript:;"" disabled>授权</a></td>";
        string delImgFmt = @"<img src=""../../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit({0}, '{1}')"" />";
        string innerLinkFmt = @"<a href=""javascript:editit({0});"">{1}</a>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string altStr = "";
            // Odd rows get the Alt suffix, so row index 1 uses dsRowAlt and dsCellAlt.
            if (i % 2 != 0)
            {
                altStr = @"Alt";
            }

            // The current class is kept in the script variable currentClassName while hovering and
            // restored on mouse-out.
            dataHtml += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", altStr);

            DataRow row = dt.Rows[i];


            dataHtml += string.Format(dataTdFmt, altStr, string.Format(innerLinkFmt, row["oid"], NewAssistant.ReplaceForInnerText(row["name"].ToString())));
            // Type "0" is shown as a form; every other value is shown as a report.
            dataHtml += string.Format(dataTdFmt, altStr, row["xformtype"].ToString() == "0" ? "表单" : "报表");
            dataHtml += string.Format(dataTdFmt, altStr, NewAssistant.ReplaceForInnerText(row["custompage"].ToString()));
            // Forms get four blank cells, so their rows span the same seven data columns as
            // reports.
            if (row["xformtype"].ToString() == "0")
            {
                dataHtml += string.Format(dataTdFmt, altStr, "&nbsp;");
                dataHtml += string.Format(dataTdFmt, altStr, "&nbsp;");
                dataHtml += string.Format(dataTdFmt, altStr, "&nbsp;");
                dataHtml += string.Format(dataTdFmt, altStr, "&nbsp;");
            }
            else
            {
                dataHtml += string.Format(dataTdFmt, altStr, row["fullycustomized"].ToString() == "0" ? "否" : "是");
                dataHtml += string.Format(dataTdFmt, altStr, row["defaultvisible"].ToString() == "0" ? "关闭" : "打开");
                dataHtml += string.Format(dataTdFmt, altStr, row["ispublic"].ToString() == "0" ? "否" : "是");
                if (row["ispublic"].ToString() == "0")
                {
                    // The name sits in a JavaScript string inside an href, so it is
                    // JavaScript-encoded and then attribute-encoded, and % becomes %25 because a
                    // javascript: URL is percent-decoded before it runs.
                    dataHtml += string.Format(dataBtnFmt, altStr, row["oid"], HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(row["name"].ToString()).Replace("%", "%25")));
                }
                else
                {
                    dataHtml += string.Format(dataBtnFmtDis, altStr);
                }
            }
            if (NewAssistant.CurrentAdminPostOID == ConstData.GetCorpAdminOid())
            {
                // The name sits in an onclick handler, which is not a URL, so no %25 step is
                // needed.
                dataHtml += string.Format(dataTdFmt, altStr, string.Format(delImgFmt, row["oid"], HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(row["name"].ToString()))));
            }
            dataHtml += @"</tr>";
        }

        dataHtml += @"</table>";

        return dataHtml;
    }
    #endregion 绑定
}
