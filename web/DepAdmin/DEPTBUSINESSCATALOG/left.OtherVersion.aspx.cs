/*
 * Builds a navigation tree on the first load: a fixed, expanded root node with value 0 is added,
 * whose link calls a script function in the top frame and targets the main frame, and then the
 * catalog service fills in its children.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Framework;
using norviNia.EConsole.API.ConsoleServices;
using norviNia.EConsole.Entity.Depadmin;

public partial class DepAdmin_DEPTBUSINESSCATALOG_left : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Clearing first means the root built here is the only top-level node.
            CtrlTree.Nodes.Clear();
            TreeNode myRootNode = new TreeNode();
            myRootNode.Text = "部门规划信息管理";
            myRootNode.SelectAction = TreeNodeSelectAction.SelectExpand;
            myRootNode.NavigateUrl = "javascript:top.fillDEPTBUSINESSCATALOG('0')";
            myRootNode.Expanded = true;

            myRootNode.Value = "0";
            myRootNode.Target = "main";

            CtrlTree.Nodes.Add(myRootNode);
            DEPTBUSINESSCatalogService.GetTreeNode(myRootNode);            
        }
    }
}
