/*
 * Lists the data tables registered in MIS_TB under one table catalog, whose OID comes from the cat
 * query-string value, and handles the commands that the list's links post back. Page_Load parses
 * that OID on every request. On the first request it loads the parent catalog OID into view state,
 * or hides the catalog buttons when no catalog is given, and then renders the list. On a postback
 * it dispatches on the fieldCmd form field to rename, reorder, re-sort or delete a table. Most
 * handlers end with bindlist, which writes the HTML into dsHtmlString; button handlers add an
 * existing table to the catalog or delete the catalog itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using norviNia.Utility;
using System.Web.Profile;


public class mis_admin_tbs : BasePageMIS, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Page_Load hides every one of these buttons except btnAdd and btnOrder when no catalog OID is
    /// given.
    /// </summary>
    protected Button btnAdd;
    protected Button btnEdit;
    protected Button btnMove;
    protected Button btnDel;
    protected Button btnOrder;
    protected Button btnRight;
    protected Button btnMsg;
    protected Button btnCreateTable;
    protected Button btnAddTable;
    protected HtmlForm form1;

    #region 属性

    /// <summary>
    /// Casts the request's profile to DefaultProfile; the cast throws if the configured profile is
    /// of another type.
    /// </summary>
    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
    /// <summary>
    /// 数据表目录OID
    /// </summary>
    protected long tbCatOID = 0;

    /// <summary>
    /// 当前目录的父目录OID
    /// </summary>
    protected long tbCatPOID
    {
        // Kept in view state so the value read on the first request survives postbacks. Until it
        // is set, the getter returns 0.
        get
        {
            if (ViewState["tbCatPOID"] == null)
            {
                return 0;
            }
            return (long)ViewState["tbCatPOID"];
        }
        set { ViewState["tbCatPOID"] = value; }
    }
    #endregion

    /// <summary>
    /// Starts as a non-breaking space and stays so when no list is rendered, e.g. when no catalog
    /// is selected.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";
    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Parsed on every request because this plain field does not persist between requests. A
        // missing or non-numeric cat value leaves 0.
        long.TryParse(Request.QueryString["cat"], out tbCatOID);
        if (this.IsPostBack)
        {
            string cmd = Request.Form["fieldCmd"] + "";
            // modifycol is matched by prefix because the field name follows it, e.g.
            // modifycolROWFILTER.
            if (cmd.StartsWith("modifycol"))
            {
                modifycol();
            }
            else if (cmd == "resetcolorders")
            {
                resetcolorders();
            }
            else if (cmd == "changecolorder")
            {
                changecolorder();
            }
            else if (cmd == "deltb") //删除或移除
            {
                string arg = Request.Form["fieldArg"] + "";
                string nm = Request.Form["modxbizname"] + "";
                arg = arg.Trim().ToUpper();
                nm = nm.Trim();
                // An empty table name skips the deletion and also skips bindlist for this request.
                if (arg != "")
                {
                    deltb(arg, nm);
                }
            }
            else if (cmd == "changedeforderby")
            {
                string _tableName = Request.Form["modxbizname"] + "";
                string _arg = Request.Form["fieldArg"] + "";
                try
                {
                    // fieldArg carries the sort expression that the toggle link posts (OID ASC or
                    // empty), formatted for the SET clause by FormatValStringForDBInsert. The
                    // table name is upper-cased with single quotes doubled.
                    string _sql = string.Format("update MIS_TB set DEFAULTORDERBY={0} where upper(tablename) = '{1}'", norviNia.Core.PublicAssistant.FormatValStringForDBInsert(_arg, true, true, true), _tableName.ToUpper().Replace("'", "''"));
                    _dbHelper.ExecuteNonQuery(_sql);
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, ex.Message);
                }
                // Re-rendered after both success and failure.
                bindlist();
            }
            else if (cmd == "reload")
            {
                bindlist();
            }
        }
        else
        {
            if (tbCatOID > 0)
            {
                try
                {
                    // A NULL parent leaves tbCatPOID at 0. On a query error, the response shows
                    // the error and the method returns before any list is rendered.
                    object objPOID = _dbHelper.ExecuteScalar(string.Format("select PARENTOID from MIS_TBCATALOG where oid={0}", tbCatOID));
                    if (objPOID != null && objPOID != DBNull.Value)
                    {
                        tbCatPOID = Convert.ToInt64(objPOID);
                    }
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                    return;
                }
            }
            else
            {
                // With no catalog selected, the catalog-specific buttons are hidden and no list is
                // bound.
                btnEdit.Visible = false;
                btnMove.Visible = false;
                btnDel.Visible = false;
                btnRight.Visible = false;
                btnMsg.Visible = false;
                btnCreateTable.Visible = false;
                btnAddTable.Visible = false;
            }
            if (tbCatOID > 0)
            {
                bindlist();
            }
        }
    }
    #endregion

    private void bindlist()
    {
        try
        {
            // tbCatOID is a parsed long, so it is formatted straight into the query.
            DataTable dt = _dbHelper.ExecuteDataTable(string.Format("select * from MIS_TB where CATALOGOID={0} order by orderid", tbCatOID));
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds six cells per table: an edit-structure image, a table-name link to column settings,
    /// the editable Chinese name, a default-sort toggle, the order cell and move/copy/delete icons.
    /// Zero rows yield a non-breaking space.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        if ((dt.Rows.Count == 0))
        {
            return "&nbsp;";
        }
        string strHeadTdTemp = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string strHeadTdTemp2 = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string strTdTemp = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        // {2} is used twice, once as an oncols argument and once as the link text, so the link
        // shows the table name.
        string strTdTemp3 = "<td class=\"dsCell{0}\"><a href=\"javascript:oncols({1}, '{2}', '{3}');\" title=\"字段设置\">{2}</a></td>";
        string strTdTemp4 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol({1}, '{2}', '{3}', '{4}', '{5}');\" title=\"点击修改\" >{6}</a></td>";
        string strTdTemp5 = "<img src=\"../../Images/edit.gif\" alt=\"修改\" title=\"修改表结构\" style=\"cursor: hand;\" onclick=\"onedittb('{0}', '{1}')\" />";
        string strDivTemp = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
        string strDivTemp2 = "<a href=\"javascript:onchangecolorder('{0}', 1);\" title=\"上移\" ><img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string strDivTemp3 = "<a href=\"javascript:onchangecolorder('{0}', 0);\" title=\"下移\" ><img src=\"../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string strTdTemp6 = "<img src=\"../../Images/move.gif\" alt=\"移动\" title=\"移动\" style=\"cursor: hand;\" onclick=\"onmovetb('{0}')\" />";
        string strTdTemp7 = "<img src=\"../../Images/copy.png\" alt=\"复制\" title=\"复制\" style=\"cursor: hand;\" onclick=\"oncopytb('{0}')\" />";
        string strTdTemp8 = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit('{0}', '{1}')\" />";
        // {1} is the sort expression the link will post, and {2} is the label describing the
        // current sort.
        string strTdTemp9 = "<a href=\"javascript:onchangedeforderby('{0}', '{1}');\">{2}</a>";

        string tableString = "";
        tableString += "<table class=\"dsTable2\" style=\"width: 90%;\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        tableString += "<tr class=\"dsRowHead\">";
        tableString += string.Format(strHeadTdTemp2, "&nbsp;", 30);
        tableString += string.Format(strHeadTdTemp, "表名称");
        tableString += string.Format(strHeadTdTemp, "中文名称");
        tableString += string.Format(strHeadTdTemp, "默认排序(录入时间)");
        // The reset link appears only with two or more rows.
        if (dt.Rows.Count > 1)
        {
            tableString += string.Format(strHeadTdTemp, "<a href=\"javascript:onresetcolorders();\" title=\"点击重置显示顺序\" >显示顺序</a>");
        }
        else
        {
            tableString += string.Format(strHeadTdTemp, "显示顺序");
        }
        tableString += string.Format(strHeadTdTemp2, "&nbsp;", 60);
        tableString += "</tr>";
        for (int k = 0; k < dt.Rows.Count; k++)
        {
            string rowClassName = "";
            // Odd rows get the Alt suffix for striped dsRowAlt and dsCellAlt classes.
            if (k % 2 != 0)
            {
                rowClassName = "Alt";
            }
            tableString += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", rowClassName);
            DataRow dr = dt.Rows[k];
            string tbName = dr["tablename"].ToString().ToUpper();
            string cnName = dr["cnname"].ToString().Trim();
            if (cnName == "")
            {
                cnName = tbName;
            }
            // Trimmed and upper-cased, so the OID DESC comparison below ignores case and
            // surrounding spaces.
            string defaultorderby = dr["defaultorderby"].ToString().Trim().ToUpper();
            int orderid = 0; int.TryParse(dr["orderid"].ToString(), out orderid);
            tableString += string.Format(strTdTemp, rowClassName, string.Format(strTdTemp5, tbName, cnName));
            tableString += string.Format(strTdTemp3, rowClassName, 0, tbName, cnName);

            tableString += string.Format(strTdTemp4, rowClassName, 0, tbName, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnName), cnName);


            // An empty value or OID DESC counts as descending: the cell shows 降序 and its link
            // posts OID ASC. Any other value shows 升序 and posts an empty expression, so each click
            // flips between the two. E.g. NAME DESC is shown as 升序.
            if (defaultorderby == "" || defaultorderby=="OID DESC")
            {
                tableString += string.Format(strTdTemp, rowClassName, string.Format(strTdTemp9, tbName,"OID ASC", "降序"));

            }
            else
            {
                tableString += string.Format(strTdTemp, rowClassName, string.Format(strTdTemp9, tbName, "", "升序"));
            }
            // The first row gets only a down arrow, the last only an up arrow, and middle rows
            // both floated right. 1 means up and 0 means down. A single row shows just its
            // ORDERID.
            if (dt.Rows.Count > 1)
            {
                if (k == 0)
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                        string.Format(strDivTemp, "left", orderid) +
                        string.Format(strDivTemp, "right", string.Format(strDivTemp3, tbName))
                        );
                }
                else if (k == (dt.Rows.Count - 1))
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                        string.Format(strDivTemp, "left", orderid) +
                        string.Format(strDivTemp, "right", string.Format(strDivTemp2, tbName))
                        );
                }
                else
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                                (string.Format(strDivTemp, "left", orderid) +
                                string.Format(strDivTemp, "right", (string.Format(strDivTemp2, tbName) + string.Format(strDivTemp3, tbName))))
                        );
                }
            }
            else
            {
                tableString += string.Format(strTdTemp, rowClassName, orderid);
            }
            // The move, copy and delete icons are separated by non-breaking spaces. delit receives
            // both the table name and the Chinese name.
            string optsstring = string.Format(strTdTemp6, tbName);
            optsstring = optsstring + "&nbsp;" + string.Format(strTdTemp7, tbName);
            optsstring = optsstring + "&nbsp;" + string.Format(strTdTemp8, tbName, cnName);


            tableString += string.Format(strTdTemp, rowClassName, optsstring);
            tableString += "</tr>";
        }
        tableString += "</table>";
        return tableString;
    }

    /// <summary>
    /// The tree path is read before deletion so it can still be logged. The handler refuses when
    /// child catalogs or tables remain, then deletes the right and message rows before the catalog
    /// row, in one ExecuteNonQueries call. On success, a script calls reloadall with the parent OID
    /// kept in view state. Errors become an alert.
    /// </summary>
    protected void btnDel_Click(object sender, EventArgs e)
    {
        try
        {
            string _fullName = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", tbCatOID);
            int childCount = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TBCATALOG where parentoid={0}", tbCatOID));
            if (childCount > 0)
            {
                throw new Exception("该目录下有子目录。");
            }
            childCount = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TB where CATALOGOID={0}", tbCatOID));
            if (childCount > 0)
            {
                throw new Exception(string.Format("该目录下有数据表。"));
            }
            string[] sqlList = new string[]{
                string.Format("delete from MIS_TBCATDEPTRIGHT where CATOID={0}", tbCatOID),
                string.Format("delete from MIS_TBCATDEPTMSG where CATOID={0}", tbCatOID),
                string.Format("delete from MIS_TBCATALOG where OID={0}", tbCatOID)
            };
            _dbHelper.ExecuteNonQueries(sqlList, true);
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATALOG", "删除目录", tbCatOID.ToString(), _fullName);
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "_js_reloadall_a83m8J6HJk", string.Format(NewAssistant.JSFormatString, string.Format("reloadall({0});", tbCatPOID)));
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, "删除失败：\r\n" + ex.Message);
        }
        bindlist();
    }

    /// <summary>
    /// Only re-renders the list.
    /// </summary>
    protected void btnCreateTable_Click(object sender, EventArgs e)
    {
        bindlist();
    }

    /// <summary>
    /// The table name comes from fieldArg, trimmed and upper-cased, and must not be empty.
    /// </summary>
    protected void btnAddTable_Click(object sender, EventArgs e)
    {
        string arg = Request.Form["fieldArg"] + "";
        arg = arg.Trim().ToUpper();
        if (arg == "")
        {
            NewAssistant.Alert(this, "未取到表名称。");
            bindlist();
            return;
        }
        try
        {
            // A name already present in MIS_TB under any catalog is not inserted again; the alert
            // names the catalog path that holds it.
            string sql = string.Format("select catalogoid from MIS_TB where upper(tablename) = '{0}'", arg.Replace("'", "''"));
            string _fullName = null;
            object o = _dbHelper.ExecuteScalar(sql);
            if (o != null)
            {
                _fullName = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", Convert.ToInt64(o.ToString()));
                NewAssistant.Alert(this, string.Format("表【{0}】已被加入到【{1}】。", arg, _fullName));
                bindlist();
                return;
            }
            _fullName = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", tbCatOID);
            // The new row goes to the end: with 3 tables already in the catalog it gets ORDERID 4.
            // Its CNNAME starts out as the table name.
            int tbcount = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TB where catalogoid={0}", tbCatOID));
            sql = string.Format("insert into MIS_TB(tablename, cnname, catalogoid, orderid) values('{0}', '{1}', {2}, {3})", arg.Replace("'", "''"), arg.Replace("'", "''"), tbCatOID, tbcount + 1);
            _dbHelper.ExecuteNonQuery(sql);
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", arg, "添加表", tbCatOID.ToString(), _fullName);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        bindlist();
    }


    #region 修改属性值
    /// <summary>
    /// The field name is what remains of fieldCmd after the modifycol prefix. modxbiztype must be 0
    /// or 10 and the record name must be non-empty. Each allowed field rejects its own character
    /// set; an empty value stores NULL for ROWFILTER, DEFAULTORDERBY and IDCOLCNNAME, while CNNAME
    /// must not be empty.
    /// </summary>
    private void modifycol()
    {
        try
        {
            //确保要修改的字段参数正确
            string modtype = Request.Form["fieldCmd"] + "";
            modtype = BaseHelper.TrimStart1(modtype, "modifycol");
            string modxbiztype = Request.Form["modxbiztype"] + "";//被修改的记录的类型
            string modxbizname = Request.Form["modxbizname"] + "";//被修改的记录
            if (modtype == "" || modxbizname == "" || (modxbiztype != "0" && modxbiztype != "10"))
            {
                throw new Exception("未取到所需参数。");
            }
            //确保需要修改的字段值正确
            string modfieldval = Request.Form["fieldArg"] + "";
            modfieldval = modfieldval.Trim();
            string sqlres = "";
            switch (modtype.ToUpper())
            {
                case "CNNAME":
                    if (modfieldval == "")
                    {
                        throw new Exception("中文名称不能为空。");
                    }
                    else if (modfieldval.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的中文名称含有非法字符。");
                    }
                    else
                    {
                        sqlres = string.Format("CNNAME = '{0}'", modfieldval);
                        break;
                    }
                case "ROWFILTER":
                    // Only double quotes and semicolons are rejected. Single quotes are doubled
                    // instead, so a filter such as NAME = 'A' is stored as written.
                    if (modfieldval.IndexOfAny("\";".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的限定条件含有非法字符。");
                    }
                    else if (modfieldval == "")
                    {
                        sqlres = "ROWFILTER = null";
                    }
                    else
                    {
                        sqlres = string.Format("ROWFILTER = '{0}'", modfieldval.Replace("'", "''"));
                    }
                    break;
                case "DEFAULTORDERBY":
                    // Commas, periods and spaces are not rejected, so multi-column expressions
                    // such as A DESC, B pass.
                    if (modfieldval.IndexOfAny("`~@#$%^&*+={}\\|;:'\"<>?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的排序表达式含有非法字符。");
                    }
                    else if (modfieldval == "")
                    {
                        sqlres = "DEFAULTORDERBY = null";
                    }
                    else
                    {
                        sqlres = string.Format("DEFAULTORDERBY = '{0}'", modfieldval.Replace("'", "''"));
                    }
                    break;
                case "IDCOLCNNAME"://主键中文名称
                    // Unlike DEFAULTORDERBY, commas and periods are rejected here, but spaces are
                    // allowed.
                    if (modfieldval.IndexOfAny("`~@#$%^&*+={}\\|;:'\"<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的编号列名称含有非法字符。");
                    }
                    else if (modfieldval == "")
                    {
                        sqlres = "IDCOLCNNAME = null";
                    }
                    else
                    {
                        sqlres = string.Format("IDCOLCNNAME = '{0}'", modfieldval.Replace("'", "''"));
                    }
                    break;
                default:
                    //判断是否可更新的字段放在此处
                    throw new Exception(string.Format("字段 {0} 不可更新。", modtype));
            }
            //开始更新
            string sqlstring = string.Format("update {0} set {1} where upper(tablename) = '{2}'", "MIS_TB", sqlres, modxbizname.Replace("'", "''"));

            _dbHelper.ExecuteNonQuery(sqlstring);
        }
        catch (System.Threading.ThreadAbortException) { /*调用Response.End引起*/}
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        bindlist();
    }
    #endregion

    #region 重置显示顺序
    /// <summary>
    /// Renumbers this catalog's tables through ModifyTableRowOrderID, using a null row selector and
    /// true.
    /// </summary>
    private void resetcolorders()
    {
        try
        {
            string resetres = norviNia.Core.PublicAssistant.ModifyTableRowOrderID("MIS_TB", "orderid", string.Format("select tablename, CATALOGOID, orderid from {0} where CATALOGOID = {1} order by orderid", "MIS_TB", tbCatOID), null, true);
            if (resetres != null)
            {
                NewAssistant.Alert(this, resetres);
            }
        }
        catch (System.Threading.ThreadAbortException) { /*调用Response.End引起*/}
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        bindlist();
    }
    #endregion

    #region 上移下移显示顺序
    /// <summary>
    /// Reorders the table named in modxbizname; fieldArg 1, sent by the up arrow, passes true, and
    /// any other value passes false.
    /// </summary>
    private void changecolorder()
    {
        try
        {
            string modxbizname = Request.Form["modxbizname"] + "";
            string fdid = Request.Form["fieldArg"] + "";
            if (modxbizname == "" || fdid == "")
            {
                throw new Exception("未取到所需参数。");
            }
            string changeres = norviNia.Core.PublicAssistant.ModifyTableRowOrderID("MIS_TB", "orderid", string.Format("select tablename, CATALOGOID, orderid from {0} where CATALOGOID = {1} order by orderid", "MIS_TB", tbCatOID), string.Format("tablename = '{0}'", modxbizname.Replace("'", "''")), fdid == "1");
            if (changeres != null)
            {
                NewAssistant.Alert(this, changeres);
            }
        }
        catch (System.Threading.ThreadAbortException) { /*调用Response.End引起*/}
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        bindlist();
    }
    #endregion

    
    #region 删除表
    private void deltb(string tbName, string cnName)
    {
        try
        {
            // The name is later placed unquoted in DELETE and DROP TABLE statements, so names
            // containing spaces, quotes, semicolons, hyphens, slashes, asterisks, parentheses or
            // commas are refused.
            if (tbName.IndexOfAny(" ;'\"-/*(),".ToCharArray()) >= 0)
            {
                throw new Exception("表名称含有非法字符。");
            }
            // Only a table registered in the current catalog can be deleted; otherwise an alert
            // names the table.
            int tbExists = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TB where upper(tablename) = '{0}' and CATALOGOID={1}", tbName.Replace("'", "''"), tbCatOID));
            if (tbExists <= 0)
            {
                throw new Exception(string.Format("表【{0}】不在当前目录中。", tbName));
            }
            bool isDelTable = Request.Form["modxbiztype"] == "3333";//表无任何数据并且只有默认列可删
            System.Collections.Generic.List<string> sqlList = new List<string>();
            // One batch clears the column metadata, the MIS_TB row and LINKEDTBNAME references
            // from other columns. When the table is not being dropped, the batch also deletes
            // every row of the physical table.
            sqlList.Add(string.Format("delete from {0} where upper(tablename) = '{1}'", "MIS_TBCOL", tbName));
            sqlList.Add(string.Format("delete from {0} where upper(tablename) = '{1}'", "MIS_TB", tbName));
            sqlList.Add(string.Format("update MIS_TBCOL set LINKEDTBNAME = null where upper(LINKEDTBNAME) = '{0}'", tbName));
            if (!isDelTable)
            {
                sqlList.Add(string.Format("delete from {0}", tbName));
            }
            _dbHelper.ExecuteNonQueries(sqlList.ToArray(), true);
                
            // DROP TABLE runs after the batch, so when it fails the metadata is already gone, as
            // the error message states, and no operation log is written.
            if (isDelTable)
            {
                try
                {
                    _dbHelper.ExecuteNonQuery(string.Format("drop table {0}", tbName));
                }
                catch(Exception epx)
                {
                    throw new Exception(string.Format("字典数据已删除，但未能删除物理数据表：{0}", epx.Message));
                }
            }
            // Logged as 删除表 when the table was dropped and as 移除表 otherwise.
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TB", isDelTable ? "删除表" : "移除表", tbName, cnName);
        }
        catch (Exception _ex)
        {
            NewAssistant.Alert(this, _ex.Message);
        }
        bindlist();
    }
    #endregion
}
