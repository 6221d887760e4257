/*
 * Lists the messages the logged-in user has sent that carry source 81, one page at a time, as an
 * HTML table held in dsHtmlString for the page markup to emit. Every bind goes through bindims,
 * which builds a filtered query and sends it to a paging stored procedure. The page number and
 * total count come back from that procedure and are kept in ViewState, so the paging buttons and
 * PageCount survive postbacks. A postback with a positive deloid form value deletes that one
 * message, and btnDel deletes every matching message; both then rebind the current page.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core.Database;

public partial class common_mydlgims : BasePageV3
{
    protected DropDownList ddlState;
    protected Button btnDel;
    protected Label lbPageTip;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlForm form1;

    /// <summary>
    /// Rows per page. It is sent to the stored procedure and is also the divisor in PageCount, so
    /// the two always agree.
    /// </summary>
    private int _pageSize = 10;
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string dsHtmlString;

    /// <summary>
    /// 当前页码。
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            // Before the first bind nothing is stored, so the page number reads as 0.
            if (ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int)ViewState["CurrentPageNumber"];
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }

    /// <summary>
    /// 数据总数。
    /// </summary>
    private int TotalRecordCount
    {
        get
        {
            if (ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }

    /// <summary>
    /// 共多少页。
    /// </summary>
    private int PageCount
    {
        get
        {
            // Rounds up, so 23 records give 23/10 = 2.3, which becomes 3 pages; 0 records give 0
            // pages.
            return (int)Math.Ceiling((decimal)TotalRecordCount / (decimal)_pageSize);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring at once and disabling caching keeps the browser from showing a list that is
        // stale after a delete.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user OID of zero or less means no logged-in user, so an error is written and nothing
        // is bound.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        if (!IsPostBack)
        {
            bindims(1);
        }
        else
        {
            long delOID;
            // A missing or non-numeric deloid leaves delOID at 0, so ordinary postbacks from the
            // buttons skip the delete and leave rebinding to their own handlers.
            long.TryParse(Request.Form["deloid"], out delOID);
            if (delOID > 0)
            {
                try
                {
                    // The senderoid condition limits the delete to the current user's own sent
                    // messages.
                    _dbHelper.ExecuteNonQuery(string.Format("delete from ims_message where oid = {0} and senderoid = {1}", delOID, NewAssistant.CurrentUserOID));
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, ex.Message);
                }
                // Rebinds the page that was showing; the page number may change if the stored
                // procedure returns a different one.
                bindims(CurrentPageNumber);
            }
        }
    }

    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new state filter changes the total, so the list goes back to page 1.
        bindims(1);
    }

    protected void btnDel_Click(object sender, EventArgs e)
    {
        try
        {
            string sql = string.Format("delete from ims_message where senderoid = {0} and imsource = 81", NewAssistant.CurrentUserOID);
            // Index 0 of the drop-down means no state filter, so every state is deleted.
            if (ddlState.SelectedIndex > 0)
            {
                sql += string.Format(" and state = {0}", Convert.ToInt32(ddlState.SelectedValue));
            }
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        // Rebinds even after a failed delete, so the table and button states always match the
        // database.
        bindims(CurrentPageNumber);
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string arguments = "";
        if (sender != null && sender is IButtonControl)
        {
            // Appending an empty string turns a null CommandArgument into "".
            arguments = ((IButtonControl)sender).CommandArgument + "";
        }
        arguments = arguments.Trim().ToLower();
        // A button with no argument acts as "first".
        if (arguments == "")
        {
            arguments = "first";
        }
        int tmpPageNumber = CurrentPageNumber;
        switch (arguments)
        {
            case "first":
                tmpPageNumber = 1;
                break;
            case "previous":
                // No lower bound is applied here, so page 1 minus one gives 0; the stored value
                // becomes whatever page number the procedure returns.
                tmpPageNumber--;
                break;
            case "next":
                tmpPageNumber++;
                break;
            case "last":
                tmpPageNumber = PageCount;
                break;
            case "goto":
                // Text that does not parse sets the page number to 0.
                int.TryParse(txtGoToPage.Text, out tmpPageNumber);
                break;
        }
        bindims(tmpPageNumber);
    }

    private void bindims(int pageNumber)
    {
        // Disabled first, so the delete-all button stays off if the bind throws.
        btnDel.Enabled = false;
        try
        {
            string sql;

            sql = string.Format(
                "select a.oid, b.name as receivername, a.sendtime, a.context, a.state from ims_message a left join eng_user b on a.receiveroid = b.oid where a.senderoid = {0} and a.imsource = 81",
                NewAssistant.CurrentUserOID);
            if (ddlState.SelectedIndex > 0)
            {
                sql += string.Format(" and a.state = {0}", Convert.ToInt32(ddlState.SelectedValue));
            }

            string orderBy = "a.oid desc";

            DbParameter parameterSql = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
            // Oracle gets a null column list and every other database gets "*".
            DbParameter parameterColNames = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String,
                _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*");
            DbParameter parameterOrderBy = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, orderBy);
            DbParameter parameterPageNumber = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber, ParameterDirection.InputOutput);
            DbParameter parameterPageSize = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, _pageSize);
            DbParameter parameterTotalRecordCount = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
            DbParameter parameterRefCur = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

            // PostgreSQL uses a name without the dot.
            string spName = "PKG_PUBLIC.GetPagedRecordSet";
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.PostgreSQL)
            {
                spName = "PKG_PUBLIC_GetPagedRecordSet";
            }

            DataSet ds = _dbHelper.ExecuteSPDataSet(spName,
                new DbParameter[]
                {
                    parameterSql,
                    parameterColNames,
                    parameterOrderBy,
                    parameterPageNumber,
                    parameterPageSize,
                    parameterTotalRecordCount,
                    parameterRefCur
                },
                true);

            // The page number is an InputOutput parameter, so the value read back after the call
            // becomes the current page.
            CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(parameterPageNumber));
            TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(parameterTotalRecordCount));

            // The first table holds the rows of the requested page.
            dsHtmlString = GetRenderHtml(ds.Tables[0]);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            // Delete-all is offered only when the filtered list has records.
            btnDel.Enabled = TotalRecordCount > 0;
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // On failure the escaped error message is shown where the table would be.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        // Builds the table by string concatenation: a fixed header row, then one row per record.
        string result = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        result += "<tr class=\"dsRowHead\">";
        result += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "姓名");
        result += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "发送时间");
        result += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "消息内容");
        result += string.Format("<td class=\"dsCellHead\" style=\"width: 50px;\" nowrap>{0}</td>", "状态");
        result += string.Format("<td class=\"dsCellHead\" style=\"width: 30px;\" nowrap>{0}</td>", "&nbsp;");
        result += "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string strRowAlt = "";
            // Odd row indexes get the "Alt" suffix; for example, index 1 uses the dsRowAlt and
            // dsCellAlt classes.
            if (i % 2 != 0)
            {
                strRowAlt = "Alt";
            }
            DataRow dr = dt.Rows[i];
            int recordstate = Convert.ToInt32(dr["state"]);
            // On mouseover the row's class is saved in the script variable currentClassName, and
            // on mouseout it is restored, so the alternating style comes back.
            result += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", strRowAlt);
            result += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", strRowAlt, NewAssistant.ReplaceForInnerText(dr["receivername"].ToString()));
            result += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", strRowAlt, ((DateTime)dr["sendtime"]).ToString("yyyy-MM-dd HH:mm:ss"));
            // The text is escaped before CRLF pairs become <br />, so line breaks show while other
            // markup in the message stays literal.
            result += string.Format("<td class=\"dsCell{0}\">{1}</td>", strRowAlt, NewAssistant.ReplaceForInnerText(dr["context"].ToString()).Replace("\r\n", "<br />"));
            // State 0 gets the first label and any other state gets the second.
            result += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", strRowAlt, recordstate == 0 ? "未收" : "已收");
            // Each delete icon calls the client-side ondel function with the row's oid.
            result += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", strRowAlt,
                string.Format("<a href=\"javascript:ondel({0})\"><img src=\"../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"border: 0px;\" /></a>", dr["oid"]));
            result += "</tr>";
        }
        result += "</table>";
        return result;
    }
}
