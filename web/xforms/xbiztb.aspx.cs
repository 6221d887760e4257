/*
 * Shows the rows of an XBIZ_ business data table and lets the current user edit or delete some of
 * them. Page_Load finds the table name in one of two ways: through the work item's activity, which
 * also supplies the add, edit and delete rights, or through the process's business definition,
 * which gives read-only access. On a postback, Page_Load runs the switchview or delete command
 * posted in hidden fields and then calls bind. bind counts the rows and clamps the page number in
 * ViewState. It then renders either a card through ADClass2, or an HTML list whose edit and delete
 * links carry the key condition built by pkFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Data.Transactions;
using norviNia.Web.Common;
using norviNia.Data.WebMetaClient;
using norviNia.Utility;
using norviNia.XBiz.XProcFlow;
using norviNia.Core.Database;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;

public partial class xforms_xbiztb : BasePageV3
{
    // The rows of a business data table (XBIZ_) a work item's activity shows (ENG_ACTIVITYDEFXFORM, or ENG_BUSINESSDEFXFORM for a
    // process): a list, or with one row a card of 1 to 3 columns; a work item adds rows in the record page xbizrec.aspx (in the
    // frame frmreccard), changes and deletes the rows of its process as its activity allows.
    protected string xbizName = "";
    /// <summary>
    /// Taken from the "assign" query value. When this is zero or less there is no work item, and
    /// the table is found through the process instead.
    /// </summary>
    protected long assignOID;
    protected long performerPostOID;
    protected string uisource = "";
    protected bool canAdd;
    /// <summary>
    /// Count under the current drop-down filter. Card view is allowed only when this is exactly 1.
    /// </summary>
    protected bool alreadyHasData;
    protected bool cardCanEdit;
    protected bool cardCanDelete;
    protected int TotalRecordCount;
    /// <summary>
    /// bind sets "ops_sel" on the button whose index equals uiType and "ops" on the other three.
    /// </summary>
    protected string viewbtnclass0 = "ops", viewbtnclass1 = "ops", viewbtnclass2 = "ops", viewbtnclass3 = "ops";
    /// <summary>
    /// bind sets these two to style fragments only when it renders a card, which centres the card
    /// and hides the pager.
    /// </summary>
    protected string carddivcenter = "";
    protected string dsHtmlString = "";
    protected string pagerDisplay = "";

    private long procOID;
    /// <summary>
    /// Activity rights. Each row is further limited to those whose procoid equals procOID.
    /// </summary>
    private bool canEdit;
    private bool canDelete;
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private ADClass2 ad = new ADClass2();

    /// <summary>0 the list, 1 to 3 a card of that many columns (only when there is one row)</summary>
    protected int uiType
    {
        get { return ViewState["xbiztb.uiType"] == null ? 0 : (int)ViewState["xbiztb.uiType"]; }
        set { ViewState["xbiztb.uiType"] = value; }
    }

    private int currentPage
    {
        // Page numbers start at 1. bind lowers this value when it exceeds the page count.
        get { return ViewState["xbiztb.page"] == null ? 1 : (int)ViewState["xbiztb.page"]; }
        set { ViewState["xbiztb.page"] = value; }
    }

    /// <summary>the session key of the table's column settings, shared with xbizrec.aspx</summary>
    protected string SchemasSSkeyname
    {
        // For example, XBIZ_ORDER gives "__xbizsc_XBIZ_ORDER".
        get { return "__xbizsc_" + xbizName; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // No caching, so each load shows the current rows and rights.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        long xformOID;
        // TryParse leaves 0 for a missing or bad value, so a bad "assign" falls through to the
        // process branch.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["xform"], out xformOID);
        uisource = (Request.QueryString["source"] + "").Trim().ToLower();
        try
        {
            DataTable xf;
            if (assignOID > 0)
            {
                HandlerBll hdbll = new HandlerBll();
                WorkItem wi = hdbll.GetWorkItem(assignOID, false, false, false);
                if (wi == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }
                // The work item's process replaces any "proc" query value.
                procOID = wi.ProcessOID;
                performerPostOID = wi.PerformerPostOID;
                // Editing needs every condition here to hold. A performer who opens the page with
                // any source other than "wkitem" gets a read-only list.
                bool editable = uisource == "wkitem" && wi.PerformerOID == NewAssistant.CurrentUserOID && wi.ProcState == norviNia.Core.Meta.ProcessState.运行中
                    && wi.ActState == norviNia.Core.Meta.ActivityState.Running
                    && (wi.State == norviNia.Core.Meta.AssignmentState.签收未办 || wi.State == norviNia.Core.Meta.AssignmentState.拟办);
                // If no row matches, canAdd, canEdit and canDelete stay false.
                xf = _dbHelper.ExecuteDataTable("select xbiztbname, canadd, canedit, candelete from eng_activitydefxform where bizdefoid = @p0 and activityid = @p1 and xformoid = @p2",
                    wi.BizDefOID, wi.ActivityID, xformOID);
                if (xf.Rows.Count > 0 && editable)
                {
                    canAdd = xf.Rows[0]["canadd"].ToString() == "1";
                    canEdit = xf.Rows[0]["canedit"].ToString() == "1";
                    canDelete = xf.Rows[0]["candelete"].ToString() == "1";
                }
            }
            else
            {
                xf = _dbHelper.ExecuteDataTable("select b.xbiztbname from eng_businessdefxform b inner join eng_process p on p.definitionoid = b.bizdefoid " +
                    "where p.oid = @p0 and b.xformoid = @p1", procOID, xformOID);
            }
            // The name is spliced into SQL text by string.Format rather than passed as a
            // parameter. For that reason it must be XBIZ_ followed only by word characters, $ or
            // #.
            if (xf.Rows.Count == 0 || !System.Text.RegularExpressions.Regex.IsMatch(xf.Rows[0]["xbiztbname"].ToString().Trim().ToUpper(), @"^XBIZ_[\w$#]+$"))
            {
                NewAssistant.ClearResponseAndShowError(Response, "找不到业务数据表单。");
                return;
            }
            xbizName = xf.Rows[0]["xbiztbname"].ToString().Trim().ToUpper();
            ddlProcFlag.Visible = true;

            if (IsPostBack)
            {
                // Appending "" turns a missing field into an empty string.
                string cmd = Request.Form["fieldCmd"] + "", arg = Request.Form["fieldArg"] + "";
                if (cmd == "switchview")
                {
                    int v;
                    int.TryParse(arg, out v);
                    // Out-of-range values become 0. bind also forces 0 unless there is exactly one
                    // row.
                    uiType = v >= 0 && v <= 3 ? v : 0;
                }
                else if (cmd == "delete" && arg != "")
                {
                    // arg is a key condition in the format pkFilter produces.
                    deleteRow(arg);
                }
            }
            // bind runs after the command, so the page shows the effect of a deletion.
            bind();
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Any other failure replaces the page with the exception message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    // The rows of the table the drop-down chooses: all, the process's, or the other processes'.
    private string where()
    {
        if (ddlProcFlag.SelectedValue == "1") return " where procoid = @p0";
        // Null procoid has to be tested separately, because in SQL "procoid <> @p0" is not true
        // for nulls.
        if (ddlProcFlag.SelectedValue == "2") return " where (procoid is null or procoid <> @p0)";
        return "";
    }

    // The key condition of a row (the where-clause format xbizrec.aspx takes).
    internal static string pkFilter(DataTable schema, DataRow row)
    {
        // Builds one equality per key column, joined with " and ". A schema without key columns
        // gives an empty string.
        List<string> conds = new List<string>();
        for (int i = 0; i < schema.Rows.Count; i++)
        {
            XBizColumnSchema cs = new XBizColumnSchema(schema, i);
            if (cs.IsKey) conds.Add(cs.getColEQExp(row[cs.Name]));
        }
        return string.Join(" and ", conds.ToArray());
    }

    private void deleteRow(string pks)
    {
        // Rights are checked again on the server, whatever links the page showed.
        if (!canDelete)
        {
            NewAssistant.Alert(this, "无权删除。");
            return;
        }
        DataTable schema = ad.getFormattedSchemaTable(xbizName);
        // Only rows of this process are scanned. A key posted for another process's row, or for a
        // row already gone, matches nothing and gets the alert.
        foreach (DataRow row in _dbHelper.ExecuteDataTable(string.Format("select * from {0} where procoid = @p0", xbizName), procOID).Rows)
        {
            if (pkFilter(schema, row) == pks)
            {
                // The posted text reaches the delete only after it has equalled a condition
                // rebuilt from a current row.
                _dbHelper.ExecuteNonQuery(string.Format("delete from {0} where {1}", xbizName, pks));
                return;
            }
        }
        NewAssistant.Alert(this, "该记录已不存在或不属于当前业务。");
    }

    private void bind()
    {
        DataTable schema = ad.getFormattedSchemaTable(xbizName);
        List<string> builtIn = NewAssistant.xbizDataBuildInCols;
        // The count uses the same filter as the data query, with @p0 bound to procOID.
        TotalRecordCount = Convert.ToInt32(_dbHelper.ExecuteDataTable(string.Format("select count(*) from {0}{1}", xbizName, where()), procOID).Rows[0][0]);
        int pageSize;
        // A blank, non-numeric or non-positive page size becomes 15.
        if (!int.TryParse(txtPageSize.Text, out pageSize) || pageSize <= 0) pageSize = 15;
        // Ceiling division. For example, 31 rows at 15 per page gives (31+14)/15 = 3 pages, and 0
        // rows still gives 1 page.
        int pages = Math.Max(1, (TotalRecordCount + pageSize - 1) / pageSize);
        if (currentPage > pages) currentPage = pages;
        lbPageTip.Text = string.Format("第{0}页 / 共{1}页", currentPage, pages);
        // Ordering by the key columns keeps pages stable between requests. Without key columns the
        // rows are not ordered.
        string orderBy = schema.Select("IsKey = true").Length > 0 ? " order by " + string.Join(", ", Array.ConvertAll(schema.Select("IsKey = true"), r => r["columnname"].ToString())) : "";
        // The offset skips earlier pages. Page 3 at 15 rows per page gives offset 30.
        DataTable data = _dbHelper.ExecuteDataTable(string.Format("select * from {0}{1}{2} limit @p1 offset @p2", xbizName, where(), orderBy), procOID, pageSize, (currentPage - 1) * pageSize);

        // The reset is stored in ViewState, so the list view persists until exactly one row
        // remains again.
        if (TotalRecordCount != 1) uiType = 0;
        viewbtnclass0 = uiType == 0 ? "ops_sel" : "ops";
        viewbtnclass1 = uiType == 1 ? "ops_sel" : "ops";
        viewbtnclass2 = uiType == 2 ? "ops_sel" : "ops";
        viewbtnclass3 = uiType == 3 ? "ops_sel" : "ops";
        tbCard.Rows.Clear();
        if (uiType != 0 && data.Rows.Count == 1)
        {
            // A row with a null procoid never belongs to the current process.
            bool own = data.Rows[0]["procoid"] != DBNull.Value && Convert.ToInt64(data.Rows[0]["procoid"]) == procOID;
            cardCanEdit = canEdit && own;
            cardCanDelete = canDelete && own;
            // Holds the card row's key condition in a hidden field, in the same format as the list
            // links.
            hdCardPKFilter.Value = pkFilter(schema, data.Rows[0]);
            tbCard.Visible = true;
            ad.constructCardUI(xbizName, 0, tbCard, uiType, "_xbizcol_{0}", builtIn, this, assignOID, performerPostOID, "", schema, data.Rows[0], null, false, null);
            carddivcenter = "; text-align: center";
            pagerDisplay = "none";
            // Returning here skips the list, so dsHtmlString stays empty.
            return;
        }
        tbCard.Visible = false;
        StringBuilder sb = new StringBuilder("<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\"><tr class=\"dsRowHead\">");
        List<XBizColumnSchema> cols = new List<XBizColumnSchema>();
        for (int i = 0; i < schema.Rows.Count; i++)
        {
            XBizColumnSchema cs = new XBizColumnSchema(schema, i);
            // Built-in columns and columns with an expression are left out. Headers and cells use
            // the same cols list, so they stay aligned.
            if (builtIn.Contains(cs.Name) || cs.ColExp != "") continue;
            cols.Add(cs);
            sb.AppendFormat("<td class=\"dsCellHead\" nowrap>{0}</td>", HttpUtility.HtmlEncode(cs.DisplayName));
        }
        sb.Append("<td class=\"dsCellHead\">&nbsp;</td></tr>");
        for (int r = 0; r < data.Rows.Count; r++)
        {
            DataRow row = data.Rows[r];
            sb.AppendFormat("<tr class=\"dsRow{0}\">", r % 2 == 0 ? "" : "Alt");
            foreach (XBizColumnSchema cs in cols)
            {
                object v = row[cs.Name];
                // A DBNull value prints as an empty string. Every value is HTML-encoded.
                sb.AppendFormat("<td class=\"dsCell\">{0}</td>", HttpUtility.HtmlEncode(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : v.ToString()));
            }
            bool own = row["procoid"] != DBNull.Value && Convert.ToInt64(row["procoid"]) == procOID;
            // The condition is JavaScript-encoded and then attribute-encoded, because it sits in a
            // quoted script argument inside an onclick attribute.
            string pks = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(pkFilter(schema, row)));
            sb.Append("<td class=\"dsCell\" nowrap>");
            if (canEdit && own) sb.AppendFormat("<a href=\"javascript:\" onclick=\"onedit('{0}')\">修改</a> ", pks);
            if (canDelete && own) sb.AppendFormat("<a href=\"javascript:\" onclick=\"ondel('{0}')\">删除</a>", pks);
            sb.Append("</td></tr>");
        }
        sb.Append("</table>");
        dsHtmlString = sb.ToString();
    }

    /// <summary>
    /// Page_Load has already bound with the new filter. This returns to page 1 and binds again.
    /// </summary>
    protected void ddlProcFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        currentPage = 1;
        bind();
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int page = currentPage;
        // "previous" on page 1 gives 0, and "goto" with bad text also gives 0. Math.Max raises
        // both to 1, and bind brings int.MaxValue down to the last page.
        switch (((ImageButton)sender).CommandArgument)
        {
            case "first": page = 1; break;
            case "previous": page--; break;
            case "next": page++; break;
            case "last": page = int.MaxValue; break;
            case "goto": int.TryParse(txtGoToPage.Text, out page); break;
        }
        currentPage = Math.Max(1, page);
        bind();
    }

    // Downloads the rows of the list as a table (.xls).
    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        // Sets the page size to the export cap, or to every row when there is no cap. uiType 0
        // makes bind build the list HTML even for a single row.
        txtPageSize.Text = NewAssistant.maxExportRows > 0 ? NewAssistant.maxExportRows.ToString() : int.MaxValue.ToString();
        currentPage = 1;
        uiType = 0;
        bind();
        // The list HTML is wrapped in a page that declares UTF-8 and is sent under the .xls file
        // name.
        NewAssistant.DownloadBuffer(Response, Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"></head><body>" + dsHtmlString + "</body></html>"),
            xbizName + ".xls");
    }
}
