using System;
using System.Data;
using System.Web.UI.WebControls;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;

/// <summary>
/// common/delays.aspx: the processes that went past their time limit (running or suspended ones up to now, ended ones
/// at their end) among those the user started or has work in, by state (all, running, finished) and subject, a page
/// at a time; the subject opens the process. The page's code-behind was not in the code (only its designer,
/// delays.aspx.designer.cs, and its compiled view, ASP/common_delays_aspx.cs); it is written here from them.
/// </summary>
public partial class common_delays : BasePageV3
{
    private const int PageSize = 15;
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>"1" when the delay time column is shown (TotalizeDelayedTime)</summary>
    protected string totalize = NewAssistant.ParseConfigBoolean("TotalizeDelayedTime", true) ? "1" : "0";
    /// <summary>"1": the subject opens the process</summary>
    protected string candetail = "1";
    protected string dsHtmlString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        if (!IsPostBack)
        {
            Bind(1);
        }
        else if ((Request.Form["fieldCmd"] + "") != "")
        {
            Bind(int.Parse(hidPageNumber.Value == "" ? "1" : hidPageNumber.Value));
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        Bind(1);
    }

    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int page, count;
        int.TryParse(hidPageNumber.Value, out page);
        int.TryParse(hidPageCount.Value, out count);
        switch (((ImageButton)sender).CommandArgument)
        {
            case "first": page = 1; break;
            case "previous": page--; break;
            case "next": page++; break;
            case "last": page = count; break;
            case "goto": int.TryParse(txtGoToPage.Text, out page); break;
        }
        Bind(page);
    }

    private void Bind(int page)
    {
        try
        {
            string states = rdlistStates.SelectedValue == "2" ? "(2, 4)" : rdlistStates.SelectedValue == "10" ? "(10, 14)" : "(2, 4, 10, 14)";
            string where = " from eng_process p left join eng_user u on p.initiatoroid = u.oid where p.state in " + states +
                " and p.limitdate is not null and ((p.state in (2, 4) and localtimestamp > p.limitdate) or (p.state in (10, 14) and p.endtime > p.limitdate))" +
                " and (p.initiatoroid = @p0 or exists (select 1 from eng_assignment a inner join eng_activity b on a.activityoid = b.oid" +
                " where b.processoid = p.oid and a.performeroid = @p0)) and p.subject like @p1";
            string subject = "%" + txtSubject.Text.Trim() + "%";
            int total = Convert.ToInt32(_dbHelper.ExecuteDataTable("select count(*)" + where, NewAssistant.CurrentUserOID, subject).Rows[0][0]);
            int pageCount = Math.Max(1, (total + PageSize - 1) / PageSize);
            page = Math.Min(Math.Max(page, 1), pageCount);
            DataTable dt = _dbHelper.ExecuteDataTable("select p.oid, p.subject, coalesce(p.importance, 0) as importance, p.state, p.starttime, p.limitdate, p.endtime, u.name as initiator, " +
                "coalesce((select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid), 0) as bizoid" + where +
                string.Format(" order by p.starttime desc, p.oid desc limit {0} offset {1}", PageSize, (page - 1) * PageSize), NewAssistant.CurrentUserOID, subject);
            dsHtmlString = GetRenderHtml(dt);
            hidPageNumber.Value = page.ToString();
            hidPageCount.Value = pageCount.ToString();
            NewAssistant.RefreshPageButtons(total, total == 0 ? 0 : page, total == 0 ? 0 : pageCount, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (Exception ex)
        {
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        string th = "<td class=\"dsCellHead\" nowrap>{0}</td>", td = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string html = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\"><tr class=\"dsRowHead\">";
        foreach (string h in new[] { "工作主题", "发起人", "发起时间", "办理时限", "结束时间" })
        {
            html += string.Format(th, h);
        }
        if (totalize == "1") html += string.Format(th, "延时时间");
        html += string.Format(th, "状态") + "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow r = dt.Rows[i];
            string alt = i % 2 != 0 ? "Alt" : "";
            DateTime limit = Convert.ToDateTime(r["limitdate"]);
            DateTime end = r["endtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["endtime"]);
            int state = Convert.ToInt32(r["state"]);
            string subject = r["subject"].ToString();
            html += string.Format("<tr class=\"dsRow{0}\">", alt);
            html += string.Format(td, alt, string.Format("<a {0} href=\"javascript:showdetail({1}, {2}, '{3}');\">{4}</a>",
                NewAssistant.getClassAttrByImportance(Convert.ToInt32(r["importance"]), true, true, null), r["oid"], r["bizoid"],
                NewAssistant.GetJsAlertMsgStringForHref(subject, true, true), NewAssistant.ReplaceForInnerText(subject)));
            html += string.Format(td, alt, NewAssistant.ReplaceForInnerText(r["initiator"].ToString()));
            html += string.Format(td, alt, Convert.ToDateTime(r["starttime"]).ToString("yyyy-MM-dd HH:mm"));
            html += string.Format(td, alt, limit.ToString(SysBizString.Instance.TimeLimitUIFormat));
            html += string.Format(td, alt, end == DateTime.MinValue ? "&nbsp;" : end.ToString("yyyy-MM-dd HH:mm"));
            if (totalize == "1")
            {
                DateTime upTo = state == 2 || state == 4 ? DateTime.Now : end;
                html += string.Format(td, alt, BaseHelper.MinutesToTimeTextDescription((long)Math.Floor((upTo - limit).TotalMinutes)));
            }
            html += string.Format(td, alt, HandlerBll.GetProcStateString(state)) + "</tr>";
        }
        return html + "</table>";
    }
}
