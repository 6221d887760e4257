/*
 * Lists underlying posts as radio buttons labelled "NAME[levelname]". On OK it returns "OID,label"
 * to the opener through window.returnValue, or shows an alert when nothing is picked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class UserControl_SelUnderlyingPost : BasePage
{
	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.CacheControl="no-cache";
		// 在此处放置用户代码以初始化页面
		if (!IsPostBack)
		{
			this.Bind();
		}
	}
	private void Bind()
	{
		UnderlyingpostBll BasicPost=new UnderlyingpostBll();
        DataSet ds;

        // For department 5000 all posts are listed. For any other department, the posts at the
        // highest levelno are left out.
        if (GetParaValue("depOId") == "5000")
        {
          ds = BasicPost.GetList("");
        }
        else
        {
            int maxLevel = BasicPost.GetMaxLevel();
            ds = BasicPost.GetList("levelno<>" + maxLevel);
        }
        this.rbl.Items.Clear();
		foreach (DataRow dr in ds.Tables[0].Rows)
		{
			this.rbl.Items.Add(new ListItem(string.Format("{0}[{1}]",dr["NAME"],dr["levelname"]),dr["OID"].ToString()));
		}
	}

	protected void btnOk_Click(object sender, System.EventArgs e)
	{
		if(this.rbl.SelectedItem!=null)
		{
			// The value comes before the text here, for example "12,Clerk[Level 1]".
			string strValue=this.rbl.SelectedValue+","+this.rbl.SelectedItem.Text;
			string strScript="<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>";
			strScript=string.Format(strScript,HttpUtility.JavaScriptStringEncode(strValue));
			Response.Write(strScript);
		}
		else
		{
			string strScript="<SCRIPT language=\"JavaScript\">  alert('你没有选择任何岗位') </SCRIPT>";
			strScript=string.Format(strScript);
			Response.Write(strScript);
		}
	}
}
