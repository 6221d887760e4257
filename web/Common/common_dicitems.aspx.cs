/*
 * Serves an admin page for maintaining code tables stored as rows of con_dicitems, each row tying
 * a dicname to a dicitem with an optional parent pdicitem and an orderid. Page_Load checks login
 * and a right, fills the table-name drop-down on first load, and on postbacks dispatches a command
 * posted in the hidden fields fieldCmd and fieldArg. Button handlers add or delete whole tables or
 * open the client-side add dialog. Each of these paths ends by calling binditems, which rebuilds
 * dsHtmlString, the HTML grid the markup renders, using the sort order kept in ViewState through
 * orderbyname and orderbycol.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class common_dicitems : BasePage
{
    /// <summary>
    /// One helper serves all queries of a request; its DatabaseType also chooses between Oracle
    /// syntax and recursive WITH syntax below.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// HTML of the item grid, built by binditems; it stays null on requests that never call
    /// binditems, such as the first load.
    /// </summary>
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching make every visit and postback reach the server, so
        // the grid reflects the latest rows after an edit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A non-positive user id means nobody is logged in; the response is cleared and replaced
        // with an error, and return stops any further work on this request.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // A logged-in user still needs this named right; the check runs on every request,
        // postbacks included.
        if (!NewAssistant.IsCurrentUserHasRight("业务数据相关设置权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        if (!IsPostBack)
        {
            try
            {
                // The distinct dicname values are the list of tables; a table exists only while it
                // has at least one row, which is why btnAddDic_Click inserts a placeholder item.
                DataSet ds = _dbHelper.ExecuteDataSet("select distinct dicname from con_dicitems order by dicname");
                ddlDicNames.Items.Clear();
                // The empty-valued entry at index 0 stands for no selection;
                // ddlDicNames_SelectedIndexChanged relies on that index.
                ddlDicNames.Items.Add(new ListItem("- 请选择 -", ""));
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ddlDicNames.Items.Add(new ListItem(dr[0].ToString(), dr[0].ToString()));
                }
                ddlDicNames.SelectedIndex = 0;
                // Both buttons need a chosen table, so they start disabled.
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
            // Appending an empty string turns a missing form field into "", so the comparisons
            // below never meet null.
            string fieldCmd = (Request.Form["fieldCmd"] + "").ToString();
            string fieldArg = (Request.Form["fieldArg"] + "").ToString();
            fieldArg = fieldArg.Trim();

            // A postback without a command, such as a button click, leaves the work to that
            // button's handler, which runs after Page_Load and calls binditems itself.
            if (fieldCmd != "")
            {
                try
                {
                    // Deleting an item removes it and all its descendants: the query walks the
                    // parent links down from fieldArg within the selected table, comparing names
                    // case-insensitively.
                    if (fieldCmd == "deldicitem")
                    {
                        string sqlAllChildren;
                        // Oracle walks the tree with CONNECT BY; other databases use a recursive
                        // WITH query that yields the same level, dicitem, pdicitem and orderid
                        // columns.
                        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        {
                            sqlAllChildren = string.Format(
                                "select level, dicitem, pdicitem, orderid " +
                                "  from (select dicitem, pdicitem, orderid from CON_DICITEMS where lower(dicname) = '{0}') " +
                                "  connect by prior lower(dicitem) = lower(pdicitem) start with lower(dicitem) = '{1}' " +
                                "  order by level, pdicitem nulls first, orderid, dicitem",
                                SqlEscape(ddlDicNames.SelectedValue.ToLower()), SqlEscape(fieldArg.ToLower())
                            );
                        }
                        else
                        {
                            // The anchor selects the item itself at level 1; each recursive step
                            // adds rows whose pdicitem matches a dicitem already found, so a chain
                            // A, B under A, C under B yields levels 1, 2 and 3.
                            sqlAllChildren = string.Format(
                                "WITH datatree(level, dicitem, pdicitem, orderid) as " +
                                "(  " +
                                "  select 1, dicitem, pdicitem, orderid    " +
                                "    from CON_DICITEMS where lower(dicname)='{0}' and lower(dicitem) = '{1}' " +
                                "  union all  " +
                                "  select a.level + 1, b.dicitem, b.pdicitem, b.orderid    " +
                                "    from datatree a, CON_DICITEMS b      " +
                                "      where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem)" +
                                ") " +
                                "select *  " +
                                "  from datatree order by level, pdicitem, orderid, dicitem ",
                                SqlEscape(ddlDicNames.SelectedValue.ToLower()), SqlEscape(fieldArg.ToLower())
                            );
                        }

                        DataSet ds = _dbHelper.ExecuteDataSet(sqlAllChildren);
                        // If fieldArg matches no item, nothing is deleted and nothing is logged.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Builds a quoted, comma-separated list, e.g. rows A, B and C give
                            // 'A', 'B', 'C'; each name is escaped because it goes back into SQL
                            // text.
                            string inStr = "";
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (inStr == "")
                                {
                                    inStr = string.Format("'{0}'", SqlEscape(dr["dicitem"] + ""));
                                }
                                else
                                {
                                    inStr += string.Format(", '{0}'", SqlEscape(dr["dicitem"] + ""));
                                }
                            }

                            // The table name is compared lower-cased, while dicitem is matched as
                            // stored; the names come from the tree query, so their stored case
                            // matches.
                            _dbHelper.ExecuteNonQuery(string.Format("delete from con_dicitems where lower(dicname) = '{0}' and dicitem in({1})", SqlEscape(ddlDicNames.SelectedValue.ToLower()), inStr));
                            // The log records the table name and the starting item with the number
                            // of rows removed, e.g. an item with two descendants is logged with 3.
                            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", BaseHelper.GetClientIPInHttpRequest(this.Page.Request), "CON_DICITEMS", "删除数据项", ddlDicNames.SelectedValue, string.Format("{0}(共{1}项)", fieldArg, ds.Tables[0].Rows.Count), "操作日志");
                        }
                    }
                    else if (fieldCmd == "editdicitem")
                    {
                    }
                    else if (fieldCmd == "switchorderby")
                    {
                        // Stores the chosen sort key in ViewState; orderbycol maps only pdicitem
                        // and dicitem to their own orders and treats any other value as ordering
                        // by orderid.
                        orderbyname = fieldArg;
                    }
                    else if (fieldCmd == "afteradd")
                    {
                        // Reopens the add dialog in the browser, passing the JavaScript-encoded
                        // fieldArg; it shares its script key with btnAddDicItem_Click, so the
                        // script is registered once per page.
                        ClientScript.RegisterStartupScript(GetType(), "onadddicitemJSsav86543j", string.Format(JSFormatString, string.Format("onadddicitem('{0}', true)", JsArg(fieldArg))));
                    }
                    else if (fieldCmd == "changecolorder")
                    {
                        string dicname = ddlDicNames.SelectedValue;
                        // fieldVal2 of exactly "1" moves the row up; any other value, a missing
                        // one included, moves it down.
                        string toUp = ((Request.Form["fieldVal2"] + "") == "1" ? "1" : "0");
                        // The rows are listed in the grid's current order, so moving a row up or
                        // down pairs it with the neighbour the user sees.
                        string sql = string.Format(
                            "select dicname, dicitem, pdicitem, orderid " +
                            "from con_dicitems where lower(dicname) = '{0}' order by {1}",
                            SqlEscape(dicname.ToLower()),
                            orderbycol
                        );
                        // ModifyTableRowOrderID reports failure by returning a message, so a
                        // non-null result is turned into an exception for the alert below; the row
                        // is matched on dicname and dicitem as stored, without lower-casing.
                        string err = PublicAssistant.ModifyTableRowOrderID("con_dicitems", "orderid", sql, string.Format("dicname = '{0}' and dicitem = '{1}'", SqlEscape(dicname), SqlEscape(fieldArg)), toUp == "1");
                        if (err != null)
                        {
                            throw new Exception(err);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure of a command becomes an alert; the grid is still rebuilt below
                    // so the page shows what reached the database.
                    Alert(ex.Message);
                }

                // The grid is rebuilt after every command, since dsHtmlString is not kept across
                // postbacks.
                binditems();
            }
        }
    }

    /// <summary>
    /// Handles a new table choice, and is also called directly by the add-table and delete-table
    /// handlers to refresh the buttons after they change the selection.
    /// </summary>
    protected void ddlDicNames_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so both buttons are disabled and no grid is built here;
        // callers that need a grid call binditems themselves.
        if (ddlDicNames.SelectedIndex == 0)
        {
            btnDelDic.Enabled = false;
            btnAddDicItem.Enabled = false;
            return;
        }
        btnDelDic.Enabled = true;
        btnAddDicItem.Enabled = true;
        // The table name is JavaScript-encoded before being placed in the single-quoted argument
        // of ondeldic.
        btnDelDic.OnClientClick = string.Format("return ondeldic('{0}')", JsArg(ddlDicNames.SelectedItem.Text));

        binditems();
    }

    /// <summary>
    /// Creates a new table from the typed name in fieldArg. Names are compared lower-cased, so
    /// "Color" is refused when "color" exists. Because a table exists only through its rows, a
    /// placeholder item is inserted, and the new name is appended to the list and selected so the
    /// grid shows that one row.
    /// </summary>
    protected void btnAddDic_Click(object sender, EventArgs e)
    {
        try
        {
            string fieldArg = (Request.Form["fieldArg"] + "").ToString();
            fieldArg = fieldArg.Trim();
            if (fieldArg == "")
            {
                throw new Exception("未取到输入的值。");
            }

            if (Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}'", SqlEscape(fieldArg.ToLower())))) > 0)
            {
                throw new Exception(string.Format("码表 {0} 已经存在，不能重复添加。", fieldArg));
            }

            _dbHelper.ExecuteNonQuery(string.Format("insert into con_dicitems(dicname, dicitem) values('{0}', '(请修改)')", SqlEscape(fieldArg)));
            ddlDicNames.Items.Add(new ListItem(fieldArg, fieldArg));
            ddlDicNames.SelectedIndex = ddlDicNames.Items.Count - 1;
            // Called directly because setting SelectedIndex in code raises no change event.
            ddlDicNames_SelectedIndexChanged(null, EventArgs.Empty);

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", BaseHelper.GetClientIPInHttpRequest(this.Page.Request), "CON_DICITEMS", "添加码表", fieldArg, fieldArg, "操作日志");
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }

        binditems();
    }

    /// <summary>
    /// Deletes every row of the selected table, matching the name case-insensitively, then removes
    /// it from the list and returns to the placeholder entry; the name is read first so the log
    /// gets the deleted name.
    /// </summary>
    protected void btnDelDic_Click(object sender, EventArgs e)
    {
        try
        {
            string fieldArg = ddlDicNames.SelectedValue;
            _dbHelper.ExecuteNonQuery(string.Format("delete from con_dicitems where lower(dicname) = '{0}'", SqlEscape(fieldArg.ToLower())));
            ddlDicNames.Items.RemoveAt(ddlDicNames.SelectedIndex);
            ddlDicNames.SelectedIndex = 0;
            ddlDicNames_SelectedIndexChanged(null, EventArgs.Empty);

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", BaseHelper.GetClientIPInHttpRequest(this.Page.Request), "CON_DICITEMS", "删除码表", fieldArg, fieldArg, "操作日志");
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }

        binditems();
    }

    protected void btnAddDicItem_Click(object sender, EventArgs e)
    {
        // Adds nothing on the server: it registers a startup script that opens the add dialog with
        // the posted fieldArg, JavaScript-encoded, then redraws the grid.
        ClientScript.RegisterStartupScript(GetType(), "onadddicitemJSsav86543j", string.Format(JSFormatString, string.Format("onadddicitem('{0}', true)", JsArg(Request.Form["fieldArg"]))));

        binditems();
    }

    /// <summary>
    /// Builds the grid for the selected table in the order given by orderbycol. With the
    /// placeholder selected the query looks for an empty table name and yields only the header row.
    /// Any error replaces the whole grid with an error span instead of propagating.
    /// </summary>
    private void binditems()
    {
        try
        {
            string sql = string.Format(
                "select dicitem, pdicitem, orderid " +
                "from con_dicitems where lower(dicname) = '{0}' order by {1}",
                SqlEscape(ddlDicNames.SelectedValue.ToLower()),
                orderbycol
            );

            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            string ThContFmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
            string ThContFmtWidth = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
            string TdContFmt = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
            string divContFmt = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
            // The arrow links call onchangecolorder with the item and its parent, where 1 moves up
            // and 0 moves down, matching fieldVal2 read in Page_Load.
            string imgArrowUp = "<a href=\"javascript:onchangecolorder('{0}', '{1}', 1);\" title=\"上移\" ><img src=\"../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
            string imgArrowDown = "<a href=\"javascript:onchangecolorder('{0}', '{1}', 0);\" title=\"下移\" ><img src=\"../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

            dsHtmlString = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
            dsHtmlString += "<tr class=\"dsRowHead\">";
            dsHtmlString += string.Format(ThContFmt, "数据项");
            dsHtmlString += string.Format(ThContFmt, "父数据项");
            dsHtmlString += string.Format(ThContFmtWidth, "显示顺序", 60);
            dsHtmlString += string.Format(ThContFmtWidth, "&nbsp;", 30);
            dsHtmlString += "</tr>";

            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                string altStr = "";
                // Odd rows get the Alt suffix on their CSS classes, e.g. rows 0, 1, 2 use dsCell,
                // dsCellAlt, dsCell.
                if (i % 2 != 0) altStr = "Alt";
                string fieldArg = ds.Tables[0].Rows[i][0].ToString();
                string pdicitem = ds.Tables[0].Rows[i][1].ToString();
                // A DBNull orderid makes Convert.ToInt32 throw, and the catch below then shows the
                // error instead of the grid.
                int myorderid = Convert.ToInt32(ds.Tables[0].Rows[i][2]);
                // Names are JavaScript-encoded for the single-quoted call argument, % becomes %25
                // because the text sits in a javascript: URL that the browser URL-decodes, and the
                // result is attribute-encoded for the double-quoted href.
                string fieldArgJs = HttpUtility.HtmlAttributeEncode(JsArg(fieldArg).Replace("%", "%25"));
                string pdicitemJs = HttpUtility.HtmlAttributeEncode(JsArg(pdicitem).Replace("%", "%25"));

                dsHtmlString += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", altStr);
                // The item name links to oneditdicitem with the item and its parent; the visible
                // text goes through ReplaceForInnerText, apart from the encoded arguments.
                dsHtmlString += string.Format(TdContFmt, altStr, string.Format("<a href=\"javascript:oneditdicitem('{0}', '{2}')\">{1}</a>", fieldArgJs, NewAssistant.ReplaceForInnerText(fieldArg), pdicitemJs));
                dsHtmlString += string.Format(TdContFmt, altStr, (pdicitem == "" ? "&nbsp;" : NewAssistant.ReplaceForInnerText(pdicitem)));
                // The first row shows only a down arrow and the last only an up arrow; a table
                // with a single row takes this first branch, so that row gets only a down arrow.
                if (i == 0)
                {
                    dsHtmlString += string.Format(TdContFmt, altStr,
                            string.Format(divContFmt, "left", myorderid) +
                            string.Format(divContFmt, "right", string.Format(imgArrowDown, fieldArgJs, pdicitemJs))
                        );
                }
                else if (i == ds.Tables[0].Rows.Count - 1)
                {
                    dsHtmlString += string.Format(TdContFmt, altStr,
                            string.Format(divContFmt, "left", myorderid) +
                            string.Format(divContFmt, "right", string.Format(imgArrowUp, fieldArgJs, pdicitemJs))
                        );
                }
                else
                {
                    dsHtmlString += string.Format(TdContFmt, altStr,
                            string.Format(divContFmt, "left", myorderid) +
                            string.Format(divContFmt, "right", string.Format(imgArrowUp, fieldArgJs, pdicitemJs) + string.Format(imgArrowDown, fieldArgJs, pdicitemJs))
                        );
                }

                // The delete link appears only while the table has more than one row, so its last
                // item cannot be removed from the grid and the table stays listed.
                if (ds.Tables[0].Rows.Count > 1)
                {
                    dsHtmlString += string.Format(TdContFmt, altStr, string.Format(
                        "<a href=\"javascript:ondeldicitem('{0}')\"><img src=\"../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"border: 0px;\" /></a>" ,
                        fieldArgJs)
                    );
                }
                else
                {
                    dsHtmlString += string.Format(TdContFmt, altStr, "&nbsp;");
                }
                dsHtmlString += "</tr>";
            }

            dsHtmlString += "</table>";
        }
        catch (Exception ex)
        {
            // The message is escaped for inner text before it goes into the error span.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    /// <summary>
    /// Doubles single quotes for use inside SQL string literals, e.g. O'Neil becomes O''Neil; null
    /// becomes an empty string through the concatenation.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return (value + "").Replace("'", "''");
    }

    /// <summary>
    /// Encodes for a JavaScript string literal; null is first turned into an empty string.
    /// </summary>
    private static string JsArg(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value + "");
    }

    /// <summary>
    /// Sort key kept in ViewState across postbacks; it defaults to pdicitem when none was stored.
    /// </summary>
    private string orderbyname
    {
        get
        {
            if (ViewState["orderbyname"] == null)
            {
                return "pdicitem";
            }
            else
            {
                return (string)ViewState["orderbyname"];
            }
        }
        set { ViewState["orderbyname"] = value; }
    }

    /// <summary>
    /// Turns orderbyname into the ORDER BY text used by binditems and the changecolorder query;
    /// only these fixed strings are returned, never the stored key itself. Oracle sorts nulls last
    /// in ascending order, so nulls first moves items without a parent to the top. The last branch
    /// covers orderid and any unknown key.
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
                return "pdicitem, orderid, dicitem";
            }
            if (orderbyname == "dicitem")
            {
                return "dicitem";
            }
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                return "orderid, pdicitem nulls first, dicitem";
            }
            return "orderid, pdicitem, dicitem";
        }
    }
}
