using System.Data;
using System.Web;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.WorkWatch;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.OracleDAL;

/// <summary>
/// The monitoring page of a department without sub-departments: the department's pending, doing and delayed work and each
/// person's, counted as MonitorMain counts them; the people's list sorts by its column links.
/// </summary>
public partial class WorkMonitoring_MonitorMainForBasicLeader
{
    protected string depName;

    /// <summary>The department shown, kept over the postbacks of the sorting links</summary>
    protected long paraDepId
    {
        get { return ViewState["paraDepId"] == null ? 0 : (long)ViewState["paraDepId"]; }
        set { ViewState["paraDepId"] = value; }
    }

    /// <summary>The number of the department's sub-departments and work groups</summary>
    protected long GetDepartmentCount(long depId)
    {
        return DbAccess.ScalarInt64("select count(*) from xtbg_dept where parent_id = :p0", depId);
    }

    private static ParameterInfo Para(long depId)
    {
        ParameterInfo para = new ParameterInfo();
        para.DepOid = depId;
        para.OperationUserOid = NewAssistant.RefUserOIDForMonitor;
        return para;
    }

    private string DepWorkUrl(long depId, int workState)
    {
        return string.Format("DepWorkDetail.aspx?Oid={0}&ShortName={1}&workState={2}&retrunDepOid={0}", depId, HttpUtility.UrlEncode(depName), workState);
    }

    /// <summary>The department's name and pending work, and the numbers of its sub-departments, work groups and posts</summary>
    protected void UpdateControlByDepId(long depId)
    {
        depName = HttpUtility.HtmlEncode(DepBll.GetFullDepName(depId));
        NewBizWatchBll bll = new NewBizWatchBll();
        ParameterInfo para = Para(depId);
        if (bll.GetDepWorkKind(para) == null)
        {
            ShowMessageBox(bll.GetLastErr());
            return;
        }
        hylblWait.Text = para.TotalWaitWork.ToString();
        hylblWait.NavigateUrl = DepWorkUrl(depId, 1);
        hylblWaitDelay.Text = para.TotalWaitDelay > 0 ? "(" + para.TotalWaitDelay + ")" : "";
        hylblWaitDelay.NavigateUrl = DepWorkUrl(depId, 4);
        hylblDoing.Text = para.TotalDoingWork.ToString();
        hylblDoing.NavigateUrl = DepWorkUrl(depId, 2);
        hylblDoingDelay.Text = para.TotalDoingDelay > 0 ? "(" + para.TotalDoingDelay + ")" : "";
        hylblDoingDelay.NavigateUrl = DepWorkUrl(depId, 5);

        DataRow counts = DbAccess.Query("select count(*) filter (where isgroup = 0), count(*) filter (where isgroup = 1), " +
            "(select count(*) from eng_actualpost where departmentoid = :p0) from eng_department where parentoid = :p0 and isdeleted = 0", depId).Rows[0];
        lblSubDep.Text = counts[0].ToString();
        lblSubGroup.Text = counts[1].ToString();
        lblSubPost.Text = counts[2].ToString();
        hylblAllrunning.Text = "运行中的业务";
        hylblAllrunning.NavigateUrl = string.Format("DepBizDetail.aspx?Oid={0}&ShortName={1}&workState=0&retrunDepOid={0}", depId, HttpUtility.UrlEncode(depName));
    }

    /// <summary>Each person's waiting, doing and total work, the delayed waiting (Overt_sum) and all the delayed (OverTimeWork)</summary>
    protected void Bind_DataList(long depId)
    {
        NewBizWatchBll bll = new NewBizWatchBll();
        DataTable users = bll.GetUserWorkKind(Para(depId));
        if (users == null)
        {
            ShowMessageBox(bll.GetLastErr());
            return;
        }
        users.Columns.Add("UserId", typeof(long), "EmployeeOid");
        users.Columns.Add("Overt_sum", typeof(long), "WaitDelaySum");
        users.Columns.Add("OverTimeWork", typeof(long), "WaitDelaySum + DoingDelaySum");
        DataView view = users.DefaultView;
        string order = ViewState["UserOrder"] as string ?? Request.QueryString["UserOrder"] ?? "";
        if (order != "")
        {
            view.Sort = order + " " + (ViewState["orderDireUser"] as string ?? Request.QueryString["orderDireUser"]);
        }
        CtrlGridUser.DataSource = view;
        CtrlGridUser.DataBind();
    }

    /// <summary>Sorts the people by the column; the same column again turns the order round</summary>
    private void SortBy(string field)
    {
        bool same = (ViewState["UserOrder"] as string ?? Request.QueryString["UserOrder"]) == field;
        ViewState["orderDireUser"] = same && (ViewState["orderDireUser"] as string ?? Request.QueryString["orderDireUser"]) == "desc" ? "asc" : "desc";
        ViewState["UserOrder"] = field;
        UpdateControlByDepId(paraDepId);
        Bind_DataList(paraDepId);
    }

    protected void lkWaiting_Click(object sender, System.EventArgs e)
    {
        SortBy("WaitingSum");
    }

    protected void lkDoing_Click(object sender, System.EventArgs e)
    {
        SortBy("DoingSum");
    }

    protected void lkTotal_Click(object sender, System.EventArgs e)
    {
        SortBy("Total");
    }
}
