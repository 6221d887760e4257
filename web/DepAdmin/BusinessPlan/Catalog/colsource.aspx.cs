/*
 * Lets a user who holds the form-design right choose where one column of a business table takes
 * its values from, and saves that choice into the column catalog. The choices are no source, a
 * code table, system data, a typed list of items, or a column of another listed table, with an
 * optional filter or set of link conditions. The table and column come from the "tb" and "col"
 * query values on every request. On the first request Page_Load fills the lists, reads the stored
 * reftable/refcolumn back into the controls, and then calls ddlSource_SelectedIndexChanged and
 * ddlColFilter_SelectedIndexChanged to set the dependent controls. btnSave_Click checks the
 * inputs, encodes them into SQL values for reftable and refcolumn, updates the catalog row and
 * closes the window with a text describing the choice. Throughout, the code relies on fixed
 * positions in ddlSource (0 to 3) and on the "specified value" entry being the last item of
 * ddlColFilter.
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
using System.Drawing;
using norviNia.Core.Utility;
using norviNia.Core.Database;
using norviNia.Web.Common;

public partial class DepAdmin_BusinessPlan_Catalog_colsource : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One helper runs every query and update on the page: the lists in Page_Load, the column lists
    /// in ddlSource_SelectedIndexChanged, and the update in btnSave_Click.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Target table name, read again on every request and upper-cased so btnSave_Click can use it
    /// on postback. A "BIZ_" prefix selects eng_bizcolumn as the catalog; any other name selects
    /// eng_xbiztablecolumn.
    /// </summary>
    string tbName;
    /// <summary>
    /// Upper-cased name of the column being edited. It is left out of ddlColFilter and checked
    /// against in the self-link test of btnSave_Click.
    /// </summary>
    string colName;

    /// <summary>
    /// Protected, so the page markup can reach it. It is set to 1 only while system data is the
    /// source, and reset to 0 whenever either dropdown handler runs.
    /// </summary>
    protected int canseldept = 0;

    /// <summary>
    /// Login and the query values are checked on every request, but the right check and the list
    /// loading run only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //使输出页面脚本强制实时刷新，不使用浏览器缓存
        Response.Cache.SetExpires(DateTime.Now);
        // The page must never be served from the browser cache, so each request shows the current
        // catalog values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // An OID of zero or below counts as not logged in; the response is replaced with an error
        // and nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // Appending "" turns a missing query value (null) into an empty string, so Trim and
        // ToUpper below cannot throw.
        this.tbName = Request.QueryString["tb"] + "";
        this.colName = Request.QueryString["col"] + "";
        tbName = tbName.Trim().ToUpper();
        colName = colName.Trim().ToUpper();
        // Both names are required; if either is blank the request stops with a generic error.
        if (tbName == "" || colName == "")
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }
        if (!this.IsPostBack)
        {
            // Checked here only for the first request; btnSave_Click repeats the check because
            // this block is skipped on postback.
            if (!NewAssistant.IsCurrentUserHasRight("表单设计权"))
            {
                NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
                return;
            }
            try
            {
                // Lists the tables of both business catalogs (type 0) and of MIS_TB (type 1),
                // sorted by type, then display name, then table name. UNION also drops duplicate
                // rows. tbtype only affects the sort order.
                string sql = "select 0 as tbtype, cnname, upper(tablename) as tbname from eng_biztable "
                    + "union select 0 as tbtype, cnname, upper(tablename) as tbname from eng_xbiztable"
                    + " union select 1 as tbtype, cnname, upper(tablename) as tbname from MIS_TB order by 1,2,3";
                DataSet ds = _dbHelper.ExecuteDataSet(sql);
                // The first four items have fixed positions: 0 none, 1 code table (CON_DICITEMS),
                // 2 system data (SYSTEM), 3 typed items (SPECIFIEDITEMS). Every SelectedIndex test
                // in this page depends on that order, and any index above 3 is a real table.
                this.ddlSource.Items.Clear();
                this.ddlSource.Items.Add(new ListItem("- 无 -", ""));
                this.ddlSource.Items.Add(new ListItem("(码表)", "CON_DICITEMS"));
                this.ddlSource.Items.Add(new ListItem("(系统数据)", "SYSTEM"));
                this.ddlSource.Items.Add(new ListItem("(指定数据项目)", "SPECIFIEDITEMS"));
                string tableName;
                string cnName;
                string tbTypeName;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tableName = dr["tbname"].ToString().ToUpper();
                    cnName = dr["cnname"].ToString();
                    // A table with no display name shows its own name twice; for example
                    // MISBZ_ORDER becomes "(MIS数据)MISBZ_ORDER【MISBZ_ORDER】" with the value
                    // MISBZ_ORDER.
                    if (cnName == "")
                        cnName = tableName;
                    tbTypeName = "业务数据";
                    // The type label comes only from the MISBZ_ prefix, not from the tbtype column
                    // of the query.
                    if (tableName.StartsWith("MISBZ_"))
                        tbTypeName = "MIS数据";
                    this.ddlSource.Items.Add(new ListItem(string.Format("({0}){1}【{2}】", tbTypeName, cnName, tableName), tableName));
                }
                // None is the default; the code below changes it when the column already has a
                // stored source.
                this.ddlSource.SelectedIndex = 0;
                // Items are added without clearing, which is fine because this block runs only on
                // the first request.
                this.ddlColFilter.Items.Add(new ListItem("(无)", ""));
                // Reads the current table's columns from the catalog matching its prefix, in
                // display order. Computed columns (colexp not null) are left out, and quotes in
                // the table name are doubled for the literal.
                sql = string.Format("select columnname as colname, cnname, reftable, refcolumn, selvalonly, LNKOTHSAMEREFCOLS from {0} where upper(tablename) = '{1}' and colexp is null order by orderid"
                    , tbName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn", tbName.Replace("'", "''"));
                ds = _dbHelper.ExecuteDataSet(sql);
                DataRow caseDr = null;
                List<string> inc = NewAssistant.xbizDataBuildInCols;
                string colN, colC;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The edited column is kept aside as caseDr rather than listed, so it can
                    // never be offered as its own filter.
                    if (dr["colname"].ToString().ToUpper() == colName)
                    {
                        caseDr = dr;
                        continue;
                    }
                    colN = dr["colname"].ToString().ToUpper();
                    // Built-in columns named in xbizDataBuildInCols are never offered as filters.
                    if (inc.Contains(colN))
                        continue;
                    colC = dr["cnname"].ToString();
                    if (colC == "")
                        colC = colN;
                    // The value is the upper-cased column name. The text is wrapped in 【】, which
                    // btnSave_Click strips when it writes the log text.
                    this.ddlColFilter.Items.Add(new ListItem(string.Format("【{0}】", colC), colN));
                }
                //指定值
                this.ddlColFilter.Items.Add(new ListItem("(指定值)", "(eco_null_ddl_value)"));
                // The stored column no longer exists in the catalog; the catch below shows this
                // message in place of the page.
                if (caseDr == null)
                    throw new Exception("该字段已找不到了。");
                this.lbCurCol.Text = caseDr["cnname"].ToString();
                string refTable = caseDr["reftable"].ToString().ToUpper();
                string refCol = caseDr["refcolumn"].ToString();
                // Only a stored value of 1 checks the box; any other number leaves it unchecked.
                bool selValOnly = Convert.ToInt32(caseDr["selvalonly"]) == 1;
                bool LNKOTHSAMEREFCOLS = Convert.ToInt32(caseDr["LNKOTHSAMEREFCOLS"]) == 1;
                // A DBNull reftable reads as "" through ToString, so a column saved with no source
                // (SQL NULL) skips all of this and stays on "none".
                if (refTable != "")
                {
                    // For code tables, parseRefCol splits the stored refcolumn into the dictionary
                    // name (refcol), a filter type, a filter value and a recursive flag.
                    if (refTable == "CON_DICITEMS")
                    {
                        refColInfo colInfo
                            = NewAssistant.parseRefCol(refCol, refTable);
                        refCol = colInfo.refcol;
                        this.ddlSource.SelectedIndex = 1;
                        // A literal filter selects the last "specified value" entry and restores
                        // its text. A column filter selects that column, but if the column is no
                        // longer listed the filter stays at index 0.
                        if (colInfo.filterType == refColFilterType.SomeValue)
                        {
                            this.ddlColFilter.SelectedIndex = this.ddlColFilter.Items.Count - 1;
                            this.txtColFilterValue.Text = colInfo.filterValue;
                            this.chkColFilterRecursively.Checked = colInfo.recursively;
                        }
                        else if (colInfo.filterType == refColFilterType.OtherCol)
                        {
                            ListItem li = this.ddlColFilter.Items.FindByValue(colInfo.filterValue.ToUpper());
                            if (li != null)
                                this.ddlColFilter.SelectedIndex = this.ddlColFilter.Items.IndexOf(li);
                            this.chkColFilterRecursively.Checked = colInfo.recursively;
                        }
                    }
                    else if (refTable == "SYSTEM")
                    {
                        refColInfo colInfo
                            = NewAssistant.parseRefCol(refCol, refTable);
                        refCol = colInfo.refcol;
                        this.ddlSource.SelectedIndex = 2;
                        if (colInfo.filterType == refColFilterType.SomeValue)
                        {
                            this.ddlColFilter.SelectedIndex = this.ddlColFilter.Items.Count - 1;
                            this.txtColFilterValue.Text = colInfo.filterValue;
                            this.chkColFilterRecursively.Checked = colInfo.recursively;
                        }
                        else if (colInfo.filterType == refColFilterType.OtherCol)
                        {
                            ListItem li = this.ddlColFilter.Items.FindByValue(colInfo.filterValue.ToUpper());
                            if (li != null)
                                this.ddlColFilter.SelectedIndex = this.ddlColFilter.Items.IndexOf(li);
                            this.chkColFilterRecursively.Checked = colInfo.recursively;
                        }
                    }
                    else if (refTable == "SPECIFIEDITEMS")
                    {
                        // For typed items the raw refcolumn is the semicolon list itself; it is
                        // put into txtColSourceItems after the dependent controls are rebuilt.
                        this.ddlSource.SelectedIndex = 3;
                    }
                    else
                    {
                        // For table sources, if the stored table is no longer listed the source
                        // stays at none. A SomeValue filter here holds the link conditions, which
                        // go back into the text box.
                        refColInfo colInfo
                            = NewAssistant.parseRefCol(refCol, refTable);
                        refCol = colInfo.refcol;
                        ListItem li = this.ddlSource.Items.FindByValue(refTable);
                        if (li != null)
                            this.ddlSource.SelectedIndex = this.ddlSource.Items.IndexOf(li);
                        if (colInfo.filterType == refColFilterType.SomeValue)
                        {
                            this.txtColFilterValue.Text = colInfo.filterValue;
                        }
                    }
                }
                // Rebuilds ddlCol and the filter controls for the restored source. It must run
                // after ddlSource is set and before refCol is looked up in ddlCol.
                this.ddlSource_SelectedIndexChanged(null, EventArgs.Empty);
                if (this.ddlSource.SelectedIndex == 3)  //数据源是指定数据项目
                {
                    this.txtColSourceItems.Text = refCol;
                }
                else if (refCol != "" && this.ddlCol.Items.Count > 0)
                {
                    ListItem li = this.ddlCol.Items.FindByValue(refCol);
                    if (li != null)
                        this.ddlCol.SelectedIndex = this.ddlCol.Items.IndexOf(li);
                }
                this.chkSelValOnly.Checked = selValOnly;
                this.chkLNKOTHSAMEREFCOLS.Checked = LNKOTHSAMEREFCOLS;
                // Applies the read-only and enabled rules for the filter controls. It must follow
                // 167, because that call decides whether ddlColFilter is enabled.
                this.ddlColFilter_SelectedIndexChanged(null, EventArgs.Empty);
                // Double-clicking the filter text box calls the client function onseldept.
                this.txtColFilterValue.Attributes["ondblclick"] = "onseldept()";
            }
            catch (Exception err)
            {
                // Any load failure, including the missing-column case, replaces the whole response
                // with the message.
                NewAssistant.ClearResponseAndShowError(Response, err.Message);
            }
        }
    }
    /// <summary>
    /// Encodes the choice as two SQL value expressions and writes them to the column's catalog row.
    /// With no source both are the keyword null. Otherwise reftable is the quoted ddlSource value
    /// and refcolumn is one of: a quoted item list ('a;b'); a quoted name with an optional filter
    /// ('NAME;value;1' or 'NAME;{COL};0'); or a quoted table column with link conditions
    /// ('COL;A=1,B={C}'). Any validation error skips the update and shows an alert.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Repeated here because Page_Load checks the right only on the first request.
            if (!NewAssistant.IsCurrentUserHasRight("表单设计权"))
                throw new Exception("拒绝访问。");
            string refTable;    //字段取值来源的表或字段（以;分隔），为NULL则没有默认取值来源(使用检索查看)
            string refCol;      //字段取值来源的表数据字段
            string logCol;
            string selectedValueName;
            string[] source;
            List<string> srcLs;
            bool hadSameNEItem;
            string refColWithF, filterCol1, filterCol2;
            refColInfo rci;
            string fltV;
            string viewStr;
            ListItem li;
            string litmp;
            // An index of 0, or -1 when nothing is selected, stores SQL NULL in both fields;
            // Page_Load then reads that back as no source.
            if (this.ddlSource.SelectedIndex <= 0)
            {
                refTable = "null";
                refCol = "null";
            }
            else
            {
                #region ddlSource down the list
                if (this.ddlSource.SelectedIndex == 3)  //数据源是指定数据项目
                {
                    // Normalises the list: outer spaces and semicolons are removed, empty entries
                    // dropped and each item trimmed. The cleaned text is written back to the box.
                    this.txtColSourceItems.Text = this.txtColSourceItems.Text.Trim().TrimStart(';').TrimEnd(';').Trim();
                    source = this.txtColSourceItems.Text.Split(';');
                    this.txtColSourceItems.Text = "";
                    srcLs = new List<string>();
                    hadSameNEItem = false;
                    foreach (string item in source)
                    {
                        if (item.Trim() == "")
                            continue;
                        // Duplicates are compared without regard to case. For example " ;a; b;;A;
                        // " becomes the items a, b, A; "A" matches the earlier "a", so saving
                        // fails even though the box now shows "a;b;A".
                        if (srcLs.Contains(item.Trim().ToLower()))
                            hadSameNEItem = true;
                        srcLs.Add(item.Trim().ToLower());
                        if (this.txtColSourceItems.Text == "")
                            this.txtColSourceItems.Text = item.Trim();
                        else
                            this.txtColSourceItems.Text += ";" + item.Trim();
                    }
                    if (this.txtColSourceItems.Text == "")
                        throw new Exception("请输入数据项目(各数据项目之间用分号隔开)。");
                    // Quotes are rejected because the list is placed unchanged between single
                    // quotes in the update statement below.
                    if (this.txtColSourceItems.Text.IndexOf("'") >= 0
                        || this.txtColSourceItems.Text.IndexOf("\"") >= 0)
                        throw new Exception("输入的数据项目里含有无效字符。");
                    if (hadSameNEItem)
                        throw new Exception("数据项目不能有重复。");
                    refTable = string.Format("'{0}'", this.ddlSource.SelectedValue);
                    refCol = string.Format("'{0}'", this.txtColSourceItems.Text);
                }
                else if (this.ddlCol.SelectedIndex <= 0)
                {
                    string err = "请选择";
                    if (this.ddlSource.SelectedIndex == 1)
                        err += "码表名称";
                    else if (this.ddlSource.SelectedIndex == 2)
                        err += "系统数据项目";
                    else
                        err += "数据源字段";
                    err += "。";
                    throw new Exception(err);
                }
                else
                {
                    #region else if (this.ddlSource.SelectedIndex != 3) down the list
                    refTable = string.Format("'{0}'", this.ddlSource.SelectedValue);
                    // Filters apply only to code tables and system data, and only when a filter
                    // other than index 0 is chosen.
                    if ((this.ddlSource.SelectedIndex == 1 || this.ddlSource.SelectedIndex == 2)
                        && this.ddlColFilter.SelectedIndex > 0)
                    {
                        refCol = this.ddlCol.SelectedValue + ";";
                        // A literal value may not contain quotes or semicolons (the field
                        // separator), and may not be wrapped in braces, because braces mark a
                        // column reference.
                        if (this.ddlColFilter.SelectedIndex == this.ddlColFilter.Items.Count - 1)
                        {
                            this.txtColFilterValue.Text = this.txtColFilterValue.Text.Trim();
                            if (this.txtColFilterValue.Text.IndexOf("'") >= 0
                                || this.txtColFilterValue.Text.IndexOf("\"") >= 0
                                || this.txtColFilterValue.Text.IndexOf(";") >= 0
                                || this.txtColFilterValue.Text.StartsWith("{") && this.txtColFilterValue.Text.EndsWith("}"))
                            {
                                this.tryfocus("txtColFilterValue");
                                throw new Exception("输入的筛选值无效。");
                            }
                            refCol += this.txtColFilterValue.Text;
                        }
                        else
                            refCol += "{" + this.ddlColFilter.SelectedValue + "}";
                        refCol += ";" + (this.chkColFilterRecursively.Checked ? "1" : "0");
                        refCol = string.Format("'{0}'", refCol);
                    }
                    else if (this.ddlSource.SelectedIndex > 3)
                    {
                        refCol = this.ddlCol.SelectedValue;
                        this.txtColFilterValue.Text = this.txtColFilterValue.Text.Trim();
                        if (this.txtColFilterValue.Text != "")
                        {
                            if (this.txtColFilterValue.Text.IndexOf("'") >= 0
                                || this.txtColFilterValue.Text.IndexOf("\"") >= 0
                                || this.txtColFilterValue.Text.IndexOf(";") >= 0)
                            {
                                tryfocus("txtColFilterValue");
                                throw new Exception("输入的关联条件无效。");
                            }
                            refColWithF = "";
                            string[] refCols = this.txtColFilterValue.Text.Split(',');
                            foreach (string c in refCols)
                            {
                                string[] kv2 = c.Split('=');    //xx=xx
                                // A part with more than one "=" splits into more than two pieces
                                // and is rejected, as is an empty left side; an empty right side
                                // is accepted.
                                if (kv2.Length != 2 || kv2[0].Trim() == "")
                                {
                                    tryfocus("txtColFilterValue");
                                    throw new Exception("输入的关联条件无效。");
                                }
                                filterCol1 = kv2[0].Trim().ToUpper();
                                filterCol2 = kv2[1].Trim();
                                // The left side must be one of the source table's listed columns,
                                // which are upper-case.
                                li = this.ddlCol.Items.FindByValue(filterCol1);
                                if (li == null)
                                {
                                    tryfocus("txtColFilterValue");
                                    throw new Exception(string.Format("输入的关联条件无效：数据源【{0}】中不存在项目【{1}】。", this.ddlSource.SelectedItem.Text, filterCol1));
                                }
                                litmp = filterCol1 + "=";
                                if (filterCol2.StartsWith("{") && filterCol2.EndsWith("}"))
                                {
                                    //不能自己与自己关联
                                    if (filterCol2.Length < 3)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception("输入的关联条件无效。");
                                    }
                                    // "{deptid}" becomes "DEPTID" here.
                                    filterCol2 = filterCol2.Substring(1, filterCol2.Length - 2).ToUpper();
                                    if (filterCol2 == colName)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception("输入的关联条件无效：不能自己与自己关联。");
                                    }
                                    // ddlColFilter holds the current table's columns apart from
                                    // the edited one and the built-ins, so this check limits
                                    // references to those columns.
                                    li = this.ddlColFilter.Items.FindByValue(filterCol2);
                                    if (li == null)
                                    {
                                        tryfocus("txtColFilterValue");
                                        throw new Exception(string.Format("输入的关联条件无效：当前表中不存在字段【{0}】。", filterCol2));
                                    }
                                    litmp += "{" + filterCol2 + "}";
                                }
                                else
                                    litmp += filterCol2;
                                if (refColWithF == "")
                                    refColWithF = litmp;
                                else
                                    refColWithF += "," + litmp;
                            }
                            // Trimmed and normalised, "parentid = {deptid}, type=1" becomes
                            // "PARENTID={DEPTID},TYPE=1", and the value saved is
                            // 'COL;PARENTID={DEPTID},TYPE=1'.
                            refCol += ";" + refColWithF;
                        }
                        refCol = string.Format("'{0}'", refCol);
                    }
                    else
                        refCol = string.Format("'{0}'", this.ddlCol.SelectedValue);
                    #endregion
                }
                #endregion
            }
            // refTable and refCol are placed unquoted because they already hold either null or a
            // quoted string. The catalog table is chosen by the same BIZ_ prefix rule as in
            // Page_Load.
            string instsql = @"update {0} set reftable = {1}, refcolumn = {2}, selvalonly = {3}, LNKOTHSAMEREFCOLS = {4} where upper(tablename) = '{5}' and upper(columnname) = '{6}' ";
            _dbHelper.ExecuteNonQuery(string.Format(instsql, tbName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn", refTable, refCol
                , this.chkSelValOnly.Checked ? 1 : 0, this.chkLNKOTHSAMEREFCOLS.Checked ? 1 : 0, tbName.Replace("'", "''"), colName.Replace("'", "''"))); ;
            //日志
            logCol = "";
            if (this.ddlSource.SelectedIndex == 1)
                logCol = string.Format("码表【{0}】", this.ddlCol.SelectedItem.Text);
            else if (this.ddlSource.SelectedIndex == 2)
                logCol = string.Format("系统数据【{0}】", this.ddlCol.SelectedItem.Text);
            else if (this.ddlSource.SelectedIndex == 3)
                logCol = this.txtColSourceItems.Text;
            else if (this.ddlSource.SelectedIndex > 3)
                logCol = string.Format("{0}.{1}", this.ddlSource.SelectedItem.Text, this.ddlCol.SelectedItem.Text);
            if (this.ddlSource.SelectedIndex == 1 || this.ddlSource.SelectedIndex == 2)
            {
                // Length > 2 makes sure something lies between the quotes. The quotes are removed
                // and the value parsed again so the filter can be described; refTable still
                // carries its quotes here.
                if (this.ddlColFilter.SelectedIndex > 0 && refCol.Length > 2)
                {
                    selectedValueName = refCol.Substring(1, refCol.Length - 2);
                    rci = NewAssistant.parseRefCol(selectedValueName, refTable);
                    fltV = this.ddlColFilter.SelectedItem.Text;
                    // Column items carry the 【】 added in Page_Load; the "specified value" item has
                    // none and is kept as it is.
                    if (fltV.StartsWith("【") && fltV.EndsWith("】") && fltV.Length > 2)
                        fltV = fltV.Substring(1, fltV.Length - 2);
                    logCol += rci.getFilterDesc(this.ddlSource.SelectedValue, fltV);
                }
            }
            // For table sources txtColFilterValue was trimmed during validation, so a non-empty
            // value means link conditions were saved.
            if (this.ddlSource.SelectedIndex > 3 && this.txtColFilterValue.Text != "")
            {
                viewStr = refCol.Substring(1, refCol.Length - 2);
                rci = NewAssistant.parseRefCol(viewStr, refTable);
                logCol += rci.getFilterDesc(this.ddlSource.SelectedValue, "");
            }
            NewAssistant.CloseWindow(this, null, logCol);
        }
        catch (Exception err)
        {
            // The page stays open with the alert; if the error came before the update, nothing is
            // written.
            NewAssistant.Alert(this, err.Message);
        }
    }

    /// <summary>
    /// Resets the dependent controls, then fills ddlCol for the chosen source. Page_Load calls it
    /// directly with a null sender, so it must not rely on its arguments.
    /// </summary>
    protected void ddlSource_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.canseldept = 0;
        this.lbTipDept.Visible = false;
        this.lbTipFmt.Visible = false;
        this.ddlCol.Visible = true;
        this.ddlCol.Items.Clear();
        this.txtColSourceItems.Visible = false;
        // With no source, ddlCol holds just a "none" item and all filter controls are disabled.
        if (this.ddlSource.SelectedIndex <= 0)
        {
            this.ddlCol.Items.Add(new ListItem("- 无 -", ""));
            this.ddlCol.SelectedIndex = 0;
            this.setColFilterEnable(false);
            return;
        }
        try
        {
            #region begin down the list
            // Typed items replace ddlCol with a free-text box and use no filter.
            if (this.ddlSource.SelectedIndex == 3)  //数据源是指定数据项目
            {
                this.ddlCol.Visible = false;
                this.txtColSourceItems.Visible = true;
                this.setColFilterEnable(false);
            }
            else
            {
                DataSet ds = null;
                if (this.ddlSource.SelectedIndex == 1)
                {
                    this.ddlCol.Items.Add(new ListItem("- 请选择码表名称 -", ""));
                    // Each distinct dictionary name becomes one item; value and text are both that
                    // name, upper-cased below.
                    ds = _dbHelper.ExecuteDataSet("select distinct dicname as colname from con_dicitems order by dicname");
                    this.setColFilterEnable(true);
                }
                else if (this.ddlSource.SelectedIndex == 2)
                {
                    this.ddlCol.Items.Add(new ListItem("- 请选择系统数据项目 -", ""));
                    // System data offers three fixed items and needs no query, so ds stays null
                    // for this source.
                    this.ddlCol.Items.Add(new ListItem("用户姓名", "USERNAME"));
                    this.ddlCol.Items.Add(new ListItem("组织机构名称", "DEPTNAME"));
                    this.ddlCol.Items.Add(new ListItem("组织机构完整名称", "DEPTPATH"));
                    this.setColFilterEnable(true);
                    // Set for system data whatever filter is selected;
                    // ddlColFilter_SelectedIndexChanged lowers it again unless the last entry is
                    // chosen.
                    this.canseldept = 1;
                    this.lbTipDept.Visible = this.ddlColFilter.SelectedIndex == this.ddlColFilter.Items.Count - 1;
                }
                else
                {
                    this.ddlCol.Items.Add(new ListItem("- 请选择数据源字段 -", ""));
                    string tableName = this.ddlSource.SelectedValue;
                    // Catalog by prefix: MISBZ_ uses MIS_TBCOL, BIZ_ uses eng_bizcolumn, and
                    // anything else uses eng_xbiztablecolumn.
                    string tbCoolName = tableName.StartsWith("MISBZ_") ? "MIS_TBCOL"
                        : tableName.StartsWith("BIZ_") ? "eng_bizcolumn"
                        : "eng_xbiztablecolumn";
                    string sql = "select columnname as colname, cnname from {0} where upper(tablename) = '{1}' and colexp is null order by orderid";
                    ds = _dbHelper.ExecuteDataSet(string.Format(sql, tbCoolName, tableName.Replace("'", "''")));
                    // The filter dropdown is disabled for tables, but the text box is made
                    // editable again afterwards because it holds link conditions. These lines must
                    // follow setColFilterEnable, which resets index 0's text and makes the box
                    // read-only.
                    this.setColFilterEnable(false);
                    this.ddlColFilter.Items[0].Text = "(若需关联，请在右侧输入)";
                    this.ddlColFilter.SelectedIndex = 0;
                    this.txtColFilterValue.ReadOnly = false;
                    this.txtColFilterValue.BackColor = Color.White;
                    this.lbTipFmt.Visible = true;
                }
                // Skipped for system data, where ds is null.
                if (this.ddlSource.SelectedIndex != 2)
                {
                    List<string> inc = NewAssistant.xbizDataBuildInCols;
                    string colN, colC;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        colN = dr["colname"].ToString().ToUpper();
                        // Built-in columns are dropped for tables only; dictionary names (index 1)
                        // are all kept.
                        if (this.ddlSource.SelectedIndex > 1
                            && inc.Contains(colN))
                            continue;   //码表不滤掉
                        colC = "";
                        if (this.ddlSource.SelectedIndex == 1)
                            colC = colN;
                        else
                            colC = dr["cnname"].ToString();
                        if (colC == "")
                            colC = colN;
                        // Table columns show "display name【COL】"; dictionary names show just the
                        // name.
                        if (this.ddlSource.SelectedIndex != 1)
                            colC = string.Format("{0}【{1}】", colC, colN);
                        this.ddlCol.Items.Add(new ListItem(colC, colN));
                    }
                }
                this.ddlCol.SelectedIndex = 0;
            }
            #endregion
        }
        catch (Exception err)
        {
            // A query failure replaces the whole response with the message.
            NewAssistant.ClearResponseAndShowError(Response, err.Message);
        }
    }
    /// <summary>
    /// The text box is editable only when the last "specified value" entry is selected, and the
    /// recursive box is enabled only when some filter is chosen. It returns early while the
    /// dropdown is disabled, which keeps the editable box that table sources were given.
    /// </summary>
    protected void ddlColFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.canseldept = 0;
        this.lbTipDept.Visible = false;
        if (!this.ddlColFilter.Enabled)
            return;
        this.txtColFilterValue.ReadOnly = this.ddlColFilter.SelectedIndex != this.ddlColFilter.Items.Count - 1;
        this.txtColFilterValue.BackColor = this.txtColFilterValue.ReadOnly ? System.Drawing.Color.Silver : Color.White;
        this.chkColFilterRecursively.Enabled = this.ddlColFilter.SelectedIndex > 0;
        // Only system data with a literal filter turns on canseldept and the department tip.
        if (this.ddlSource.SelectedIndex == 2
            && this.ddlColFilter.SelectedIndex == this.ddlColFilter.Items.Count - 1)
        {
            this.canseldept = 1;
            this.lbTipDept.Visible = true;
        }
        // Focus is set only on postback; the direct call from Page_Load on the first request does
        // not move focus.
        if (this.IsPostBack)
            this.tryfocus("ddlColFilter");
    }
    /// <summary>
    /// 根据来源字段是否能从系统取得，设置筛选条件的展现与否
    /// </summary>
    /// <param name="b"></param>
    private void setColFilterEnable(bool b)
    {
        // Index 0 is reset to "(无)", since a table source may have changed its text. When enabled,
        // the last entry is relabelled by source: system data selects from an organisation, code
        // tables from a parent item.
        this.ddlColFilter.Items[0].Text = "(无)";
        if (b)
        {
            this.ddlColFilter.Enabled = true;
            this.txtColFilterValue.ReadOnly = false;
            this.txtColFilterValue.BackColor = Color.White;
            this.chkColFilterRecursively.Enabled = this.ddlColFilter.SelectedIndex > 0;
            if (this.ddlSource.SelectedIndex == 2)
            {
                this.ddlColFilter.Items[this.ddlColFilter.Items.Count - 1].Text = "(从指定机构选取)";
                this.chkColFilterRecursively.Text = "含子机构";
            }
            else
            {
                this.ddlColFilter.Items[this.ddlColFilter.Items.Count - 1].Text = "(指定父数据项值)";
                this.chkColFilterRecursively.Text = "含子项";
            }
            // The text box stays read-only unless the last "specified value" entry is selected.
            this.txtColFilterValue.ReadOnly = this.ddlColFilter.SelectedIndex != this.ddlColFilter.Items.Count - 1;
            this.txtColFilterValue.BackColor = this.txtColFilterValue.ReadOnly ? System.Drawing.Color.Silver : Color.White;
            this.chkColFilterRecursively.Enabled = this.ddlColFilter.SelectedIndex > 0;
        }
        else
        {
            this.ddlColFilter.Enabled = false;
            this.txtColFilterValue.ReadOnly = true;
            this.txtColFilterValue.BackColor = System.Drawing.Color.Silver;
            this.chkColFilterRecursively.Enabled = false;
            this.txtColFilterValue.ReadOnly = true;
            this.txtColFilterValue.BackColor = System.Drawing.Color.Silver;
            this.chkColFilterRecursively.Enabled = false;
        }
    }
    /// <summary>
    /// Registers a startup script that focuses the control with the given id, wrapped in
    /// JSFormatStringWithinTryCatch. The key is fixed, so only the first call in a response takes
    /// effect. Any exception is ignored so that a focus failure never hides the real error.
    /// </summary>
    private void tryfocus(string id)
    {
        try
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "_focustxtjs_sa24kkdsf"
                , string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format("document.all.{0}.focus();", id)));
        }
        catch { }
    }
}
