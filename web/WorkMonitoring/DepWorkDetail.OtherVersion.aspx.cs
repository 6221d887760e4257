/*
 * Lists monitored work items from WorkMonitoring_VIEW for the current ecid and organisation unit,
 * with optional filters on name and importance. The page is set up once, on the first request.
 * After that, the query button and every row command rebuild the SQL and rebind CtrlGrid through
 * QueryWork. Each bound row gets a state link, and the CancelProc command marks a process
 * cancelled before the grid reloads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using norviNia.Core.Utilities;
using norviNia.Core;


public partial class WorkMonitoring_DepWorkDetail : BasePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request, so a postback keeps what the user typed and
        // selected.
        if (!IsPostBack)
        {
            PageSet();
            InitPage();
            txtName.Text = "";
            txtName.Focus();
        }
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    private void InitPage()
    {
        // Session.Timeout is in minutes, so the session lasts 100 minutes.
        Session.Timeout = 100;
        //查看的部门
        lblDepName.Text = GetCurDep();
    }


    /// <summary>
    /// 搜索按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        QueryWork();
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // The written script runs in the browser and closes the window that holds this page.
        this.Response.Write("<script>window.close()</script>");
    }

    private void QueryWork()
    {
        string sql = "select workmonitoring_oid, subject as WORKNAME,importance,enableAllCovering,keyUsers,"
                   + " replace(convert(nvarchar(20),starttime),'-','/') as STARTTIME, taketimelimit,"
                   + " dep_oid as DepCatalogOid, dep_name as DepCatalogName, process_manager as CreatUserOid,"
                   + " process_manager_name as CreatUserName,curusername as CurDealUserName,"
                   + " url,catalog_oid as appurl_oid, ecid from WorkMonitoring_VIEW"
                    + " where ecid='" + CommonUtil.GetEcid() + "' and usrorg_oid = "
                   + "'" + CommonUtil.GetOuOid() + "'";

        //是否进行过查询
        if (txtName.Text.Trim() != "")
        {
            // Typing a name adds two conditions. The name must match, and namestr must also
            // contain the current user ID wrapped in plus signs. Single quotes in the input are
            // doubled.
            sql += "and namestr like '%" + txtName.Text.Trim().Replace("'", "''") + "%' and namestr like '%+" + CommonUtil.GetCurUserID() + "+%'";
        }
        //是否进行过紧急程度查询
        int importance;
        // A value of "-1", or any value that is not a number, leaves importance unfiltered.
        if (ddlWorkImportance.SelectedValue.Trim() != "-1" && int.TryParse(ddlWorkImportance.SelectedValue.Trim(), out importance))
        {
            sql += "and importance = " + importance.ToString() + " "; ;
        }

        // Rows are grouped by department, with the newest start time first in each group.
        sql += " Order by depCatalogOid, starttime desc";
        CtrlGrid.DataSource = CommonUtil.GetDataSetOfHA(sql);
        CtrlGrid.DataBind();
    }

    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Only data rows carry a DataItem. Column 0 (workmonitoring_oid) gets the prefix "wk_"
        // before it is passed to ShowWFState, and the hlState control must be in cell 5.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //工作状态设置
            ((HyperLink)(e.Row.Cells[5].FindControl("hlState"))).NavigateUrl = @"javascript:ShowWFState('wk_" + ((System.Data.DataRowView)(e.Row.DataItem)).Row.ItemArray[0].ToString() + "')";
        }
    }


    /// <summary>
    /// 按钮响应事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        //操作类型
        string strType = e.CommandName.ToString();

        //键值
        string commandArgument = e.CommandArgument.ToString();

        //获得进程oid
        string procOid = commandArgument;

        // Only CancelProc changes data. Every command, whatever its name, ends by running
        // QueryWork.
        switch (strType)
        {
            case "CancelProc":
                // Sets the state to the integer value of ProcStateType.Cancel and sets endtime to
                // the server's current time as a string.
                string strProc = "update wkproc_process SET STATE  = '" + ((int)ProcStateType.Cancel).ToString() + "',"
                + " endtime = '" + DateTime.Now.ToString() + "'"
                + " where oid = '" + procOid.Replace("'", "''") + "'";
                CommonUtil.ExecuteSqlOfHA(strProc, "MSTR");
                CtrlGrid.DataBind();
                break;
            default:
                break;
        }
        QueryWork();
    }
}
