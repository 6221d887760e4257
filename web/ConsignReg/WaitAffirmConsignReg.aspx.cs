/*
 * Lists the current user's delegations that await confirmation and those already confirmed in two
 * GridViews, and lets the user accept or refuse the ticked pending rows. On the first request both
 * grids are bound from ConsignRegBll using the current user's OID, and paging and each button
 * postback rebind them. Row binding stores each pending row's OID in its checkbox ToolTip, and the
 * button handlers read it back from there.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Web.Common;
using norviNia.Utility;
using norviNia.Core.Meta;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.ConsignReg;

public partial class ConsignReg_WaitAffirmConsignReg : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request lets view state keep the grids and their checkbox
        // ticks across postbacks; rebinding here would rebuild the rows before the button handlers
        // read the ticks.
        if (!IsPostBack)
        {
          
            this.Bind_GViewInfo();
            this.Bind_AffirmedConsignReg();
        }
    }
    #region 绑定

    /// <summary>
    /// 查询待确认委托的相关信息并绑定
    /// </summary>
    private void Bind_GViewInfo()
    {
        DataTable dv = new ConsignRegBll().GetWaitAffirm(NewAssistant.CurrentUserOID);
        this.GViewInfo.DataSource = dv;
        this.GViewInfo.DataBind();
    }

    /// <summary>
    /// 查询已确认的委托的相关信息并绑定
    /// </summary>
    private void Bind_AffirmedConsignReg()
    {
        // The established list shows the confirmed delegations (state 1).
        DataTable dv = new ConsignRegBll().GetAffirmedConsign(NewAssistant.CurrentUserOID);
        this.AffirmedConsignReg.DataSource = dv;
        this.AffirmedConsignReg.DataBind();
    }

    #endregion

    #region 事件响应方法
    protected void GViewInfo_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index must be set before rebinding, because DataBind renders the page that
        // PageIndex names.
        this.GViewInfo.PageIndex = e.NewPageIndex;
        Bind_GViewInfo();

    }
    protected void AffirmedConsignReg_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.AffirmedConsignReg.PageIndex = e.NewPageIndex;
        Bind_AffirmedConsignReg();

    }
    protected void Btn_Accept_Click(object sender, EventArgs e)
    {
        string oid = string.Empty;
        for (int i = 0; i < this.GViewInfo.Rows.Count; i++)
        {
            // The checkbox ToolTip holds the delegation OID written in GViewInfo_RowDataBound. Only
            // rows on the current grid page are visited, so ticked rows on other pages are never
            // submitted.
            oid = ((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).ToolTip;
            if (((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).Checked)
            {
                // Accepted: state 1, confirmed now by the current user.
                new ConsignRegBll().ConfirmConsignReg(long.Parse(oid), 1, NewAssistant.CurrentUserOID, "");
            }
        }
        this.Bind_GViewInfo();
        this.Bind_AffirmedConsignReg();
    }
    protected void Btn_Refuse_Click(object sender, EventArgs e)
    {
        string oid = string.Empty;
        for (int i = 0; i < this.GViewInfo.Rows.Count; i++)
        {
            oid = ((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).ToolTip;
            if (((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).Checked)
            {
                // Refused: state 3, recorded for the current user. long.Parse throws if a ToolTip
                // is empty or not numeric.
                new ConsignRegBll().ConfirmConsignReg(long.Parse(oid), 3, NewAssistant.CurrentUserOID, "");
            }
        }
        // Rebinding both grids afterwards shows the rows under their new states.
        this.Bind_GViewInfo();
        this.Bind_AffirmedConsignReg();
    }

    #endregion 

    #region 界面输出显示方法
    protected void GViewInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows hold the checkbox; header and footer rows are skipped.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((CheckBox)e.Row.FindControl("CBox_Select")).ToolTip = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "OID"));
        }
    }

    protected void AffirmedConsignReg_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    //根据岗位OId获取岗位名称
    protected string GetUserPostInfo(object oid)
    {
        // The bound value goes through Convert.ToInt64 before the lookup, so a value it cannot
        // convert throws.
        return PostBll.GetPostNameByOID(Convert.ToInt64(oid));
    }

    //后台截取显示字符串方法
    public static string CutString(string str, int length)
    {
        // Strings up to length characters come back unchanged. Longer ones keep their first length
        // characters plus an ellipsis, so "abcdef" with length 4 gives "abcd...". A null str
        // throws.
        if (str.Length <= length)
        {
            str = str.Substring(0, str.Length) + "";
        }
        else
        {
            str = str.Substring(0, length) + "...";
        }
        return str;
    }
  
    #endregion
}
