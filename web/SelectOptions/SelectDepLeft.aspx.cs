/*
 * Fills the TreeView with departments. Page_Load reads a start department id and a target URL from
 * request parameters, and drops the URL unless IsNavigableUrl accepts it. On the first request it
 * calls BindTree. BindTree and the recursive InitDepTree consume rows from one shared DataTable,
 * and each node links into MainFrame with the department id and short name appended to the URL.
 */
using System;
using System.Data;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Xml.Linq;
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;

/// <summary>
///SelectOptions_SelectDepLeft 的摘要说明
/// </summary>
public class SelectOptions_SelectDepLeft : BasePage, IRequiresSessionState
{
	protected HtmlHead Head1;
	protected TextBox txtFindValue;
	protected ImageButton btnFind;
	protected TreeView CtrlTree;
	protected HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.CacheControl = "no-cache";
		mainUrl = base.GetParaValue("mainUrl");
		if (!IsNavigableUrl(mainUrl)) {
			mainUrl = "";
		}
		// An empty depOid means department 1; any other non-numeric value makes long.Parse throw.
		data = base.GetParaValue("depOid") == "" ? 1 : long.Parse(base.GetParaValue("depOid"));
		// Postbacks keep the tree from the earlier request instead of reloading it.
		if (!IsPostBack) {
			BindTree(data);
		}
	}

	private void BindTree(long depoid)
	{
		dtDep = DepBll.GetAllDep("");
		DataView dvNode = new DataView();
		dvNode.Table = dtDep;
		CtrlTree.Nodes.Clear();
		dvNode.RowFilter = string.Format("oid={0}", depoid);
		// Each used row is removed from dtDep, which shrinks this view, so the loop ends. No
		// department is added twice, even across the recursive calls that share the table.
		while (dvNode.Count > 0) {
			TreeNode tn = new TreeNode();
			tn.Text = dvNode[0]["ShortName"].ToString();
			tn.Value = dvNode[0]["OID"].ToString();
			if (int.Parse(dvNode[0]["isgroup"].ToString()) != 0) {
				tn.ImageUrl = "../Images/Treetop/WorkGroup.gif";
			} else {
				tn.ImageUrl = "../Images/Treetop/Dep.gif";
			}
			tn.Target = "MainFrame";
			// For mainUrl Dep.aspx?x=1, OID 5 and ShortName HR, this gives
			// Dep.aspx?x=1&OID=5&ShortName=HR.
			tn.NavigateUrl = string.Format("{0}&OID={1}&ShortName={2}", mainUrl, tn.Value, tn.Text);
			CtrlTree.Nodes.Add(tn);
			dtDep.Rows.Remove(dvNode[0].Row);
			InitDepTree(tn);
		}
		CtrlTree.ExpandDepth = 1;
	}


	/// <summary>
	/// 初始化部门树结构
	/// </summary>
	private void InitDepTree(TreeNode aParentNode)
	{
		DataView dvNode = new DataView();
		dvNode.Table = dtDep;
		dvNode.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
		while (dvNode.Count > 0) {
			TreeNode tn = new TreeNode();
			tn.Text = dvNode[0]["ShortName"].ToString();
			tn.Value = dvNode[0]["OID"].ToString();
			if (int.Parse(dvNode[0]["isgroup"].ToString()) != 0) {
				tn.ImageUrl = "../Images/Treetop/WorkGroup.gif";
			} else {
				tn.ImageUrl = "../Images/Treetop/Dep.gif";
			}
			tn.Target = "MainFrame";
			tn.NavigateUrl = string.Format("{0}&OID={1}&ShortName={2}", mainUrl, tn.Value, tn.Text);
			aParentNode.ChildNodes.Add(tn);
			dtDep.Rows.Remove(dvNode[0].Row);
			InitDepTree(tn);
		}
	}


	protected void btnFind_Click(object sender, ImageClickEventArgs e)
	{
		base.FindNodeLike(txtFindValue.Text, CtrlTree, true);
	}

	/// <summary>
	/// An empty URL passes, as does one with no colon before its first slash, question mark or
	/// hash, since it has no scheme. Otherwise the URL must parse as an absolute http or https URI.
	/// For example, javascript:x is rejected, while a.aspx?t=1:2 passes.
	/// </summary>
	private static bool IsNavigableUrl(string url)
	{
		if (string.IsNullOrEmpty(url)) {
			return true;
		}
		string s = url.Trim();
		int end = s.IndexOfAny(new char[] { '/', '?', '#' });
		string head = end < 0 ? s : s.Substring(0, end);
		if (head.IndexOf(':') < 0) {
			return true;
		}
		Uri uri;
		return Uri.TryCreate(s, UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}

	#region "属性ュ变量区"
	public SelectOptions_SelectDepLeft()
	{
	}
	protected DefaultProfile Profile {
		get { return (DefaultProfile)Context.Profile; }
	}
	protected new ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	protected string mainUrl = "";
	private long data;
	protected DataTable dtDep;
	protected DataTable dtWorkGroup;
	#endregion
}
