/*
 * Lets the user tick child departments of a department, optionally leaving one department out of
 * the list, and hands the ticked set back to the window that opened this page. Page_Load restores
 * the selection table from session, or creates an empty one, and reads the department ids from the
 * query string. BindGrid lists the candidate departments. The checkbox and delete handlers edit
 * the selection table and rebind both grids. OK writes a script that sets window.returnValue to
 * "name:id" pairs and closes the window.
 */
using System;
using System.Data;
using System.Linq;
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
using norviNia.Core.Utility;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;

/// <summary>
///SelectOptions_SelectNextLevelDep 的摘要说明
/// </summary>
public partial class SelectOptions_SelectNextLevelDep : BasePage, IRequiresSessionState
{
	/// <summary>
	/// Holds one row per selected department: display text and id, both as strings. Page_Load
	/// replaces it with the session copy when one exists.
	/// </summary>
	private DataTable dtHaveSelectNextDep = new DataTable();

	protected void Page_Load(object sender, EventArgs e)
	{
		// Expiring the response immediately keeps the browser from reusing a cached copy of the
		// page.
		Response.Cache.SetExpires(DateTime.Now);
		IsSessionClear = GetParaValue("IsSessionClear");
		// The earlier selection is dropped only on a first request with IsSessionClear=1, so
		// postbacks keep it.
		if (!IsPostBack && IsSessionClear == "1") {
			Session["dtHaveSelectNextDep"] = null;

		}
		if (Session["dtHaveSelectNextDep"] != null) {
			dtHaveSelectNextDep = (DataTable)(Session["dtHaveSelectNextDep"]);
		} else {
			// A fresh table gets the two columns that the Select filters and the bound grids rely
			// on.
			dtHaveSelectNextDep.Columns.Add(new DataColumn("SelectOptionsShow", typeof(string)));
			dtHaveSelectNextDep.Columns.Add(new DataColumn("SelectOptionsValue", typeof(string)));
		}

		//下级部门ID
		deptOid = long.Parse(GetParaValue("deptoid"));
		// Both ids go through long.Parse, so a missing or non-numeric value throws.
		ExcDeptOid = long.Parse(GetParaValue("ExcDeptOid"));
		if (!IsPostBack) {
			//获取部门名
			lblDep.Text = GetFullDepName(deptOid);
			//获取所有部门名
			BindGrid();
			BindHaveSelect();
		}
	}
	#region "protected"
	/// <summary>
	/// 初始化GridView
	/// </summary>
	protected void BindGrid()
	{
		DataTable dt = new DataTable();
		// Example: with deptOid 5 and ExcDeptOid 9 the filter is "parentOid =5 and isgroup =0 and
		// oid <>9". When the two ids are equal, no exclusion clause is added.
		if (deptOid != ExcDeptOid) {
			dt = DepBll.GetAllDep(string.Format(" parentOid ={0} and isgroup =0 and oid <>{1} ", deptOid, ExcDeptOid));
		} else {
			dt = DepBll.GetAllDep(string.Format(" parentOid ={0} and isgroup =0  ", deptOid));
		}
		CtrlGrid.DataSource = dt;
		CtrlGrid.DataBind();
	}

	protected void chkDepName_CheckedChanged(object sender, EventArgs e)
	{
		CheckBox chk = (CheckBox)sender;
		// Finds the row whose checkbox raised the event by comparing control references;
		// DataKeys[i][0] is that row's department id.
		for (int i = 0; i <= CtrlGrid.Rows.Count - 1; i++) {
			CheckBox chkDepName = (CheckBox)CtrlGrid.Rows[i].FindControl("chkDepName");
			if (chk == chkDepName) {
				DataRow[] dr = dtHaveSelectNextDep.Select("SelectOptionsValue='" + CtrlGrid.DataKeys[i][0].ToString() + "'");
				// Any existing row for the id is removed first and re-added only when the box is
				// checked, so this handler leaves at most one row per id.
				if (dr.Length > 0) {
					dtHaveSelectNextDep.Rows.Remove(dr[0]);
				}
				if (chkDepName.Checked) {
					DataRow drAdd = dtHaveSelectNextDep.NewRow();
					drAdd["SelectOptionsShow"] = chkDepName.Text;
					drAdd["SelectOptionsValue"] = CtrlGrid.DataKeys[i][0].ToString();
					dtHaveSelectNextDep.Rows.Add(drAdd);
				}
			}

		}
		BindHaveSelect();
		// Storing the table after each change lets the next postback restore it.
		Session["dtHaveSelectNextDep"] = dtHaveSelectNextDep;

	}

	protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
	{
		if (e.Row.RowType == DataControlRowType.DataRow) {
			CheckBox chkDepName = (CheckBox)e.Row.FindControl("chkDepName");
			// Pre-ticks departments already in the selection, so rebinding keeps the checkboxes in
			// step with the table.
			DataRow[] dr = dtHaveSelectNextDep.Select("SelectOptionsValue='" + DataBinder.Eval(e.Row.DataItem, CtrlGrid.DataKeyNames[0]).ToString() + "'");
			if (dr.Length > 0) {
				chkDepName.Checked = true;
			}
		}
	}

	protected void CtrlGridDepHaveSelect_RowDeleting(object sender, GridViewDeleteEventArgs e)
	{
		string depoid = CtrlGridDepHaveSelect.DataKeys[e.RowIndex][0].ToString();
		DataRow[] dr = dtHaveSelectNextDep.Select("SelectOptionsValue='" + depoid + "'");
		// If the id is not in the table, neither grid is rebound.
		if (dr.Length > 0) {
			dtHaveSelectNextDep.Rows.Remove(dr[0]);
			BindHaveSelect();
			// Rebinding runs CtrlGrid_RowDataBound again, which leaves the removed department
			// unticked.
			BindGrid();
		}

	}

	protected void BindHaveSelect()
	{
		CtrlGridDepHaveSelect.DataSource = dtHaveSelectNextDep;
		CtrlGridDepHaveSelect.DataBind();
	}

	protected void btnOk_Click(object sender, EventArgs e)
	{
		string strReturn = "";
		int i;
		if (dtHaveSelectNextDep.Rows.Count > 0) {
			strReturn = "";
			for (i = 0; i <= dtHaveSelectNextDep.Rows.Count - 1; i++) {
				// Example: rows (Sales,12) and (HR,15) give "Sales:12|HR:15|", and the trim then
				// leaves "Sales:12|HR:15".
				strReturn = strReturn + dtHaveSelectNextDep.Rows[i]["SelectOptionsShow"].ToString() + ":" + dtHaveSelectNextDep.Rows[i]["SelectOptionsValue"].ToString() + "|";
			}
			strReturn = strReturn.TrimEnd('|');
			string strJs = string.Format("<SCRIPT language=\"JavaScript\"> window.returnValue='{0}'; window.close(); </SCRIPT>", EscapeJsString(strReturn));
			Response.Write(strJs);
		} else {
			string strJs = string.Format("<SCRIPT language=\"JavaScript\"> window.close(); </SCRIPT>");
			Response.Write(strJs);
		}

	}

	private static string EscapeJsString(string value)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (char c in value) {
			if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029') {
				sb.AppendFormat("\\u{0:x4}", (int)c);
			} else {
				sb.Append(c);
			}
		}
		return sb.ToString();
	}

	protected void btnCancle_Click(object sender, EventArgs e)
	{
		Session["dtHaveSelectNextDep"] = null;
		string strJs = string.Format("<SCRIPT language=\"JavaScript\">  window.close(); </SCRIPT>");
		Response.Write(strJs);

	}

	/// <summary>
	/// Returns the userName from the first row found for the department, or an empty string when
	/// there is none.
	/// </summary>
	protected string GetReTransUserName(long depoid)
	{
		DataTable dt = DepBll.GetretransmitPostUser(depoid);
		if (dt.Rows.Count > 0) {
			return dt.Rows[0]["userName"].ToString();
		}
		return "";
	}

	protected string GetReLeaderUserName(long depoid)
	{
		DataTable dt = DepBll.GetDeptLeader(depoid);
		if (dt.Rows.Count > 0) {
			return dt.Rows[0]["userName"].ToString();
		}
		return "";
	}
	#endregion	
	#region "属性ュ变量区"
	public SelectOptions_SelectNextLevelDep()
	{
	}
	/// <summary>
	/// Casts the context's profile and application objects to their typed forms.
	/// </summary>
	protected DefaultProfile Profile {
		get { return (DefaultProfile)Context.Profile; }
	}
	protected new ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}	
	protected long deptOid;
	protected long ExcDeptOid;
	protected string DepName;
	protected string IsSessionClear;
	protected HtmlHead Head1;
	protected Label lblDep;
	protected GridView CtrlGrid;
	protected GridView CtrlGridDepHaveSelect;
	protected Button btnOk;
	protected Button btnCancle;
	protected HtmlForm form1;
	#endregion
}
