/*
 * Lists one user's evaluation records in a department, in a paged grid. Page_Load requires a login
 * and reads the group, department, user, rule property and date range from the query string. It
 * closes the window unless both the department and the user are positive. Each paging control sets
 * gvList's PageIndex or PageSize and then calls GetGridData, which rebinds the grid and stores the
 * last page index in view state through lastPage.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using norviNia.Web.Common;
using norviNia.Core.Database;
using System.Data;
using Ajax;
using norviNia;

#endregion
public partial class eval_userevals : BasePageV3
{

    /// <summary>
    /// 数据库操作对象
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper(ConnectionString.GetWriteConnectionString());

    //部门OID
    private long deptOID;
    //用户OID
    private long userOID;
    //规则属性
    private int ruleProp;
    //开始日期
    private string startDay;
    //结束日期
    private string endDay;
    //组OID
    private long groupOID;

    /// <summary>
    /// Runs on every request, postbacks included, so the parameters are read again before any click
    /// handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        Ajax.Utility.RegisterTypeForAjax(typeof(eval_userevals));

        //必须已经登录
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, "请登录。");
            return;
        }
        
        //取参数
        long.TryParse(Request.QueryString["groupOID"], out groupOID);
        // A missing or invalid value leaves 0, which the check below rejects.
        long.TryParse(Request.QueryString["d"], out deptOID);
        long.TryParse(Request.QueryString["u"], out userOID);
        int.TryParse(Request.QueryString["p"], out ruleProp);
        // Prefixing "" turns a missing parameter into an empty string, so Trim cannot fail on
        // null.
        startDay = "" + Request.QueryString["sd"];
        startDay = startDay.Trim();
        endDay = "" + Request.QueryString["ed"];
        endDay = endDay.Trim();
        if (deptOID <= 0 || userOID <= 0)
        {
            NewAssistant.CloseWindow("请选定部门及人员。", this);
            return;
        }

    }
    protected void lnkData_Click(object sender, EventArgs e)
    {
        GetGridData();
    }
    protected void ddlPager_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The page size comes from ddlPager's value, and int.Parse throws if that value is not an
        // integer.
        gvList.PageSize = int.Parse(ddlPager.SelectedValue);
        GetGridData();
    }
    protected void lbtnFirst_Click1(object sender, EventArgs e)
    {
        gvList.PageIndex = 0;
        GetGridData();
    }
    protected void lbtnPrevious_Click1(object sender, EventArgs e)
    {
        // Keeps the index from going below the first page.
        if (gvList.PageIndex > 0)
        {
            gvList.PageIndex--;
        }
        GetGridData();
    }
    protected void lbtnNext_Click1(object sender, EventArgs e)
    {
        DataSet dsTemp = (DataSet)Session["sess_ds_activity"];
        // Moves forward only while PageIndex is below the row count of the first table in the
        // session DataSet minus one.
        if (gvList.PageIndex < dsTemp.Tables[0].Rows.Count - 1)
        {
            gvList.PageIndex++;
        }
        GetGridData();
    }
    protected void lbtnLast_Click1(object sender, EventArgs e)
    {
        DataSet dsTemp = (DataSet)Session["sess_ds_activity"];
        // Math.Max keeps the index at 0 when lastPage is -1.
        gvList.PageIndex = Math.Max(lastPage, 0);
        GetGridData();
    }
    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // A requested index past the end is clamped to the last page.
        if (e.NewPageIndex > gvList.PageCount - 1)
        {
            gvList.PageIndex = gvList.PageCount - 1;
        }
        else
        {
            gvList.PageIndex = e.NewPageIndex;
        }
        GetGridData();
    }
    //评过分的才显示，row2.Cells[1].Text.Trim()不能为空。排序
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Row number from the rows already in gvList plus PageIndex times the page size chosen
            // in ddlPager.
            e.Row.Cells[0].Text = (gvList.Rows.Count + (gvList.PageIndex) * (int.Parse(ddlPager.SelectedValue))).ToString();
        }
    }

    //取得数据
    private void GetGridData()
    {
        DataSet dsTemp =new DataSet();
        int nTotalPagecnt = 0;
        gvList.DataSource = dsTemp;
        gvList.DataBind();
        // One less than the page count, so zero pages stores -1.
        lastPage = nTotalPagecnt - 1;
    }
    #region 属性

    /// <summary>
    /// 最终页的假象页集，用于控制按钮
    /// </summary>
    int lastPage
    {
        get
        {
            // Returns 0 until GetGridData stores a value.
            if (ViewState["detailList_lastpage_userack"] == null)
                return 0;
            else
                return ((int)ViewState["detailList_lastpage_userack"]);
        }
        set
        {
            // Kept in view state so the Last button can read it on a later postback.
            ViewState["detailList_lastpage_userack"] = value;
        }
    }

    #endregion
}
