/*
 * Shows the handling history of one work item. Every request first sets the page's layout fields
 * from a parameter. Only the first request loads the process list for the CurWorkOID query value
 * and binds it to the grid. Row binding colours each row's state link, fills a blank link with
 * distribution state text, and sets the sequence label. The subject link leads back to the receive
 * page, using the OIDs and node name taken from the loaded list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Web.Business.Tools;

/// <summary>
/// CurWork_TraceEntryList 文件实现功能： 办理历史
/// </summary>
public partial class CurWork_TraceEntryList : GridPage
{
    /// <summary>
    /// 页面加载过程
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)    
    {
        // This runs before the postback check, so the layout values are set on every request, not
        // only the first.
        SetValue();
        
        if (!IsPostBack)
        {
            // The list is fetched only on the first request, so postbacks do not query it again.
            BindGridView();
        }
    }

    /// <summary>
    /// 管理参数设定简化方法
    /// </summary>
    private void SetValue()
    {
        // When parameter 10241 returns "1", the subject is hidden and the table gets zero margin
        // and full width. Any other value shows the subject, with margin 3 and 80% width.
        if (GetParam.GetParamValue(10241) == "1")
        {
            subjectDisplay = "none";
            tbmargin = "0";
            tbwidth = "100%";
        }
        else
        {
            subjectDisplay = "";
            tbmargin = "3";
            tbwidth = "80%";
        }
    }

    /// <summary>
    /// 绑定数据集到GridView
    /// </summary>
    private void BindGridView()
    {
        string WorkItemOID = Request["WorkItemOID"];
       
        s_CurWork curWork = new s_CurWork();
        
#pragma warning disable 618
        // The last argument is true when WorkItemOID is missing from the request or is empty.
        West_ProcList_VT westProcListVT = curWork.GetProcListByCurWorkOID(HttpUtility.UrlDecode(Request["CurWorkOID"]), (UserInfo)Session["UserInfo"], WorkItemOID == null || WorkItemOID.Length == 0);
#pragma warning restore 618

        gvWorkList.DataSource = westProcListVT.WestProcList;
        gvWorkList.DataBind();

        lbProcLmt.Text = Convert.ToString(GetParam.GetParamValue(46000));

        hlSubject.Text = HttpUtility.HtmlEncode(westProcListVT.Subject);
        
        // The query values come from the fetched list rather than from this request.
        hlSubject.NavigateUrl = "CurWork_ReceiveDoc.aspx?CurWorkOID=" + westProcListVT.CurWorkOID
                + "&WorkItemOID=" + westProcListVT.WorkItemOID
                + "&ActivityOID=" + westProcListVT.ActivityOID
                + "&CurNodeName=" + westProcListVT.CurNodeName;
    }

    /// <summary>
    /// 行绑定事件
    /// </summary>
    /// <param name="sender">控件</param>
    /// <param name="e">参数</param>
    protected void gvWorkList_RowDataBound(Object sender, EventArgs e)    
    {                      
        if (((GridViewRowEventArgs)e).Row.RowType == DataControlRowType.DataRow)
        {
            // State is cast straight to string, so each row's data item must be a DataRowView
            // whose State value is a string.
            string strState = (string)((System.Data.DataRowView)((System.Web.UI.WebControls.GridViewRow)((GridViewRowEventArgs)e).Row).DataItem)["State"];
            HyperLink hlState = (HyperLink)((GridViewRowEventArgs)e).Row.FindControl("hlState");
            if (hlState != null)
            {
                
                // States "0", "1", "2", "3" and "5" turn the link red. "4" and any other value
                // keep the link's existing colour.
                switch (strState)
                {
                    case "5":
                    case "1":
                    case "3":
                    case "2":
                        hlState.ForeColor = Color.Red;
                        break;
                    case "4":
                        break;
                    case "0":
                        hlState.ForeColor = Color.Red;
                        break;
                    default:
                        break;
                }
                // A blank link text is replaced by the state name looked up from the InState
                // column, shown in black. This overrides any red set above.
                if (hlState.Text.Trim().Length == 0)
                {
                    hlState.Text = "分发状态:[" + ActivityStateMeta.ActivityStateMizi(Convert.ToInt32(((DataRowView)((GridViewRow)((GridViewRowEventArgs)e).Row).DataItem)["InState"])) + "]";
                    hlState.ForeColor = Color.Black;
                }
            }
             
        }
        ((GridViewRowEventArgs)e).Row.CssClass = ((((GridViewRowEventArgs)e).Row.RowIndex + 1) % 2 == 0) ? "GVAlternatingRow" : "GVRow";

        // The label exists only in rows whose template has it. Its tooltip comes from
        // JudgeShowAssign on AssignOID and ActivityOID, and its text is the row's ID.
        Label lbXH = (Label)((GridViewRowEventArgs)e).Row.FindControl("lbXH");
        if (lbXH != null)
        {
            lbXH.ToolTip = JudgeShowAssign(DataBinder.Eval(((GridViewRowEventArgs)e).Row.DataItem, "AssignOID"),
                            DataBinder.Eval(((GridViewRowEventArgs)e).Row.DataItem, "ActivityOID")).ToString();
            lbXH.Text = Convert.ToString(DataBinder.Eval(((GridViewRowEventArgs)e).Row.DataItem, "ID"));
        }
    }
}
