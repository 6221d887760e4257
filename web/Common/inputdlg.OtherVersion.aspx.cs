/*
 * Builds an input dialog whose optional panels are switched on by query-string flags, each turning
 * a "none" display field into "block". When coltb names a table, it joins that table's schema with
 * column metadata read from one of two catalog tables. The result fills a column dropdown, with
 * each item labelled by name, caption and key marker. The item value format and the client
 * onchange handler depend on the mode. A request without a signed-in user gets an error and sets
 * nothing. Responses are marked as not cacheable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using ASP;

public class common_inputdlg : Page, IRequiresSessionState {
 protected DefaultProfile Profile {
 get {
 return ((DefaultProfile)(this.Context.Profile));
 }
}
protected global_asax ApplicationInstance {
 get {
 return ((global_asax)(this.Context.ApplicationInstance));
 }
}
protected global::System.Web.UI.WebControls.DropDownList sel_tbcols;

protected global::System.Web.UI.WebControls.CheckBox chkSelValOnly;

protected global::System.Web.UI.HtmlControls.HtmlForm form1;

protected string colhead;

protected string colval;

protected string valrules = "none";

protected string defvals = "none";

protected string filtervals = "none";

protected string bizdatafmts = "none";

protected string tbcols = "none";

norviNia.Core.Database.DatabaseHelper dbHelper = new norviNia.Core.Database.DatabaseHelper();

protected void Page_Load(object sender, EventArgs e) {
// Expiring now and marking the response NoCache make every opening of the dialog run this code
// again, instead of reusing an earlier page.
Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user OID of zero or below counts as not signed in, so the response is replaced by an
        // error before any field is set.
        if ((NewAssistant.CurrentUserOID <= 0)) {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        this.colhead = HttpUtility.HtmlEncode(string.Concat(Request.QueryString["colhead"],""));
        this.colval = string.Concat(Request.QueryString["colval"],"");
        // colval is not HTML-encoded. Only double quotes are replaced, so a"b becomes a&quot;b.
        this.colval = this.colval.Replace("\"","&quot;");
        if ((Request.QueryString["filtervals"] == "1")) {
            this.filtervals = "block";
        }
        if ((Request.QueryString["bizdatafmts"] == "1")) {
            this.bizdatafmts = "block";
        }
        bool iscolexp = (Request.QueryString["iscolexp"] == "1");
        // In column-expression mode the placeholder text is cleared, so the input opens empty.
        if ((iscolexp && (this.colval == "(请设置)"))) {
            this.colval = "";
        }
        if ((Request.QueryString["isdefval"] == "1")) {
            this.defvals = "block";
        }
        if ((Request.QueryString["selonly"] == "1")) {
            this.chkSelValOnly.Checked = true;
        }
        if ((Request.QueryString["valrules"] == "1")) {
            this.valrules = "block";
        }
        string onlytb = string.Concat(Request.QueryString["coltb"],"");
        onlytb = onlytb.Trim();
        // A coltb made only of spaces trims to empty and skips the column list, and tbcols stays
        // "none".
        if ((onlytb != "")) {
            this.tbcols = "block";
            // This first item has an empty value and serves as the prompt.
            this.sel_tbcols.Items.Add(new ListItem("(选择字段)", ""));
            try {
                List<string> ignorecols = NewAssistant.xbizDataBuildInCols;
                DataTable dttk = this.dbHelper.GetSchemaTableWithECODataType(onlytb, true);
                // Single quotes are doubled, so O'X becomes O''X inside the SQL literal. Names
                // starting with XBIZ_ in any case read eng_xbiztablecolumn, and all others read
                // eng_bizcolumn.
                string sqltb = onlytb.Replace("\'", "\'\'");
                string sql;
                if (onlytb.ToUpper().StartsWith("XBIZ_")) {
                    sql = string.Format("select columnname, cnname, colexp from eng_xbiztablecolumn where upper(tablename) = \'{0}\'", sqltb);
                }
                else {
                    sql = string.Format("select columnname, cnname, colexp from eng_bizcolumn where upper(tablename) = \'{0}\'", sqltb);
                }
                DataTable dtOpen = this.dbHelper.ExecuteDataSet(sql).Tables[0];
                foreach (DataRow drtk in dttk.Rows) {
                    // Schema rows without a PresumedECODataType are left out of the list.
                    if ((drtk["PresumedECODataType"] != DBNull.Value)) {
                        string s = drtk["ColumnName"].ToString().ToUpper();
                        string txt = "";
                        DataRow[] openRows = dtOpen.Select(string.Format("columnname = \'{0}\'", s));
                        // A built-in column with no metadata row is dropped in valrules mode. In
                        // other modes it is kept only when the schema marks it as a key.
                        if ((openRows.Length == 0)) {
                            if (ignorecols.Contains(s)) {
                                if ((Request.QueryString["valrules"] == "1")) {
                                    continue;
                                }
                                if ((drtk["IsKey"].ToString().ToLower() == "false")) {
                                    continue;
                                }
                            }
                        }
                        else {
                            // When a metadata row exists, column-expression mode skips columns
                            // that already have an expression. Otherwise the caption comes from
                            // cnname.
                            if ((iscolexp && (openRows[0]["colexp"].ToString().Trim() != ""))) {
                                continue;
                            }
                            txt = openRows[0]["cnname"].ToString().Trim();
                        }
                        // For column NAME with caption X, the label is "NAME【X】", plus the key
                        // suffix if it is a key. With no caption, the label is just NAME.
                        if ((txt == "")) {
                            txt = s;
                        }
                        else {
                            txt = string.Format("{0}【{1}】", s, txt);
                        }
                        if ((drtk["IsKey"].ToString().ToLower() == "true")) {
                            txt = (txt + "(主键)");
                        }
                        // In valrules mode the value is the placeholder {NAME}, and in other modes
                        // it is the qualified a.NAME.
                        if ((Request.QueryString["valrules"] == "1")) {
                            this.sel_tbcols.Items.Add(new ListItem(txt, ("{" + (s + "}"))));
                        }
                        else {
                            this.sel_tbcols.Items.Add(new ListItem(txt, ("a." + s)));
                        }
                    }
                }
                // The handler is chosen by priority: valrules first, then iscolexp, then
                // filtervals, with the order-by handler as the fallback.
                if ((Request.QueryString["valrules"] == "1")) {
                    this.sel_tbcols.Attributes["onchange"] = "apporrepcolname()";
                }
                else {
                    if (iscolexp) {
                        this.sel_tbcols.Attributes["onchange"] = "insertddlval(true)";
                    }
                    else {
                        if ((Request.QueryString["filtervals"] == "1")) {
                            this.sel_tbcols.Attributes["onchange"] = "insertddlval_filter()";
                        }
                        else {
                            this.sel_tbcols.Attributes["onchange"] = "insertddlval_orderby()";
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Any failure discards the items added so far and leaves a single item with an
                // empty value that shows the exception message.
                this.sel_tbcols.Items.Clear();
                this.sel_tbcols.Items.Add(new ListItem(string.Format("(出错了:{0})", ex.Message), ""));
            }
        }
    }
}
