/*
 * Renders the root UI catalogs (rows of MIS_UICATALOG whose PARENTOID is null) as an HTML table in
 * ORDERID order, and handles the postbacks that the table's links raise. A first request only
 * calls bindlist, which stores the markup in dsHtmlString for the page to emit. A postback reads
 * the fieldCmd form field and routes to modifyrecord, resetfdorders or changefdorder; each of
 * these ends by calling bindlist, so the page shows the state its update left. A postback with any
 * other command renders nothing. btnDel_Click deletes the catalog identified by objID, but only
 * after checking that no child catalog or UI row still refers to it.
 */
using System;
using System.Data;
using norviNia.Core.Utility;
using System.Web.Profile;
using norviNia.Core.Model;
using norviNia.Utility;

public partial class mis_admin_folderorder : BasePageMIS
{
    #region 属性

    /// <summary>
    /// Casts the request's profile to DefaultProfile; the cast throws if the configured profile
    /// object is of another type.
    /// </summary>
    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
    
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // A postback whose fieldCmd matches none of the three commands falls through without
        // calling bindlist, so dsHtmlString keeps whatever value it started with.
        if (this.IsPostBack)
        {
            // Appending "" turns a missing form field into an empty string, so StartsWith needs no
            // null check. The modifyrecord command is matched by prefix because the field name
            // follows it, e.g. modifyrecordCNNAME.
            string cmd = Request.Form["fieldCmd"] + "";
            if (cmd.StartsWith("modifyrecord"))
            {
                modifyrecord();
                return;
            }
            else if (cmd == "resetfdorders")
            {
                resetfdorders();
                return;
            }
            else if (cmd == "changefdorder")
            {
                changefdorder();
                return;
            }
        }
        else
        {
            bindlist();
        }
    }


    /// <summary>
    /// ThreadAbortException is swallowed, so an ended response is not reported as an error; any
    /// other failure replaces the response with the exception message.
    /// </summary>
    private void bindlist()
    {
        try
        {
            DataTable dt = _dbHelper.ExecuteDataTable(string.Format("select * from MIS_UICATALOG where PARENTOID is null Order by ORDERID"));
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
    /// <summary>
    /// Builds the table by string concatenation: a header row, then one row per catalog holding the
    /// upper-cased OBJNAME, a clickable Chinese name, the 1-based position, a sync image and the
    /// order cell. Zero rows yield a non-breaking space, so the page still has something to emit.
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
        // Placeholders {1} to {5} become the onmodifyrecord arguments and {6} the visible text.
        // The name passed as an argument goes through ReplaceQuotsForHrefText, while the displayed
        // text is used raw.
        string strTdTemp4 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifyrecord({1}, '{2}', '{3}', '{4}', '{5}');\" title=\"点击修改\" >{6}</a></td>";
        // This template has no {0}, so the row class passed first is ignored. {1}, {2} and {3}
        // take catoid, the escaped object literal and tbName, and the fifth argument is unused.
        string strTdTemp5 = "<img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" onclick=\"onsynchro({1}, '{2}', '{3}')\" title=\"同步最新的中文名称\" />";
        string strDivTemp = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
        string strDivTemp2 = "<a href=\"javascript:onchangefdorder('{0}', 1);\" title=\"上移\" ><img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string strDivTemp3 = "<a href=\"javascript:onchangefdorder('{0}', 0);\" title=\"下移\" ><img src=\"../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

        string tableString = "";
        tableString += "<table class=\"dsTable2\" style=\"width: 90%;\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        tableString += "<tr class=\"dsRowHead\">";
        tableString += string.Format(strHeadTdTemp2, "&nbsp;", 30);
        tableString += string.Format(strHeadTdTemp, "表名称");
        tableString += string.Format(strHeadTdTemp, "中文名称");
        // The reset link appears only with two or more rows, because a single row has nothing to
        // reorder.
        if (dt.Rows.Count > 1)
        {
            tableString += string.Format(strHeadTdTemp, "<a href=\"javascript:onresetfdorders();\" title=\"点击按中文名称重置显示顺序\" >显示顺序</a>");
        }
        else
        {
            tableString += string.Format(strHeadTdTemp, "显示顺序");
        }
        tableString += string.Format(strHeadTdTemp2, "&nbsp;", 30);
        tableString += "</tr>";
        for (int k = 0; k < dt.Rows.Count; k++)
        {
            string rowClassName = "";
            // Odd rows (k = 1, 3, ...) get the Alt suffix, producing the dsRowAlt and dsCellAlt
            // classes for striping.
            if (k % 2 != 0)
            {
                rowClassName = "Alt";
            }
            tableString += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", rowClassName);
            DataRow dr = dt.Rows[k];
            long catoid = Convert.ToInt64(dr["oid"]);
            string tbName = dr["objname"].ToString().ToUpper();
            string cnName = dr["cnname"].ToString().Trim();
            // A blank CNNAME falls back to the upper-cased object name, so the link has text to
            // show.
            if (cnName == "")
            {
                cnName = tbName;
            }
            // A null or non-numeric ORDERID leaves 0 instead of throwing.
            int orderid = 0; int.TryParse(dr["orderid"].ToString(), out orderid);

            // The catalog's tree path identifies the row in the sync and reorder links, with
            // backslashes turned into forward slashes; e.g. A\B becomes A/B.
            string keyString = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_UICATALOG", catoid).Replace("\\", "/");//带UI目录名
            tableString += string.Format(strTdTemp, rowClassName, tbName);


            tableString += string.Format(strTdTemp4, rowClassName, catoid, keyString, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnName), cnName);
            // This column shows k+1, the row's place in the ORDERID sort. The stored ORDERID is
            // shown in the last cell.
            tableString += string.Format(strTdTemp, rowClassName, (k + 1));

            string s3 = strTdTemp5;
            // Doubled braces in the format string emit literal { and }, so the result is a
            // JavaScript object literal.
            string jsonString = string.Format("{{WEBPOSTMKEY:'WEBPOST_KEY_PLACEHOLDER', arg1:'{0}', arg2:'{1}', arg3:'{2}'}}", tbName, keyString, "cnname");
            // Double quotes are first turned into single quotes, then every single quote is
            // backslash-escaped. This keeps the literal intact inside the single-quoted onsynchro
            // argument; e.g. arg1:'T1' becomes arg1:\'T1\'.
            s3 = string.Format(s3, rowClassName, catoid, jsonString.Replace("\"", "'").Replace("'", "\\'"), tbName, keyString);
            tableString += string.Format(strTdTemp, rowClassName, s3);
            if (dt.Rows.Count > 1)
            {
                // With several rows, the first row gets only a down arrow, the last only an up
                // arrow, and the others both. With three rows that is down, up+down, up.
                // onchangefdorder receives 1 for up and 0 for down.
                if (k == 0)
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                        string.Format(strDivTemp, "left", orderid) +
                        string.Format(strDivTemp, "right", string.Format(strDivTemp3, keyString))
                        );
                }
                else if (k == (dt.Rows.Count - 1))
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                        string.Format(strDivTemp, "left", orderid) +
                        string.Format(strDivTemp, "right", string.Format(strDivTemp2, keyString))
                        );
                }
                else
                {
                    tableString += string.Format(strTdTemp,
                        rowClassName,
                                (string.Format(strDivTemp, "left", orderid) +
                                string.Format(strDivTemp, "", (string.Format(strDivTemp2, keyString) + string.Format(strDivTemp3, keyString))))
                        );
                }
            }
            else
            {
                // A lone row shows only its ORDERID, without arrows.
                tableString += string.Format(strTdTemp, rowClassName, orderid);
            }
            tableString += "</tr>";
        }
        tableString += "</table>";
        return tableString;
    }




    /// <summary>
    /// Deletion is refused by throwing when child catalogs or UI rows (through OBJCATOID) still
    /// refer to the catalog, so the catch reports the reason. Department-right rows are deleted
    /// before the catalog row, in one ExecuteNonQueries call. bindlist runs after both success and
    /// failure.
    /// </summary>
    protected void btnDel_Click(object sender, EventArgs e)
    {
        try
        {
            int childCount = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_UICATALOG where parentoid = '{0}'", objID));
            if (childCount > 0)
            {
                throw new Exception("该目录下有子目录。");
            }
            childCount = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_UI where OBJCATOID = '{0}'", objID));
            if (childCount > 0)
            {
                throw new Exception(string.Format("该目录下有界面。"));
            }
            string[] sqlList = new string[]{
                string.Format("delete from MIS_UICATDEPTRIGHT where CATOID = '{0}'", objID),
                string.Format("delete from MIS_UICATALOG where OID = '{0}'", objID)
            };
            _dbHelper.ExecuteNonQueries(sqlList, true);
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_UICATALOG", "删除目录", objID.ToString(), parentFullName);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, "删除失败：\r\n" + ex.Message);
        }
        bindlist();
    }






    #region 修改属性值
    /// <summary>
    /// Updates one field of a catalog record. The field name is what remains of fieldCmd after the
    /// modifyrecord prefix. modxbiztype must be 0 or 1 and both name fields must be non-empty,
    /// otherwise it throws before any SQL is built. Errors become an alert, and the list is
    /// re-rendered either way.
    /// </summary>
    private void modifyrecord()
    {
        try
        {
            //确保要修改的字段参数正确
            string modtype = Request.Form["fieldCmd"] + "";
            modtype = BaseHelper.TrimStart1(modtype, "modifyrecord");
            string modxbiztype = Request.Form["modxbiztype"] + "";//被修改的记录的类型
            string modxbizname1 = Request.Form["modxbizname1"] + "";//被修改的记录
            string modxbizname2 = Request.Form["modxbizname2"] + "";//被修改的记录
            if (modtype == "" || modxbizname1 == "" || modxbizname2 == "" || (modxbiztype != "0" && modxbiztype != "1"))
            {
                throw new Exception("未取到所需参数。");
            }
            //确保需要修改的字段值正确
            string modfieldval = Request.Form["fieldArg"] + "";
            modfieldval = modfieldval.Trim();
            string sqlres = "";
            // Only CNNAME is accepted; any other name reaches default and throws. The rejected
            // character set includes both quote characters and the space, so an accepted value is
            // placed between quotes without doubling.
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
                default:
                    //判断是否可更新的字段放在此处
                    throw new Exception(string.Format("字段 {0} 不可更新。", modtype));
            }
            //开始更新
            string sqlstring = null;
            #region 步设置sqlstring根据modxbitype不同
            // modxbiztype 0 matches the upper-cased first name against upper(tablename) and the
            // second name against catcode, doubling single quotes in both.
            if (modxbiztype == "0")
            {
                sqlstring = string.Format("update MIS_UICATALOG set {0} where upper(tablename) = '{1}' and catcode = '{2}'", sqlres, modxbizname1.ToUpper().Replace("'", "''"), modxbizname2.Replace("'", "''"));
            }
            
            #endregion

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
    /// Renumbers the root catalogs by passing ModifyUITableAndUICatRowOrderID the root query with a
    /// null row selector and true. A non-null return is a message, which is shown as an alert.
    /// </summary>
    private void resetfdorders()
    {
        try
        {
            string resetres = norviNia.Core.PublicAssistant.ModifyUITableAndUICatRowOrderID("orderid", string.Format("select objname, PARENTOID, orderid from {0} where PARENTOID is null order by orderid", "MIS_UICATALOG"), null, true, "catcode");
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
    /// Reorders one root catalog, selected by objname and catcode taken from modxbizname1 and
    /// modxbizname2 with quotes doubled. fieldArg 1, which the up-arrow link sends, passes true;
    /// any other value passes false. All three fields are required.
    /// </summary>
    private void changefdorder()
    {
        try
        {
            string modxbizname1 = Request.Form["modxbizname1"] + "";
            string modxbizname2 = Request.Form["modxbizname2"] + "";
            string fdid = Request.Form["fieldArg"] + "";
            if (modxbizname1 == "" || modxbizname2 == "" || fdid == "")
            {
                throw new Exception("未取到所需参数。");
            }
            string changeres = norviNia.Core.PublicAssistant.ModifyUITableAndUICatRowOrderID("orderid", string.Format("select objname, PARENTOID, orderid from {0} where PARENTOID is null order by orderid", "MIS_UICATALOG"), string.Format("objname = '{0}' and catcode = '{1}'", modxbizname1.Replace("'", "''"), modxbizname2.Replace("'", "''")), fdid == "1", "catcode");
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

}
