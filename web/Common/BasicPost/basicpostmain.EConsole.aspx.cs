/*
 * Lists basic posts in a grid that can be filtered by name and post level. On first load it
 * rebuilds the level dropdown from an XML file, restores the name, level and page index saved
 * under "UnderlyingpostMain", then binds the grid. BindData builds the filter from request
 * parameters, binds the grid, saves the current filter and page back under that key, and writes an
 * operation log. Search and paging set the page index and rebind. Delete collects the checked row
 * ids into a parenthesized list, and row binding attaches each row's id, name and return URL to
 * its links.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class BasicPost_BasicPostMain : BasePage
{
    /// <summary>
    /// 返回URL
    /// </summary>
    protected string retUrl;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Label lblNavigate;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnDelete;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.DropDownList drpPostLevel;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.GridView CtrlGrid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Recomputed on every request and URL-encoded so it can be appended as a query value for
        // child pages to return here.
        retUrl = Server.UrlEncode(GetCurFullPath());
        if (!IsPostBack)
        {
            BindUnderlyingpostType();
            ArrayList rArray = GetRArray("UnderlyingpostMain");
            // Restores only when exactly three items were saved, in the order BindData writes
            // them: name, level, page index.
            if (rArray != null && rArray.Count == 3)
            {
                txtName.Text = (string)rArray[0];
                drpPostLevel.SelectedValue = (string)rArray[1];
                CtrlGrid.PageIndex = (int)rArray[2];
            }
            //绑定岗位类型
            BindUnderlyingpostType();
            // Reapplies the saved level after the dropdown has been bound again.
            if (rArray != null && rArray.Count == 3) drpPostLevel.SelectedValue = (string)rArray[1];
            //查询
            BindData();                 
        }
    }

   //搜索
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search always starts from the first page.
        CtrlGrid.PageIndex = 0;
        BindData();
    }

    /// <summary>
    /// 绑定
    /// </summary>
    private void BindData()
    {

        // "1=1" lets each filter be appended with " and " whether or not an earlier one was added;
        // with no filters every row is returned.
        string strWhere = "1=1";

        if (GetParaValue("Name").Trim() != "")
        {
            // Single quotes are doubled so the name stays inside the quoted like literal, e.g.
            // O'Neil becomes O''Neil.
            strWhere += string.Format(" and a.Name like '%{0}%'", GetParaValue("Name").Trim().Replace("'", "''"));
        }
        int postLevel;
        // "-1" means any level, and non-numeric values are skipped; level "3" appends " and
        // a.Levelno =3".
        if (GetParaValue("PostLevel").Trim() != "-1" && int.TryParse(GetParaValue("PostLevel").Trim(), out postLevel))
        {
            strWhere += string.Format(" and a.Levelno ={0}", postLevel);
        }

        UnderlyingpostBll ebll = new UnderlyingpostBll();
        DataSet ds = ebll.GetList(strWhere); 
        DataView dataView = ds.Tables[0].DefaultView;
        CtrlGrid.DataSource = dataView;
        CtrlGrid.DataBind();

        //设置查询参数
        ArrayList rArray = new ArrayList();
        // Values come from the controls, not the request parameters, in the order Page_Load reads
        // them back.
        rArray.Add(txtName.Text);
        rArray.Add(drpPostLevel.SelectedValue);
        rArray.Add(CtrlGrid.PageIndex);
        SetRArray(rArray, "UnderlyingpostMain");

        WriteOperateLog("基础岗位管理", "ENG_UNDERLYINGPOST", "查询", "",
                string.Format("页码：{0} 查询：{1}",CtrlGrid.PageIndex,strWhere));
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Set before BindData so the saved page index is the new page.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindData();
    }

    /// <summary>
    /// 生成所有基础岗位XML
    /// </summary>
    private void BindUnderlyingpostType()
    {
        try
        {
            // The Langtype parameter is prefixed to the CONFORMPATH setting, then mapped to a
            // physical path where the level XML is written and read back, with "不限" as the
            // unrestricted option.
            string strconformpath = GetParaValue("Langtype") + System.Configuration.ConfigurationSettings.AppSettings["CONFORMPATH"].ToString();
            strconformpath = Server.MapPath(strconformpath);
            
            norviNia.EConsole.Business.UnderlyingpostBll bll=new norviNia.EConsole.Business.UnderlyingpostBll();
            string strconform = bll.GetUnderlyingpostWhere();

            norviNia.Utility.XmlUtility.XMLToSave(strconform, strconformpath);
            BindDropDownList(drpPostLevel, strconformpath, "PostLevel", false, "不限");
        }
        catch { lblNavigate.Text = "(基础岗位管理)"; }    
    
    }


    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Holds the values of every checked row box named chkBasicPost.
        string[] rArray = Request.Form.GetValues("chkBasicPost");
        if (rArray == null || rArray.Length == 0)
        {
            lblNavigate.Text = "(请选择要删除的基础岗位)";
            return;
        }
        string strBasicPost = string.Empty;
        foreach (string id in rArray)
        {
            long oid;
            // Ids that do not parse as long are skipped; "5","x","9" gives "5,9,".
            if (long.TryParse(id, out oid)) strBasicPost += oid + ",";
        }
        // Drops the trailing comma and wraps the list, giving "(5,9)"; if nothing parsed, the
        // empty string is passed on.
        if (strBasicPost != string.Empty) strBasicPost = "(" + strBasicPost.Substring(0, strBasicPost.Length - 1) + ")";

        UnderlyingpostBll bll = new UnderlyingpostBll();
        if (bll.DeleteUnderlyingpost(strBasicPost))
        {
            //改变行颜色
             string strClient = "<script language=javascript>";
             // After a successful delete, the browser runs ChangColor.
             strClient += "ChangColor();";
             strClient += "</script>";
             RegisterClientScriptBlock("ChangColor", strClient);              
             lblNavigate.Text = " 基础岗位删除成功";
             WriteOperateLog("基础岗位管理", "ENG_UNDERLYINGPOST", "删除", string.Format("OID In {0}",strBasicPost),
                string.Format("删除基础岗位：{0}", txtName.Text));
        }
    }

    /// <summary>
    /// 添加基础岗位
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("BasicPostAdd.aspx?retUrl=" + retUrl);
    }

    /// <summary>
    /// 绑定数据行
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Recomputed for each row so every link carries the current page's return URL.
        retUrl = Server.UrlEncode(GetCurFullPath());//过滤特殊字符
        if (e.Row.RowType == DataControlRowType.DataRow)
        {           
            DataRowView drv = (DataRowView)e.Row.DataItem;            
            // Columns are read by position: the first is the OID, the second the name.
            string strOID = drv.Row.ItemArray[0].ToString();
            string strName = drv.Row.ItemArray[1].ToString();
            // The row element carries its id and type as attributes for client script.
            e.Row.Attributes.Add("oid", strOID);
            e.Row.Attributes.Add("ptype", "BasicPost");
            Label lbl = (Label)e.Row.FindControl("lblName");
            CheckBox chk = (CheckBox)e.Row.FindControl("chkBasicPost");
            LinkButton lbtexc = (LinkButton)e.Row.FindControl("lbtexc");//互斥岗位
            LinkButton lbtAddexc = (LinkButton)e.Row.FindControl("lbtAddexc");//添加互斥岗位
            // The name is URL-encoded for the query string and stored in a src attribute, not
            // href.
            lbtAddexc.Attributes.Add("src","ExcPostAdd.aspx?OID=" + strOID + "&btype=add&BasicPostName="+Server.UrlEncode(strName)+"&retUrl="+retUrl);
            // HTML-encoded so the name is displayed as plain text.
            lbl.Text = HttpUtility.HtmlEncode(strName);
            lbtexc.Attributes.Add("src", "ExcPostMain.aspx?OID=" + strOID + "&BasicPostName=" + Server.UrlEncode(strName) + "&retUrl=" + retUrl);

        }        
    }


}
