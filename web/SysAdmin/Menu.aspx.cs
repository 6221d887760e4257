/*
 * Fills the admin menu tree on first load: it adds one child per editable dictionary table under
 * the 系统码表维护 node, each linking into MainFrame. It also relabels the root-administrator node with
 * ConstData.RootAdminText.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
public class SysAdmin_Menu : BasePage
{
    protected TreeView CtrlTree;
    protected HtmlForm form1;
    protected long curDepOID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postback or not.
        curDepOID = ConstData.GetDepRoot();
        // Fill the tree only once, since BindMB appends nodes and a second run would add the
        // dictionary entries again.
        if (!IsPostBack)
        {
            // GetNodeByText returns null when no top-level node has this exact text, and BindMB
            // then throws as soon as it adds a child.
            BindMB(GetNodeByText(this.CtrlTree.Nodes, "系统码表维护"));
            foreach (TreeNode tn in CtrlTree.Nodes)
            {
                // This matches on Value, not Text, so the node is still found after its Text is
                // replaced.
                if (tn.Value == "根机构管理员设置")
                {
                    tn.Text = ConstData.RootAdminText + "设置";
                }
            }
        }
    }

    private void BindMB(TreeNode aDicNodeRoot)
    {
        TablesBll dicDal = new TablesBll();
        DataSet ds = dicDal.GetList("");
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // Only tables with ISALLOWEDIT equal to 1 become menu entries.
        dv.RowFilter = string.Format("ISALLOWEDIT=1");
        foreach (DataRowView drv in dv)
        {
            TreeNode tnTemp = new TreeNode();
            string txt = drv["CNNAME"].ToString();
            // CON_IMPLEVEL matches in any letter case, and its label comes from the impLevelText
            // setting instead of CNNAME.
            if (drv["TABLENAME"].ToString().ToUpper() == "CON_IMPLEVEL")
            {
                txt = Utility.GetNorviNiaWebCfgVal("impLevelText");
            }
            tnTemp.Text = txt;
            tnTemp.Value = drv["TABLENAME"].ToString();
            tnTemp.Target = "MainFrame";
            // For example, table CON_X labelled Foo links to
            // DictionaryManage/Main.aspx?TABLENAME=CON_X&CNNAME=Foo.
            tnTemp.NavigateUrl = string.Format("DictionaryManage/Main.aspx?TABLENAME={0}&CNNAME={1}", tnTemp.Value, tnTemp.Text);
            tnTemp.ImageUrl = "../Images/Treetop/MB.gif";
            aDicNodeRoot.ChildNodes.Add(tnTemp);
        }
    }

    /// <summary>
    /// Searches only this collection, not child nodes, and returns the first exact match or null.
    /// </summary>
    private TreeNode GetNodeByText(TreeNodeCollection aNodes, string aText)
    {
        TreeNode tnFound = null;
        for (int i = 0; i < aNodes.Count; i++)
        {
            if (aNodes[i].Text == aText)
            {
                tnFound = aNodes[i];
                break;
            }
        }
        return tnFound;
    }
}
