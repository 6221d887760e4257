/*
 * Resolves which department to monitor, then fills a grid of per-user work counts with links to
 * PersonWorkDetail.aspx. On the first request it reads depId from the query string; without one it
 * picks the user's own department, or the first row with parent_id 0 when role-scope entry 28 is
 * denied, and redirects to itself with that id. The hidden field hidDepId then carries the id to
 * the row-binding handler, which puts it in every link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

using norviNiaoration2.Functions;
using norviNiaoration2.eConfiguration.AttendanceMana;
using norviNiaoration2.Common;

/***********************************
 * 功能范围：1、系统管理员监控所有 2、部门领导监控本部门
 * 
 * ********************************/
public partial class WorkMonitoring_MonitorMainForBasicLeader : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request resolves and binds; postbacks keep the value already posted back
        // in hidDepId.
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["depId"]))
            {
                hidDepId.Value = Request.QueryString["depId"];
            }
            else
            {
                //非系统管理员
                if (!CurrentUser.RoleScopeOfData[28].IsDeny)
                {
                    hidDepId.Value = CurrentUser.User.DepartmentID.ToString();
                }
                else
                {
                    DataSet ds = new DataSet();
                    // The query has no ORDER BY, so the database decides which parent_id 0 row
                    // comes first.
                    ds = SqlHelper.ExecuteDataset(SysConfig.ConnectionString, CommandType.Text, "SELECT root_id,parent_id,dept_id,dept_name,dept_sort FROM xtbg_dept WHERE parent_id=0");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        hidDepId.Value = ds.Tables[0].Rows[0]["dept_id"].ToString();
                    }
                }
                // By default Response.Redirect ends the current response, so the lines below run
                // only on the redirected request, which carries depId.
                Response.Redirect("MonitorMainForBasicLeader.aspx?depId=" + hidDepId.Value);
            }

            // Convert.ToInt64 throws if depId in the query string is not numeric.
            if (GetDepartmentCount(Convert.ToInt64(hidDepId.Value)) > 0)
            { CountInfo.Visible = true; }

            UpdateControlByDepId(Convert.ToInt64(hidDepId.Value));
            paraDepId = Convert.ToInt64(hidDepId.Value);
            Bind_DataList(paraDepId);
        }
    }

    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // A userid of 0 leaves the first three links without a target.
            long userid = Convert.ToInt64(DataBinder.Eval(e.Row.DataItem, "UserId"));
            HyperLink hypTotalUserName = (HyperLink)e.Row.FindControl("hyTotalUserName");
            if (hypTotalUserName != null && userid > 0)
            {
                // Each column sends its own workState, from 0 here to 3 for overtime, along with
                // the current department.
                hypTotalUserName.NavigateUrl = "javascript:openPage('PersonWorkDetail.aspx?SelectUserOid=" + userid + "&workState=0&retrunDepOid=" + Convert.ToInt64(hidDepId.Value) + "');";
            }

            HyperLink hypWaitUser = (HyperLink)e.Row.FindControl("hyWaitUser");
            if (hypWaitUser != null && userid > 0)
            {
                hypWaitUser.NavigateUrl = "javascript:openPage('PersonWorkDetail.aspx?SelectUserOid=" + userid + "&workState=1&retrunDepOid=" + Convert.ToInt64(hidDepId.Value) + "');";
                int waitingSum = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "WaitingSum"));
                int overt_sum = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "Overt_sum"));
                var straddsign = "";
                // For example, WaitingSum 5 and Overt_sum 2 give the text "5" followed by a red
                // "2"; a WaitingSum of 0 shows just "0".
                if (waitingSum > 0) straddsign = straddsign + " <FONT COLOR=\"RED\" >" + overt_sum + "</FONT>";
                hypWaitUser.Text = waitingSum + straddsign;
            }

            HyperLink hypDoingUser = (HyperLink)e.Row.FindControl("hyDoingUser");
            if (hypDoingUser != null && userid > 0)
            {
                hypDoingUser.NavigateUrl = "javascript:openPage('PersonWorkDetail.aspx?SelectUserOid=" + userid + "&workState=2&retrunDepOid=" + Convert.ToInt64(hidDepId.Value) + "');";
            }

            HyperLink hypOverTimeUser = (HyperLink)e.Row.FindControl("hyOverTimeUser");
            // Unlike the other links, this one is set even when userid is 0.
            if (hypOverTimeUser != null)
            {
                hypOverTimeUser.NavigateUrl = "javascript:openPage('PersonWorkDetail.aspx?SelectUserOid=" + userid + "&workState=3&retrunDepOid=" + Convert.ToInt64(hidDepId.Value) + "');";
                hypOverTimeUser.Text = "" + DataBinder.Eval(e.Row.DataItem, "OverTimeWork");
            }
        }
    }
}
