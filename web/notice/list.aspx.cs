/*
 * Lists notices page by page for users with the search right, with filters for release state,
 * title text and a date range. It also handles a "del" postback that deletes a notice. bindlist
 * builds a SQL query from the filter and orderBy properties and fetches one page through
 * PublicAssistant.GetPagedDataTable. It stores the page number and record count in ViewState and
 * renders the rows into dsHtmlString for the markup to output. The paging buttons and the search
 * button only choose a target page and call bindlist again. pageSize is re-read from its text box
 * on every request, before any event handler runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;

public class notice_list : BasePageV3
{
    protected string dsHtmlString;

    #region 页级变量

    private int pageSize;
    protected string sblnk;
    #endregion

    protected RadioButtonList rdStates;
    protected TextBox txtTitle;
    protected Label lbTimeDesc;
    protected MSPractice.Web.UI.WebControls.MspCalendar calStart;
    protected MSPractice.Web.UI.WebControls.MspCalendar calEnd;
    protected Button btnSearch;
    protected Button btnNew;
    protected Label lbPageTip;
    protected TextBox txtPageSize;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlForm form1;

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            norviNia.Utility.BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // Clamps the page size. Empty or "3" becomes 5, and "200" with a maximum of 100 becomes
        // 100. A maximum of 0 or less means no upper cap. The clamped value is written back to the
        // box.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
        {
            pageSize = 5;
        }
        else
        {
            if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize) pageSize = NewAssistant.xbizDataMaxPageSize;
        }
        txtPageSize.Text = pageSize.ToString();

        //预防sql注入
        txtTitle.Text = txtTitle.Text.Replace("'", "")
                                    .Replace("\"", "")
                                    .Replace("%", "").Trim();

        if (!IsPostBack)
        {
            // Without the search right the page refuses access. Without the publish right the user
            // loses the New button and is locked to index 2, released notices only, with the
            // selector hidden.
            if (NewAssistant.IsCurrentUserHasRight("通知公告检索权") == false)
            {
                norviNia.Utility.BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                return;
            }
            if (NewAssistant.IsCurrentUserHasRight("通知公告发布权") == false)
            {
                btnNew.Visible = false;
                rdStates.SelectedIndex = 2;
                rdStates.Visible = false;
            }
            else
            {
                rdStates.SelectedIndex = 0;
            }
            bindlist(1);
        }
        else
        {
            // The client posts a command in fieldCmd and its argument in fieldArg. Only "del" is
            // handled.
            switch (Request.Form["fieldCmd"])
            {
                case "del":
                    if (NewAssistant.IsCurrentUserHasRight("通知公告发布权") == false)
                    {
                        norviNia.Utility.BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                        return;
                    }
                    try 
                    {
                        // A non-numeric fieldArg makes long.Parse throw, and the error is shown
                        // through the generic catch.
                        long OID = long.Parse(Request.Form["fieldArg"]);
                        List<string> sqls = new List<string>();
                        // Rows that reference the notice are deleted before the notice itself, in
                        // this order: recipients, attachments, then the notice row.
                        sqls.Add(string.Format("delete from FRM_NOTICEUSER where NOTICEOID={0}", OID));
                        sqls.Add(string.Format("delete from FRM_NOTICEATTACH where NOTICEOID={0}", OID));
                        sqls.Add(string.Format("delete from FRM_NOTICE where OID={0}", OID));
                        _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);
                        // fieldVal1 is recorded in the operation log along with the OID.
                        PublicAssistant.NewOperationLog("通知公告", "协作门户", "FRM_NOTICE", "删除", OID.ToString(), Request.Form["fieldVal1"]);
                        try
                        {
                            // Attachments are stored in a folder named after the OID under the
                            // attachment root. If removing that folder fails, the user sees an
                            // alert, but the database rows stay deleted.
                            string path = string.Format("{0}\\{1}", NewAssistant.NoticeAttachRootFolder, OID);
                            if (Directory.Exists(path))
                            {
                                Directory.Delete(path, true);
                            }
                        }
                        catch (Exception exx)
                        {
                            PublicAssistant.NewException(exx);
                            norviNia.Utility.BaseHelper.WebAlert("通知公告删除成功，但附件删除失败：\r\n" + exx.Message);
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        //not to do 
                    }
                    catch (Exception ex) 
                    {
                        norviNia.Utility.BaseHelper.WebAlert(ex);
                    }
                    // Rebinds the page the user was on, so the deleted row disappears without
                    // moving back to page 1.
                    bindlist(CurrentPageNumber);
                    break;
            }
        }

        // sblnk adds spacing in the markup only when the state selector is shown.
        if (rdStates.Visible) sblnk = "&nbsp;&nbsp;";
        lbTimeDesc.Text = "创建时间从：";
        // The caption follows the same rule as the filter property: index 2 filters on release
        // time, every other index on creation time.
        if (rdStates.SelectedIndex == 2) lbTimeDesc.Text = "发布时间从：";
        norviNia.Utility.BaseHelper.WebRegJSMustInFrame();
    }

    private void bindlist(int pageNumber)
    {
        try
        {
            string sql = @"
                select a.OID, a.TITLE, a.SENDSMS, a.SENDEMAIL, a.SENDBODY, a.ONLYSEND, 
                       a.CREATETIME, a.RELEASETIME, a.OPENLASTATTACH, 
                       b.name as cusername, c.name as rusername 
                from FRM_NOTICE a 
                left join eng_user b on a.CREATOROID=b.oid 
                left join eng_user c on a.RELEASEROID=c.oid 
            ";
            sql += filter;

            int recordCount = 0;
            // pageNumber is passed by ref, and its value after the call is what gets stored as the
            // current page. Oracle is given null for the column list, and other databases get "*".
            DataTable dtRecords = PublicAssistant.GetPagedDataTable(
                sql, _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*", orderBy, 
                ref pageNumber, pageSize, ref recordCount);

            TotalRecordCount = recordCount;
            if (TotalRecordCount == 0)
            {
                // With no records the current page is stored as 0 rather than 1.
                CurrentPageNumber = 0;
            }
            else
            {
                CurrentPageNumber = pageNumber;
            }

            dsHtmlString = GetRenderHtml(dtRecords);

            //设置页按钮属性
            NewAssistant.RefreshPageButtons(
                TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip,
                txtGoToPage, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException)
        {
            //not to do 
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds the result table as one HTML string. It has three header columns, plus a 30px delete
    /// column only for users with the publish right.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        //生成标题
        string w_td = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string w_td_w = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";
        string w_td_cell = @"<td class=""dsCell{0}"" nowrap>{1}</td>";

        string pc_v_fmt = @"<a href=""javascript:onviewntc({0});"">{1}</a>";
        string pc_del_fmt = @"<a href=""javascript:ondel({0}, '{1}');"">删除</a>";

        string sb = "";
        sb += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        //标题
        sb += @"<tr class=""dsRowHead"">";

        sb += string.Format(w_td, "标题");
        sb += string.Format(w_td, "创建时间");
        sb += string.Format(w_td, "发布时间");
        if (NewAssistant.IsCurrentUserHasRight("通知公告发布权"))
        {
            sb += string.Format(w_td_w, "&nbsp;", 30);
        }

        sb += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string xtclass = "";
            // Odd-indexed rows get the "Alt" suffix on both the row class and its cell classes.
            if (i % 2 != 0) xtclass = "Alt"; //实现交替色

            sb += string.Format(
                @"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">",
                xtclass);

            DataRow row = dt.Rows[i];

            string td_html;
            // The title links to the client function onviewntc with the OID. The text is passed
            // through WebReplaceForInnerText before it is placed in the HTML.
            td_html = string.Format(pc_v_fmt, row["OID"], BaseHelper.WebReplaceForInnerText(row["TITLE"].ToString()));
            sb += string.Format(w_td_cell, xtclass, td_html);

            // Shows as "name@yyyy-MM-dd HH:mm:ss". The cast assumes CREATETIME is never DBNull.
            td_html = string.Format(
                "{0}@{1}",
                BaseHelper.WebReplaceForInnerText(row["cusername"].ToString()),
                ((DateTime)row["CREATETIME"]).ToString("yyyy-MM-dd HH:mm:ss")
            );
            sb += string.Format(w_td_cell, xtclass, td_html);

            td_html = "";
            if (row["RELEASETIME"] != DBNull.Value)
            {
                td_html = string.Format(
                   "{0}@{1}",
                   row["rusername"],
                   ((DateTime)row["RELEASETIME"]).ToString("yyyy-MM-dd HH:mm:ss")
               );
            }
            // Unreleased notices get a non-breaking space so the cell still renders. For released
            // ones, the whole "name@time" string is escaped together.
            sb += string.Format(w_td_cell, xtclass, td_html == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(td_html));

            if (NewAssistant.IsCurrentUserHasRight("通知公告发布权"))
            {
                // The title goes into a single-quoted JavaScript argument, so it is passed through
                // WebReplaceQuotsForHrefText.
                td_html = string.Format(pc_del_fmt, row["OID"], BaseHelper.WebReplaceQuotsForHrefText(row["TITLE"].ToString()));
                sb += string.Format(w_td_cell, xtclass, td_html);
            }

            sb += "</tr>";
        }

        sb += "</table>";
        return sb;
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string cmd = "";
        if (sender != null && sender is IButtonControl)
        {
            cmd = ((IButtonControl)sender).CommandArgument + "";
        }

        // The button's CommandArgument picks the action, and an empty one acts as "first". For
        // example, on page 3, "next" requests page 4. A "goto" value that cannot be parsed becomes
        // 0. No limits are checked here; the result goes straight to bindlist.
        cmd = cmd.Trim().ToLower();
        if (cmd == "") cmd = "first";
        int goToPage = CurrentPageNumber;
        switch (cmd)
        {
            case "first":
                goToPage = 1;
                break;
            case "previous":
                goToPage--;
                break;
            case "next":
                goToPage++;
                break;
            case "last":
                goToPage = PageCount;
                break;
            case "goto":
                int.TryParse(txtGoToPage.Text, out goToPage);
                break;
        }
        bindlist(goToPage);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bindlist(1);
    }

    #region 页级属性

    private string filter
    {
        get 
        {
            // Index 1 keeps unreleased notices (RELEASETIME null) and index 2 keeps released ones.
            // Index 0 adds no state condition.
            string f = "";
            if (rdStates.SelectedIndex == 1)
            {
                f ="a.RELEASETIME is null";
            }
            else if (rdStates.SelectedIndex == 2)
            {
                f = "a.RELEASETIME is not null";
            }
            if (txtTitle.Text != "")
            {
                f = BaseHelper.ConnectAndFilters(f, string.Format("a.TITLE like '%{0}%'", txtTitle.Text));
            }

            // The date range applies to RELEASETIME when released-only is selected, and to
            // CREATETIME otherwise. It is joined with any earlier conditions through
            // ConnectAndFilters.
            string s = PublicAssistant.GetColumnDateFilter(rdStates.SelectedIndex == 2 ? "a.RELEASETIME" : "a.CREATETIME", calStart.SelectedDate, calEnd.SelectedDate);
            f = BaseHelper.ConnectAndFilters(f, s);

            if (f == "") return "";
            // Leading and trailing spaces let the clause be appended directly after the FROM and
            // JOIN text. With no conditions the result is an empty string.
            return string.Format(" where {0} ", f);
        }
    }
    private string orderBy
    {
        // Highest OID first, so the newest notices appear at the top of the list.
        get { return "a.OID desc"; }
    }

    #region 页成员

    private int CurrentPageNumber
    {
        get 
        {
            // Before bindlist has run, the page number reads as 0.
            if (ViewState["CurrentPageNumber"] == null) return 0;
            return (int)ViewState["CurrentPageNumber"];
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }
    private int TotalRecordCount
    {
        get
        {
            // Persisted in ViewState so PageCount and the paging buttons still work on postbacks
            // that do not rebind.
            if (ViewState["TotalRecordCount"] == null) return 0;
            return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }
    /// <summary>
    /// 总页数
    /// </summary>
    private int PageCount
    {
        get
        {
            // 23 records at a page size of 10 give ceiling(2.3) = 3 pages, and 0 records give 0
            // pages. pageSize is at least 5 after Page_Load, so the divisor is never zero.
            return (int)Math.Ceiling((decimal)TotalRecordCount / (decimal)pageSize);
        }
    }

    #endregion

    #endregion
}
