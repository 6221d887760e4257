using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Web.Common;
using norviNia.Utility;
using norviNia.Core.Utility;
using norviNia.Core.Meta;
using norviNia.Web.Business;
using System.Data.SqlClient;
using TALDEVEL.SysAcc.DataEntity;

public partial class ConsignReg_WaitAffirmConsignReg : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Bind only on the first request. Rebinding on postback would reset the checkboxes before
        // the button Click handlers read them.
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
        string oid = ((LoginDataEntity)HttpContext.Current.Session["loginSysMark"]).User;
        string sqlWhere = " A.REMARK = '' ";
        // Single quotes are doubled to keep the user id inside the SQL string literal. A null user
        // becomes an empty string.
        sqlWhere += " AND A.ENTRUSTUSERTO ='" + (oid ?? string.Empty).Replace("'", "''") + "'";
        DataView dv = new PageDal("ce_sys_vi_entrustaction A LEFT JOIN cf_usr_vi_human B ON A.ENTRUSTUSERFROM = B.Oid", "A.ENTRUSTUSERFROM as OID ,B.name ,A.ENTRUSTUSERPOST as userpostoid ,A.ENTRUSTREASON as REASON ,A.createdate", sqlWhere, "A.ENTRUSTUSERFROM").GetDataView();
        this.GViewInfo.DataSource = dv;
        this.GViewInfo.DataBind();
    }

    /// <summary>
    /// 查询已确认的委托的相关信息并绑定
    /// </summary>
    private void Bind_AffirmedConsignReg()
    {
         string oid = ((LoginDataEntity)HttpContext.Current.Session["loginSysMark"]).User;
           
        // The established list shows states 1 and 2.
        string strWhere = " A.entrustuserto ='" + (oid ?? string.Empty).Replace("'", "''") + "' AND (A.state=2 or A.state=1) ";
        DataView dv = (new PageDal(
            "ce_sys_vi_entrustaction A LEFT JOIN cf_usr_vi_human B ON A.ENTRUSTUSERFROM =B.Oid ",
            "A.entrustuserfrom as OID, B.NAME, A.ENTRUSTUSERPOST as userpostoid, A.ENTRUSTREASON as REASON,A.createdate,A.Confirmdate" +
               @",CASE 
            WHEN a.Grantright LIKE '机构查询%' THEN '机构查询' 
            WHEN a.Grantright LIKE '受权岗位%' THEN '受权岗位'
            WHEN a.Grantright LIKE '受权人员%' THEN '受权人员'
            END as cb", 
            strWhere, "A.entrustuserfrom", "", "", false, true)).GetDataView();
        this.AffirmedConsignReg.DataSource = dv;
        this.AffirmedConsignReg.DataBind();
    }

    #endregion

    #region 事件响应方法
    protected void GViewInfo_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // A GridView bound in code does not repage by itself, so it is rebound after PageIndex is
        // set.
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
            // The checkbox ToolTip holds the applicant OID written in GViewInfo_RowDataBound. Only
            // rows on the current grid page are visited, so ticked rows on other pages are never
            // submitted.
            oid = ((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).ToolTip;
            if (((CheckBox)GViewInfo.Rows[i].FindControl("CBox_Select")).Checked)
            {
                EntrustActionInfo.UpateIsConsign(oid);
                // The confirm time is the server's local clock, formatted like 2024-03-05
                // 14:07:00.
                EntrustActionInfo.UpdateState(" state = '" + (int)EntrustActionInfo.StateType.状态两 + "', confirmdate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'", oid);
            }
        }
        // Both grids are rebound so decided rows leave the pending list and the established list
        // shows the new state.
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
                EntrustActionInfo.UpateIsConsign(oid);
                EntrustActionInfo.UpdateState(" state = '" + (int)EntrustActionInfo.StateType.状态三 + "', confirmdate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'", oid);
            }
        }
        this.Bind_GViewInfo();
        this.Bind_AffirmedConsignReg();
    }

    #endregion 

    #region 界面输出显示方法
    protected void GViewInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((CheckBox)e.Row.FindControl("CBox_Select")).ToolTip = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "OID"));
        }
    }

    protected void AffirmedConsignReg_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    //根据用户OId获取用户职位信息
    protected string GetUserPostInfo(object oid)
    {
        HumanInfo _human = new HumanInfo(oid.ToString());
        DataBll _db = new DataBll();
        return _db.GetPostName(_human.ParentPost);
    }

    //后台截取显示字符串方法
    public static string CutString(string str, int length)
    {
        // Strings at or under the limit come back unchanged. For example, CutString("abcdef", 4)
        // returns "abcd...".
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
