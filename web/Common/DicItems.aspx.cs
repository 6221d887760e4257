/*
 * Maintains the con_dicitems table, where rows sharing a dicname form one code table and an item
 * may name a parent item through pdicitem. Page_Load checks login and rights, fills the table-name
 * drop-down on first load, and on postback reads the hidden fieldCmd and fieldArg form values to
 * delete an item subtree, switch the sort, reopen the add dialog or move an item up or down. Each
 * of these commands ends by calling binditems, which renders the selected table as HTML into
 * dsHtmlString, with JavaScript links that post the same commands back. The chosen sort is kept in
 * ViewState through orderbyname and turned into an ORDER BY clause by orderbycol, which both the
 * grid query and the reorder query use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;

public partial class Common_dicitems : BasePage
{
    /// <summary>
    /// Its DatabaseType picks between the Oracle SQL and the recursive-CTE SQL used below.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Rebuilt from scratch by each binditems call, or replaced by an error span when that call
    /// fails.
    /// </summary>
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and sending no-cache makes every request run the login and rights checks
        // again instead of showing a stored page.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID that is not positive counts as not logged in: an error is written and nothing
        // else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Only the corporate admin post or a user holding the named right gets past here.
        if (NewAssistant.CurrentAdminPostOID != norviNia.EConsole.Entity.ConstData.GetCorpAdminOid()
            && !NewAssistant.IsCurrentUserHasRight("表单设计权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
            return;
        }

        if (!IsPostBack)
        {
            try
            {
                // A code table exists only as the rows that share its dicname, so a table whose
                // rows are all deleted drops out of this list.
                DataSet ds = _dbHelper.ExecuteDataSet("select distinct dicname from con_dicitems order by dicname");
                ddlDicNames.Items.Clear();
                // The placeholder at index 0 has an empty value; ddlDicNames_SelectedIndexChanged
                // treats index 0 as no table and disables both buttons.
                ddlDicNames.Items.Add(new ListItem("- 请选择 -", ""));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ddlDicNames.Items.Add(new ListItem(row[0].ToString(), row[0].ToString()));
                }
                ddlDicNames.SelectedIndex = 0;
                btnAddDicItem.Enabled = false;
                btnDelDic.Enabled = false;
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
        else
        {
            // These hidden fields are set by client script before a postback; a missing field
            // becomes an empty string, so no command runs.
            string fieldcommand = (Request.Form["fieldCmd"] == null) ? "" : Request.Form["fieldCmd"].ToString();
            string fieldarg = (Request.Form["fieldArg"] == null) ? "" : (Request.Form["fieldArg"].ToString());
            fieldarg = fieldarg.Trim();
            // Only postbacks that carry a command rebuild the grid here; button and drop-down
            // postbacks rebuild it in their own handlers.
            if (fieldcommand != "")
            {
                try
                {
                    // fieldArg names the item to delete; the item and all its descendants are
                    // removed.
                    if (fieldcommand == "deldicitem")
                    {
                        string strSql;

                        // Both queries gather the item and every descendant in the selected table,
                        // matching parent and child case-insensitively. Oracle uses CONNECT BY;
                        // the other branch uses a recursive CTE that starts at level 1. Example:
                        // A, B under A, and C under B give A at level 1, B at 2 and C at 3.
                        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        {
                            strSql = string.Format(@"select level, dicitem, pdicitem, orderid
  from (select dicitem, pdicitem, orderid from CON_DICITEMS where lower(dicname) = '{0}')
  connect by prior lower(dicitem) = lower(pdicitem) start with lower(dicitem) = '{1}'
  order by level, pdicitem nulls first, orderid, dicitem",ddlDicNames.SelectedValue.ToLower().Replace("'", "''"),fieldarg.ToLower().Replace("'", "''"));
                        }
                        else
                        {
                            strSql = 
 string.Format(@"WITH datatree(level, dicitem, pdicitem, orderid) as (
  select 1, dicitem, pdicitem, orderid
    from CON_DICITEMS where lower(dicname)='{0}' and lower(dicitem) = '{1}'
  union all
  select a.level + 1, b.dicitem, b.pdicitem, b.orderid
    from datatree a, CON_DICITEMS b
      where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem)
)
select *
  from datatree
  order by level, pdicitem, orderid, dicitem ", ddlDicNames.SelectedValue.ToLower().Replace("'", "''"), fieldarg.ToLower().Replace("'", "''"));
                        }
                        DataSet ds = _dbHelper.ExecuteDataSet(strSql);
                        // If nothing matched, for example because the item is already gone,
                        // nothing is deleted or logged.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Builds a quoted, comma-separated list such as 'A', 'B', 'C' from the
                            // exact stored item values, doubling any apostrophes.
                            string dicitems = "";
                            foreach (DataRow dtRow in ds.Tables[0].Rows)
                            {
                                if (dicitems == "")
                                {
                                    dicitems = string.Format("'{0}'", dtRow["dicitem"].ToString().Replace("'", "''"));
                                }
                                else
                                {
                                    dicitems += string.Format(", '{0}'", dtRow["dicitem"].ToString().Replace("'", "''"));
                                }
                            }
                            // The log entry records the root item and the count, e.g. A(共3项) for
                            // three deleted rows.
                            _dbHelper.ExecuteNonQuery(string.Format("delete from con_dicitems where lower(dicname) = '{0}' and dicitem in({1})", ddlDicNames.SelectedValue.ToLower().Replace("'", "''"), dicitems));
                            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID
                                , "数据码表维护", "控制台", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Page.Request)
                                , "CON_DICITEMS", "删除数据项", ddlDicNames.SelectedValue, fieldarg + "(共" + ds.Tables[0].Rows.Count + "项)"
                                , "操作日志");
                        }
                    }
                    else if (fieldcommand == "editdicitem")
                    {

                    }
                    else if (fieldcommand == "switchorderby")
                    {
                        // The value only matters through orderbycol, which maps "pdicitem" and
                        // "dicitem" to fixed clauses and anything else to the orderid clause, so
                        // the text itself never reaches SQL.
                        orderbyname = fieldarg;
                    }
                    else if (fieldcommand == "afteradd")
                    {
                        // Reopens the client-side add dialog after an add postback, passing
                        // fieldArg JavaScript-encoded. It uses the same script key as
                        // btnAddDicItem_Click, so only one of the two registrations takes effect
                        // on a request.
                        ClientScript.RegisterStartupScript(GetType(), "onadddicitemJSsav86543j", string.Format(JSFormatString, "onadddicitem('" + HttpUtility.JavaScriptStringEncode(fieldarg) + "', true)"));
                    }
                    else if (fieldcommand == "changecolorder")
                    {
                        string dicname = ddlDicNames.SelectedValue;
                        // fieldVal2 equal to "1" means move up; any other value means move down.
                        bool isup = (Request.Form["fieldVal2"] == "1");
                        // The rows come back in the same order the grid shows, so up and down
                        // refer to the neighbours the user sees.
                        string strSql = string.Format("select dicname, dicitem, pdicitem, orderid from con_dicitems where lower(dicname) = '{0}' order by {1}", dicname.ToLower().Replace("'", "''"), orderbycol);

                        // A null return means success; any other return is the error message,
                        // which is thrown so the catch below shows it.
                        string modres = PublicAssistant.ModifyTableRowOrderID("con_dicitems", "orderid", strSql, "dicname = '" + dicname.Replace("'", "''") + "' and dicitem = '" + fieldarg.Replace("'", "''") + "'", isup);
                        if (modres != null)
                        {
                            throw new Exception(modres);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown as an alert and the grid is still rebuilt below.
                    Alert(ex.Message);
                }
                binditems();
            }
        }
    }
    /// <summary>
    /// Also called directly, with a null sender, after a table is added or deleted so the buttons
    /// and grid follow the new selection.
    /// </summary>
    protected void ddlDicNames_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlDicNames.SelectedIndex == 0)
        {
            btnDelDic.Enabled = false;
            btnAddDicItem.Enabled = false;
        }
        else
        {
            btnDelDic.Enabled = true;
            btnAddDicItem.Enabled = true;
            // The click runs the client function ondeldic with the JavaScript-encoded table name;
            // the postback happens only if that function returns true.
            btnDelDic.OnClientClick = "return ondeldic('" + HttpUtility.JavaScriptStringEncode(ddlDicNames.SelectedItem.Text) + "')";
            this.binditems();
        }
    }
    protected void btnAddDic_Click(object sender, EventArgs e)
    {
        try
        {
            string param = (Request.Form["fieldArg"] == null) ? "" : (Request.Form["fieldArg"].ToString());
            param = param.Trim();
            if (param == "")
            {
                throw new Exception("未取到输入的值。");
            }
            // The existence check is case-insensitive, so "abc" is refused when "ABC" already
            // exists.
            if (Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}'", param.ToLower().Replace("'", "''")))) > 0)
            {
                throw new Exception(string.Format("码表 {0} 已经存在，不能重复添加。", param));
            }
            // A table exists only through its rows, so a placeholder item is inserted; pdicitem
            // and orderid are not set here.
            _dbHelper.ExecuteNonQuery(string.Format("insert into con_dicitems(dicname, dicitem) values('{0}', '(请修改)')", param.Replace("'", "''")));
            // The new name is appended at the end; the list is alphabetical again only after the
            // next first-time load.
            ddlDicNames.Items.Add(new ListItem(param, param));
            ddlDicNames.SelectedIndex = ddlDicNames.Items.Count - 1;
            // Enables the buttons, sets the delete prompt and binds the grid for the new table.
            ddlDicNames_SelectedIndexChanged(null, EventArgs.Empty);
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Page.Request)
                , "CON_DICITEMS", "添加码表", param, param, "操作日志");
        }
        catch (Exception ex)
        {
            base.Alert(ex.Message);
        }
        // binditems runs even after a failure and renders whichever table is selected.
        this.binditems();
    }
    protected void btnDelDic_Click(object sender, EventArgs e)
    {
        try
        {
            string dicname = ddlDicNames.SelectedValue;
            // Removes every item of the table, matched case-insensitively by name.
            _dbHelper.ExecuteNonQuery(string.Format("delete from con_dicitems where lower(dicname) = '{0}'", dicname.ToLower().Replace("'", "''")));
            ddlDicNames.Items.RemoveAt(ddlDicNames.SelectedIndex);
            // Returning to the placeholder lets the direct call below disable both buttons.
            ddlDicNames.SelectedIndex = 0;
            ddlDicNames_SelectedIndexChanged(null, EventArgs.Empty);
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Page.Request)
                , "CON_DICITEMS", "删除码表", dicname, dicname, "操作日志");
        }
        catch (Exception ex)
        {
            base.Alert(ex.Message);
        }
        this.binditems();
    }
    protected void btnAddDicItem_Click(object sender, EventArgs e)
    {
        // This only opens the client-side add dialog with fieldArg; the insert itself is not done
        // by this handler.
        ClientScript.RegisterStartupScript(GetType(), "onadddicitemJSsav86543j", string.Format(JSFormatString, "onadddicitem('" + HttpUtility.JavaScriptStringEncode(Request.Form["fieldArg"]) + "', true)"));
        this.binditems();
    }

    /// <summary>
    /// Builds the item grid for the selected table as one HTML string. Each row holds a link that
    /// edits the item, the parent item, the orderid with move arrows, and a delete icon.
    /// </summary>
    private void binditems()
    {
        try
        {
            // Uses the same orderbycol as the changecolorder query, so the arrows move items among
            // the neighbours shown.
            string strSql = string.Format("select dicitem, pdicitem, orderid from con_dicitems where lower(dicname) = '{0}' order by {1}", ddlDicNames.SelectedValue.ToLower().Replace("'", "''"), orderbycol);
            DataSet ds = _dbHelper.ExecuteDataSet(strSql);

            string sCellHeadFormat = "<td class=\"dsCellHead\" nowrap>{0}</td>";
            string sCellHeadGotFormat = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
            string sCellStyleFormat = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
            string sFloatDivStyleFormat = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";

            // {0} is the item and {1} its parent; the third argument passed to onchangecolorder is
            // 1 for up and 0 for down, which becomes fieldVal2.
            string upimgurl = "<a href=\"javascript:onchangecolorder('{0}', '{1}', 1);\" title=\"上移\" ><img src=\"../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
            string downimgurl = "<a href=\"javascript:onchangecolorder('{0}', '{1}', 0);\" title=\"下移\" ><img src=\"../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";


            dsHtmlString = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";


            //表头
            dsHtmlString += "<tr class=\"dsRowHead\">";
            dsHtmlString += string.Format(sCellHeadFormat, "数据项");
            dsHtmlString += string.Format(sCellHeadFormat, "父数据项");
            dsHtmlString += string.Format(sCellHeadGotFormat, "显示顺序", 60);
            dsHtmlString += string.Format(sCellHeadGotFormat, "&nbsp;", 30);
            dsHtmlString += "</tr>";

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string altCLString = "";
                // Odd rows get the Alt suffix: row 0 uses dsRow and dsCell, row 1 uses dsRowAlt
                // and dsCellAlt.
                if ((i % 2) != 0)
                {
                    altCLString = "Alt";
                }
                string dicitem = ds.Tables[0].Rows[i][0].ToString();
                string pdicitem = ds.Tables[0].Rows[i][1].ToString();
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[i][2]);

                // On mouseover the row's class is saved in the page-global currentClassName, and
                // on mouseout it is put back.
                dsHtmlString += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", altCLString);
                // 数据项
                dsHtmlString += string.Format(sCellStyleFormat, altCLString,
                    string.Format(@"<a href=""javascript:oneditdicitem('{0}', '{2}')"">{1}</a>", JsLinkArg(dicitem),
                    NewAssistant.ReplaceForInnerText(dicitem),
                    JsLinkArg(pdicitem)
                    ));

                // 父数据项
                dsHtmlString += string.Format(sCellStyleFormat, altCLString, (pdicitem==""?"&nbsp;":NewAssistant.ReplaceForInnerText(pdicitem)));
                
                // 显示顺序
                if (0 == i)
                {
                    // The first row gets only a down arrow, the last only an up arrow, and middle
                    // rows both. A single row falls into this first branch.
                    dsHtmlString += string.Format(sCellStyleFormat, altCLString, string.Format(sFloatDivStyleFormat, "left", orderid) + string.Format(sFloatDivStyleFormat, "right", string.Format(downimgurl, JsLinkArg(dicitem), JsLinkArg(pdicitem))));
                }
                else if ((i + 1) == ds.Tables[0].Rows.Count)
                {
                    dsHtmlString += string.Format(sCellStyleFormat, altCLString, string.Format(sFloatDivStyleFormat, "left", orderid) + string.Format(sFloatDivStyleFormat, "right", string.Format(upimgurl, JsLinkArg(dicitem), JsLinkArg(pdicitem))));
                }
                else
                {
                    dsHtmlString += string.Format(sCellStyleFormat, altCLString, string.Format(sFloatDivStyleFormat, "left", orderid) + string.Format(sFloatDivStyleFormat, "right", string.Format(upimgurl, JsLinkArg(dicitem), JsLinkArg(pdicitem)) + string.Format(downimgurl, JsLinkArg(dicitem), JsLinkArg(pdicitem))));
                }

                // 操作
                if (ds.Tables[0].Rows.Count > 1)
                {                    
                    dsHtmlString += string.Format(sCellStyleFormat, altCLString,
                        string.Format(@"<a href=""javascript:ondeldicitem('{0}')""><img src=""../Images/delet.gif"" alt=""删除"" title=""删除"" style=""border: 0px;"" /></a>", JsLinkArg(dicitem))
                        );
                }
                else
                {
                    dsHtmlString += string.Format(sCellStyleFormat, altCLString, "&nbsp;");
                }

                dsHtmlString += "</tr>";
            }


            dsHtmlString += "</table>";

        }
        catch (Exception ex)
        {
            // Any failure replaces the whole grid with an error span, with the message
            // HTML-escaped.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    /// <summary>
    /// JavaScript-encodes the value for a quoted string, turns % into %25 because a javascript:
    /// href is percent-decoded before the script runs (so "50%" survives as "50%"), then
    /// HTML-attribute-encodes it for the href.
    /// </summary>
    private static string JsLinkArg(string value)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25"));
    }

    /// <summary>
    /// Falls back to "pdicitem" when ViewState holds nothing, so the first view is grouped by
    /// parent.
    /// </summary>
    private String orderbyname
    {
        get
        {
            if (null == ViewState["orderbyname"])
            {
                return "pdicitem";
            }
            return (String)ViewState["orderbyname"];
        }
        set
        {
            ViewState["orderbyname"] = value;
        }
    }

    /// <summary>
    /// Oracle sorts NULLs last in ascending order, so "nulls first" puts items without a parent at
    /// the top. dicitem is the final tie-breaker in the pdicitem and orderid orderings.
    /// </summary>
    private string orderbycol
    {
        get
        {
            if (orderbyname == "pdicitem")
            {
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    return "pdicitem nulls first, orderid, dicitem";
                }
                else
                {
                    return "pdicitem, orderid, dicitem";
                }
            }
            else if (orderbyname == "dicitem")
            {
                return "dicitem";
            }
            else
            {
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    return "orderid, pdicitem nulls first, dicitem";
                }
                else
                {
                    return "orderid, pdicitem, dicitem";
                }
            }
        }
    }
}
