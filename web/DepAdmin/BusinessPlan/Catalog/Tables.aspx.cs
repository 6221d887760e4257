/*
 * Lists and edits the business tables registered under one catalog, whose id comes from the OID
 * query value. Page_Load first works out whether the current admin post is the corporate admin. On
 * postback it then dispatches on the posted fieldCmd value to add, delete, publish, toggle default
 * visibility or edit one column of a table's registration row. Afterwards it reloads the rows from
 * eng_xbiztable and eng_biztable and builds them into the HTML held in dsHtmlString. The rendered
 * links and checkboxes call page script that posts back fieldCmd, fieldArg and the modxbiz* fields
 * these handlers read, and isCorpAdmin gates the add, delete and publish commands and the
 * admin-only columns.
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
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;

public class DepAdmin_BusinessPlan_Catalog_Tables : BasePage
{
    protected Button btnAddNew;
    protected Button btnAdd;
    protected Button btnReturn;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by every query and statement on the page; each handler builds its SQL text and hands
    /// it to this helper.
    /// </summary>
    DatabaseHelper dbHelper = new DatabaseHelper();

    protected string codeName = "";
    protected string dsHtmlString;
    /// <summary>
    /// Parsed in Page_Load before any command runs; GetTables filters on it and addtb files new
    /// tables under it.
    /// </summary>
    protected long catalogOID = 0;
    /// <summary>
    /// Set at the top of Page_Load and read by both the command dispatch and GetRenderHtml, so it
    /// must be computed before either runs.
    /// </summary>
    bool isCorpAdmin = false;

    protected void Page_Load(object sender, EventArgs e)
    {   //禁止页面缓存
        // Expiring at once and sending no-cache stops the browser from redisplaying a stale list
        // after a table is added, deleted or edited.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        //end

        isCorpAdmin = (NewAssistant.CurrentAdminPostOID == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid());

        codeName = Request.QueryString["codeName"];
        try
        {
            // A missing OID parses to 0; a non-numeric one throws FormatException, which the catch
            // below shows as an error page. Being a long, it is later formatted into SQL as a bare
            // number.
            catalogOID = Convert.ToInt64(Request.QueryString["OID"]);
            if (IsPostBack)
            {
                // Formatting through "{0}" turns a missing form field into "" rather than null, so
                // the comparisons below never see null.
                string cmd = string.Format("{0}", Request.Form["fieldCmd"]);
                if (cmd == "pub" && isCorpAdmin)
                {   //如果公开，则去掉所有针对某一具体人员的权限分派
                    UpdateBizTable();
                }
                else if (cmd == "addtb" && isCorpAdmin)
                {
                    string tb = string.Format("{0}", Request.Form["fieldArg"]);
                    // Upper-casing lets the XBIZ_ prefix test in addtb and the upper(tablename)
                    // comparisons match however the name was typed.
                    tb = tb.Trim().ToUpper();
                    if (tb != "")
                    {
                        addtb(tb);
                    }
                }
                else if (cmd == "deltb" && isCorpAdmin)
                {
                    string tb = string.Format("{0}", Request.Form["fieldArg"]);
                    // Here modxbizname carries the display name, which deltb uses only for the
                    // operation log.
                    string cn = string.Format("{0}", Request.Form["modxbizname"]);
                    tb = tb.Trim().ToUpper();
                    cn = cn.Trim();
                    if (tb != "")
                    {
                        deltb(tb, cn);
                    }
                }
                else if (cmd.StartsWith("modifycol"))
                {
                    // The target column is appended to the command, e.g. "modifycolROWFILTER",
                    // which is why this branch tests with StartsWith.
                    modifycol();
                }
                else if (cmd == "defvisible")
                {
                    UpdateDefVisible();
                }
            }

            // Runs on first load and after every command, so the list reflects whatever the
            // command just changed.
            DataTable dt = GetTables();
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException)
        {

        }
        catch (Exception ex)
        {
            // Replaces the response with the message; dsHtmlString is left unset in this case.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }

        // Runs on the error path too, so the add buttons stay hidden for non-admins either way.
        if (!isCorpAdmin)
        {
            btnAddNew.Visible = false;
            btnAdd.Visible = false;
        }
    }   //end Page_Load

    private DataTable GetTables()
    {
        // Rows from eng_xbiztable get xbiztype 0 and rows from eng_biztable get 10; the same codes
        // are validated in the update handlers and used in eng_userxbiz. The order by puts all
        // type-0 rows first, each group sorted by table name.
        string sqlSel = string.Format(@"select 0 as xbiztype, t.tablename, t.cnname, t.ispublic, t.rowfilter, t.defaultvisible, t.defaultorderby, t.idcolcnname from eng_xbiztable t where t.catalogoid = {0}
union select 10 as xbiztype, t.tablename, t.cnname, t.ispublic, t.rowfilter, t.defaultvisible, t.defaultorderby, t.idcolcnname from eng_biztable t where t.catalogoid = {0} order by xbiztype, tablename"
            , catalogOID);
        DataSet ds = dbHelper.ExecuteDataSet(sqlSel);
        return ds.Tables[0];
    }

    private string GetRenderHtml(DataTable dataTable)
    {
        // Column layout: admins get 11 columns (edit icon, seven data columns, grant, report
        // template, delete), others get 7. The header and row branches below must stay in step.
        string sHtml = "";
        sHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        sHtml += "<tr class=\"dsRowHead\">";
        if (isCorpAdmin)
        {
            sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
        }
        sHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "表名称");
        sHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "中文名称");
        sHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "限定条件");
        sHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "默认排序表达式");
        sHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "编号列名称");
        sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "默认权限");
        sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "是否公开");
        if (isCorpAdmin)
        {
            sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "授权");
            sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "统计模版");
            sHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
        }

        sHtml += "</tr>";

        // In every cell template {0} is the row class suffix ("" or "Alt"), and in most of them
        // {1} is the xbiztype code.
        string sHtmlTdHead = "<td class=\"dsCell{0}\">{1}</td>";
        string sHtmlTdDataCnName = "<td class=\"dsCell{0}\"><a href=\"javascript:oncols({1}, '{2}', '{3}');\">{4}</a></td>";
        string sHtmlTdDataPubed = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onCheckClicked({1}, '{2}', '{3}')\" checked/></td>";
        string sHtmlTdDataUnPublished = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onCheckClicked({1}, '{2}', '{3}')\"/></td>";
        string sHtmlTdDataSQPl = "<td class=\"dsCell{0}\"><a href=\"javascript:onshq({1}, '{2}', '{3}');\">授权</a></td>";
        // Shown for public tables: publishing removes per-user grants, so the grant link is
        // disabled there.
        string sHtmlTdDataSQPl_UnLinked = "<td class=\"dsCell{0}\"><a href=\"javascript:;\" disabled>授权</a></td>";
        string sHtmlTdDataDefaultVisinle = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onCheckDefVisibleClicked({1}, '{2}', '{3}')\" checked/></td>";
        string sHtmlTdDataDefaultNoVisinle = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onCheckDefVisibleClicked({1}, '{2}', '{3}')\"/></td>";
        // Arguments to onmodifycol are type, table, column name, label, current value and display
        // text; the column name must be one of the cases handled in modifycol.
        string sHtmlTdDataRowFilter = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol({1}, '{2}', '{3}', '{4}', '{5}');\" title=\"点击修改\" >{6}</a></td>";
        string sHtmlTdDataItem = @"<img src=""../../../Images/edit.gif"" alt=""修改"" title=""修改表结构"" style=""cursor: hand;"" onclick=""editit('{0}', '{1}')"" />";
        string sHtmlTdDataDel = @"<img src=""../../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit('{0}', '{1}')"" />";
        string sHtmlTdDataDefaultVisinleNoLink = "<td class=\"dsCell{0}\"><input type=\"checkbox\" checked disabled/></td>";
        string sHtmlTdDataDefaultNoVisinleNoLink = "<td class=\"dsCell{0}\"><input type=\"checkbox\" disabled/></td>";
        string sHtmlTdDataRptTemp = "<td class=\"dsCell{0}\"><a href=\"javascript:onrpttemp('{1}', '{2}');\">设置</a></td>";

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string bgClass = "";
            // Odd rows get the Alt class: row 0 uses dsRow, row 1 dsRowAlt, row 2 dsRow again.
            if (i % 2 != 0)
            {
                bgClass = "Alt";
            }

            sHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", bgClass);

            DataRow row = dataTable.Rows[i];
            // A null in any of the parsed integer columns becomes "" through ToString, and
            // int.Parse then throws; the catch in Page_Load shows the error.
            int xbiztype = int.Parse(row["xbiztype"].ToString());
            string tbName = row["tablename"].ToString();
            string cnName = row["cnname"].ToString().Trim();
            // A blank Chinese name falls back to the table name for display and for the script
            // arguments.
            if (cnName == "")
            {
                cnName = tbName;
            }
            // Only the value 1 counts as public; any other integer counts as not public.
            bool isPublic = (int.Parse(row["ispublic"].ToString()) == 1);
            string rowFilter = row["rowfilter"].ToString().Trim();
            string defaultOrderby = row["defaultorderby"].ToString().Trim();
            string idColCnName = row["idcolcnname"].ToString().Trim();
            bool isDefaultVisible = (int.Parse(row["defaultvisible"].ToString()) == 1);

            if (isCorpAdmin)
            {
                sHtml += string.Format(sHtmlTdHead, bgClass, string.Format(sHtmlTdDataItem, tbName.ToUpper(), cnName));
            }
            // The first column shows the table name as a link. Its script arguments go through
            // JsArgInHref, and its visible text is HTML-encoded separately.
            sHtml += string.Format(sHtmlTdDataCnName, bgClass, xbiztype, JsArgInHref(tbName), JsArgInHref(cnName), HttpUtility.HtmlEncode(tbName));
            // The Chinese name column is rendered as an edit link in both the admin and non-admin
            // views.
            sHtml += string.Format(sHtmlTdDataRowFilter, bgClass, xbiztype, tbName, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnName), cnName);

            // The cleaned text doubles as the display value; when empty, admins see the "(设置)"
            // prompt and others see &nbsp; so the cell still renders.
            string celValue = NewAssistant.ReplaceForInnerText(rowFilter);
            if (isCorpAdmin)
            {
                sHtml += string.Format(sHtmlTdDataRowFilter, bgClass, xbiztype, tbName, "ROWFILTER", "限定条件", NewAssistant.ReplaceQuotsForHrefText(rowFilter), celValue == "" ? "(设置)" : celValue);
            }
            else
            {
                sHtml += string.Format(sHtmlTdHead, bgClass, celValue == "" ? "&nbsp;" : celValue);
            }

            celValue = NewAssistant.ReplaceForInnerText(defaultOrderby);
            // The sort expression and id column name are edit links in both views, unlike the row
            // filter.
            sHtml += string.Format(sHtmlTdDataRowFilter, bgClass, xbiztype, tbName, "DEFAULTORDERBY", "排序表达式", NewAssistant.ReplaceQuotsForHrefText(defaultOrderby), celValue == "" ? "(设置)" : celValue);

            celValue = NewAssistant.ReplaceForInnerText(idColCnName);
            sHtml += string.Format(sHtmlTdDataRowFilter, bgClass, xbiztype, tbName, "IDCOLCNNAME", "编号列名称", NewAssistant.ReplaceQuotsForHrefText(idColCnName), celValue == "" ? "(设置)" : celValue);

            if (isCorpAdmin)
            {
                if (isDefaultVisible)
                {
                    sHtml += string.Format(sHtmlTdDataDefaultVisinle, bgClass, xbiztype, tbName, cnName);
                }
                else
                {
                    sHtml += string.Format(sHtmlTdDataDefaultNoVisinle, bgClass, xbiztype, tbName, cnName);
                }

                // The public checkbox and the grant link are chosen together from the same flag.
                if (isPublic)
                {
                    sHtml += string.Format(sHtmlTdDataPubed, bgClass, xbiztype, tbName, cnName);
                    sHtml += string.Format(sHtmlTdDataSQPl_UnLinked, bgClass);
                }
                else
                {
                    sHtml += string.Format(sHtmlTdDataUnPublished, bgClass, xbiztype, tbName, cnName);
                    sHtml += string.Format(sHtmlTdDataSQPl, bgClass, xbiztype, tbName, cnName);
                }

                // The report template link passes the table and display names only, without the
                // type code.
                sHtml += string.Format(sHtmlTdDataRptTemp, bgClass, tbName, cnName);
                sHtml += string.Format(sHtmlTdHead, bgClass, string.Format(sHtmlTdDataDel, tbName.ToUpper(), cnName));
            }
            else
            {
                // Non-admins get disabled checkboxes; these two templates differ only in the
                // checked state, so they are reused for the public column too.
                sHtml += string.Format(isDefaultVisible ? sHtmlTdDataDefaultVisinleNoLink : sHtmlTdDataDefaultNoVisinleNoLink, bgClass);
                sHtml += string.Format(isPublic ? sHtmlTdDataDefaultVisinleNoLink : sHtmlTdDataDefaultNoVisinleNoLink, bgClass);
            }

            sHtml += "</tr>";
        }

        sHtml += "</table>";

        return sHtml;
    }

    private static string JsArgInHref(string s)
    {
        // JavaScriptStringEncode escapes quotes and backslashes for the quoted script argument.
        // '%' becomes '%25' because the browser percent-decodes javascript: URLs before running
        // them: "a%b" is emitted as "a%25b" and arrives as "a%b". HtmlEncode then makes the result
        // fit inside the href attribute.
        return HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(s).Replace("%", "%25"));
    }

    protected void btnAddNew_Click(object sender, EventArgs e)
    {

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Response.Redirect(url) ends the request with a ThreadAbortException, so nothing after it
        // runs.
        Response.Redirect(GetParaValue("retUrl"));
    }

    private void addtb(string tbName)
    {
        try
        {
            // Doubling quotes keeps the name inside its SQL literal, e.g. O'X becomes O''X.
            string sqlTbName = tbName.Replace("'", "''");
            // The lookup spans all catalogs, so a table can be registered only once; a hit reports
            // the catalog path it already sits under and stops.
            string sqlChk = string.Format("select catalogoid from {0} where upper(tablename) = '{1}'"
                , tbName.StartsWith("XBIZ_") ? "eng_xbiztable" : "eng_biztable"
                , sqlTbName);
            object objCatalogoid = dbHelper.ExecuteScalar(sqlChk);
            if (objCatalogoid != null)
            {
                long catalogoid = Convert.ToInt64(objCatalogoid.ToString());
                string catpath = PublicAssistant.GetBizCatalogPath(catalogoid);
                NewAssistant.Alert(this, string.Format("表【{0}】已被加入到【{1}】。", tbName, catpath));
                return;
            }
            string s;
            if (tbName.StartsWith("XBIZ_"))
            {
                int hasoidpk = 0;
                try
                {   //检查是否有OID主键
                    // hasoidpk becomes 1 only when a column named OID is reported as a key. Schema
                    // read failures are rethrown with a prefix, so the alert below says where the
                    // problem came from.
                    DataTable dt = dbHelper.GetSchemaTableWithECODataType(tbName, true);
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["ColumnName"].ToString().ToUpper() == "OID" && dr["IsKey"].ToString().ToLower() == "true")
                        {
                            hasoidpk = 1;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("检查表字段异常：{0}", ex.Message));
                }
                // A new registration starts with the table name as its Chinese name, not public,
                // and visible by default.
                s = string.Format("insert into eng_xbiztable(tablename, cnname, catalogoid, ispublic, hasoidpk, defaultvisible) values('{0}', '{0}', {1}, 0, {2}, 1)"
                    , sqlTbName
                    , catalogOID
                    , hasoidpk);
            }
            else
            {
                s = string.Format("insert into eng_biztable(tablename, cnname, catalogoid, ispublic, defaultvisible) values('{0}', '{0}', {1}, 0, 1)", sqlTbName, catalogOID);
            }

            dbHelper.ExecuteNonQuery(s);
            // Logged only after the insert succeeds; the earlier return and any exception skip the
            // log.
            norviNia.Core.PublicAssistant.NewOperationLog("数据表设置", "控制台", tbName.StartsWith("XBIZ_") ? "ENG_XBIZTABLE" : "ENG_BIZTABLE", "添加", string.Format("tablename='{0}'", tbName), null);
        }
        catch (Exception ex)
        {
            // Failures become a script alert instead of an error page, so the list still renders
            // after a failed add.
            NewAssistant.Alert(this, ex.Message);
        }
    }

    private void deltb(string tbName, string cnName)
    {
        try
        {
            string sqlTbName = tbName.Replace("'", "''");
            List<string> listS = new List<string>();

            // Every row that refers to the table is removed in one batch, across mappings, user
            // grants, column definitions, the registration row and report templates.
            listS.Add(string.Format("delete from MIS_TBBIZTB where upper(BIZTBNAME) = '{0}'", sqlTbName));

            if (tbName.StartsWith("XBIZ_"))
            {
                // The type code written here must match GetTables: 0 for XBIZ_ tables, 10 for the
                // rest.
                listS.Add(string.Format("delete from eng_userxbiz where xbiztype = 0 and upper(xbizname) = '{0}'", sqlTbName));
            }
            else
            {
                listS.Add(string.Format("delete from eng_userxbiz where xbiztype = 10 and upper(xbizname) = '{0}'", sqlTbName));
            }
            listS.Add(string.Format("delete from {0} where upper(tablename) = '{1}'", tbName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn", sqlTbName));
            listS.Add(string.Format("delete from {0} where upper(tablename) = '{1}'", tbName.StartsWith("XBIZ_") ? "eng_xbiztable" : "eng_biztable", sqlTbName));
            // Saved reports go before their templates because the subquery finds them through
            // CON_BIZRPTTEMP; deleting the templates first would leave them unmatched.
            listS.Add(string.Format("delete from CON_BIZRPTSAVED where TEMPOID in (select oid from CON_BIZRPTTEMP where upper(tablename) = '{0}')", sqlTbName));
            listS.Add(string.Format("delete from CON_BIZRPTTEMP where upper(tablename) = '{0}'", sqlTbName));

            // Mapped table names are read before the batch runs, so each of them can get its own
            // MIS_TBCOL reset below.
            List<string> tableNames = dbHelper.ExecuteDataTableList<string>(string.Format("select TABLENAME from MIS_TB where upper(BIZSRCTBNAME) = '{0}'", sqlTbName));
            if (tableNames.Count > 0)
            { //存在业务映射表
                // Mapped tables keep their rows; only their links to the source table and its
                // columns are set to null.
                listS.Add(string.Format("update MIS_TB set BIZSRCTBNAME=null where upper(BIZSRCTBNAME) = '{0}'", sqlTbName));
                foreach (string tbn in tableNames)
                {
                    listS.Add(string.Format("update MIS_TBCOL set BIZSRCCOLNAME=null where upper(tablename) = '{0}'", tbn.ToUpper().Replace("'", "''")));
                }
            }

            dbHelper.ExecuteNonQueries(listS.ToArray(), true);

            // The log is written only after the whole batch has run; cnName supplies the display
            // text.
            norviNia.Core.PublicAssistant.NewOperationLog("数据表设置", "控制台", tbName.StartsWith("XBIZ_") ? "ENG_XBIZTABLE" : "ENG_BIZTABLE", "删除", string.Format("tablename='{0}'", tbName), cnName);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    private void UpdateBizTable()
    {
        //如果公开，则去掉所有针对某一具体人员的权限分派
        string xbiztype = string.Format("{0}", Request.Form["modxbiztype"]);
        string xbizname = string.Format("{0}", Request.Form["modxbizname"]);
        // Limiting the type to "0" or "10" is what lets it be formatted into SQL unquoted further
        // down.
        if (xbizname == "" || (xbiztype != "0" && xbiztype != "10"))
        {
            return;
        }

        string cnname = string.Format("{0}", Request.Form["modxbizcnname"]);

        int ispublic_target = 0;
        // The name's first character carries the target state: "+xbiz_a" publishes XBIZ_A and
        // "-xbiz_a" unpublishes it; any other first character ignores the request.
        if (xbizname.StartsWith("+"))
        {
            ispublic_target = 1;
        }
        else if (xbizname.StartsWith("-"))
        {
            ispublic_target = 0;
        }
        else
        {
            return;
        }

        // The prefix is stripped and the rest upper-cased to match the upper(tablename)
        // comparisons.
        xbizname = xbizname.Substring(1).ToUpper();
        string sqlXbizname = xbizname.Replace("'", "''");

        string s;
        if (xbiztype == "0")
        {
            s = string.Format("update eng_xbiztable set ispublic = {0} where upper(tablename) = '{1}'", ispublic_target, sqlXbizname);
        }
        else
        {
            s = string.Format("update eng_biztable set ispublic = {0} where upper(tablename) = '{1}'", ispublic_target, sqlXbizname);
        }

        // Publishing deletes every per-user grant for the table and sets the flag in one batch.
        // Unpublishing only clears the flag and restores no grants, so the table then has none.
        if (ispublic_target == 1)
        {   //转成公开操作
            dbHelper.ExecuteNonQueries(new string[] 
            { 
                string.Format("delete from eng_userxbiz where xbiztype = {0} and upper(xbizname) = '{1}'", xbiztype, sqlXbizname),
                s
            }, true);
        }
        else
        {
            dbHelper.ExecuteNonQuery(s);
        }

        // The log detail records the Chinese name and which way the flag was set.
        norviNia.Core.PublicAssistant.NewOperationLog("数据表设置", "控制台", xbiztype == "0" ? "ENG_XBIZTABLE" : "ENG_BIZTABLE", "更新", string.Format("tablename='{0}'", xbizname)
            , ispublic_target == 1 ? "公开【" + cnname + "】" : "不公开【" + cnname + "】");
    }

    /// <summary>
    /// Uses the same "+" / "-" name prefix protocol as UpdateBizTable, but for the defaultvisible
    /// flag, and writes no operation log.
    /// </summary>
    private void UpdateDefVisible()
    {
        string xbiztype = string.Format("{0}", Request.Form["modxbiztype"]);
        string xbizname = string.Format("{0}", Request.Form["modxbizname"]);
        if (xbizname == "" || (xbiztype != "0" && xbiztype != "10"))
        {
            return;
        }

        int isdefaultvisible = 0;
        if (xbizname.StartsWith("+"))
        {
            isdefaultvisible = 1;
        }
        else if (xbizname.StartsWith("-"))
        {
            isdefaultvisible = 0;
        }
        else
        {
            return;
        }

        // Strips the prefix, upper-cases the name and doubles its quotes in one step, since the
        // name is used only inside SQL.
        xbizname = xbizname.Substring(1).ToUpper().Replace("'", "''");

        string s;
        if (xbiztype == "0")
        {
            s = string.Format("update eng_xbiztable set defaultvisible = {0} where upper(tablename) = '{1}'", isdefaultvisible, xbizname);
        }
        else
        {
            s = string.Format("update eng_biztable set defaultvisible = {0} where upper(tablename) = '{1}'", isdefaultvisible, xbizname);
        }

        dbHelper.ExecuteNonQuery(s);
    }

    private void modifycol()
    {
        try
        {
            // The column to update comes from the text after "modifycol" in fieldCmd.
            string fieldname = string.Format("{0}", Request.Form["fieldCmd"]);
            fieldname = BaseHelper.TrimStart1(fieldname, "modifycol");

            string xbiztype = string.Format("{0}", Request.Form["modxbiztype"]);
            string xbizname = string.Format("{0}", Request.Form["modxbizname"]);
            // Missing parameters become an exception, which the catch below turns into an alert.
            if (fieldname == "" || xbizname == "" || (xbiztype != "0" && xbiztype != "10"))
            {
                throw new Exception("未取到所需参数。");
            }

            string value = string.Format("{0}", Request.Form["fieldArg"]);
            value = value.Trim();

            string s = "";
            // Only these four columns can be written through this path; any other name reaches the
            // default case and is rejected.
            switch (fieldname.ToUpper())
            {
                case "CNNAME":
                    if (value == "")
                    {
                        throw new Exception("中文名称不能为空。");
                    }

                    // The Chinese name may not be empty and may not contain spaces or the listed
                    // punctuation, including the single quote, so it is written without doubling
                    // quotes.
                    if (value.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的中文名称含有非法字符。");
                    }

                    s = string.Format("CNNAME = '{0}'", value);
                    break;
                case "ROWFILTER":
                    // The row filter rejects only double quotes and semicolons. Single quotes are
                    // doubled instead, and an empty filter is stored as null.
                    if (value.IndexOfAny("\";".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的限定条件含有非法字符。");
                    }

                    if (value == "")
                    {
                        s = "ROWFILTER = null";
                    }
                    else
                    {
                        s = string.Format("ROWFILTER = '{0}'", value.Replace("'", "''"));
                    }
                    break;
                case "DEFAULTORDERBY":
                    // An empty sort expression is stored as null; otherwise the listed punctuation
                    // is rejected and quotes are doubled.
                    if (value.IndexOfAny("`~@#$%^&*+={}\\|;:'\"<>?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的排序表达式含有非法字符。");
                    }

                    if (value == "")
                    {
                        s = "DEFAULTORDERBY = null";
                    }
                    else
                    {
                        s = string.Format("DEFAULTORDERBY = '{0}'", value.Replace("'", "''"));
                    }

                    break;
                case "IDCOLCNNAME":
                    // The id column name follows the same rules as the sort expression but also
                    // rejects commas and periods.
                    if (value.IndexOfAny("`~@#$%^&*+={}\\|;:'\"<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的编号列名称含有非法字符。");
                    }

                    if (value == "")
                    {
                        s = "IDCOLCNNAME = null";
                    }
                    else
                    {
                        s = string.Format("IDCOLCNNAME = '{0}'", value.Replace("'", "''"));
                    }

                    break;
                default:
                    throw new Exception(string.Format("字段 {0} 不可更新。", fieldname));
            }

            // The type code picks the target table: 0 updates ENG_XBIZTABLE and anything else
            // updates ENG_BIZTABLE; the name match is on upper(tablename).
            s = string.Format("update {0} set {1} where upper(tablename) = '{2}'", xbiztype == "0" ? "ENG_XBIZTABLE" : "ENG_BIZTABLE", s, xbizname.Replace("'", "''"));
            dbHelper.ExecuteNonQuery(s);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
}
