/*
 * Edits where one column of a business table gets its selectable values, and saves that choice as
 * the reftable, refcolumn and selvalonly fields of the column's row in eng_bizcolumn or
 * eng_xbiztablecolumn. The tb and col query values pick the row. On the first load Page_Load fills
 * the source list and the filter list, decodes the stored refcolumn into the controls, and then
 * calls the two change handlers so the dependent controls match. ddlSource_SelectedIndexChanged
 * and setColFilterEnable rebuild ddlCol and the filter controls by the source's position in the
 * list. btnSave_Click encodes the controls back into refcolumn text and writes it with one UPDATE.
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
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Utility;
using norviNia.Web.Common;
using System.Drawing;

public partial class DepAdmin_BusinessPlan_Catalog_colsource : System.Web.UI.Page
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Upper-cased table name from the tb query value. A "BIZ_" prefix selects eng_bizcolumn as the
    /// column-definition table; any other prefix selects eng_xbiztablecolumn.
    /// </summary>
    private string tbName;
    /// <summary>
    /// Upper-cased column name from the col query value. It identifies the column being edited, and
    /// the save refuses to let this column refer to itself.
    /// </summary>
    private string colName;
    /// <summary>
    /// Set to 1 only while the source is system data and the "specified value" filter item is
    /// chosen. It is protected so the page markup can read it.
    /// </summary>
    protected int canseldept;    // 可选机构

    /// <summary>
    /// Runs the login and query checks on every request. Lists are built and stored settings are
    /// restored only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires the response at once and turns off caching, so the dialog never shows stale
        // settings.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Concatenating with "" turns a missing query value into an empty string before Trim is
        // called.
        tbName = string.Concat(Request.QueryString["tb"], "");
        colName = string.Concat(Request.QueryString["col"], "");
        tbName = tbName.Trim().ToUpper();
        colName = colName.Trim().ToUpper();
        if (tbName == "" || colName == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!IsPostBack)
        {
            // The right is checked only on the first load. btnSave_Click checks it again before
            // writing.
            if (!NewAssistant.IsCurrentUserHasRight("业务数据相关设置权"))
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }

            try
            {
                string sql;
                // Both branches list the BIZ_ and XBIZ_ tables: Oracle through tabs and the other
                // database type through sys.tables. The left joins keep tables that have no
                // registered Chinese name. UNION merges the two halves, and "order by 1" sorts
                // them by table name.
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql = "select upper(a.table_name) as tbname, b.cnname from tabs a "
                        + "left join eng_biztable b on upper(a.table_name) = upper(b.tablename) "    // left join
                        + "where upper(a.table_name) like 'BIZ_%' "
                        + "union select upper(a.table_name) as tbname, b.cnname from tabs a "
                        + "left join eng_xbiztable b on upper(a.table_name) = upper(b.tablename) "    // left join
                        + "where upper(a.table_name) like 'XBIZ_%' order by 1";
                }
                else
                {
                    sql = "select upper(a.name) as tbname, b.cnname from sys.tables a "
                        + "left join eng_biztable b on upper(a.name) = upper(b.tablename) "    // left join
                        + "where upper(a.name) like 'BIZ_%' "
                        + "union select upper(a.name) as tbname, b.cnname from sys.tables a "
                        + "left join eng_xbiztable b on upper(a.name) = upper(b.tablename) "    // left join
                        + "where upper(a.name) like 'XBIZ_%' order by 1";
                }
                DataSet ds = _dbHelper.ExecuteDataSet(sql);
                ddlSource.Items.Clear();
                // The four fixed items must stay at positions 0 to 3. Every handler tests
                // SelectedIndex 1, 2, 3 or greater than 3 instead of testing the value.
                ddlSource.Items.Add(new ListItem("- 无 -", ""));
                ddlSource.Items.Add(new ListItem("(码表)", "CON_DICITEMS"));
                ddlSource.Items.Add(new ListItem("(系统数据)", "SYSTEM"));
                ddlSource.Items.Add(new ListItem("(指定数据项目)", "SPECIFIEDITEMS"));
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    string t = Convert.ToString(r["tbname"]).ToUpper();
                    string cnname = Convert.ToString(r["cnname"]);
                    // A table with no Chinese name is shown under its own upper-cased table name.
                    if (cnname == "")
                        cnname = t;
                    ddlSource.Items.Add(new ListItem(cnname, t));
                }
                ddlSource.SelectedIndex = 0;

                // ddlColFilter is laid out as "(无)" first, then the current table's other columns,
                // then the "specified value" item last. Later code treats the last index as that
                // item.
                ddlColFilter.Items.Add(new ListItem("(无)", ""));
                // Only physical columns (colexp is null) are read, in their defined order. The
                // same query also supplies the edited column's own stored source settings.
                sql = string.Format("select columnname as colname, cnname, reftable, refcolumn, selvalonly from {0} where upper(tablename) = '{1}' and colexp is null order by orderid", (tbName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn"), tbName.Replace("'", "''"));
                ds = _dbHelper.ExecuteDataSet(sql);

                DataRow thiscol = null;
                List<string> builtincols = NewAssistant.xbizDataBuiltInCols;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // The edited column is kept aside and left out of the filter list, so it can
                    // never be picked as a filter on itself.
                    if (Convert.ToString(r["colname"]).ToUpper() == colName)
                    {
                        thiscol = r;
                        continue;
                    }
                    string colname = Convert.ToString(r["colname"]).ToUpper();
                    // Built-in columns are skipped, so they cannot serve as filter columns.
                    if (builtincols.Contains(colname))
                        continue;
                    string cnname = Convert.ToString(r["cnname"]);
                    if (cnname == "")
                        cnname = colname;
                    ddlColFilter.Items.Add(new ListItem(string.Format("【{0}】", cnname), colname));
                }
                // The value of this last item is not a column name, so "specified value" cannot
                // collide with a real column when FindByValue is used.
                ddlColFilter.Items.Add(new ListItem("(指定值)", "(eco_null_ddl_value)"));
                // Thrown only after both lists are filled. The catch below replaces the page with
                // the message.
                if (thiscol == null)
                    throw new Exception("该字段已找不到了。");

                lbCurCol.Text = Convert.ToString(thiscol["cnname"]);
                string reftable = Convert.ToString(thiscol["reftable"]).ToUpper();
                string refcolumn = Convert.ToString(thiscol["refcolumn"]);
                bool selvalonly = Convert.ToInt32(thiscol["selvalonly"]) == 1;
                // An empty reftable means no source is set, so ddlSource stays on "- 无 -".
                if (reftable != "")
                {
                    if (reftable == "CON_DICITEMS")
                    {
                        ADClass2 stc = new ADClass2();
                        refColInfo rci = stc.parseRefCol(refcolumn, reftable);
                        refcolumn = rci.refcol;
                        ddlSource.SelectedIndex = 1;
                        // A filter on a fixed value selects the last filter item and puts the
                        // value into the text box.
                        if (rci.filterType == refColFilterType.norviNiaCatalogService_RefAnotherColumn)
                        {
                            ddlColFilter.SelectedIndex = ddlColFilter.Items.Count - 1;
                            txtColFilterValue.Text = rci.filterValue;
                            chkColFilterRecursively.Checked = rci.recursively;
                        }
                        else if (rci.filterType == refColFilterType.norviNiaCatalogService_RefByJoin)
                        {
                            // A filter on another column selects that column's item when it still
                            // exists. Otherwise the filter stays on "(无)".
                            ListItem li = ddlColFilter.Items.FindByValue(rci.filterValue.ToUpper());
                            if (li != null)
                                ddlColFilter.SelectedIndex = ddlColFilter.Items.IndexOf(li);
                            chkColFilterRecursively.Checked = rci.recursively;
                        }
                    }
                    else if (reftable == "SYSTEM")
                    {
                        ADClass2 stc = new ADClass2();
                        refColInfo rci = stc.parseRefCol(refcolumn, reftable);
                        refcolumn = rci.refcol;
                        ddlSource.SelectedIndex = 2;
                        if (rci.filterType == refColFilterType.norviNiaCatalogService_RefAnotherColumn)
                        {
                            ddlColFilter.SelectedIndex = ddlColFilter.Items.Count - 1;
                            txtColFilterValue.Text = rci.filterValue;
                            chkColFilterRecursively.Checked = rci.recursively;
                        }
                        else if (rci.filterType == refColFilterType.norviNiaCatalogService_RefByJoin)
                        {
                            ListItem li = ddlColFilter.Items.FindByValue(rci.filterValue.ToUpper());
                            if (li != null)
                                ddlColFilter.SelectedIndex = ddlColFilter.Items.IndexOf(li);
                            chkColFilterRecursively.Checked = rci.recursively;
                        }
                    }
                    else if (reftable == "SPECIFIEDITEMS")
                    {
                        ddlSource.SelectedIndex = 3;
                    }
                    else
                    {
                        ADClass2 stc = new ADClass2();
                        refColInfo rci = stc.parseRefCol(refcolumn, reftable);
                        refcolumn = rci.refcol;
                        // A table that is no longer listed leaves ddlSource on "- 无 -".
                        ListItem li = ddlSource.Items.FindByValue(reftable);
                        if (li != null)
                            ddlSource.SelectedIndex = ddlSource.Items.IndexOf(li);
                        // For table sources only the parsed filter text is restored, as typed
                        // conditions. ddlColFilter is not used for tables.
                        if (rci.filterType == refColFilterType.norviNiaCatalogService_RefAnotherColumn)
                        {
                            txtColFilterValue.Text = rci.filterValue;
                        }
                    }
                }
                // Called only after ddlSource's selection is final, because it rebuilds ddlCol
                // from that selection. ddlCol must be filled before refcolumn can be selected in
                // it below.
                ddlSource_SelectedIndexChanged(null, EventArgs.Empty);
                if (ddlSource.SelectedIndex == 3)
                {
                    txtColSourceItems.Text = refcolumn;
                }
                else if (refcolumn != "" && ddlCol.Items.Count > 0)
                {
                    // If the stored column is gone from the source, ddlCol stays on its "please
                    // select" item.
                    ListItem li = ddlCol.Items.FindByValue(refcolumn);
                    if (li != null)
                        ddlCol.SelectedIndex = ddlCol.Items.IndexOf(li);
                }
                chkSelValOnly.Checked = selvalonly;
                // Runs after the filter selection is restored, so the text box's read-only state
                // and the recursion checkbox match it.
                ddlColFilter_SelectedIndexChanged(null, EventArgs.Empty);
                // Double-clicking the filter text box calls the client function onseldept.
                txtColFilterValue.Attributes["ondblclick"] = "onseldept()";
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    /// <summary>
    /// Builds reftable and refcolumn as ready-made SQL literals: a quoted string, or the bare word
    /// null when no source is chosen. The user's text is checked for quote characters first,
    /// because that text goes into the UPDATE as written.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (!NewAssistant.IsCurrentUserHasRight("业务数据相关设置权"))
                throw new Exception("未授权访问。");
            string reftable;
            string refcolumn;
            if (ddlSource.SelectedIndex <= 0)
            {
                // These stay unquoted, so the UPDATE stores NULL in both fields.
                reftable = "null";
                refcolumn = "null";
            }
            else
            {
                if (ddlSource.SelectedIndex == 3)    // 指定数据项目
                {
                    // The list is trimmed and outer semicolons are stripped. For example, " ;a;
                    // B;a ;" becomes "a; B;a".
                    txtColSourceItems.Text = txtColSourceItems.Text.Trim().TrimStart(';').TrimEnd(';').Trim();

                    string[] items = txtColSourceItems.Text.Split(';');
                    txtColSourceItems.Text = "";
                    List<string> items1 = new List<string>();
                    bool hasduplicate = false;
                    // Empty entries are dropped and the rest are rejoined with single semicolons.
                    // Duplicates are found case-insensitively, so "a;B;A" is refused even though
                    // the entries differ in case.
                    foreach(string item in items)
                    {
                        if (item.Trim() == "")
                            continue;
                        if (items1.Contains(item.Trim().ToLower()))
                            hasduplicate = true;
                        items1.Add(item.Trim().ToLower());
                        if (txtColSourceItems.Text == "")
                            txtColSourceItems.Text = item.Trim();
                        else
                            txtColSourceItems.Text += ";" + item.Trim();
                    }
                    if (txtColSourceItems.Text == "")
                        throw new Exception("请输入数据项目(各数据项目之间用分号隔开)。");
                    if (txtColSourceItems.Text.IndexOf("'") >= 0 || txtColSourceItems.Text.IndexOf("\"") >= 0)
                        throw new Exception("输入的数据项目里含有无效字符。");
                    if (hasduplicate)
                        throw new Exception("数据项目不能有重复。");

                    reftable = string.Format("'{0}'", ddlSource.SelectedValue);
                    refcolumn = string.Format("'{0}'", txtColSourceItems.Text);
                }
                else
                {
                    // Index 0 of ddlCol is always the "please select" placeholder, so a real
                    // choice is needed for every source except specified items.
                    if (ddlCol.SelectedIndex <= 0)
                    {
                        string message = "请选择";
                        if (ddlSource.SelectedIndex == 1)
                            message += "码表名称";
                        else if (ddlSource.SelectedIndex == 2)
                            message += "系统数据项目";
                        else
                            message += "数据源字段";
                        message += "。";
                        throw new Exception(message);
                    }
                    reftable = string.Format("'{0}'", ddlSource.SelectedValue);
                    // The encoded filter applies only to the dictionary and system-data sources,
                    // and only when a filter item is chosen.
                    if ((ddlSource.SelectedIndex == 1 || ddlSource.SelectedIndex == 2)
                        && ddlColFilter.SelectedIndex > 0)
                    {
                        refcolumn = ddlCol.SelectedValue + ";";
                        // With the last item selected, the typed value is stored literally.
                        // Example: dictionary GENDER, value 01, recursion on gives 'GENDER;01;1'.
                        if (ddlColFilter.SelectedIndex == ddlColFilter.Items.Count - 1)
                        {
                            txtColFilterValue.Text = txtColFilterValue.Text.Trim();
                            // A semicolon would split the stored fields. A value in braces would
                            // read as a column reference, so both are refused along with quotes.
                            if (txtColFilterValue.Text.IndexOf("'") >= 0 || txtColFilterValue.Text.IndexOf("\"") >= 0
                                || txtColFilterValue.Text.IndexOf(";") >= 0
                                || (txtColFilterValue.Text.StartsWith("{") && txtColFilterValue.Text.EndsWith("}")))
                            {
                                tryfocus("txtColFilterValue");
                                throw new Exception("输入的筛选值无效。");
                            }
                            refcolumn += txtColFilterValue.Text;
                        }
                        else
                        {
                            // A column filter is stored in braces. Example: column DEPT without
                            // recursion gives 'GENDER;{DEPT};0'.
                            refcolumn += "{" + ddlColFilter.SelectedValue + "}";
                        }
                        refcolumn += ";" + (chkColFilterRecursively.Checked ? "1" : "0");
                        refcolumn = string.Format("'{0}'", refcolumn);
                    }
                    else if (ddlSource.SelectedIndex > 3)
                    {
                        // For a table source, refcolumn is the column plus optional
                        // comma-separated KEY=value conditions. For example, "deptid={dept},
                        // type=A" becomes 'COL;DEPTID={DEPT},TYPE=A'.
                        refcolumn = ddlCol.SelectedValue;
                        txtColFilterValue.Text = txtColFilterValue.Text.Trim();
                        if (txtColFilterValue.Text != "")
                        {
                            if (txtColFilterValue.Text.IndexOf("'") >= 0 || txtColFilterValue.Text.IndexOf("\"") >= 0
                                || txtColFilterValue.Text.IndexOf(";") >= 0)
                            {
                                tryfocus("txtColFilterValue");
                                throw new Exception("输入的关联条件无效。");
                            }
                            string s = "";
                            string[] ss = txtColFilterValue.Text.Split(',');
                            foreach (string etc in ss)
                            {
                                // Each condition needs exactly one "=" and a non-empty key.
                                // "A=B=C" and "=x" both fail.
                                string[] kvic = etc.Split('=');
                                if (kvic.Length != 2 || kvic[0].Trim() == "")
                                {
                                    tryfocus("txtColFilterValue");
                                    throw new Exception("输入的关联条件无效。");
                                }
                                string k = kvic[0].Trim().ToUpper();
                                string v = kvic[1].Trim();
                                // The key must be a column of the source table, because ddlCol
                                // values are its upper-cased column names.
                                ListItem li = ddlCol.Items.FindByValue(k);
                                if (li == null)
                                {
                                    tryfocus("txtColFilterValue");
                                    throw new Exception(string.Format("输入的关联条件无效：数据源【{0}】中不存在项目【{1}】。", ddlSource.SelectedItem.Text, k));
                                }
                                string s1 = k + "=";
                                // A value in braces names a column of the current table. It is
                                // upper-cased and must exist in ddlColFilter. "{}" is refused by
                                // the length check. Plain values keep their original case.
                                if (v.StartsWith("{") && v.EndsWith("}"))
                                {
                                    if (v.Length < 3)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception("输入的关联条件无效。");
                                    }
                                    v = v.Substring(1, v.Length - 2).ToUpper();
                                    // The condition may not tie the source to the column being
                                    // edited.
                                    if (v == colName)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception("输入的关联条件无效：不能自己与自己关联。");
                                    }
                                    li = ddlColFilter.Items.FindByValue(v);
                                    if (li == null)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception(string.Format("输入的关联条件无效：当前表中不存在字段【{0}】。", v));
                                    }
                                    s1 += "{" + v + "}";
                                }
                                else
                                    s1 += v;
                                if (s == "")
                                    s = s1;
                                else
                                    s += "," + s1;
                            }
                            refcolumn += ";" + s;
                        }
                        // Without conditions this is just the quoted column name.
                        refcolumn = string.Format("'{0}'", refcolumn);
                    }
                    else
                        refcolumn = string.Format("'{0}'", ddlCol.SelectedValue);
                }
            }

            // Only the table and column names from the query string are escaped here. reftable and
            // refcolumn come in already quoted, or as null. selvalonly is written as 1 or 0.
            _dbHelper.ExecuteNonQuery(string.Format("update {0} set reftable = {1}, refcolumn = {2}, selvalonly = {3} where upper(tablename) = '{4}' and upper(columnname) = '{5}' ", (tbName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn"), reftable, refcolumn, (chkSelValOnly.Checked ? 1 : 0), tbName.Replace("'", "''"), colName.Replace("'", "''"))); 
            
            
            // Builds the human-readable summary handed back when the dialog closes. It is empty
            // when no source is chosen.
            string msg = "";
            if (ddlSource.SelectedIndex == 1)
                msg = string.Format("码表【{0}】", ddlCol.SelectedItem.Text);
            else if (ddlSource.SelectedIndex == 2)
                msg = string.Format("系统数据【{0}】", ddlCol.SelectedItem.Text);
            else if (ddlSource.SelectedIndex == 3)
                msg = txtColSourceItems.Text;
            else if (ddlSource.SelectedIndex > 3)
                msg = string.Format("{0}.{1}", ddlSource.SelectedItem.Text, ddlCol.SelectedItem.Text);
            // refcolumn is still quoted here. Length > 2 guards the Substring that strips the
            // outer quotes before the text is parsed again for the filter description.
            if ((ddlSource.SelectedIndex == 1 || ddlSource.SelectedIndex == 2)
                && ddlColFilter.SelectedIndex > 0
                && refcolumn.Length > 2)
            {
                string refcol = refcolumn.Substring(1, refcolumn.Length - 2);
                ADClass2 stc = new ADClass2();
                refColInfo rci = stc.parseRefCol(refcol, reftable);
                // Column filter items are shown as 【name】, and the brackets are removed for the
                // description. The last item's text has no brackets and is passed through
                // unchanged.
                string colname1 = ddlColFilter.SelectedItem.Text;
                if (colname1.StartsWith("【") && colname1.EndsWith("】") && colname1.Length > 2)
                {
                    colname1 = colname1.Substring(1, colname1.Length - 2);
                }
                msg += rci.getFilterDesc(ddlSource.SelectedValue, colname1);
            }
            if (ddlSource.SelectedIndex > 3
                && txtColFilterValue.Text != "")
            {
                string refcol = refcolumn.Substring(1, refcolumn.Length - 2);
                ADClass2 stc = new ADClass2();
                refColInfo rci = stc.parseRefCol(refcol, reftable);
                msg += rci.getFilterDesc(ddlSource.SelectedValue, "");
            }
            NewAssistant.CloseWindow(this, null, msg);

        }
        catch (Exception ex)
        {
            // Validation and database errors show as an alert, and the dialog stays open with its
            // current input.
            NewAssistant.Alert(this, ex.Message);
        }
    }

    /// <summary>
    /// Clears the per-source state first, then rebuilds ddlCol for the chosen source. It is also
    /// called directly from Page_Load with a null sender.
    /// </summary>
    protected void ddlSource_SelectedIndexChanged(object sender, EventArgs e)
    {
        canseldept = 0;
        lbTipDept.Visible = false;
        lbTipFmt.Visible = false;
        ddlCol.Visible = true;
        ddlCol.Items.Clear();
        txtColSourceItems.Visible = false;
        // Choosing no source leaves a single "- 无 -" item and disables all filter controls.
        if (ddlSource.SelectedIndex <= 0)
        {
            ddlCol.Items.Add(new ListItem("- 无 -", ""));
            ddlCol.SelectedIndex = 0;
            setColFilterEnable(false);
            return;
        }
        try
        {
            // Specified items swap the column list for the free-text items box and use no filter.
            if (ddlSource.SelectedIndex == 3)    // 指定数据项目
            {
                ddlCol.Visible = false;
                txtColSourceItems.Visible = true;
                setColFilterEnable(false);
            }
            else
            {
                DataSet ds = null;
                if (ddlSource.SelectedIndex == 1)
                {
                    ddlCol.Items.Add(new ListItem("- 请选择码表名称 -", ""));
                    // Each distinct dictionary name becomes a selectable item. Its value and its
                    // text are the same name.
                    ds = _dbHelper.ExecuteDataSet("select distinct dicname as colname from con_dicitems order by dicname");
                    setColFilterEnable(true);
                }
                else if (ddlSource.SelectedIndex == 2)
                {
                    ddlCol.Items.Add(new ListItem("- 请选择系统数据项目 -", ""));
                    // System data uses a fixed list, so ds stays null and the row loop below is
                    // skipped for this index.
                    ddlCol.Items.Add(new ListItem("用户姓名", "USERNAME"));
                    ddlCol.Items.Add(new ListItem("组织机构名称", "DEPTNAME"));
                    ddlCol.Items.Add(new ListItem("组织机构完整名称", "DEPTPATH"));
                    setColFilterEnable(true);
                    canseldept = 1;
                    // The department tip is shown only when the "specified value" filter is
                    // already selected.
                    lbTipDept.Visible = ddlColFilter.SelectedIndex == ddlColFilter.Items.Count - 1;
                    
                }
                else
                {
                    ddlCol.Items.Add(new ListItem("- 请选择数据源字段 -", ""));
                    string tbname = ddlSource.SelectedValue;
                    ds = _dbHelper.ExecuteDataSet(string.Format("select columnname as colname, cnname from {0} where upper(tablename) = '{1}' and colexp is null order by orderid", (tbname.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn"), tbname.Replace("'", "''")));
                    // ddlColFilter is disabled for table sources. The text box is then reopened so
                    // the user can type join conditions, and ddlColFilter_SelectedIndexChanged
                    // returns early while the filter is disabled.
                    setColFilterEnable(false);
                    ddlColFilter.Items[0].Text = "(若需关联，请在右侧输入)";
                    ddlColFilter.SelectedIndex = 0;
                    txtColFilterValue.ReadOnly = false;
                    txtColFilterValue.BackColor = Color.White;
                    lbTipFmt.Visible = true;

                }
                if (ddlSource.SelectedIndex != 2)
                {
                    List<string> builtincols = NewAssistant.xbizDataBuiltInCols;
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        string colname = Convert.ToString(r["colname"]).ToUpper();
                        // Built-in columns are hidden for table sources but not for dictionary
                        // names.
                        if (ddlSource.SelectedIndex > 1 && builtincols.Contains(colname))
                            continue;
                        string colname1 = "";
                        if (ddlSource.SelectedIndex == 1)
                        {
                            colname1 = colname;
                        }
                        else
                        {
                            colname1 = Convert.ToString(r["cnname"]);
                        }
                        if (colname1 == "")
                            colname1 = colname;
                        // Table columns are shown as "Chinese name【COLUMN】". Example: cnname 部门
                        // and column DEPTID give 部门【DEPTID】.
                        if (ddlSource.SelectedIndex != 1)
                            colname1 = string.Format("{0}【{1}】", colname1, colname);
                        ddlCol.Items.Add(new ListItem(colname1, colname));
                    }
                }
                ddlCol.SelectedIndex = 0;
            }

        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
    /// <summary>
    /// The text box is editable only when the last ("specified value") item is selected. The
    /// recursion checkbox is enabled for any item past "(无)".
    /// </summary>
    protected void ddlColFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        canseldept = 0;
        lbTipDept.Visible = false;
        // A disabled filter leaves the controls as setColFilterEnable set them. This keeps the
        // text box that table sources opened for conditions.
        if (!ddlColFilter.Enabled)
            return;
        txtColFilterValue.ReadOnly = !(ddlColFilter.SelectedIndex == ddlColFilter.Items.Count - 1);
        txtColFilterValue.BackColor = txtColFilterValue.ReadOnly ? Color.Silver : Color.White;
        chkColFilterRecursively.Enabled = ddlColFilter.SelectedIndex > 0;
        // Picking a specific organisation is offered only for the system-data source with the
        // "specified value" item.
        if (ddlSource.SelectedIndex == 2
            && ddlColFilter.SelectedIndex == ddlColFilter.Items.Count - 1)
        {
            canseldept = 1;
            lbTipDept.Visible = true;
        }
        // Focus is moved back only on a real postback, not during the first load.
        if (IsPostBack)
        {
            tryfocus("ddlColFilter");
        }
    }
    /// <summary>
    /// Resets the first filter item's label, which table sources change, and enables or disables
    /// the filter controls. Both the first and the last item of ddlColFilter must already exist.
    /// </summary>
    private void setColFilterEnable(bool b)
    {
        ddlColFilter.Items[0].Text = "(无)";
        if (b)
        {
            ddlColFilter.Enabled = true;
            txtColFilterValue.ReadOnly = false;
            txtColFilterValue.BackColor = Color.White;
            chkColFilterRecursively.Enabled = ddlColFilter.SelectedIndex > 0;
            if (ddlSource.SelectedIndex == 2)
            {
                // The same last item means "from a specified organisation" for system data and
                // "specified parent value" for dictionaries. The recursion checkbox is relabelled
                // to match.
                ddlColFilter.Items[ddlColFilter.Items.Count - 1].Text = "(从指定机构选取)";
                chkColFilterRecursively.Text = "含子机构";
            }
            else
            {
                ddlColFilter.Items[ddlColFilter.Items.Count - 1].Text = "(指定父数据项值)";
                chkColFilterRecursively.Text = "含子项";
            }
            // The text box stays read-only unless the "specified value" item is selected.
            txtColFilterValue.ReadOnly = !(ddlColFilter.SelectedIndex == ddlColFilter.Items.Count - 1);
            txtColFilterValue.BackColor = txtColFilterValue.ReadOnly ? Color.Silver : Color.White;
            chkColFilterRecursively.Enabled = ddlColFilter.SelectedIndex > 0;
        }
        else
        {
            // Disabled filters leave the text box read-only and greyed, so no filter text can be
            // typed.
            ddlColFilter.Enabled = false;
            txtColFilterValue.ReadOnly = true;
            txtColFilterValue.BackColor = Color.Silver;
            chkColFilterRecursively.Enabled = false;
            txtColFilterValue.ReadOnly = true;
            txtColFilterValue.BackColor = Color.Silver;
            chkColFilterRecursively.Enabled = false;
        }
    }

    /// <summary>
    /// Asks the browser to focus the control with the given id after the page loads. Any failure
    /// while registering the script is ignored.
    /// </summary>
    private void tryfocus(string id)
    {
        try
        {
            // The fixed script key means only the first focus request in a response is registered.
            ClientScript.RegisterStartupScript(GetType(), "_focustxtjs_sa24kkdsf", string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format("document.all.{0}.focus();", id)));
        }
        catch (Exception)
        {
        }
    }
}
