/*
 * Builds an input dialog whose content is driven entirely by query-string flags. The protected
 * string fields are values written into the page markup: "block"/"none" switches, the heading
 * prefix, the column text and escaped characters. When coltb is given, a column picker sel_tbcols
 * is filled from the table schema merged with column metadata, with a different item value format
 * and onchange handler per mode. With ddlvals=1, the ddlVals list is filled from fixed
 * "text:value|..." options, then from SQL rows, then an optional blank first item, and the item
 * matching colval is preselected. With justtbcols=1, ddlVals instead lists columns of table tb.
 * Any failure in a list is replaced by a single error item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Web;
using norviNia.Core.Database;

using norviNia.Core.Utility;
using norviNia.Web.Common;

public partial class Common_inputdlg : System.Web.UI.Page
{
    /// <summary>
    /// Switched to the "select" wording whenever a dropdown replaces the text box.
    /// </summary>
    protected string colheadPre = "请输入";
    /// <summary>
    /// Each of these holds "none" or "block"; a query flag equal to "1" sets one to "block", and
    /// inputtxt/inputddl are swapped when ddlVals is used.
    /// </summary>
    protected string valrules = "none";
    protected string defvals = "none";
    protected string filtervals = "none";
    protected string bizdatafmts = "none";
    protected string tbcols = "none";
    protected string inputtxt = "block";
    protected string inputddl = "none";
    protected string achars = "";
    protected string colhead;
    protected string colval;
    protected string colvalen;

    DatabaseHelper dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        #region regjs
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0L)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        NewAssistant.regjsMustInDlg(this);
        #endregion

        // Appending "" turns a missing parameter into an empty string, so the later Trim and
        // Replace calls do not meet null.
        colhead = Request.QueryString["colhead"] + "";
        colval = Request.QueryString["colval"] + "";
        // colvalen replaces double quotes with &quot; so the value can sit inside a double-quoted
        // attribute.
        colvalen = colval.Replace("\"", "&quot;");
        if (Request.QueryString["filtervals"] == "1")
        {
            filtervals = "block";
        }
        if (Request.QueryString["bizdatafmts"] == "1")
        {
            bizdatafmts = "block";
        }

        bool isXBizTable = Request.QueryString["iscolexp"] == "1";
        // For column-expression tables, the "(请设置)" placeholder counts as no value.
        if (isXBizTable && colval == "(请设置)")
        {
            colval = "";
        }

        if (Request.QueryString["isdefval"] == "1")
        {
            defvals = "block";
        }
        if (Request.QueryString["selonly"] == "1")
        {
            chkSelValOnly.Checked = true;
        }
        if (Request.QueryString["valrules"] == "1")
        {
            valrules = "block";
        }

        achars = Request.QueryString["achars"] + "";
        // Backslashes are doubled before quotes are escaped, so the added backslashes are not
        // doubled again: a'b\ becomes a\'b\\.
        achars = achars.Replace("\\", "\\\\").Replace("'", "\\'");



        string coltb = Request.QueryString["coltb"] + "";
        coltb = coltb.Trim();
        if (coltb != "")
        {
            tbcols = "block";

            // The first item has an empty value and stands for no choice.
            sel_tbcols.Items.Add(new ListItem("(选择字段)", ""));

            try
            {
                List<string> buildInCols = NewAssistant.xbizDataBuildInCols;
                DataTable tbSchema = dbHelper.GetSchemaTableWithECODataType(coltb, true);

                DataTable tbxCol;
                string sqlxcol;
                if (coltb.ToUpper().StartsWith("XBIZ_"))
                {
                    // Tables whose names start with XBIZ_ take their metadata from
                    // eng_xbiztablecolumn, all others from eng_bizcolumn; single quotes in the
                    // name are doubled.
                    sqlxcol = string.Format("select columnname, cnname, colexp from eng_xbiztablecolumn where upper(tablename) = '{0}'", coltb.Replace("'", "''"));
                }
                else
                {
                    sqlxcol = string.Format("select columnname, cnname, colexp from eng_bizcolumn where upper(tablename) = '{0}'", coltb.Replace("'", "''"));
                }
                tbxCol = dbHelper.ExecuteDataSet(sqlxcol).Tables[0];
                
                foreach (DataRow dr in tbSchema.Rows)
                {
                    // Columns without a presumed data type are never offered.
                    if (dr["PresumedECODataType"] != DBNull.Value)
                    {
                        string name = dr["ColumnName"].ToString().ToUpper();
                        string showtext = "";

                        // The schema name is upper-cased before it is looked up in the metadata
                        // rows.
                        DataRow[] foundrows = tbxCol.Select(string.Format("columnname = '{0}'", name));
                        if (foundrows.Length == 0)
                        {
                            // A column without metadata is skipped if it is built-in and the
                            // dialog is in valrules mode, or built-in and not a key; all other
                            // columns are kept.
                            if (buildInCols.Contains(name))
                            {
                                if (Request.QueryString["valrules"] == "1")
                                {
                                    continue;
                                }
                                if (dr["IsKey"].ToString().ToLower() == "false")
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // In column-expression mode, columns that have a colexp are skipped;
                            // otherwise the Chinese name becomes the label.
                            if (isXBizTable && foundrows[0]["colexp"].ToString().Trim() != "")
                            {
                                continue;
                            }
                            else
                            {
                                showtext = foundrows[0]["cnname"].ToString().Trim();
                            }
                        }

                        if (showtext == "")
                        {
                            showtext = name;
                        }
                        else
                        {
                            // The label is "NAME【cnname】", or just NAME if there is no cnname; key
                            // columns also get the "(主键)" suffix.
                            showtext = string.Format("{0}【{1}】", name, showtext);
                        }
                        if (dr["IsKey"].ToString().ToLower() == "true")
                        {
                            showtext += "(主键)";
                        }

                        // Value rules insert "{NAME}" placeholders; the other modes insert
                        // "a.NAME".
                        if (Request.QueryString["valrules"] == "1")
                        {
                            sel_tbcols.Items.Add(new ListItem(showtext, "{" + name + "}"));
                        }
                        else
                        {
                            sel_tbcols.Items.Add(new ListItem(showtext, "a." + name));
                        }
                    }
                }

                // The handler is chosen by precedence: valrules, then iscolexp, then filtervals,
                // then the order-by handler as the fallback.
                if (Request.QueryString["valrules"] == "1")
                {
                    sel_tbcols.Attributes["onchange"] = "apporrepcolname()";
                }
                else if (isXBizTable)
                {
                    sel_tbcols.Attributes["onchange"] = "insertddlval(true)";
                }
                else if (Request.QueryString["filtervals"] == "1")
                {
                    sel_tbcols.Attributes["onchange"] = "insertddlval_filter()";
                }
                else
                {
                    sel_tbcols.Attributes["onchange"] = "insertddlval_orderby()";
                }
            }
            catch (Exception err)
            {
                sel_tbcols.Items.Clear();
                sel_tbcols.Items.Add(new ListItem(string.Format("(出错了:{0})", err.Message), ""));
            }
        }

        if (Request.QueryString["ddlvals"] == "1")
        {
            colheadPre = "请选择";
            inputtxt = "none";
            inputddl = "block";


            try
            {
                #region 写死的值
                // selIndex stays -1 until an option value equals colval, compared
                // case-insensitively after trimming.
                int selIndex = -1;
                string ddlopts = Request.QueryString["ddlopts"] + "";
                if (ddlopts.Trim() != "")
                {
                    // "Yes:1|No:0|Maybe" gives Yes/1, No/0 and Maybe/Maybe; only the first two
                    // parts of "a:b:c" are used, giving text a and value b.
                    string[] ddlvalitems = ddlopts.Trim().Split('|');
                    List<string> ddlvalskeys = new List<string>();
                    foreach (string ddlitem in ddlvalitems)
                    {
                        if (ddlitem.Trim() == "")
                        {
                            continue;
                        }

                        string[] itemsplits = ddlitem.Trim().Split(':');
                        string ddltxt = itemsplits[0].Trim();
                        string ddlval = ddltxt;
                        if (itemsplits.Length > 1)
                        {
                            ddlval = itemsplits[1].Trim();
                        }

                        // Empty parts and repeated values are skipped case-insensitively, so the
                        // first occurrence wins.
                        if (ddltxt == "" || ddlval == "" || ddlvalskeys.Contains(ddlval.ToUpper()))
                        {
                            continue;
                        }

                        if (colval.Trim().ToUpper() == ddlval.Trim().ToUpper())
                        {
                            // The count before Add is the index the item is about to get.
                            selIndex = ddlVals.Items.Count;
                        }

                        // With shval=1 the label shows the value as well, e.g. "Yes【1】".
                        if (Request.QueryString["shval"] == "1")
                        {
                            ddltxt = string.Format("{0}【{1}】", ddltxt, ddlval);
                        }

                        ddlVals.Items.Add(new ListItem(ddltxt, ddlval));
                        ddlvalskeys.Add(ddlval.ToUpper());
                    }
                }
                #endregion

                #region sql请求
                string ddlsql = Request.QueryString["ddloptsql"] + "";
                if (ddlsql.Trim() != "")
                {
                    string exesql = ddlsql.Trim().ToLower();
                    if (!exesql.StartsWith("select ") || exesql.IndexOf(";") >= 0 || exesql.IndexOf(" delete ") >= 0 || exesql.IndexOf(" update ") >= 0 || exesql.IndexOf(" drop ") >= 0)
                    {
                        PublicAssistant.NewException(new Exception("无效请求：检测到非法访问。"));
                        throw new Exception("无效请求。");
                    }
                    
                    DataTable ddltb = dbHelper.ExecuteDataTable(ddlsql.Trim());
                    List<string> ddltbkeys = new List<string>();

                    // The query must return columns named ddltxt and ddlval; its rows are appended
                    // after the fixed options. They are deduplicated only among themselves, and a
                    // later match moves selIndex.
                    foreach (DataRow dr in ddltb.Rows)
                    {
                        string ddltxt = dr["ddltxt"].ToString().Trim();
                        string ddlval = dr["ddlval"].ToString().Trim();

                        if (ddltxt == "" || ddlval == "" || ddltbkeys.Contains(ddlval.ToUpper()))
                        {
                            continue;
                        }

                        if (colval.Trim().ToUpper() == ddlval.Trim().ToUpper())
                        {
                            selIndex = ddlVals.Items.Count;
                        }

                        if (Request.QueryString["shval"] == "1")
                        {
                            ddltxt = string.Format("{0}【{1}】", ddltxt, ddlval);
                        }

                        ddlVals.Items.Add(new ListItem(ddltxt, ddlval));
                        ddltbkeys.Add(ddlval.ToUpper());
                    }
                }
                #endregion

                #region 首行
                string ddlblk = Request.QueryString["ddlblk"] + "";
                if (ddlblk.Trim() != "")
                {
                    // Inserting the blank item at index 0 shifts every existing item down by one,
                    // so a found selIndex is shifted too.
                    ddlVals.Items.Insert(0, new ListItem(ddlblk.Trim(), ""));
                    if (selIndex >= 0)
                    {
                        selIndex++;
                    }
                }
                #endregion

                // An empty colval, or one with no matching option, selects index 0, which is the
                // blank item when ddlblk is given.
                if (colval.Trim() == "")
                {
                    ddlVals.SelectedIndex = 0;
                }
                else
                {
                    ddlVals.SelectedIndex = selIndex >= 0 ? selIndex : 0;
                }

                ddlVals.Attributes["onchange"] = "settoddlval()";
            }
            catch (Exception err)
            {
                // After an error the list holds only the message and is disabled.
                ddlVals.Items.Clear();
                ddlVals.Items.Add(new ListItem(string.Format("(出错了:{0})", err.Message), ""));
                ddlVals.Enabled = false;
            }
        }

        if (Request.QueryString["justtbcols"] == "1")
        {
            colheadPre = "请选择";
            inputtxt = "none";
            inputddl = "block";

            try
            {
                // "(无)" is added after any items the ddlvals branch already put into the same
                // list.
                ddlVals.Items.Add(new ListItem("(无)", ""));

                string tb = Request.QueryString["tb"] + "";
                if (tb != "")
                {
                    DataTable tbSchema = NewAssistant.getFormattedSchemaTable(tb);
                    for (int i = 0; i < tbSchema.Rows.Count; i++)
                    {
                        XBizColumnSchema sch = new XBizColumnSchema(tbSchema, i);
                        // Only columns that are not built-in, have no ColExp and are not
                        // multi-line strings are offered, labelled "DisplayName【Name】".
                        if (!sch.IsBuidIn && sch.ColExp == "" && sch.PresumedECODataType != norviNiaDataType.MULTIPLELINESTRING)
                        {
                            ddlVals.Items.Add(new ListItem(string.Format("{0}【{1}】", sch.DisplayName, sch.Name), sch.Name));
                        }
                    }
                }

                ddlVals.SelectedIndex = 0;

                // colval is applied only when it exactly matches an item value; otherwise index 0
                // stays selected.
                if (colval.Trim() != "" && ddlVals.Items.FindByValue(colval.Trim()) != null)
                {
                    ddlVals.SelectedValue = colval.Trim();
                }

                ddlVals.Attributes["onchange"] = "settoddlval()";
            }
            catch (Exception err)
            {
                ddlVals.Items.Clear();
                ddlVals.Items.Add(new ListItem(string.Format("(出错了:{0})", err.Message), ""));
                ddlVals.Enabled = false;
            }
        }
    }
}
