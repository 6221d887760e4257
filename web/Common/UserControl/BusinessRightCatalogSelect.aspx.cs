/*
 * Builds a pop-up tree of business catalogs and hands the chosen catalog back to the opener as
 * "text,OID" through window.returnValue. BindTree loads all rows into the shared ds field and adds
 * each parentless row as a root, and InitTree recurses down through its children. Clicking a node
 * returns at once through its javascript: link, while btnOK_Click returns the selected node after
 * a postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;


public partial class UserControl_BusinessRightCatalogSelect : BaseLeft
{
	DataSet ds;
	
	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.CacheControl="no-cache";
		// 在此处放置用户代码以初始化页面
		if (!IsPostBack)
		{
			this.BindTree();
            base.SetTreestatus(this.CtrlTree);
        }
	}
	private void BindTree()
	{
		BusinesscatalogBll proBll=new BusinesscatalogBll();
		ds=proBll.GetList("");
		this.CtrlTree.Nodes.Clear();
		DataView dv=new DataView();
		dv.Table=ds.Tables[0];
		// Root nodes show the bare Name, while deeper levels prefix it with the Code.
		dv.RowFilter="PARENTOID is null";
		foreach (DataRowView drv in dv)
		{
			TreeNode tn=new TreeNode();
			string name=drv["Name"].ToString();
			tn.Text=HttpUtility.HtmlEncode(name);
			tn.Value=drv["OID"].ToString();
			tn.SelectAction=TreeNodeSelectAction.SelectExpand;
			tn.NavigateUrl=string.Format("javascript:window.returnValue='{0}';window.close(); ",JsUrlString(name+","+tn.Value));
            tn.ImageUrl = "../Images/Treetop/Catalog.gif";
            this.CtrlTree.Nodes.Add(tn);
			InitTree(tn);
		}
        this.CtrlTree.ExpandDepth = 1;
    }
	private void InitTree(TreeNode aParentNode)
	{
		DataView dv=new DataView();
		dv.Table=ds.Tables[0];
		dv.RowFilter=string.Format("PARENTOID={0}",aParentNode.Value);
        while (dv.Count > 0)
        {
            TreeNode tn = new TreeNode();
            string text = dv[0]["Code"].ToString()+dv[0]["Name"].ToString();
            tn.Text = HttpUtility.HtmlEncode(text);
            tn.Value = dv[0]["OID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}';window.close(); ",JsUrlString(text+","+tn.Value));
            tn.ImageUrl = "../Images/Treetop/Catalog.gif";
            aParentNode.ChildNodes.Add(tn);
            // Removing the consumed row shrinks the filtered view, so dv[0] moves to the next
            // child and the loop ends when no child is left.
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
	}

	protected void btnOK_Click(object sender, System.EventArgs e)
	{
		string strScript="<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>";
		// The node text was HTML-encoded when it was built, so it is decoded before being
		// JavaScript-encoded into the script.
		strScript=string.Format(strScript,HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(this.CtrlTree.SelectedNode.Text)+","+this.CtrlTree.SelectedNode.Value));
		Response.Write(strScript);
	}	

	private static string JsUrlString(string value)
	{
		// The browser percent-decodes a javascript: URL before running it, so a literal % is sent
		// as %25. For example, "50%" becomes "50%25" and is read back as "50%".
		return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
	}
}
