using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.WorkWatch;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Core.Database;

/// <summary>
/// 流转监控主页面：部门（含下级）现有的待签收、在办及延迟工作；各人和各下级部门的工作数，可排序，点数字查看工作明细
/// </summary>
public partial class WorkMonitoring_MonitorMain : BasePage
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected HtmlGenericControl CountInfo;
    protected Label lblSubDep;
    protected Label lblSubGroup;
    protected Label lblSubPost;
    protected HyperLink hylblAllrunning;
    protected HyperLink hylblWait;
    protected HyperLink hylblWaitDelay;
    protected HyperLink hylblDoing;
    protected HyperLink hylblDoingDelay;
    protected Button btnSearch;
    protected LinkButton lkWaiting;
    protected LinkButton lkDoing;
    protected LinkButton lkTotal;
    protected GridView CtrlGridUser;
    protected LinkButton lkWaitingsum;
    protected LinkButton lkDoingSum;
    protected LinkButton lkTotalSum;
    protected GridView CtrlGrid;

    protected long userOid;
    protected long depOid;
    protected string depName;
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        string oid = Request.QueryString["Oid"];
        depOid = string.IsNullOrEmpty(oid) ? NewAssistant.CurrentUserDeptOID : long.Parse(oid);
        depName = HttpUtility.HtmlEncode(DepBll.GetFullDepName(depOid));
        if (!IsPostBack)
        {
            ViewState["DepOrder"] = Request.QueryString["DepOrder"] ?? "";
            ViewState["orderdire"] = Request.QueryString["orderdire"] ?? "";
            ViewState["UserOrder"] = Request.QueryString["UserOrder"] ?? "";
            ViewState["orderDireUser"] = Request.QueryString["orderDireUser"] ?? "";
            BindData();
        }
    }

    private void BindData()
    {
        NewBizWatchBll bll = new NewBizWatchBll();
        ParameterInfo para = new ParameterInfo();
        para.DepOid = depOid;
        para.OperationUserOid = NewAssistant.RefUserOIDForMonitor;
        DataTable deps = bll.GetDepWorkKind(para);
        DataTable users = bll.GetUserWorkKind(para);
        if (deps == null || users == null)
        {
            ShowMessageBox(bll.GetLastErr());
            return;
        }

        hylblWait.Text = para.TotalWaitWork.ToString();
        hylblWait.NavigateUrl = DepWorkUrl(depOid, depName, 1);
        hylblWaitDelay.Text = para.TotalWaitDelay > 0 ? "(" + para.TotalWaitDelay + ")" : "";
        hylblWaitDelay.NavigateUrl = DepWorkUrl(depOid, depName, 4);
        hylblDoing.Text = para.TotalDoingWork.ToString();
        hylblDoing.NavigateUrl = DepWorkUrl(depOid, depName, 2);
        hylblDoingDelay.Text = para.TotalDoingDelay > 0 ? "(" + para.TotalDoingDelay + ")" : "";
        hylblDoingDelay.NavigateUrl = DepWorkUrl(depOid, depName, 5);

        if (deps.Rows.Count > 0)
        {
            CountInfo.Visible = true;
            lblSubDep.Text = _dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0 and isgroup = 0", depOid)).ToString();
            lblSubGroup.Text = _dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0 and isgroup = 1", depOid)).ToString();
            lblSubPost.Text = _dbHelper.ExecuteScalar(string.Format("select count(*) from eng_actualpost where departmentoid = {0}", depOid)).ToString();
            hylblAllrunning.Text = "运行中的业务";
            hylblAllrunning.NavigateUrl = string.Format("DepBizDetail.aspx?Oid={0}&ShortName={1}&workState=0&retrunDepOid={0}", depOid, HttpUtility.UrlEncode(depName));
        }

        DataView userView = users.DefaultView;
        if (ViewState["UserOrder"].ToString() != "")
        {
            userView.Sort = ViewState["UserOrder"] + " " + ViewState["orderDireUser"];
        }
        CtrlGridUser.DataSource = userView;
        CtrlGridUser.DataBind();

        DataView depView = deps.DefaultView;
        if (ViewState["DepOrder"].ToString() != "")
        {
            depView.Sort = ViewState["DepOrder"] + " " + ViewState["orderdire"];
        }
        CtrlGrid.DataSource = depView;
        CtrlGrid.DataBind();
    }

    private string DepWorkUrl(long oid, string shortName, int workState)
    {
        return string.Format("DepWorkDetail.aspx?Oid={0}&ShortName={1}&workState={2}&retrunDepOid={3}&DepOrder={4}&orderdire={5}",
            oid, HttpUtility.UrlEncode(shortName), workState, depOid, ViewState["DepOrder"], ViewState["orderdire"]);
    }

    private string PersonWorkUrl(object selectUserOid, int workState)
    {
        return string.Format("PersonWorkDetail.aspx?SelectUserOid={0}&workState={1}&retrunDepOid={2}&UserOrder={3}&orderDireUser={4}",
            selectUserOid, workState, depOid, ViewState["UserOrder"], ViewState["orderDireUser"]);
    }

    /// <summary>
    /// 延迟数：有延迟时显示在数字后
    /// </summary>
    private static void SetDelay(HyperLink link, int delay, string url)
    {
        link.Visible = delay > 0;
        link.Text = "(" + delay + ")";
        link.NavigateUrl = url;
    }

    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView row = (DataRowView)e.Row.DataItem;
            object oid = row["EmployeeOid"];
            int waitDelay = Convert.ToInt32(row["WaitDelaySum"]);
            int doingDelay = Convert.ToInt32(row["DoingDelaySum"]);
            ((HyperLink)e.Row.FindControl("hyTotalUserName")).NavigateUrl = PersonWorkUrl(oid, 0);
            ((HyperLink)e.Row.FindControl("hyWaitUser")).NavigateUrl = PersonWorkUrl(oid, 1);
            SetDelay((HyperLink)e.Row.FindControl("hyWaitDelayUser"), waitDelay, PersonWorkUrl(oid, 4));
            ((HyperLink)e.Row.FindControl("hyDoingUser")).NavigateUrl = PersonWorkUrl(oid, 2);
            SetDelay((HyperLink)e.Row.FindControl("hyDoingDelayUser"), doingDelay, PersonWorkUrl(oid, 5));
            ((HyperLink)e.Row.FindControl("hyTotalUser")).NavigateUrl = PersonWorkUrl(oid, 0);
            SetDelay((HyperLink)e.Row.FindControl("hyOverTimeUser"), waitDelay + doingDelay, PersonWorkUrl(oid, 3));
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView row = (DataRowView)e.Row.DataItem;
            long oid = Convert.ToInt64(row["departmentoid"]);
            string name = row["DepName"].ToString();
            int waitDelay = Convert.ToInt32(row["WaitDelaySum"]);
            int doingDelay = Convert.ToInt32(row["DoingDelaySum"]);
            ((HyperLink)e.Row.FindControl("hyTotalDepName")).NavigateUrl = string.Format("MonitorMain.aspx?Oid={0}&DepOrder={1}&orderdire={2}", oid, ViewState["DepOrder"], ViewState["orderdire"]);
            ((HyperLink)e.Row.FindControl("hyWait")).NavigateUrl = DepWorkUrl(oid, name, 1);
            SetDelay((HyperLink)e.Row.FindControl("hyWaitDelay"), waitDelay, DepWorkUrl(oid, name, 4));
            ((HyperLink)e.Row.FindControl("hyDoing")).NavigateUrl = DepWorkUrl(oid, name, 2);
            SetDelay((HyperLink)e.Row.FindControl("hyDoingDelay"), doingDelay, DepWorkUrl(oid, name, 5));
            ((HyperLink)e.Row.FindControl("hyTotal")).NavigateUrl = DepWorkUrl(oid, name, 0);
            SetDelay((HyperLink)e.Row.FindControl("hyOverTime"), waitDelay + doingDelay, DepWorkUrl(oid, name, 3));
        }
    }

    /// <summary>
    /// 按列排序：再点同一列时换方向
    /// </summary>
    private void SortBy(string orderKey, string direKey, string field)
    {
        bool same = ViewState[orderKey].ToString() == field;
        ViewState[direKey] = same && ViewState[direKey].ToString() == "desc" ? "asc" : "desc";
        ViewState[orderKey] = field;
        BindData();
    }

    protected void lkWaiting_Click(object sender, EventArgs e)
    {
        SortBy("UserOrder", "orderDireUser", "WaitingSum");
    }

    protected void lkDoing_Click(object sender, EventArgs e)
    {
        SortBy("UserOrder", "orderDireUser", "DoingSum");
    }

    protected void lkTotal_Click(object sender, EventArgs e)
    {
        SortBy("UserOrder", "orderDireUser", "Total");
    }

    protected void lkWaitingsum_Click(object sender, EventArgs e)
    {
        SortBy("DepOrder", "orderdire", "WaitingSum");
    }

    protected void lkDoingSum_Click(object sender, EventArgs e)
    {
        SortBy("DepOrder", "orderdire", "DoingSum");
    }

    protected void lkTotalSum_Click(object sender, EventArgs e)
    {
        SortBy("DepOrder", "orderdire", "Total");
    }
}
