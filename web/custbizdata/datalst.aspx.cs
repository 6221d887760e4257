/*
 * Shows a paged, read-only HTML table of rows from one business table whose linked process has
 * STATE 10 and started within a time window. On first load the filter is read once from a session
 * dictionary named by the sk query value. It is turned into a WHERE fragment and an ORDER BY, and
 * both are kept in ViewState with the table name so that later postbacks can page without the
 * session entry. bindlist fetches one page through PublicAssistant.GetPagedDataTable and saves the
 * count and page number in ViewState. GetRenderHtml then writes the markup into dsHtmlString, and
 * the page buttons call bindlist again through btnPageButton_Click.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Common;
using norviNia.Utility;

public partial class custbizdata_datalst : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private ADClass2 adclass2 = new ADClass2();
    /// <summary>
    /// Rows per page. Page_Load recomputes it from txtPageSize on every request before any binding,
    /// so PageCount and bindlist always see the clamped value.
    /// </summary>
    int pageSize = 0;
    /// <summary>
    /// Not kept across requests, so it is loaded when first needed: in Page_Load on first load and
    /// in GetRenderHtml on postbacks.
    /// </summary>
    private DataTable dtSchema;
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // A failed parse leaves 0, which is raised to 5. With a configured maximum of 100, an
        // entry of 200 becomes 100; a maximum of 0 or less means there is no upper limit.
        Int32.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
            pageSize = 5;
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
            pageSize = NewAssistant.xbizDataMaxPageSize;
        txtPageSize.Text = pageSize.ToString();

        if (!IsPostBack)
        {
            try
            {
                // Appending an empty string turns a missing parameter into "" instead of null.
                string sk = Request.QueryString["sk"] + "";
                sk = sk.Trim();
                if (sk == "") { BaseHelper.WebClearResponseAndShowError(""); return; }
                sk = string.Format("custbizdatalstft{0}", sk);
                if (Session[sk] == null) { BaseHelper.WebClearResponseAndShowError(""); return; }
                Dictionary<string, string> flds = (Dictionary<string, string>)Session[sk];
                // The entry is removed once read, so only one first load can use it; reloading the
                // same URL finds nothing and shows an error.
                Session.Remove(sk);
                DateTime stm = DateTime.MinValue;
                DateTime etm = DateTime.MinValue;
                string sql = "";
                foreach (string key in flds.Keys)
                {
                    // Keys __tb, __stm and __etm carry the table and time window; every other key
                    // is a column name. An empty value gives "col is null", otherwise the value
                    // text is inserted as-is, so {DEPT:"'A'", NOTE:""} yields "DEPT='A' and NOTE
                    // is null".
                    if (key == "__tb")
                        tbName = flds[key].ToUpper();
                    else if (key == "__stm")
                        stm = DateTime.Parse(flds[key]);
                    else if (key == "__etm")
                        etm = DateTime.Parse(flds[key]);
                    else
                    {
                        string newExp;
                        if (flds[key] == "")
                            newExp = string.Format("{0} is null", key);
                        else
                            newExp = string.Format("{0}={1}", key, flds[key]);
                        if (sql == "")
                            sql = newExp;
                        else
                            sql += " and " + newExp;
                    }
                }
                // All three parameters are required; a malformed time has already made
                // DateTime.Parse throw into the catch below.
                if (tbName == "" || stm == DateTime.MinValue || etm == DateTime.MinValue)
                {
                    BaseHelper.WebClearResponseAndShowError("参数未知。");
                    return;
                }

                // Upper-cased names starting with XBIZ_ are looked up in ENG_XBIZTABLE, others in
                // ENG_BIZTABLE; without a stored name, tbName is shown.
                tbCNName = _dbHelper.ExecuteScalarString(
                    string.Format("select cnname from {1} where upper(tablename)='{0}'", tbName, tbName.ToUpper().StartsWith("XBIZ_") ? "ENG_XBIZTABLE" : "ENG_BIZTABLE")) ?? "";
                if (tbCNName == "")
                    tbCNName = tbName;

                // The leading " and " lets the fragment follow a.STATE=10 directly.
                if (sql != "")
                    sql = " and " + sql;
                // Joins on PROCOID for XBIZ_ tables and on PROCESSOID otherwise; the process
                // STARTTIME must fall within stm to etm, both ends included.
                sql = string.Format(@"
                        select a.* from {0} a inner join ENG_PROCESS b on a.{1}=b.OID and b.STATE=10 
                        where a.STATE=10 {2} and b.STARTTIME>={3} and b.STARTTIME<={4} 
                        ", tbName, tbName.ToUpper().StartsWith("XBIZ_") ? "PROCOID" : "PROCESSOID", sql,
                    PublicAssistant.GetStringToDateTimeExp(stm), PublicAssistant.GetStringToDateTimeExp(etm));
                // Kept in ViewState because postback paging reuses it after the session entry is
                // gone.
                dataSql = sql;

                if (dtSchema == null)
                    dtSchema = adclass2.getFormattedSchemaTable(tbName);

                sql = string.Format("select DEFAULTORDERBY from {1} where upper(tablename)='{0}'", tbName, tbName.ToUpper().StartsWith("XBIZ_") ? "ENG_XBIZTABLE" : "ENG_BIZTABLE");
                orderBy = _dbHelper.ExecuteScalarString(sql) ?? "";
                // Without a configured order, XBIZ_ tables sort by PROCOID descending and then
                // each key column, e.g. keys K1 and K2 give "a.PROCOID desc, a.K1,a.K2".
                if (orderBy == "")
                {
                    if (tbName.ToUpper().StartsWith("XBIZ_"))
                    {
                        for (int i = 0; i < dtSchema.Rows.Count; i++)
                        {
                            XBizColumnSchema schema = new XBizColumnSchema(dtSchema, i);
                            if (schema.IsKey)
                                orderBy += string.Format("a.{0},", schema.Name);
                        }
                        orderBy = orderBy.TrimEnd(',');
                        orderBy = string.Format("a.PROCOID desc, {0}", orderBy);
                    }
                    else
                        orderBy = "a.PROCESSOID desc, a.FORMTITLE, a.ID";
                }
                else
                {
                    // A configured order gets missing tie-breakers appended. Presence is tested in
                    // the upper-cased text as "A.<name> " with a trailing space, e.g. "a.K1 asc"
                    // with keys K1 and K2 becomes "a.K1 asc,a.K2,a.PROCOID desc".
                    if (tbName.ToUpper().StartsWith("XBIZ_"))
                    {
                        for (int i = 0; i < dtSchema.Rows.Count; i++)
                        {
                            XBizColumnSchema schema = new XBizColumnSchema(dtSchema, i);
                            if (schema.IsKey && orderBy.ToUpper().IndexOf(string.Format("A.{0} ", schema.Name)) < 0)
                                orderBy += string.Format(",a.{0}", schema.Name);
                        }
                        if (orderBy.ToUpper().IndexOf("A.PROCOID ") < 0)
                            orderBy += ",a.PROCOID desc";
                    }
                    else
                    {
                        if (orderBy.ToUpper().IndexOf("A.PROCESSOID ") < 0)
                            orderBy += ",a.PROCESSOID desc";
                        if (orderBy.ToUpper().IndexOf("A.FORMTITLE ") < 0)
                            orderBy += ",a.FORMTITLE";
                        if (orderBy.ToUpper().IndexOf("A.ID ") < 0)
                            orderBy += ",a.ID";
                    }
                }

            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any failure other than ThreadAbortException shows the error and returns before
                // binding.
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }

            // Reached only when setup succeeded. Postbacks skip setup, rely on ViewState, and
            // rebind page 1 only when the form field fieldCmd is "reload".
            bindlist(1);
        }
        else if (Request.Form["fieldCmd"] == "reload")
        { bindlist(1); }
    }

    /// <summary>
    /// pageNumber is passed by ref to GetPagedDataTable, so any value it adjusts is the one stored;
    /// with zero records the stored page is 0.
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            int intRecordCount = 0;
            // MySql gets a null column list, other databases "*".
            string columns = _dbHelper.DatabaseType == norviNiaDatabaseType.MySql ? null : "*";
            DataTable dt = PublicAssistant.GetPagedDataTable(dataSql, columns, orderBy, ref pageNumber, pageSize, ref intRecordCount);
            TotalRecordCount = intRecordCount;
            if (TotalRecordCount == 0)
                CurrentPageNumber = 0;
            else
                CurrentPageNumber = pageNumber;

            dsHtmlString = GetRenderHtml(dt);
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage, 
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex) { NewAssistant.ClearResponseAndShowError(Response, ex.Message); }
    }

    /// <summary>
    /// Builds the markup by string concatenation. A column is shown only when it is not built-in,
    /// not hidden and has an empty ColExp; the header and every row apply the same test, so cells
    /// line up with headings.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string fldHeadFmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string fldFmt = "<td class=\"dsCell{0}\">{1}</td>";
        string res = "";

        res += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        res += "<tr class=\"dsRowHead\">";
        // On postbacks dtSchema is null here, because only Page_Load's first-load path fills it.
        if (dtSchema == null)
            dtSchema = adclass2.getFormattedSchemaTable(tbName);
        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            XBizColumnSchema schema = new XBizColumnSchema(dtSchema, i);
            if (!schema.IsBuidIn && !(schema.HideCol) && !(schema.ColExp != ""))
                res += string.Format(fldHeadFmt, schema.CNName);
        }
        res += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];
            string cssAlt = "";
            // Odd indexes get the Alt suffix, so the second row uses dsRowAlt and dsCellAlt.
            if (i % 2 != 0)
                cssAlt = "Alt";

            res += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", cssAlt);
            for (int j = 0; j < dtSchema.Rows.Count; j++)
            {
                XBizColumnSchema schema = new XBizColumnSchema(dtSchema, j);
                if (!schema.IsBuidIn && !(schema.HideCol) && !(schema.ColExp != ""))
                {
                    // Whitespace-only values count as empty and render as a non-breaking space.
                    string oVal = dr[schema.Name].ToString().Trim();
                    if (oVal == "")
                        res += string.Format(fldFmt, cssAlt, "&nbsp;");
                    else
                    {
                        string rVal = oVal;
                        string fmtInfo = "";

                        // A DataFormat longer than two characters goes through formatXBizColVal. A
                        // null result keeps the raw text and appends a red error note.
                        if (schema.DataFormat.Length > 2)
                        {
                            rVal = adclass2.formatXBizColVal(oVal, dr[schema.Name], schema.DataFormat);
                            if (rVal == null)
                            {
                                rVal = oVal;
                                fmtInfo = "格式化错误";
                            }
                        }
                        else if (dr[schema.Name] is DateTime)
                        {
                            // Unformatted dates at exactly midnight keep only their first ten
                            // characters, the date part.
                            rVal = ((DateTime)dr[schema.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                            if (rVal.EndsWith(" 00:00:00"))
                                rVal = rVal.Substring(0, 10);
                        }

                        // Escaping runs before CRLF becomes <br />, so the inserted breaks stay
                        // markup.
                        rVal = NewAssistant.ReplaceForInnerText(rVal).Replace("\r\n", "<br />");
                        if (fmtInfo != "")
                            rVal += string.Format("<span style=\"font-size: 9pt; color: red;\">[{0}]</span>", fmtInfo);

                        res += string.Format(fldFmt, cssAlt, rVal);
                    }
                }
            }
            res += "</tr>";
        }

        res += "</table>";
        return res;
    }

    /// <summary>
    /// An empty argument means "first", and an unknown one keeps the current page. Previous and
    /// next are not bounded here, and an unparsable goto entry gives 0; the value goes straight to
    /// bindlist.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        String arg = "";
        if (sender != null && sender is IButtonControl)
            arg = ((IButtonControl)sender).CommandArgument + "";
        arg = arg.Trim().ToLower();
        if (arg == "") { arg = "first"; }
        int cpn = CurrentPageNumber;
        switch (arg)
        {
            case "first":
                cpn = 1; break;
            case "previous":
                cpn--; break;
            case "next":
                cpn++; break;
            case "last":
                cpn = PageCount; break;
            case "goto":
                Int32.TryParse(txtGoToPage.Text, out cpn); break;
        }

        bindlist(cpn);
    }

    #region Properties

    /// <summary>
    /// Kept in ViewState so the page buttons know the position across postbacks; it reads 0 when
    /// unset.
    /// </summary>
    private int CurrentPageNumber
    {
        get { if (ViewState["CurrentPageNumber"] == null) { return 0; } else { return (int)ViewState["CurrentPageNumber"]; } }
        set { ViewState["CurrentPageNumber"] = value; }
    }

    private int TotalRecordCount
    {
        get { if (ViewState["TotalRecordCount"] == null) { return 0; } else { return (int)ViewState["TotalRecordCount"]; } }
        set { ViewState["TotalRecordCount"] = value; }
    }

    private int PageCount
    {
        get
        {
            // Rounds up, e.g. 23 records at 10 per page gives 3. It uses this request's pageSize,
            // so a changed size box changes the count.
            int i = (int)Math.Ceiling((decimal)TotalRecordCount / (decimal)pageSize);
            return i;
        }
    }

    protected String tbName
    {
        get { if (ViewState["tbName"] == null) { return ""; } else { return (string)ViewState["tbName"]; } }
        set { ViewState["tbName"] = value; }
    }

    protected String tbCNName
    {
        get { if (ViewState["tbCNName"] == null) { return ""; } else { return (string)ViewState["tbCNName"]; } }
        set { ViewState["tbCNName"] = value; }
    }

    /// <summary>
    /// The full SELECT without ORDER BY, built on first load.
    /// </summary>
    private String dataSql
    {
        get { if (ViewState["dataSql"] == null) { return ""; } else { return (string)ViewState["dataSql"]; } }
        set { ViewState["dataSql"] = value; }
    }

    protected String orderBy
    {
        get { if (ViewState["orderBy"] == null) { return ""; } else { return (string)ViewState["orderBy"]; } }
        set { ViewState["orderBy"] = value; }
    }
    #endregion
}
