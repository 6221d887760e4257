/*
 * Lets the user pick a department from a pop-up tree and returns "ShortName:OID", or
 * "ShortName:OID:namepath", to the opener through window.returnValue. Page_Load works out the
 * starting department: a fixed root for role "S", otherwise the posting department. BindTree then
 * chooses one of four department queries, stores the result in the shared ds field and grows the
 * tree from the start row, with InitTree recursing through the children. btnOK_Click returns the
 * selected node after a postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class UserControl_DepSelect : BaseLeft
{
    DataSet ds;
    long data;
    string rightName;
    long DepOid;
    protected void Page_Load(object sender, EventArgs e)
    {
        // DepOid is set only when both OID and Isup are passed. Otherwise it stays 0, which the
        // p=1 checks below treat the same as 5000.
        if (GetParaValue("OID") != "" && GetParaValue("Isup") != "")
        {
            DepOid = long.Parse(GetParaValue("OID"));
            
        }

        // Role "S" sees the tree from the fixed department root, and everyone else starts at their
        // own posting department.
        if (Session["Role"] != null && Session["Role"].ToString() == "S")
        {

            data = ConstData.GetDepRoot();
        }
        else
        {
            data = base.PostDep;
        }

        Response.CacheControl = "no-cache";
        // 在此处放置用户代码以初始化页面
        if (!IsPostBack)
        {
            this.BindTree();
            base.SetTreestatus(this.CtrlTree);
        }
    }
    private void BindTree()
    {
        DepartmentBll departBll = new DepartmentBll();

        // The query is chosen by checking these cases in order. First, p=1 with DepOid 5000 or 0
        // uses tree data that carries namepath. Second, level2=1 takes departments up to level 2.
        // Third, Isup with oid uses GetDeptExceptChildren(DepOid). Otherwise, all departments are
        // loaded.
        if (Request.QueryString["p"] == "1" && (DepOid == 5000 || DepOid == 0))
        {
            ds = norviNia.Core.PublicAssistant.GetDeptTreeData(5000L, 0,false, true,false,true);
        }
        else if (Request.QueryString["level2"] == "1")
        {
            ds =new norviNia.Core.Database.DatabaseHelper().ExecuteDataSet("select * from ENG_DEPARTMENT where ISGROUP=0 and ISDELETED<>1 and levelno<=2 order by LevelNo,ORDERID");
        }
        else if (GetParaValue("Isup") != "" && GetParaValue("oid") != "")
        {
            ds = departBll.GetDeptExceptChildren(DepOid);
        }
        else
        {
            ds = departBll.GetList("");
        }
        this.CtrlTree.Nodes.Clear();
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // Only the row whose oid equals the start department becomes a root, so the tree shows
        // that department and whatever InitTree finds beneath it.
        dv.RowFilter = string.Format("oid={0}",data);
        foreach (DataRowView drv in dv)
        {
            TreeNode tn = new TreeNode();
            tn.Text = drv["ShortName"].ToString();
            tn.Value = drv["OID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            tn.ImageUrl = "../../Images/Treetop/Dep.gif";
            if (Request.QueryString["p"] == "1" && (DepOid == 5000 || DepOid == 0))
            {
                // In namepath mode each of the three parts is escaped on its own and then joined
                // by colons.
                tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}:{2}';window.close(); ", JsUrlString(tn.Text), JsUrlString(tn.Value), JsUrlString(drv["namepath"].ToString()));
            }
            else
            {
                tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}';window.close(); ", JsUrlString(tn.Text), JsUrlString(tn.Value));
            }
            this.CtrlTree.Nodes.Add(tn);
            InitTree(tn);
        }
        this.CtrlTree.ExpandDepth = 1;
    }
    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dv.Count > 0)
        {
            TreeNode tn = new TreeNode();
            tn.Text = dv[0]["ShortName"].ToString();
            tn.Value = dv[0]["OID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            tn.ImageUrl = "../../Images/Treetop/Dep.gif";
            if (Request.QueryString["p"] == "1" && (DepOid == 5000 || DepOid == 0))
            {
                tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}:{2}';window.close(); ", JsUrlString(tn.Text), JsUrlString(tn.Value), JsUrlString(dv[0]["namepath"].ToString()));
            }
            else
            {
                tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}';window.close(); ",JsUrlString(tn.Text),JsUrlString(tn.Value));
            }
            aParentNode.ChildNodes.Add(tn);
            // Removing the placed row shrinks the view, which moves dv[0] to the next child and
            // ends the loop when none remain.
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
    }
    protected void btnOK_Click(object sender, System.EventArgs e)
    {
        if (this.CtrlTree.SelectedNode == null)
        {
            Alert("请选择机构");
            return;
        }
        // This button returns only "ShortName:OID", without namepath, even in p=1 mode.
        string strScript = "<SCRIPT language=\"JavaScript\">  window.returnValue='{0}:{1}';  window.close(); </SCRIPT>";
        strScript = string.Format(strScript, HttpUtility.JavaScriptStringEncode(this.CtrlTree.SelectedNode.Text), HttpUtility.JavaScriptStringEncode(this.CtrlTree.SelectedNode.Value));
        Response.Write(strScript);
    }

    private static string JsUrlString(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
    }

}
