/*
 * Shows the department tree from the configured DepRoot, with the depOid parameter kept as
 * excDepOid. The tree is rebound and collapsed on every request. Children load when a node
 * expands.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;

public partial class SelectOptions_SelectDepExcGroup : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SysBizString sss = SysBizString.Instance;
        DepRoot = sss.DepRoot;
        Response.CacheControl = "no-cache";
        excDepOid = GetParaValue("depOid");

        // A DepRoot of zero or less leaves the tree unbound.
        if (DepRoot > 0)
        {
            BindTree(DepRoot);
        }

        CtrlTree.CollapseAll();
    }


    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }
}
