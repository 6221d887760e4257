/*
 * Lists the statistic templates stored in CON_BIZRPTTEMP for the data table named in the tb query
 * value, and edits that list. The page builds the list as an HTML string in dsHtmlString for the
 * markup to write out. On a postback, the command in the posted fieldCmd value chooses reset
 * order, move one row, delete or reload. The extra values come from fieldArg and fieldVal1. Every
 * handler except reload changes the data first and then calls bindlist, so the page always shows
 * the current rows. A logged-in user is required for both first loads and postbacks.
 */
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

/// <summary>
/// 统计模版设置
/// </summary>
public partial class DepAdmin_BusinessPlan_Catalog_temps : BasePageV3
{
    /// <summary>
    /// Set only by bindlist; it stays null when bindlist fails or a postback sends an unknown
    /// command.
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// 表名
    /// </summary>
    protected string tbName
    {
        // Appending "" turns a missing value into an empty string; upper-casing matches the
        // upper(tablename) comparisons in the SQL, so ?tb=orders gives ORDERS.
        get { return (Request.QueryString["tb"] + "").ToUpper(); }
    }

    protected string tbCNName
    {
        get { return Request.QueryString["tbcn"] + ""; }
    }

    /// <summary>
    /// One database helper per page instance, shared by all handlers below.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The page expires at once and is not cached, so the list is refetched after each edit.
        base.Response.Cache.SetExpires(DateTime.Now);
        base.Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The login check runs before both the first-load path and the postback path.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        if (!IsPostBack)
        {
            // A first load without tb stops here with an empty error message.
            if (tbName.Equals(""))
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }
            bindlist();
            return;
        }

        // Postback dispatch works on exact, case-sensitive command strings; any other value does
        // nothing and leaves dsHtmlString null.
        string cmd = Request.Form["fieldCmd"] + "";
        if (cmd.Equals("resetorderids"))
        {
            resetorderids();
        }
        else if (cmd.Equals("changeorderid"))
        {
            changeorderid();
        }
        else if (cmd.Equals("del"))
        {
            del();
        }
        else if (cmd.Equals("reload"))
        {
            bindlist();
        }
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    private void bindlist()
    {
        // ThreadAbortException, raised when a helper ends the response, is swallowed quietly so it
        // is not reported as a failure.
        try
        {
            DataTable dt;

            // Doubling single quotes keeps the value inside the SQL literal, so O'X becomes O''X.
            dt =
                _dbHelper.ExecuteDataTable(
                    string.Format(
                        "select * from CON_BIZRPTTEMP where upper(tablename) = '{0}' order by ORDERID", tbName.Replace("'", "''")));

            //得到render到页面上的html
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            BaseHelper.WebClearResponseAndShowError(ex);
        }
    }

    /// <summary>
    /// 得到用于render的html
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private string GetRenderHtml(DataTable dt)
    {
        //逻辑用到的格式
        string fmtHeadCell = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        // {1} is a pixel width; only the empty header of the delete column uses it.
        string fmtHeadCellWithWidth = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        // {0} is "" or "Alt", which gives the class dsCell or dsCellAlt to match the row's
        // shading.
        string fmtCellHead = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string fmtDetail = "<a href=\"javascript:onedit({0});\">{1}</a>";
        string fmtLeftDiv = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";

        // The second argument, 1, means up; changeorderid treats a fieldVal1 of "1" as up and any
        // other value as down.
        string fmtUpImg =
            "<a href=\"javascript:onchangeorderid({0}, 1);\" title=\"上移\" ><img src=\"../../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

        string fmtDownImg =
            "<a href=\"javascript:onchangeorderid({0}, 0);\" title=\"下移\" ><img src=\"../../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

        // {1} receives the template name, already escaped for a quoted JavaScript string inside an
        // HTML attribute.
        string fmtDelImg =
            "<img src=\"../../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"ondel({0}, '{1}')\" />";

        string rt = "";
        rt += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        //加上head
        rt += "<tr class=\"dsRowHead\">";
        rt += string.Format(fmtHeadCell, "模版名称");
        rt += string.Format(fmtHeadCell, "统计周期");
        rt += string.Format(fmtHeadCell, "记录数文字描述");
        rt += string.Format(fmtHeadCell, "统计处理时长");
        rt += string.Format(fmtHeadCell, "生成统计图");

        // The reset link appears only when there are at least two rows, since a single row has
        // nothing to reorder.
        if (dt.Rows.Count > 1)
        {
            rt += string.Format(fmtHeadCell, "<a href=\"javascript:onresetorderids();\" title=\"点击重置显示顺序\" >显示顺序</a>");
        }
        else
        {
            rt += string.Format(fmtHeadCell, "显示顺序");
        }

        // An empty header cell, 30 pixels wide, sits above the delete icons.
        rt += string.Format(fmtHeadCellWithWidth, "&nbsp;", 30);
        rt += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            //输出每行的内容
            string rowCls = "";
            // Odd indexes get the Alt style, so rows 0 and 2 are plain and rows 1 and 3 are
            // shaded.
            if (i % 2 != 0)
            {
                rowCls = "Alt";
            }
            // On mouseover the current class is saved in the global currentClassName, and mouseout
            // restores it.
            rt += string.Format(
                "<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">"
                , rowCls);

            //列出所有列
            DataRow dr = dt.Rows[i];

            //id
            long oid = Convert.ToInt64(dr["oid"]);
            //名称
            string name = dr["name"].ToString();
            //周期
            int periodType = Convert.ToInt32(dr["PERIODTYPE"]);
            //排序
            int orderid = Convert.ToInt32(dr["orderid"]);
            //detail
            rt += string.Format(fmtCellHead, rowCls
                , string.Format(fmtDetail, oid, BaseHelper.WebReplaceForInnerText(name))); ;

            //周期
            string periodstr = "自定义";
            // PERIODTYPE 1, 2 and 3 show as week, month and year; any other value, 0 included,
            // keeps the custom label.
            if (periodType == 1)
            {
                periodstr = "周";
            }
            else if (periodType == 2)
            {
                periodstr = "月";
            }
            else if (periodType == 3)
            {
                periodstr = "年";
            }
            // The two cells after this one show yes only when CTPROCTIMES is exactly "1" and when
            // AXISYCOL is not empty.
            rt += string.Format(fmtCellHead, rowCls
                , periodstr); ;

            //记录数文字描述
            string colName = dr["RECCOUNTDESC"].ToString();
            // An empty description renders as &nbsp; so the cell still draws.
            rt += string.Format(fmtCellHead, rowCls
                , (colName == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(colName))); ;

            //是否每次处理时长
            rt += string.Format(fmtCellHead, rowCls
                , (dr["CTPROCTIMES"].ToString() == "1" ? "是" : "否")); ;

            //生成统计图
            rt += string.Format(fmtCellHead, rowCls
                , (dr["AXISYCOL"].ToString() != "" ? "是" : "否")); ;

            //orderid
            if (dt.Rows.Count > 1)
            {
                // With several rows, the first row gets only a down arrow, the last only an up
                // arrow and the middle rows both; with three rows that is down, both, up.
                if (i == 0)
                {
                    rt += string.Format(fmtCellHead, rowCls
                        , string.Format(fmtLeftDiv, "left", orderid)
                        + string.Format(fmtLeftDiv, "right"
                            , string.Format(fmtDownImg, oid)
                        )); ;
                }
                else
                    if (i == dt.Rows.Count - 1)
                    {
                        rt += string.Format(fmtCellHead, rowCls
                            , string.Format(fmtLeftDiv, "left", orderid)
                            + string.Format(fmtLeftDiv, "right"
                                , string.Format(fmtUpImg, oid)
                        )); ;
                    }
                    else
                    {
                        rt += string.Format(fmtCellHead, rowCls
                            , string.Format(fmtLeftDiv, "left", orderid)
                            + string.Format(fmtLeftDiv, "right"
                                , (string.Format(fmtUpImg, oid)
                                    + string.Format(fmtDownImg, oid))
                        )); ;
                    }
            }
            else
            {
                // A single row shows just its order number, with no arrows.
                rt += string.Format(fmtCellHead, rowCls
                    , orderid); ;
            }

            //del
            rt += string.Format(fmtCellHead, rowCls
                , string.Format(fmtDelImg, oid, HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(name)))); ;

            // The delete cell was added just above; its name is first JavaScript-encoded and then
            // attribute-encoded so it can sit in quotes inside onclick.
            rt += "</tr>";
        }

        rt += "</table>";
        return rt;
    }

    /// <summary>
    /// 重新进行orderid排序
    /// </summary>
    private void resetorderids()
    {
        try
        {
            // No row condition is given here, which asks the helper to renumber this table's
            // templates, read in ORDERID order. A non-null return is an error text to show.
            string err = PublicAssistant.ModifyTableRowOrderID(
                "CON_BIZRPTTEMP", "orderid",
                string.Format("select OID, orderid from CON_BIZRPTTEMP where upper(tablename) = '{0}' order by ORDERID",
                    tbName.Replace("'", "''")),
                null, true);
            if (err != null)
            {
                BaseHelper.WebAlert(err);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Errors only alert the user; the list is still rebuilt below so the page renders.
            BaseHelper.WebAlert(ex);
        }

        //刷新列表
        bindlist();
    }

    /// <summary>
    /// 改变orderid值
    /// </summary>
    private void changeorderid()
    {
        try
        {
            // A missing or non-numeric fieldArg makes long.Parse throw, which the catch below
            // turns into an alert.
            long oid = long.Parse(Request.Form["fieldArg"]);
            string isup = Request.Form["fieldVal1"] + "";
            // The condition picks the one row to move among this table's templates, and the
            // boolean carries the direction.
            string err = PublicAssistant.ModifyTableRowOrderID(
                "CON_BIZRPTTEMP", "orderid",
                string.Format("select OID, orderid from CON_BIZRPTTEMP where upper(tablename) = '{0}' order by ORDERID",
                    tbName.Replace("'", "''")),
                string.Format("oid = {0}", oid), isup == "1");
            if (err != null)
            {
                BaseHelper.WebAlert(err);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }

        //刷新列表
        bindlist();
    }

    /// <summary>
    /// 删除
    /// </summary>
    private void del()
    {
        try
        {
            // fieldArg holds the template's oid, and fieldVal1 holds the name shown in the
            // confirmation prompt.
            long oid = long.Parse(Request.Form["fieldArg"]);
            string name = Request.Form["fieldVal1"] + "";
            // Saved reports that point at the template go into the list before the template's own
            // delete, and both statements are run in one ExecuteNonQueries call.
            List<string> cmdTextList = new List<string>();

            //删除保存的统计
            cmdTextList.Add(string.Format("delete from CON_BIZRPTSAVED where TEMPOID = {0}", oid));

            //删除模版
            cmdTextList.Add(string.Format("delete from CON_BIZRPTTEMP where oid = {0}", oid));

            //更新数据库
            _dbHelper.ExecuteNonQueries(cmdTextList.ToArray(), true);
            // The log entry is written only after the deletes return without an exception; the
            // name logged is the posted one, not re-read from the database.
            PublicAssistant.NewOperationLog("数据表设置", "控制台", "CON_BIZRPTTEMP", "删除统计模版", oid.ToString(), name);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // After a failure the list is still rebound, so any rows that remain stay visible.
            BaseHelper.WebAlert(ex);
        }

        //刷新列表
        bindlist();
    }
}
