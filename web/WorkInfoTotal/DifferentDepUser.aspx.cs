/*
 * Shows a grid of work statistics for a chosen set of employees in one department over a date
 * range, lets the user sort it by the work subtotal, and opens a comparison chart for the listed
 * rows. Page_Load reads the department, user and date parameters on every request. On first load
 * it copies the colon-separated employee list into a hidden field and binds the grid if that list
 * is not empty. BindGrid rebuilds the statistics request from those values and applies the sort
 * column and direction kept in view state, which the subtotal link toggles.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.DataEntity.WorkStatistic;

using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;


public partial class WorkInfoTotal_DifferentDepUser : BasePage
{

    //用户OID
    protected string returnSelectUser;

    /// <summary>
    /// Reassigned from the query string by Page_Load on every request, postbacks included, so the
    /// event handlers and BindGrid can rely on them.
    /// </summary>
    protected long CurUserOid;
    protected long depOid;
    protected string StartDate;
    protected string EndDate;
    protected string DateType;

    protected string UserOrder;
    protected string DepOrder;

    protected string returl;

    protected void Page_Load(object sender, EventArgs e)
    {
        CurUserOid = long.Parse(GetParaValueAndJudge("UserOid"));
        depOid = long.Parse(GetParaValueAndJudge("depOid"));
        StartDate = GetParaValue("StartDate");
        EndDate = GetParaValue("EndDate");
        DateType = GetParaValue("DateType");
        // Link back to Main.aspx carrying the current department, date range and date type.
        returl = string.Format("Main.aspx?oid={0}&StartDate={1}&EndDate={2}&DateType={3}&UserOrder={4}&DepOrder={5}", depOid, StartDate, EndDate, DateType, UserOrder,DepOrder);


        if (!IsPostBack)
        {
            //请求用户
            hidSelectUser.Value = GetParaValue("selectAlluser");
            // With no employees requested the grid is not bound, so the title table and grid keep
            // their markup defaults.
            if (hidSelectUser.Value != "")
            {
                BindGrid();
            }
        }
    }

    #region 事件

    //点击工作小计          

    protected void lkTotalUser_Click(object sender, EventArgs e)
    {
        // Clears any arrow from the link text before the branch below adds the current one.
        SetAllLinkInt();
        string vSortOrder = "Total";
        // The first click on the subtotal link sorts ascending, and each further click flips
        // between ASC and DESC, with the arrow in the link text following the direction.
        if (GetViewState("SortOrderUser") == vSortOrder)
        {
            if (GetViewState("OrderDireUser") == "DESC")
            {
                SetViewState("OrderDireUser", "ASC");
                lkTotalUser.Text = "工作小计▲";
            }
            else
            {
                SetViewState("OrderDireUser", "DESC");
                lkTotalUser.Text = "工作小计▼";
            }
        }
        else
        {
            SetViewState("SortOrderUser", vSortOrder);
            SetViewState("OrderDireUser", "ASC");
            lkTotalUser.Text = "工作小计▲";
        }
        BindGrid();
    }

     protected void SetAllLinkInt()
    {
        lkTotalUser.Text = "工作小计";
    }



    //刷新数据
    protected void btnHid_Click(object sender, EventArgs e)
    {
        BindGrid();
        Session["dtHaveSelect"] = null;
    }
    #endregion
    #region 绑定数据
    /// <summary>
    /// Binds CtrlGridUser from the statistics layer for the employees in hidSelectUser, using the
    /// department, user and dates read in Page_Load; both dates must parse or DateTime.Parse
    /// throws.
    /// </summary>
    protected void BindGrid()
    {
        tbTitle.Visible = true;

        ParameterInfo ReqParam = new ParameterInfo();
        ReqParam.DepOid = depOid;//选择的节点部门
        ReqParam.OperationUserOid = CurUserOid; //登陆用户
        ReqParam.StartDate = DateTime.Parse(StartDate); //开始时间
        ReqParam.EndDate = DateTime.Parse(EndDate);     //结束时间
        ReqParam.OperationUserOid = this.CurUserOid;   //登录
        string RetrunInfo = hidSelectUser.Value;
        // The hidden field holds employee OIDs separated by colons, so "12:34:56" gives the array
        // {12, 34, 56}, and each part must parse as a long.
        long[] ParamSelectEmployOids = new long[RetrunInfo.Split(':').Length];
        for (int i = 0; i < ParamSelectEmployOids.Length; i++)
        {
            ParamSelectEmployOids[i] = long.Parse(hidSelectUser.Value.Split(':')[i].ToString());
        }        
        ReqParam.SelectEmployeeOIDs = ParamSelectEmployOids;

        NewBizStatisticBll vStatisticBll = new NewBizStatisticBll();
        DataTable dt = vStatisticBll.GetMutilDepLeaderInfo(ReqParam);      
        if (dt != null)
        {
            DataView dv = dt.DefaultView;
            // Until a sort is chosen the view keeps the order of the returned table; once one is
            // chosen the expression is, for example, "Total ASC".
            if (GetViewState("SortOrderUser") != "")
            {
                string strSortExpression = GetViewState("SortOrderUser") + " " + GetViewState("OrderDireUser");
                dv.Sort = strSortExpression;
            }
            CtrlGridUser.DataSource = dv;
        }
        else
        {
            // A null table is bound as it is, so the grid shows no rows.
            CtrlGridUser.DataSource = dt;
        }
        CtrlGridUser.DataBind();
    }

    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView rv = (DataRowView)e.Row.DataItem;
            HyperLink hl = e.Row.FindControl("hyTotalUserDelay") as HyperLink;
            // The delay link shows the count in parentheses, such as "(3)", only when the row's
            // BizDelayTotal is not "0".
            if (rv["BizDelayTotal"].ToString()!="0" && hl!=null) 
            {
                hl.Text = string.Format("({0})", rv["BizDelayTotal"].ToString());
            }

        }
    }

    #endregion

    /// <summary>
    /// 对比生成图形
    /// </summary>
    protected void lkUserContrast_Click(object sender, EventArgs e)
    {
        string sre = "";
        foreach (GridViewRow gr in CtrlGridUser.Rows)
        {
            // Collects the first data key of each row into a pipe-separated list, so keys 5 and 9
            // give "5|9" once the trailing pipe is trimmed.
            sre += CtrlGridUser.DataKeys[gr.RowIndex][0].ToString()  + "|";
        }

        if(sre != "")
        {
            sre = sre.TrimEnd('|');

            // Each string argument is JavaScript-encoded because it sits inside single quotes in
            // the script, while depOid is a long and is inserted directly.
            RegisterClientScript(string.Format("OpenConTrast(2,'{0}','{1}','{2}','{3}','{4}');", depOid,
            HttpUtility.JavaScriptStringEncode(sre), HttpUtility.JavaScriptStringEncode(DateType),
            HttpUtility.JavaScriptStringEncode(StartDate), HttpUtility.JavaScriptStringEncode(EndDate)),
            "", true);
        }
        else
        {
            Alert("记录为空！不能进行对比");
        }
    }
}
