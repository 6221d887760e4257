/*
 * Shows a paged grid of supervised work items for one department or user, chosen by the type,
 * DepOid and UnitUserType query values. On first load and on query, GetResultByType reads a result
 * to learn the page count and stores it in hidPageCount. It then hands off to BindButton, which
 * labels the page and calls ctrdgFun to load and bind the requested page. The paging buttons
 * rebuild the same type and key from the query string and call ctrdgFun directly, with
 * hidPageNumber and hidPageCount as the state kept between postbacks. Each bound row gets a
 * subject link whose target depends on the item's State.
 */
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Utility;

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WorkInfoTotal_DepSupervisoredDetail : System.Web.UI.Page
{
    /// <summary>
    /// Id of the process opened from a message, read from the mfs_refProcOid query value for each
    /// bound row; when present, the row with this oid turns red and all other rows green.
    /// </summary>
    private string m_mfs_refProcOid;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string type = Convert.ToString(Request.QueryString["type"]);
            CommonHide();

            string depoid = Convert.ToString(Request.QueryString["DepOid"]);
            string unituserType = Convert.ToString(Request.QueryString["UnitUserType"]);
            // A department-user request switches to the unit variant of the type, e.g.
            // getsupervised becomes getsupervisedunit, which ctrdgFun routes to the unit queries;
            // a result such as deppepedopendetailunit matches no branch in BindButton and leaves
            // the grid unbound.
            if (unituserType == "depuser")
            {
                type += "unit";
            }
            GetResultByType(depoid, type);

        }
    }
    public void CommonHide()
    {
        // Resets the go-to box to page 1 and attaches the client-side onlynumber handler to its
        // key presses.
        txtGoToPage.Value = "1";
        txtGoToPage.Attributes.Add("onkeypress", "onlynumber()");
    }

    /// <summary>
    /// Returns str unchanged when it is null, empty or already within length, or when length is
    /// negative; otherwise keeps the first length characters and appends an ellipsis, so ("abcdef",
    /// 3) gives "abc..." and ("ab", 0) gives "...".
    /// </summary>
    protected string CutString(string str, int length)
    {
        if (string.IsNullOrEmpty(str) || length < 0 || str.Length <= length)
        {
            return str;
        }
        return str.Substring(0, length) + "...";
    }

    #region 绑定按钮列表
    /// <summary>
    /// Sets the heading to a department or user name, resets paging to the first page and loads it
    /// through ctrdgFun. Department types query by the first child department of oid, user types
    /// query by mainid, and pagesize 0 keeps the grid's current PageSize. A type matching no branch
    /// binds nothing.
    /// </summary>
    private void BindButton(string type, string oid, string mainid)
    {
        #region type为deppepedopendetail 督办落实情况按部门(详细页)   autoeditdetail:自动化后续编辑
        if (type == "deppepedopendetail" || type == "autoeditdetail")
        {
            lblDepName.Text = HttpUtility.HtmlEncode(MyBLL.GetValue("Department", "Name", "OID", oid));
            hidPageNumber.Value = "1";
            CtrlGrid.PageIndex = 0;
            ctrdgFun(0, Convert.ToInt32(hidPageCount.Value), Convert.ToInt32(hidPageNumber.Value) - 1, MyBLL.GetFirstChildDepartmentForClick(oid), type);
        }
        #endregion
        #region type为getusersupervised 个人已督办工作统计部门明细(详细页)
        if (type == "getusersupervised" || type == "getusersupervisedunit")
        {
            lblDepName.Text = HttpUtility.HtmlEncode(MyBLL.GetValue("User", "Name", "OID", oid));
            hidPageNumber.Value = "1";
            CtrlGrid.PageIndex = 0;
            ctrdgFun(0, Convert.ToInt32(hidPageCount.Value), Convert.ToInt32(hidPageNumber.Value) - 1, mainid, type);

        }
        #endregion
        #region type为getsubusersupervised 督办工作总数统计【本人直接督办（包括发起）】(详细页)
        if (type == "getsubusersupervised" || type == "getsubusersupervisedunit")
        {
            lblDepName.Text = HttpUtility.HtmlEncode(MyBLL.GetValue("User", "Name", "OID", oid));
            hidPageNumber.Value = "1";
            CtrlGrid.PageIndex = 0;
            ctrdgFun(0, Convert.ToInt32(hidPageCount.Value), Convert.ToInt32(hidPageNumber.Value) - 1, mainid, type);

        }
        #endregion
        #region type为getsupervised 工作统计按部门(详细页)
        if (type == "getsupervised" || type == "getsupervisedunit")
        {
            lblDepName.Text = HttpUtility.HtmlEncode(MyBLL.GetValue("Department", "Name", "OID", oid));
            hidPageNumber.Value = "1";
            CtrlGrid.PageIndex = 0;
            ctrdgFun(0, Convert.ToInt32(hidPageCount.Value), Convert.ToInt32(hidPageNumber.Value) - 1, MyBLL.GetFirstChildDepartmentForClick(oid), type);
        }
        #endregion
    }
    #endregion
    #region 绑定内容
    /// <summary>
    /// pagenumber is zero-based and is stored one-based in the paging entity and hidPageNumber, so
    /// 0 requests page 1. The three unit types go to their own unit queries and every other type
    /// goes to SupervisorDetailList; the name filter comes from txtName and sorting from the grid's
    /// SortExpression.
    /// </summary>
    private void ctrdgFun(int pagesize, int pagecount, int pagenumber, string depOid, string type)
    {
        WorkBusiness WorkBLL = new WorkBusiness();

        norviNia.Web.Common.PagingDataEntity pagingDE = new norviNia.Web.Common.PagingDataEntity(AppUtility.Engine.Data);
        pagingDE.Sort = CtrlGrid.SortExpression;
        pagingDE.PageCount = pagecount;
        pagingDE.PageNumber = pagenumber + 1;
        hidPageNumber.Value = pagingDE.PageNumber.ToString();
        // The query page size comes from configuration, independent of the grid PageSize set
        // below.
        pagingDE.PageSize = Convert.ToInt32(AppUtility.Engine.ConfigSettings.DefaultPagingSize);
        if (type == "getsupervisedunit" || type == "getusersupervisedunit" || type == "getsubusersupervisedunit")
        {
            PagingResult<SupervisedDataEntity> resultUnit;
            if (type == "getsupervisedunit")
            {
                resultUnit = WorkBLL.GetSupervisedTotalListToUnit(depOid, type, pagingDE, this.txtName.Text.ToString());
            }
            else if (type == "getusersupervisedunit")
            {
                resultUnit = WorkBLL.GetUserSupervisedTotalListToUnit(depOid, pagingDE, this.txtName.Text.ToString());
            }
            else
            {
                resultUnit = WorkBLL.GetSubUserSupervisedTotalListToUnit(depOid, pagingDE, this.txtName.Text.ToString());
            }

            CtrlGrid.DataSource = resultUnit.Data;
        }
        else
        {
            PagingResult<SupervisedDataEntity> result = WorkBLL.SupervisorDetailList(depOid, type, pagingDE, this.txtName.Text.ToString());
            CtrlGrid.DataSource = result.Data;
        }
        // Callers pass 0 to keep the grid's current PageSize; the paging buttons pass 15.
        if (pagesize > 0)
        {
            CtrlGrid.PageSize = pagesize;
        }
        CtrlGrid.DataBind();

    }
    #endregion
    #region CtrlGrid_RowDataBound
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows whose data key is empty get no link setup.
            string oid = Convert.ToString(CtrlGrid.DataKeys[e.Row.RowIndex].Value);
            if (oid != "")
            {
                HyperLink link = (HyperLink)e.Row.FindControl("hySubject");
                // The unboxing cast requires the State column to hold an int; any other type
                // throws here.
                int state = (int)DataBinder.Eval(e.Row.DataItem, "State");
                if (link != null)
                {
                    // 从消息直接打开的页面(部分变色效果)
                    m_mfs_refProcOid = Convert.ToString(Request.QueryString["mfs_refProcOid"]);
                    if (!string.IsNullOrEmpty(m_mfs_refProcOid))
                    {
                        if (oid == m_mfs_refProcOid)
                        {
                            e.Row.Style.Add("color", "red"); 
                        }
                        else
                        {
                            e.Row.Style.Add("color", "green"); 
                        }
                    }

                    // State 2 links to the statistics page in a new window with a view-details
                    // tooltip; any other state links to the supervision detail page in the same
                    // window.
                    link.ToolTip = state == 2 ? "点击查看工作详细" : "点击进入督办业务";
                    link.Text = HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "Subject").ToString());
                    link.NavigateUrl = state == 2 ? HelpUtil.get_wkstatistic_url(oid) : HelpUtil.get_workinfodetailUrl(oid);
                    if(state == 2 ) link.Target = "_blank";
                }
            }
        }
    }
    #endregion

    #region btnReturn_Click
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        WebUtil.GoBackPage(this.Page, false/*不再进行window.location.href刷新浏览者的原页面*/);
    }

    #endregion

    #region btnQuery_Click
    /// <summary>
    /// Re-runs the full load with the current txtName filter, which recomputes the page count and
    /// returns to page 1.
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        string depoid = Convert.ToString(Request.QueryString["DepOid"]);
        string type = Convert.ToString(Request.QueryString["type"]);
        if (Convert.ToString(Request.QueryString["UnitUserType"]) == "depuser")
        {
            type += "unit";
        }
        GetResultByType(depoid, type);
    }
    #endregion

    #region btnPageButton_Click
    /// <summary>
    /// Handles the first, previous, next, last and go-to buttons by CommandArgument. currentpage is
    /// the zero-based form of hidPageNumber. The department types are mapped to their first child
    /// department the same way BindButton does, so the paged query uses the same key as the first
    /// load.
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int pagesize = 15;
        int pagecount = Convert.ToInt32(hidPageCount.Value);
        int currentpage = Convert.ToInt32(hidPageNumber.Value) - 1;
        string depoid = Convert.ToString(Request.QueryString["DepOid"]);
        string type = Convert.ToString(Request.QueryString["type"]);
        if (Convert.ToString(Request.QueryString["UnitUserType"]) == "depuser")
        {
            type += "unit";
        }
        if (type == "deppepedopendetail" || type == "autoeditdetail" || type == "getsupervised" || type == "getsupervisedunit")
        {
            depoid = MyBLL.GetFirstChildDepartmentForClick(depoid);
        }
        ((System.Web.UI.WebControls.ImageButton)(sender)).AlternateText = "";
        switch (((System.Web.UI.WebControls.ImageButton)(sender)).CommandArgument.ToLower())
        {
            case "first":
                ctrdgFun(pagesize, pagecount, 0, depoid, type);
                break;
            case "previous":
                ctrdgFun(pagesize, pagecount, currentpage - 1, depoid, type);
                break;
            case "next":
                ctrdgFun(pagesize, pagecount, currentpage + 1, depoid, type);
                break;
            case "last":
                ctrdgFun(pagesize, pagecount, pagecount - 1, depoid, type);
                break;
            default:
                int value;
                // An empty box means page 1; non-numeric text shows a hint and leaves the grid as
                // it is.
                if (string.IsNullOrEmpty(txtGoToPage.Value.Trim()))
                {
                    value = 1;
                }
                else if (!int.TryParse(txtGoToPage.Value.Trim(), out value))
                {
                    msgHint("转到页码数无效。");
                    return;
                }

                // Clamps the requested page to 1..pagecount: with 5 pages, 9 becomes 5 and loads
                // index 4; with 0 pages, 3 becomes 0 and then 1.
                if (value > pagecount) value = pagecount;
                if (value <= 0) value = 1;

                ctrdgFun(pagesize, pagecount, value - 1, depoid, type);
                break;
        }
    }
    #endregion
    #region msgHint 信息提示框
    private void msgHint(string typeprompt)
    {
        // Passes the message to WebUtil.RegisterJsForBlockUI to show it on the page.
        WebUtil.RegisterJsForBlockUI(Page, typeprompt);
    }
    #endregion

    /// <summary>
    /// Queries SupervisorDetailList with a default paging entity, and its result's PageCount is
    /// saved in hidPageCount for the paging buttons. It then resets paging state and passes depoid
    /// as both oid and mainid to BindButton. The grid's data is replaced and bound by the ctrdgFun
    /// call inside BindButton.
    /// </summary>
    private void GetResultByType(string depoid, string type)
    {
        WorkBusiness WorkBLL = new WorkBusiness();
        PagingDataEntity pagingDE = new PagingDataEntity(AppUtility.Engine.Data);
        PagingResult<SupervisedDataEntity> result = WorkBLL.SupervisorDetailList(depoid, type, pagingDE, this.txtName.Text.ToString());

        this.CtrlGrid.DataSource = result.Data;
        CtrlGrid.PageSize = Convert.ToInt32(AppUtility.Engine.ConfigSettings.DefaultPagingSize);
        hidPageNumber.Value = "1";
        CtrlGrid.PageIndex = 0;
        hidPageCount.Value = result.PageCount.ToString();
        BindButton(type, depoid, depoid);
    }
}
