/*
 * Shows a paged grid of supervision documents for the record named by the decrypted "t" query
 * value, and a label with the organisation name. The first load binds the full document list.
 * Later postbacks fetch one 15-row page sorted by Senddate, filtered by the name box. Hidden
 * fields carry the current page and page count across requests. The paging buttons change the page
 * number, then call Page_Load again to rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WorkInfoTotal_PersonSupervisoredDetail : System.Web.UI.Page
{
    private SADocRelationBusiness docBiz = new SADocRelationBusiness();
    protected void Page_Load(object sender, EventArgs e)
    {
        WebHelper whelper = new WebHelper();
        WorkInfoTotal_BLL bll = new WorkInfoTotal_BLL();
        // Empty hidden fields fall back to "1", so the int.Parse calls near the end of Page_Load
        // always have a number to read.
        this.hidPageNumber.Value = this.hidPageNumber.Value == "" ? "1" : this.hidPageNumber.Value;
        this.hidPageCount.Value = this.hidPageCount.Value == "" ? "1" : this.hidPageCount.Value;

        // After the defaults above, the page number is never empty, so this branch is taken on
        // every postback.
        if (IsPostBack && this.hidPageNumber.Value != "")
        {
            PagerQueryParam pager = new PagerQueryParam();
            pager.PageNo = int.Parse(this.hidPageNumber.Value);
            pager.OrderBy = "Senddate";
            pager.PageSize = 15;
            pager.IsPagerRecord = true;
            int _total;
            DataTable dt = bll.GetWorktotalSupervisouredDetail(pager, DESEncrypt.Decrypt(Request["t"].ToString()), this.txtName.Text.Trim(), out _total);
            this.CtrlGrid.DataSource = dt;
            this.CtrlGrid.DataBind();
            // This is ceiling division: 31 rows at 15 per page gives (31 + 14) / 15 = 3 pages.
            // Zero rows still counts as one page.
            this.hidPageCount.Value = (_total == 0 ? 1 : (_total + pager.PageSize - 1) / pager.PageSize).ToString();
            this.lblPageNavigate.Text = "共" + _total + "篇督办  " + "共" + this.hidPageCount.Value + "页";
        }
        else
        {
            //取相关督办文献的信息
            DataTable dt = bll.GetSupervisouredDoc(DESEncrypt.Decrypt(Request["t"].ToString()));
            this.CtrlGrid.DataSource = dt;
            this.CtrlGrid.DataBind();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                this.lblUserName.Text = HttpUtility.HtmlEncode(this.DecodeUserName(dr["OrgName"].ToString()));
            }
            this.hidPageNumber.Value = "1";
            this.hidPageCount.Value = (this.CtrlGrid.PageCount == 0 ? 1 : this.CtrlGrid.PageCount).ToString();
            // The count is the rows on the grid's current page, and the page shown is 0 when the
            // table is empty.
            this.lblPageNavigate.Text = "共" + this.CtrlGrid.Rows.Count + "篇督办  " + "第" + ((dt.Rows.Count == 0 ? 0 : 1) + this.CtrlGrid.PageIndex) + "页 / 共" + (this.CtrlGrid.PageCount == 0 ? 1 : this.CtrlGrid.PageCount) + "页";
        }
        int _pageNo = int.Parse(this.hidPageNumber.Value);
        int _pageCount = int.Parse(this.hidPageCount.Value);
        // The edge buttons switch off at the ends, so with page 1 of 1 all four are disabled.
        this.btnFirstPage.Enabled = _pageNo <= 1 ? false : true;
        this.btnPriorPage.Enabled = _pageNo <= 1 ? false : true;
        this.btnNextPage.Enabled = _pageNo >= _pageCount ? false : true;
        this.btnLastPage.Enabled = _pageNo >= _pageCount ? false : true;

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("WorkInfoTotal_Main.aspx");
    }
    protected void btnPageButton_Click(object sender, EventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        // An unmatched CommandArgument leaves the page number as it is.
        switch (btn.CommandArgument)
        {
            case "first":
                this.hidPageNumber.Value = "1";
                break;
            case "previous":
                this.hidPageNumber.Value = (int.Parse(this.hidPageNumber.Value) - 1).ToString();
                break;
            case "next":
                this.hidPageNumber.Value = (int.Parse(this.hidPageNumber.Value) + 1).ToString();
                break;
            case "last":
                this.hidPageNumber.Value = this.hidPageCount.Value;
                break;
            case "Goto":
                int _goto;
                // Non-numeric input leaves the page unchanged.
                if (int.TryParse(this.txtGoToPage.Value, out _goto))
                    this.hidPageNumber.Value = _goto.ToString();
                break;
        }
        // Page_Load already ran before this click event, so it is called again to bind the grid
        // for the new page number.
        Page_Load(sender, e);
    }
}
