/*
 * On first load, fills theTree with two roots, "管理数据" and "我的凭证", each valued with the MIS space
 * category ID. Every category the current user can reach in that space is added under both roots,
 * labelled with NewAssistant.GetCatPath of its path. A writable category is itself selectable,
 * with its path as value. A read-only one only expands and holds one selectable child, valued with
 * the plain path under the first root and with the path plus "/Invoice" under the second.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core.Model;
using norviNia.Core;
using norviNia.Core.Utils;


public partial class mis_admin_selcat : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            var user = Session["currUser"] as User;
            // The user comes from the session, and user.ID is read below, so a session without a
            // User fails there.
            var cats = CategoryEngine.GetMyAccessableCatsInSpace(user, (int)BuildInSysCat.CatIDOfAppMIS);
            TreeNode misCatNode = new TreeNode();
            misCatNode.Text = "管理数据";
            misCatNode.NavigateUrl = null;
            // Both roots carry the same value, so the selected value alone can't tell them apart.
            misCatNode.Value = (int)BuildInSysCat.CatIDOfAppMIS + "";
            theTree.Nodes.Add(misCatNode);

            TreeNode fpCatNode = new TreeNode();
            fpCatNode.Text = "我的凭证";
            fpCatNode.NavigateUrl = null;
            fpCatNode.Value = (int)BuildInSysCat.CatIDOfAppMIS + "";
            theTree.Nodes.Add(fpCatNode);


            foreach (Category ecat in cats)
            {
                TreeNode catNode = new TreeNode();
                var catPath = NewAssistant.GetCatPath(ecat.Path);
                catNode.Text = catPath;
                catNode.NavigateUrl = null;
                catNode.Value = ecat.Path;

                // Write access is checked twice per category, once for each root.
                if (CategoryEngine.CanWrite(ecat, user.ID))
                {
                    catNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                    misCatNode.ChildNodes.Add(catNode);
                }
                else {
                    catNode.SelectAction = TreeNodeSelectAction.Expand;
                    var clone = new TreeNode();
                    clone.Text = catPath;
                    clone.NavigateUrl = null;
                    clone.Value =  ecat.Path;//多维数据集表
                    clone.SelectAction = TreeNodeSelectAction.SelectExpand;
                    catNode.ChildNodes.Add(clone);
                    misCatNode.ChildNodes.Add(catNode);
                }

                TreeNode fpCatNode2 = new TreeNode();
                fpCatNode2.Text = catPath;
                fpCatNode2.NavigateUrl = null;
                fpCatNode2.Value = ecat.Path;

                if (CategoryEngine.CanWrite(ecat, user.ID))
                {
                    fpCatNode2.SelectAction = TreeNodeSelectAction.SelectExpand;
                    fpCatNode.ChildNodes.Add(fpCatNode2);
                }
                else
                {
                    fpCatNode2.SelectAction = TreeNodeSelectAction.Expand;
                    var clone = new TreeNode();
                    clone.Text = catPath;
                    clone.NavigateUrl = null;
                    // The child under "我的凭证" adds "/Invoice" to the path, while the read-only
                    // child under "管理数据" keeps the plain path.
                    clone.Value = ecat.Path +"/Invoice";//凭证表
                    clone.SelectAction = TreeNodeSelectAction.SelectExpand;
                    fpCatNode2.ChildNodes.Add(clone);
                    fpCatNode.ChildNodes.Add(fpCatNode2);
                }



               
            }
        }
    }
}
