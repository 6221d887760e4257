/*
 * Builds a filter condition for a data list from up to six rows of bracket, column, operator,
 * value and logic selections, and keeps it in session state. Column names, types and reference
 * details come from a schema table and a column list found in the session under a prefix passed as
 * the _sk query value. On first load each row's column list is filled and the previous selections
 * are restored. btnOK_Click turns each used row into a clause through getfilter, joins the clauses
 * with the chosen logic, checks brackets, and saves both the joined text and the raw selections.
 * btnClear_Click empties both, and changing a column resets its row and sets value helpers through
 * setTxtAttrs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using norviNia.Core.Database;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;


/// <summary>
/// Each filter row n is made of the controls ddlLB n, ddlCol n, ddlOP n, txtVal n and ddlRB n, plus
/// ddlLogic n for rows below the last. Methods find them by building the ID from the row number, so
/// renaming a control breaks that lookup.
/// </summary>
public class Biz_xbizfilter : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP1;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLogic1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP2;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLogic2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB3;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol3;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP3;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal3;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB3;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLogic3;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP4;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLogic4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB5;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol5;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP5;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal5;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB5;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLogic5;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlLB6;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCol6;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOP6;
    
    protected global::System.Web.UI.WebControls.TextBox txtVal6;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlRB6;
    
    protected global::System.Web.UI.WebControls.Button btnOK;
    
    protected global::System.Web.UI.WebControls.Button btnClear;
    
    protected global::System.Web.UI.WebControls.Button btnCancel;
    
    protected global::System.Web.UI.WebControls.Label lbError;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Prefix taken from the _sk query value and put before every session key, so pages using
    /// different prefixes keep separate schema, columns and filter state.
    /// </summary>
    private string sessionKeyPre;
    
    /// <summary>
    /// Upper-cased tb query value; Page_Load stops with a message when it is empty.
    /// </summary>
    protected string tbName;
    
    /// <summary>
    /// Created with the configured command timeout and handed to the date-time expression builder
    /// in getfilter.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);
    
    /// <summary>
    /// Client ID of the control to focus. Page_Load sets the OK button, and the handlers that run
    /// after it overwrite this with the logic list that raised an error or the column list just
    /// changed.
    /// </summary>
    protected string lastFocusCtrlID = "";
    
    /// <summary>
    /// Rows are numbered 1 to filtersCount. Only rows below this number have a logic list, which is
    /// why every method checks filterNo &lt; filtersCount before touching ddlLogic.
    /// </summary>
    private int filtersCount = 6;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // The response is marked expired and uncacheable, so each request rebuilds the dialog from
        // the current session state.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        // A non-positive current user ID means there is no signed-in user; the response is
        // replaced with an error and nothing else runs.
        if ((NewAssistant.CurrentUserOID <= 0))
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        
        // Appending "" turns a missing query value into an empty string, so the Trim calls below
        // never get null.
        this.tbName = (Request.QueryString["tb"] + "");
        this.tbName = this.tbName.Trim().ToUpper();
        this.sessionKeyPre = (Request.QueryString["_sk"] + "");
        this.sessionKeyPre = this.sessionKeyPre.Trim();
        // Both session objects must already have been stored under the prefix; without them no
        // column list or type lookup can work.
        if (((((this.tbName == "") 
                    || (this.sessionKeyPre == "")) 
                    || (this.XBizDataSchema == null)) 
                    || (this.XBizDataColumns == null)))
        {
            NewAssistant.ClearResponseAndShowMsg(Response, null);
            return;
        }
        
        // Column lists and saved selections are loaded only on the first request. On postbacks the
        // controls keep their posted state, and restoring would overwrite what the user just
        // entered.
        if ((this.IsPostBack == false))
        {
            List<string> buildInCols = NewAssistant.xbizDataBuildInCols;
            
            for (int i = 1; (i <= this.filtersCount); i = (i + 1))
            {
                this.restoresettings(i, buildInCols);
            }
        }
        
        // Any row holding a real value, not empty and not one of the two picker placeholders, is
        // shown in black, undoing the gray that setTxtAttrs gives placeholders.
        for (int i = 1; (i <= this.filtersCount); i = (i + 1))
        {
            System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + i) 
                            + ""))));
            if ((((txtVal.Text != "") 
                        && (txtVal.Text != "<双击选择日期>")) 
                        && (txtVal.Text != "<双击选择数据>")))
            {
                txtVal.ForeColor = System.Drawing.Color.Black;
            }
        }
        
        this.lastFocusCtrlID = this.btnOK.ClientID;
    }
    
    /// <summary>
    /// Stops at the first row that fails validation, leaving the error from getfilter in lbError
    /// and the session unchanged. Otherwise each row's clause is wrapped in its selected left and
    /// right bracket values and joined to the previous used row with that row's logic value. A
    /// parallel string uses 1=2 in place of each clause, so the bracket check counts only the
    /// bracket list selections and not parentheses inside column expressions or typed values.
    /// </summary>
    protected void btnOK_Click(object sender, System.EventArgs e) {
        string filters = "";
        int lastindex = 0;
        string filterwithnull = "";
        for (int i = 1; (i <= this.filtersCount); i = (i + 1))
        {
            System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + i) 
                            + ""))));
            if ((((txtVal.Text != "") 
                        && (txtVal.Text != "<双击选择日期>")) 
                        && (txtVal.Text != "<双击选择数据>")))
            {
                txtVal.ForeColor = System.Drawing.Color.Black;
            }
            
            // getfilter returns null on invalid input, "" for a row with no column chosen, and the
            // clause text otherwise.
            string thefilter = this.getfilter(i);
            
            if ((thefilter == null))
            {
                return;
            }
            
            if ((thefilter != ""))
            {
                System.Web.UI.WebControls.DropDownList ddlLB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLB" + i) 
                                + ""))));
                System.Web.UI.WebControls.DropDownList ddlRB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlRB" + i) 
                                + ""))));
                // The first used row starts both strings; later used rows are appended after the
                // logic value of the last used row before them.
                if ((filters == ""))
                {
                    filters = ((ddlLB.SelectedValue + thefilter) 
                                + ddlRB.SelectedValue);
                    filterwithnull = ((ddlLB.SelectedValue + "1=2") 
                                + ddlRB.SelectedValue);
                }
                else
                {
                    // lastindex is the last row that produced a clause, so blank rows in between
                    // are skipped. For example, with rows 1 and 4 used, row 1's logic list joins
                    // them and ddlLogic2 and ddlLogic3 are ignored.
                    if ((lastindex > 0))
                    {
                        System.Web.UI.WebControls.DropDownList ddlLogic = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLogic" + lastindex) 
                                        + ""))));
                        // Index 0 of a logic list means no logic was chosen; two clauses cannot be
                        // joined without one, so focus goes to that list and nothing is saved.
                        if ((ddlLogic.SelectedIndex == 0))
                        {
                            System.Web.UI.WebControls.DropDownList ddlCol = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlCol" + lastindex) 
                                            + ""))));
                            this.lbError.Text = String.Format("条件多于一个时，必须选择关系符(字段[{0}]处缺少关系符)。", ddlCol.SelectedItem.Text);
                            this.lastFocusCtrlID = ddlLogic.ClientID;
                            return;
                        }
                        filters = (((((filters + " ") 
                                    + (ddlLogic.SelectedValue + " ")) 
                                    + ddlLB.SelectedValue) 
                                    + thefilter) 
                                    + ddlRB.SelectedValue);
                        filterwithnull = (((((filterwithnull + " ") 
                                    + (ddlLogic.SelectedValue + " ")) 
                                    + ddlLB.SelectedValue) 
                                    + "1=2") 
                                    + ddlRB.SelectedValue);
                    }
                }
                lastindex = i;
            }
        }
        
        // Runs only when at least one row is used. A check on the 1=2 string catches unbalanced
        // bracket selections before anything reaches the session.
        if (((filterwithnull != "") 
                    && (this.isBracketsMatch(filterwithnull) == false)))
        {
            this.lbError.Text = "左右括号不匹配，请检查。";
            return;
        }
        // The joined string and the raw selections are written only after every row passed
        // validation.
        this.XBizCustomFilters = filters;
        
        // Created on first save; savesettings then adds or refreshes one list per row.
        if ((this.XBizCustomFilterSettings == null))
        {
            this.XBizCustomFilterSettings = new Dictionary<int, List<string>>();
        }
        for (int i = 1; (i <= this.filtersCount); i = (i + 1))
        {
            this.savesettings(i);
        }
        // Registers the client script from NewAssistant.JSFormatString that calls setretclose on
        // the client after a successful save.
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "jssetretcloseok", String.Format(NewAssistant.JSFormatString, "setretclose('');"));
    }
    
    /// <summary>
    /// Empties the joined filter and every saved row list but keeps the dictionary keys. On the
    /// next first load restoresettings sees fewer than six entries for each row and leaves the
    /// defaults.
    /// </summary>
    protected void btnClear_Click(object sender, System.EventArgs e) {
        this.XBizCustomFilters = "";
        
        if ((this.XBizCustomFilterSettings != null))
        {
            foreach (int filterNo in this.XBizCustomFilterSettings.Keys)
            {
                if ((this.XBizCustomFilterSettings[filterNo] != null))
                {
                    this.XBizCustomFilterSettings[filterNo].Clear();
                }
            }
        }
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "jssetretcloseclear", String.Format(NewAssistant.JSFormatString, "setretclose('');"));
    }
    
    /// <summary>
    /// Reads the PresumedECODataType of a column from the session schema. It throws when the column
    /// is missing or the type is DBNull, so callers only reach the type branches for columns the
    /// schema describes.
    /// </summary>
    private norviNiaDataType getBizColECOType(string colName) {
        DataRow[] rows = this.XBizDataSchema.Select(String.Format("columnname = '{0}'", colName));
        if ((rows.Length == 0))
        {
            throw new Exception(String.Format("找不到字段 {0} 的数据类型。", colName));
        }
        if ((rows[0]["PresumedECODataType"] == System.DBNull.Value))
        {
            throw new Exception(String.Format("系统不支持字段 {0} 的数据类型。", colName));
        }
        return ((norviNiaDataType)(rows[0]["PresumedECODataType"]));
    }
    
    /// <summary>
    /// Display name for a column list item; falls back to the column name itself when the schema
    /// has no row for it or an empty CNNAME.
    /// </summary>
    private string getBizColCNName(string colName) {
        string cname = "";
        DataRow[] rows = this.XBizDataSchema.Select(String.Format("columnname = '{0}'", colName));
        if ((rows.Length > 0))
        {
            cname = rows[0]["CNNAME"].ToString().Trim();
        }
        if ((cname == ""))
        {
            cname = colName;
        }
        return cname;
    }
    
    /// <summary>
    /// A non-empty COLEXP makes getfilter filter on that expression in parentheses instead of on
    /// the column through alias a.
    /// </summary>
    private string getBizColExp(string colName) {
        DataRow[] rows = this.XBizDataSchema.Select(String.Format("columnname = '{0}'", colName));
        if ((rows.Length == 0))
        {
            return "";
        }
        return rows[0]["COLEXP"].ToString().Trim();
    }
    
    /// <summary>
    /// Upper-cased REFTABLE. A non-empty result makes the value box a picker; the value SYSTEM
    /// picks from the built-in user and department lists.
    /// </summary>
    private string getBizColRefTable(string colName) {
        DataRow[] rows = this.XBizDataSchema.Select(String.Format("columnname = '{0}'", colName));
        if ((rows.Length == 0))
        {
            return "";
        }
        return rows[0]["REFTABLE"].ToString().Trim().ToUpper();
    }
    
    private string getBizColRefColumn(string colName) {
        DataRow[] rows = this.XBizDataSchema.Select(String.Format("columnname = '{0}'", colName));
        if ((rows.Length == 0))
        {
            return "";
        }
        return rows[0]["REFCOLUMN"].ToString();
    }
    
    /// <summary>
    /// Shared handler for every row's column list. It expects the control ID to end with the row
    /// number after the ddlCol prefix. Changing the column always clears the value and its client
    /// handlers, because a value picked for one column type makes no sense for another.
    /// </summary>
    protected void ddlCol_SelectedIndexChanged(object sender, System.EventArgs e) {
        System.Web.UI.WebControls.DropDownList ddl = ((global::System.Web.UI.WebControls.DropDownList)(sender));
        
        this.lastFocusCtrlID = ddl.ClientID;
        int filterNo = int.Parse(norviNia.Utility.BaseHelper.TrimStart1(ddl.ID, "ddlCol"));
        System.Web.UI.WebControls.DropDownList ddlLB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlOP = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlOP" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlRB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlRB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlLogic = null;
        if ((filterNo < this.filtersCount))
        {
            ddlLogic = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLogic" + filterNo) 
                            + ""))));
        }
        
        txtVal.Text = "";
        txtVal.ForeColor = System.Drawing.Color.Black;
        txtVal.Attributes["onfocus"] = "";
        txtVal.Attributes["ondblclick"] = "";
        txtVal.ToolTip = "";
        // Choosing the blank first item, or no item, clears the whole row so that savesettings and
        // getfilter treat it as unused.
        if ((ddl.SelectedIndex <= 0))
        {
            ddlLB.SelectedIndex = 0;
            ddlOP.SelectedIndex = 0;
            ddlRB.SelectedIndex = 0;
            if ((filterNo < this.filtersCount))
            {
                ddlLogic.SelectedIndex = 0;
            }
            return;
        }
        
        // Only a real column gets type-specific picker behaviour and placeholder text.
        this.setTxtAttrs(ddl, txtVal);
    }
    
    /// <summary>
    /// DateTime columns get a date picker on double-click. Columns with a reference table get a
    /// data picker: for SYSTEM the parsed reference column chooses between the user-name picker,
    /// the department-name picker (1) and the department-path picker (0), and for any other table
    /// onselcolval receives the column name. Other columns keep a plain box. Placeholders are
    /// written only into an empty box, so a restored value is kept.
    /// </summary>
    private void setTxtAttrs(System.Web.UI.WebControls.DropDownList ddlCol, System.Web.UI.WebControls.TextBox txtVal) {
        string s2 = "";
        
        if ((this.getBizColECOType(ddlCol.SelectedValue) == norviNiaDataType.DateTime))
        {
            txtVal.Attributes["ondblclick"] = "this.style.color='black';ShowDateControl(this);";
            txtVal.Attributes["onfocus"] = "if(this.value=='<双击选择日期>')this.value='';this.style.color='black';";
            txtVal.ToolTip = "双击选择日期";
            if ((txtVal.Text == ""))
            {
                txtVal.Text = "<双击选择日期>";
                txtVal.ForeColor = System.Drawing.Color.Gray;
            }
        }
        else
        {
            if (((s2 = this.getBizColRefTable(ddlCol.SelectedValue)) != ""))
            {
                if ((s2 == "SYSTEM"))
                {
                    string s3 = this.getBizColRefColumn(ddlCol.SelectedValue).Trim().ToUpper();
                    // The trimmed, upper-cased REFCOLUMN and the table name are parsed, and only
                    // the resulting refcol decides which picker is used. A SYSTEM column with any
                    // other refcol gets no double-click handler but still gets the placeholder.
                    refColInfo rci = (new ADClass2()).parseRefCol(s3, s2);
                    s3 = rci.refcol;
                    if ((s3 == "USERNAME"))
                    {
                        txtVal.Attributes["ondblclick"] = "onselusername()";
                    }
                    else
                    {
                        if ((s3 == "DEPTNAME"))
                        {
                            txtVal.Attributes["ondblclick"] = "onseldeptname(0, 1)";
                        }
                        else
                        {
                            if ((s3 == "DEPTPATH"))
                            {
                                txtVal.Attributes["ondblclick"] = "onseldeptname(0, 0)";
                            }
                        }
                    }
                }
                else
                {
                    txtVal.Attributes["ondblclick"] = String.Format("this.style.color=\'black\';onselcolval(\'{0}\');", ddlCol.SelectedValue);
                }
                
                txtVal.Attributes["onfocus"] = "if(this.value=='<双击选择数据>')this.value='';this.style.color='black';";
                txtVal.ToolTip = "双击选择数据";
                if ((txtVal.Text == ""))
                {
                    txtVal.Text = "<双击选择数据>";
                    txtVal.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }
    }
    
    /// <summary>
    /// Builds one clause of the form "column operator value". For example, numeric column AMT with
    /// operator "&gt;=" and value 100 gives "a.AMT &gt;= 100", and a string column NAME with "like"
    /// and abc gives "a.NAME like '%abc%'". On invalid input it sets lbError and returns null.
    /// </summary>
    private string getfilter(int filterNo) {
        System.Web.UI.WebControls.DropDownList ddlCol = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlCol" + filterNo) 
                        + ""))));
        if ((ddlCol.SelectedIndex <= 0))
        {
            return "";
        }
        string thename = ddlCol.SelectedItem.Text;
        string refname = ddlCol.SelectedItem.Value;
        string thecol;
        string colexp = this.getBizColExp(refname);
        if ((colexp == ""))
        {
            thecol = ("a." + refname);
        }
        else
        {
            thecol = ("(" 
                        + (colexp + ")"));
        }
        System.Web.UI.WebControls.DropDownList ddlOP = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlOP" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + filterNo) 
                        + ""))));
        // Trimming writes back to the box, so the saved settings keep the trimmed text.
        txtVal.Text = txtVal.Text.Trim();
        // These two operators take no value, so the box is cleared and the clause is returned
        // before any value or type check; an expression column can use them with an empty box.
        if (((ddlOP.SelectedValue == "is null") 
                    || (ddlOP.SelectedValue == "is not null")))
        {
            txtVal.Text = "";
            return String.Format("{0} {1}", thecol, ddlOP.SelectedValue);
        }
        string v = txtVal.Text;
        // A placeholder left in the box counts as no value.
        if (((txtVal.Text == "<双击选择日期>") 
                    || (txtVal.Text == "<双击选择数据>")))
        {
            v = "";
        }
        // Expression columns must have a value for every operator other than is null and is not
        // null.
        if (((colexp != "") 
                    && (v == "")))
        {
            this.lbError.Text = String.Format("请给[{0}]输入数据。", thename);
            return null;
        }
        // Values holding a single quote, double quote, semicolon, pipe or plus are refused before
        // any clause is built.
        if ((v.IndexOfAny("'\";|+".ToCharArray()) >= 0))
        {
            this.lbError.Text = String.Format("给[{0}]输入的值无效。", thename);
            return null;
        }
        norviNiaDataType valtype = this.getBizColECOType(refname);
        // Like and not like are allowed only on String columns.
        if ((valtype != norviNiaDataType.String))
        {
            if (((ddlOP.SelectedValue == "like") 
                        || (ddlOP.SelectedValue == "not like")))
            {
                this.lbError.Text = String.Format("[{0}]不支持包含运算。", thename);
                return null;
            }
        }
        if ((valtype == norviNiaDataType.DateTime))
        {
            System.DateTime dt;
            if ((!(System.DateTime.TryParse(v, out dt))))
            {
                this.lbError.Text = String.Format("请给[{0}]输入有效的日期时间数据(双击文本框可选择日期)。", thename);
                return null;
            }
            // Validated with DateTime.TryParse, then the expression is built by PublicAssistant.
            // The last argument is true when the text has no colon, so input such as 2020-01-31
            // counts as a date without a time.
            return norviNia.Core.PublicAssistant.GetColumnDateTimeExp(this._dbHelper, thecol, ddlOP.SelectedValue, dt, (v.IndexOf(":") < 0));
        }
        // The float parse only validates the number; the typed text itself goes into the clause,
        // so 12.50 stays 12.50.
        if ((valtype == norviNiaDataType.Numeric))
        {
            float f = 0;
            if ((!(float.TryParse(v, out f))))
            {
                this.lbError.Text = String.Format("请给[{0}]输入有效的数值数据", thename);
                if ((txtVal.ToolTip == "双击选择数据"))
                {
                    this.lbError.Text = (this.lbError.Text + "(双击文本框可选择数据)");
                }
                this.lbError.Text = (this.lbError.Text + "。");
                return null;
            }
            return String.Format("{0} {1} {2}", thecol, ddlOP.SelectedValue, v);
        }
        else
        {
            if ((v == ""))
            {
                this.lbError.Text = String.Format("请给[{0}]输入字符串数据", thename);
                if ((txtVal.ToolTip == "双击选择数据"))
                {
                    this.lbError.Text = (this.lbError.Text + "(双击文本框可选择数据)");
                }
                this.lbError.Text = (this.lbError.Text + "。");
                return null;
            }
            if (((ddlOP.SelectedValue == "like") 
                        || (ddlOP.SelectedValue == "not like")))
            {
                return String.Format("{0} {1} \'%{2}%\'", thecol, ddlOP.SelectedValue, v);
            }
            return String.Format("{0} {1} \'{2}\'", thecol, ddlOP.SelectedValue, v);
        }
    }
    
    /// <summary>
    /// Stores a row as six strings: left bracket index, column index, operator index, value text,
    /// right bracket index and logic index. The last row has no logic list and stores "0". A row
    /// with no column is stored as zeros and an empty value, so every list has six entries for
    /// restoresettings.
    /// </summary>
    private void savesettings(int filterNo) {
        System.Web.UI.WebControls.DropDownList ddlLB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlCol = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlCol" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlOP = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlOP" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlRB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlRB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlLogic = null;
        if ((filterNo < this.filtersCount))
        {
            ddlLogic = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLogic" + filterNo) 
                            + ""))));
        }
        
        // The dictionary must already exist; btnOK_Click creates it before calling this.
        if (((this.XBizCustomFilterSettings.ContainsKey(filterNo) == false) 
                    || (this.XBizCustomFilterSettings[filterNo] == null)))
        {
            this.XBizCustomFilterSettings[filterNo] = new List<string>();
        }
        this.XBizCustomFilterSettings[filterNo].Clear();
        if ((ddlCol.SelectedIndex > 0))
        {
            this.XBizCustomFilterSettings[filterNo].Add(ddlLB.SelectedIndex.ToString());
            this.XBizCustomFilterSettings[filterNo].Add(ddlCol.SelectedIndex.ToString());
            this.XBizCustomFilterSettings[filterNo].Add(ddlOP.SelectedIndex.ToString());
            this.XBizCustomFilterSettings[filterNo].Add(txtVal.Text);
            this.XBizCustomFilterSettings[filterNo].Add(ddlRB.SelectedIndex.ToString());
            if ((filterNo < this.filtersCount))
            {
                this.XBizCustomFilterSettings[filterNo].Add(ddlLogic.SelectedIndex.ToString());
            }
            else
            {
                this.XBizCustomFilterSettings[filterNo].Add("0");
            }
        }
        else
        {
            this.XBizCustomFilterSettings[filterNo].Add("0");
            this.XBizCustomFilterSettings[filterNo].Add("0");
            this.XBizCustomFilterSettings[filterNo].Add("0");
            this.XBizCustomFilterSettings[filterNo].Add("");
            this.XBizCustomFilterSettings[filterNo].Add("0");
            this.XBizCustomFilterSettings[filterNo].Add("0");
        }
    }
    
    /// <summary>
    /// Fills the row's column list with an empty first item plus every session column not in the
    /// built-in list, then reapplies the six saved values. Selections are saved as indexes, so a
    /// restored column matches the same column only while the column list and built-in list keep
    /// the same order.
    /// </summary>
    private void restoresettings(int filterNo, List<string> buildInCols) {
        System.Web.UI.WebControls.DropDownList ddlLB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlCol = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlCol" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlOP = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlOP" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.TextBox txtVal = ((global::System.Web.UI.WebControls.TextBox)(this.FindControl((("txtVal" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlRB = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlRB" + filterNo) 
                        + ""))));
        System.Web.UI.WebControls.DropDownList ddlLogic = null;
        if ((filterNo < this.filtersCount))
        {
            ddlLogic = ((global::System.Web.UI.WebControls.DropDownList)(this.FindControl((("ddlLogic" + filterNo) 
                            + ""))));
            ddlLogic.SelectedIndex = 0;
        }
        
        ddlCol.Items.Clear();
        ddlCol.Items.Add(new ListItem("", ""));
        foreach (string dc in this.XBizDataColumns)
        {
            if ((buildInCols.Contains(dc) == false))
            {
                string cname = this.getBizColCNName(dc);
                ddlCol.Items.Add(new ListItem(cname, dc));
            }
        }
        
        ddlCol.SelectedIndex = 0;
        
        // Without saved settings for the row, or with fewer than six entries as after
        // btnClear_Click, the row stays at its defaults.
        if (((this.XBizCustomFilterSettings == null) 
                    || (this.XBizCustomFilterSettings.ContainsKey(filterNo) == false) 
                    || (this.XBizCustomFilterSettings[filterNo] == null)))
        {
            return;
        }
        List<string> myN = this.XBizCustomFilterSettings[filterNo];
        if ((myN.Count < 6))
        {
            return;
        }
        
        ddlLB.SelectedIndex = int.Parse(myN[0]);
        int colindex = int.Parse(myN[1]);
        // A saved column index beyond the current list leaves the blank item selected, but the
        // other saved indexes are still applied.
        if (((ddlCol.Items.Count > 0) 
                    && (colindex < ddlCol.Items.Count)))
        {
            ddlCol.SelectedIndex = colindex;
        }
        
        ddlOP.SelectedIndex = int.Parse(myN[2]);
        txtVal.Text = myN[3];
        ddlRB.SelectedIndex = int.Parse(myN[4]);
        if ((filterNo < this.filtersCount))
        {
            ddlLogic.SelectedIndex = int.Parse(myN[5]);
        }
        
        // Reapplies picker handlers and placeholder styling; the restored text is already in the
        // box, so no placeholder replaces it.
        if ((ddlCol.SelectedIndex > 0))
        {
            this.setTxtAttrs(ddlCol, txtVal);
        }
    }
    
    /// <summary>
    /// Pushes each opening parenthesis and pops one for each closing one. A closing parenthesis
    /// with nothing to pop, as in ")(", fails at once, and leftovers fail at the end, as in
    /// "((1=2)". Other characters are ignored.
    /// </summary>
    private bool isBracketsMatch(string exp) {
        Stack<char> brackets = new Stack<char>();
        foreach (char c in exp)
        {
            if ((c == '('))
            {
                brackets.Push(c);
            }
            if ((c == ')'))
            {
                if ((brackets.Count == 0))
                {
                    return false;
                }
                brackets.Pop();
            }
        }
        return (brackets.Count == 0);
    }
    
    /// <summary>
    /// Schema rows with columnname, CNNAME, COLEXP, REFTABLE, REFCOLUMN and PresumedECODataType,
    /// read from the session; this page only reads it.
    /// </summary>
    private System.Data.DataTable XBizDataSchema {
        get {
            if ((this.Session[(this.sessionKeyPre + "XBizDataSchema")] == null))
            {
                return null;
            }
            return ((System.Data.DataTable)(this.Session[(this.sessionKeyPre + "XBizDataSchema")]));
        }
    }
    
    /// <summary>
    /// Column names offered in each row's column list, in the session order that the saved indexes
    /// depend on.
    /// </summary>
    private List<string> XBizDataColumns {
        get {
            if ((this.Session[(this.sessionKeyPre + "XBizDataColumns")] == null))
            {
                return null;
            }
            return ((List<string>)(this.Session[(this.sessionKeyPre + "XBizDataColumns")]));
        }
    }
    
    private List<string> XBizHideColumns {
        get {
            if ((this.Session[(this.sessionKeyPre + "XBizHideColumns")] == null))
            {
                return null;
            }
            return ((List<string>)(this.Session[(this.sessionKeyPre + "XBizHideColumns")]));
        }
        set {
            this.Session[(this.sessionKeyPre + "XBizHideColumns")] = value;
        }
    }
    
    /// <summary>
    /// Joined filter text saved by btnOK_Click; reads return "" when nothing is stored.
    /// </summary>
    private string XBizCustomFilters {
        get {
            if ((this.Session[(this.sessionKeyPre + "XBizCustomFilters")] == null))
            {
                return "";
            }
            return ((string)(this.Session[(this.sessionKeyPre + "XBizCustomFilters")]));
        }
        set {
            this.Session[(this.sessionKeyPre + "XBizCustomFilters")] = value;
        }
    }
    
    /// <summary>
    /// Saved selections keyed by row number 1 to filtersCount, each a list of six strings written
    /// by savesettings. Null until the first successful OK.
    /// </summary>
    private Dictionary<int, List<string>> XBizCustomFilterSettings {
        get {
            if ((this.Session[(this.sessionKeyPre + "XBizCustomFilterSettings")] == null))
            {
                return null;
            }
            return ((Dictionary<int, List<string>>)(this.Session[(this.sessionKeyPre + "XBizCustomFilterSettings")]));
        }
        set {
            this.Session[(this.sessionKeyPre + "XBizCustomFilterSettings")] = value;
        }
    }
}
