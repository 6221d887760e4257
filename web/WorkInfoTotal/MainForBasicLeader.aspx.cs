using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.DataEntity.WorkStatistic;

/// <summary>
/// 基层领导的工作统计：按月、按年或指定时间，部门的业务合计、延迟及被督办数，各人的工作小计，可选人对比
/// </summary>
public partial class WorkInfoTotal_MainForBasicLeader : BasePage
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected RadioButton radByMonth;
    protected RadioButton radByYear;
    protected RadioButton radBYUser;
    protected DropDownList drpYear;
    protected DropDownList drpmonth;
    protected TextBox txtStartDate;
    protected TextBox txtEndDate;
    protected Button btnSearch;
    protected HyperLink hyTotal;
    protected HyperLink hyTotalDelay;
    protected HyperLink HylblSupervisored;
    protected LinkButton lkUserContrast;
    protected LinkButton lkTotalUser;
    protected LinkButton lkSupervisoredUser;
    protected GridView CtrlGridUser;

    protected long userOid;
    protected long depOid;
    protected string depName;
    protected string DateType;
    protected DateTime startDate;
    protected DateTime endDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        string oid = Request.QueryString["Oid"];
        depOid = string.IsNullOrEmpty(oid) ? NewAssistant.CurrentUserDeptOID : long.Parse(oid);
        depName = HttpUtility.HtmlEncode(DepBll.GetFullDepName(depOid));
        if (!IsPostBack)
        {
            for (int year = DateTime.Now.Year; year > DateTime.Now.Year - 10; year--)
            {
                drpYear.Items.Add(year.ToString());
            }
            for (int month = 1; month <= 12; month++)
            {
                drpmonth.Items.Add(month.ToString());
            }
            drpmonth.SelectedValue = DateTime.Now.Month.ToString();
            ViewState["UserOrder"] = Request.QueryString["UserOrder"] ?? "";
            ViewState["orderDireUser"] = Request.QueryString["orderDireUser"] ?? "";
            string dateType = Request.QueryString["DateType"];
            if (!string.IsNullOrEmpty(dateType) && !string.IsNullOrEmpty(Request.QueryString["StartDate"]))
            {
                DateTime start = DateTime.Parse(Request.QueryString["StartDate"]);
                radByMonth.Checked = dateType == "ByMonth";
                radByYear.Checked = dateType == "ByYear";
                radBYUser.Checked = dateType == "Custom";
                drpYear.SelectedValue = start.Year.ToString();
                drpmonth.SelectedValue = start.Month.ToString();
                txtStartDate.Text = start.ToString("yyyy-MM-dd");
                txtEndDate.Text = DateTime.Parse(Request.QueryString["EndDate"]).ToString("yyyy-MM-dd");
            }
            BindData();
        }
    }

    /// <summary>
    /// 统计时段：按月为所选月，按年为所选年，指定时间为两个日期（都含当天）
    /// </summary>
    private void GetPeriod()
    {
        if (radBYUser.Checked)
        {
            DateType = "Custom";
            startDate = DateTime.Parse(txtStartDate.Text);
            endDate = DateTime.Parse(txtEndDate.Text);
        }
        else if (radByYear.Checked)
        {
            DateType = "ByYear";
            startDate = new DateTime(int.Parse(drpYear.SelectedValue), 1, 1);
            endDate = startDate.AddYears(1).AddDays(-1);
        }
        else
        {
            DateType = "ByMonth";
            startDate = new DateTime(int.Parse(drpYear.SelectedValue), int.Parse(drpmonth.SelectedValue), 1);
            endDate = startDate.AddMonths(1).AddDays(-1);
        }
    }

    private string Query(string page, string more)
    {
        return string.Format("{0}?deptOid={1}&retdeptOid={1}&DateType={2}&startDate={3}&endDate={4}&UserOrder={5}&orderDireUser={6}{7}", page, depOid, DateType,
            startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), ViewState["UserOrder"], ViewState["orderDireUser"], more);
    }

    private void BindData()
    {
        GetPeriod();
        NewBizStatisticBll bll = new NewBizStatisticBll();
        ParameterInfo para = new ParameterInfo();
        para.DepOid = depOid;
        para.OperationUserOid = userOid;
        para.StartDate = startDate;
        para.EndDate = endDate.AddDays(1).AddSeconds(-1);
        DataTable dep = bll.GetWorkBizInfoNumByDepOID(para);
        DataTable users = bll.GetUserBizCharacter(para);
        if (dep == null || users == null)
        {
            ShowMessageBox(bll.GetLastErr());
            return;
        }
        DataRow row = dep.Rows[0];
        hyTotal.Text = row["Total"].ToString();
        hyTotal.NavigateUrl = Query("DepWorkDetail.aspx", "&BizCharactercur=0");
        hyTotalDelay.Text = para.TotalDelaySum > 0 ? "(" + para.TotalDelaySum + ")" : "";
        hyTotalDelay.NavigateUrl = Query("DepWorkDetail.aspx", "&BizCharactercur=50");
        HylblSupervisored.Text = row["ByHanstenSum"].ToString();
        HylblSupervisored.NavigateUrl = Query("DepSupervisoredDetail.aspx", "");

        DataView view = users.DefaultView;
        if (ViewState["UserOrder"].ToString() != "")
        {
            view.Sort = ViewState["UserOrder"] + " " + ViewState["orderDireUser"];
        }
        CtrlGridUser.DataSource = view;
        CtrlGridUser.DataBind();
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        BindData();
    }

    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView row = (DataRowView)e.Row.DataItem;
            string user = "&SelectUserOid=" + row["EmployeeOid"];
            ((HyperLink)e.Row.FindControl("hyUser")).NavigateUrl = Query("PersonWorkDetail.aspx", user + "&BizCharactercur=0");
            ((HyperLink)e.Row.FindControl("hyTotalUser")).NavigateUrl = Query("PersonWorkDetail.aspx", user + "&BizCharactercur=0");
            HyperLink delay = (HyperLink)e.Row.FindControl("hyTotalUserDelay");
            if (row["BizDelayTotal"].ToString() != "0")
            {
                delay.Text = string.Format("({0})", row["BizDelayTotal"]);
                delay.NavigateUrl = Query("PersonWorkDetail.aspx", user + "&BizCharactercur=50");
            }
            ((HyperLink)e.Row.FindControl("HySupervisoredUser")).NavigateUrl = Query("PersonSupervisoredDetail.aspx", user);
        }
    }

    /// <summary>
    /// 所选人员的对比图
    /// </summary>
    protected void lkUserContrast_Click(object sender, EventArgs e)
    {
        GetPeriod();
        string selected = "";
        foreach (GridViewRow row in CtrlGridUser.Rows)
        {
            if (((CheckBox)row.FindControl("chkUser")).Checked)
            {
                selected += CtrlGridUser.DataKeys[row.RowIndex][0] + "|";
            }
        }
        if (selected == "")
        {
            Alert("请选择要对比的人员！");
            return;
        }
        RegisterClientScript(string.Format("window.open('ContrastZedGraph.aspx?Type=0&DepOID={0}&UserOid={1}&SelectValue={2}&DateType={3}&StartDate={4}&Enddate={5}');",
            depOid, userOid, selected.TrimEnd('|'), DateType, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd")), "", true);
    }

    /// <summary>
    /// 按列排序：再点同一列时换方向
    /// </summary>
    private void SortBy(string field)
    {
        bool same = ViewState["UserOrder"].ToString() == field;
        ViewState["orderDireUser"] = same && ViewState["orderDireUser"].ToString() == "desc" ? "asc" : "desc";
        ViewState["UserOrder"] = field;
        BindData();
    }

    protected void lkTotalUser_Click(object sender, EventArgs e)
    {
        SortBy("Total");
    }

    protected void lkSupervisoredUser_Click(object sender, EventArgs e)
    {
        SortBy("ByHanstenSum");
    }
}
