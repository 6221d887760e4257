/*
 * Lets the user reorder the items for the OID given in the request, named by shortName. On the
 * first load it shows the name and binds the grid in ORDERID then OID order. The up and down
 * arrows swap two adjacent rows, and the header link renumbers all rows. Each change writes an
 * order value of 1 to n for every row through ActualpostBll and then rebinds the grid from the
 * store.
 */
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
public class DepAdmin_ActualPost_ModifyOrder : BasePage, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Parsed again on every request, postbacks included, because the return, sort and move
    /// handlers all rebind or redirect with it.
    /// </summary>
    protected long OID;
    protected string shortName;

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Label lblNavigate;
    protected System.Web.UI.WebControls.Button btnReturn;
    protected System.Web.UI.WebControls.GridView CtrlGrid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // If the OID parameter is not a valid long, long.Parse throws and the page stops loading.
        OID = long.Parse(GetParaValue("OID"));

        shortName = GetParaValue("shortName");

        // The grid is bound only on the first load. On postback it is rebuilt from view state, so
        // its DataKeys still match the rows the user clicked.
        if (!this.IsPostBack)
        {
            SetNavigateInfo();

            //绑定行
            BindGrid(OID);
        }
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // shortName is URL-encoded so that spaces, & or = in the name cannot break the query
        // string.
        Response.Redirect(string.Format("main.aspx?OID={0}&shortName={1}", OID, HttpUtility.UrlEncode(shortName)));
    }

    /// <summary>
    /// 绑定行
    /// </summary>
    /// <param name="aDepOid"></param>
    private void BindGrid(long aDepOid)
    {
        DataSet ds;

        ActualpostBll aBLL = new ActualpostBll();
        ds = aBLL.GetList(aDepOid, aDepOid);

        DataView dv = ds.Tables[0].DefaultView;
        // OID breaks ties between equal ORDERID values, so the row order, and with it each
        // DataKeys index, stays the same from one bind to the next.
        dv.Sort = "ORDERID,OID";

        this.CtrlGrid.DataSource = dv;
        this.CtrlGrid.DataBind();
    }

    /// <summary>
    /// 整排序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        ActualpostBll aBLL = new ActualpostBll();
        // Writes order values in the current grid order: rows 0, 1 and 2 get 1, 2 and 3. This
        // fills in any gaps or duplicate values.
        for (int i = 0; i < this.CtrlGrid.Rows.Count; i++)
        {
            //排序
            long tmpMenuOid = long.Parse(this.CtrlGrid.DataKeys[i][0].ToString());
            aBLL.ModifyOrderId(tmpMenuOid, i + 1);
        }

        //绑定行
        BindGrid(this.OID);
    }

    /// <summary>
    /// Renumbers all rows 1..n in grid order with the two given rows exchanged.
    /// </summary>
    private void SwapRows(ActualpostBll aBLL, int aIndex0, int aIndex1)
    {
        // j maps position i to the row whose key is written there. With 4 rows and the indices 1
        // and 2, i=0 writes row 0 as 1, i=1 writes row 2 as 2, i=2 writes row 1 as 3, and i=3
        // writes row 3 as 4.
        for (int i = 0; i < this.CtrlGrid.Rows.Count; i++)
        {
            int j = i == aIndex0 ? aIndex1 : (i == aIndex1 ? aIndex0 : i);
            long tmpMenuOid = long.Parse(this.CtrlGrid.DataKeys[j][0].ToString());
            aBLL.ModifyOrderId(tmpMenuOid, i + 1);
        }
    }

    /// <summary>
    /// 换行
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        //上移
        if (e.CommandName == "UP")
        {
            // CommandArgument holds the row index that CtrlGrid_RowCreated stored.
            this.CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            // Row 0 has no row above it, so clicking its up arrow does nothing.
            if (this.CtrlGrid.SelectedIndex > 0)
            {
                ActualpostBll aBLL = new ActualpostBll();

                // Swaps the two rows by renumbering all rows 1..n in grid order, the same base
                // as the renumbering in btnSortAll_Click.
                SwapRows(aBLL, this.CtrlGrid.SelectedIndex, this.CtrlGrid.SelectedIndex - 1);

                // The selection moves with the row, so the moved row stays selected after the
                // rebind.
                this.CtrlGrid.SelectedIndex = this.CtrlGrid.SelectedIndex - 1;
                BindGrid(OID);
            }
        }
        //下移
        else if (e.CommandName == "DOWN")
        {
            this.CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            // The last row has no row below it, so clicking its down arrow does nothing.
            if (this.CtrlGrid.SelectedIndex > -1 && this.CtrlGrid.SelectedIndex < this.CtrlGrid.Rows.Count - 1)
            {
                ActualpostBll aBLL = new ActualpostBll();

                SwapRows(aBLL, this.CtrlGrid.SelectedIndex, this.CtrlGrid.SelectedIndex + 1);

                this.CtrlGrid.SelectedIndex = this.CtrlGrid.SelectedIndex + 1;
                BindGrid(OID);
            }
        }
    }

    /// <summary>
    /// RowCreated fires both when binding and when the grid is rebuilt from view state on a
    /// postback, so every arrow has its row index set before RowCommand reads it.
    /// </summary>
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            btnUp.CommandArgument = e.Row.RowIndex.ToString();

            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();
        }
    }

    /// <summary>
    /// 设置导航条信息
    /// </summary>
    private void SetNavigateInfo()
    {
        // The name is HTML-encoded so that it is shown as literal text instead of being read as
        // markup.
        this.lblNavigate.Text = HttpUtility.HtmlEncode(shortName);
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The as cast gives null if the context profile is not a DefaultProfile.
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // The as cast gives null if the application instance is not of type ASP.global_asax.
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }
}
