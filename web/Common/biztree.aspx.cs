using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;

/// <summary>
/// 业务树（~/common/biztree.aspx）：用户发起或办理过的业务，按主题、状态与发起日期查找；上下游方式浏览时先列出没有上游的业务
/// （可只列有下游的），点击下游、上游逐级浏览。编译的视图（web/ASP/common_biztree_aspx.cs）只有控件树，本页的代码不在其中
/// </summary>
public class common_biztree : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden hidReason;
    protected TextBox txtSubject;
    protected RadioButtonList rdlistStates;
    protected Button btnSearch;
    protected TextBox txtStartDate;
    protected TextBox txtEndDate;
    protected CheckBox chkUseSubMode;
    protected Label lbPageTip;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;
    protected HtmlForm form1;

    protected string chkHasSubOnlyDisplay = "inline";
    protected string dsHtmlString = "";
    /// <summary>只列有下游的业务时为 "checked"</summary>
    protected string hasSubOnly = "";
    /// <summary>列出其下游业务的上游业务，0 为按查找条件列出</summary>
    protected long parentOID;

    private const int PageSize = 15;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        hasSubOnly = Request.Form["chkHasSubOnly"] == null ? "" : "checked";
        long.TryParse(Request.Form["parentoid"], out parentOID);
        string cmd = Request.Form["fieldCmd"] + "";
        if (cmd == "sub" || cmd == "up")
        {
            long.TryParse(Request.Form["fieldArg"], out parentOID);
        }
        chkHasSubOnlyDisplay = chkUseSubMode.Checked ? "inline" : "none";
        if (!IsPostBack || cmd != "")
        {
            Bind(1);
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        parentOID = 0;
        Bind(1);
    }

    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        long page, count;
        long.TryParse(hidPageNumber.Value, out page);
        long.TryParse(hidPageCount.Value, out count);
        switch (((ImageButton)sender).CommandArgument)
        {
            case "first": page = 1; break;
            case "previous": page--; break;
            case "next": page++; break;
            case "last": page = count; break;
            default: long.TryParse(txtGoToPage.Text, out page); break;
        }
        Bind(page);
    }

    // The user's processes (initiated or handled) that match the search, or the downstream ones of parentOID; one page of them.
    private void Bind(long page)
    {
        List<object> args = new List<object> { NewAssistant.CurrentUserOID };
        string where = "(p.initiatoroid = :p0 or p.draftuseroid = :p0 or exists (select 1 from eng_activity b inner join eng_assignment a on a.activityoid = b.oid " +
            "where b.processoid = p.oid and a.performeroid = :p0)) and p.state in (2, 4, 10, 14)";
        if (parentOID > 0)
        {
            args.Add(parentOID);
            where += " and p.parentprocessoid = :p" + (args.Count - 1);
        }
        else
        {
            if (txtSubject.Text.Trim() != "")
            {
                args.Add("%" + txtSubject.Text.Trim() + "%");
                where += " and p.subject like :p" + (args.Count - 1);
            }
            if (rdlistStates.SelectedValue != "-1")
            {
                args.Add(int.Parse(rdlistStates.SelectedValue));
                where += " and p.state = :p" + (args.Count - 1);
            }
            DateTime dt;
            if (DateTime.TryParse(txtStartDate.Text, out dt))
            {
                args.Add(dt);
                where += " and p.starttime >= :p" + (args.Count - 1);
            }
            if (DateTime.TryParse(txtEndDate.Text, out dt))
            {
                args.Add(dt.AddDays(1));
                where += " and p.starttime < :p" + (args.Count - 1);
            }
            if (chkUseSubMode.Checked)
            {
                where += " and p.parentprocessoid is null" + (hasSubOnly == "" ? "" : " and exists (select 1 from eng_process c where c.parentprocessoid = p.oid)");
            }
        }
        long total = DbAccess.ScalarInt64("select count(*) from eng_process p where " + where, args.ToArray());
        long pages = Math.Max(1, (total + PageSize - 1) / PageSize);
        page = Math.Min(Math.Max(page, 1), pages);
        DataTable rows = DbAccess.Query("select p.oid, p.subject, p.starttime, p.state, coalesce(p.parentprocessoid, 0) as parentoid, u.name as initiator, " +
            "(select count(*) from eng_process c where c.parentprocessoid = p.oid and c.state in (2, 4, 10, 14)) as subcount " +
            "from eng_process p left join eng_user u on p.initiatoroid = u.oid where " + where +
            string.Format(" order by p.starttime desc, p.oid desc limit {0} offset {1}", PageSize, (page - 1) * PageSize), args.ToArray());
        hidPageNumber.Value = page.ToString();
        hidPageCount.Value = pages.ToString();
        txtGoToPage.Text = page.ToString();
        lbPageTip.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", page, pages, total);
        SetPageBtn(hidPageNumber.Value, hidPageCount.Value, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

        string html = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\"><tr class=\"dsRowHead\">" +
            "<td class=\"dsCellHead\" nowrap>工作主题</td><td class=\"dsCellHead\" nowrap>发起人</td><td class=\"dsCellHead\" nowrap>发起时间</td>" +
            "<td class=\"dsCellHead\" nowrap>状态</td><td class=\"dsCellHead\" nowrap>上游</td><td class=\"dsCellHead\" nowrap>下游</td></tr>";
        for (int i = 0; i < rows.Rows.Count; i++)
        {
            DataRow r = rows.Rows[i];
            string alt = i % 2 == 0 ? "" : "Alt";
            long oid = Convert.ToInt64(r["oid"]), parent = Convert.ToInt64(r["parentoid"]);
            int subs = Convert.ToInt32(r["subcount"]);
            html += string.Format("<tr class=\"dsRow{0}\"><td class=\"dsCell{0}\"><a href=\"javascript:showtrace({1});\">{2}</a></td><td class=\"dsCell{0}\">{3}</td>" +
                "<td class=\"dsCell{0}\" nowrap>{4:yyyy-MM-dd HH:mm}</td><td class=\"dsCell{0}\" nowrap>{5}</td><td class=\"dsCell{0}\" nowrap>{6}</td><td class=\"dsCell{0}\" nowrap>{7}</td></tr>",
                alt, oid, HttpUtility.HtmlEncode(r["subject"].ToString()), HttpUtility.HtmlEncode(r["initiator"].ToString()), r["starttime"],
                HandlerBll.GetProcStateString(Convert.ToInt32(r["state"])),
                parent > 0 ? string.Format("<a href=\"javascript:docmd('up', {0}, {1});\">上游</a>", Grandparent(parent), parent) : "&nbsp;",
                subs > 0 ? string.Format("<a href=\"javascript:docmd('sub', {0}, {0});\">{1}个</a>", oid, subs) : "&nbsp;");
        }
        dsHtmlString = html + "</table>";
    }

    // The process whose downstream list holds the given one (0 when it has none): going up lists the parent's siblings.
    private static long Grandparent(long parent)
    {
        return DbAccess.ScalarInt64("select coalesce(parentprocessoid, 0) from eng_process where oid = :p0", parent);
    }
}
