/*
 * Shows a catalog tree in a popup and hands the picked entry back to the opener as "name,OID". On
 * first load, BindTree fetches rows, adds a node for each root row and passes each to InitTree,
 * which recursively attaches child rows depth first. Clicking a node runs a javascript: URL that
 * sets window.returnValue and closes the window. btnOK_Click returns the currently selected node
 * the same way from a postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

    public partial class UserControl_BusinessCatalogSelect : BaseLeft,IRequiresSessionState  
    {
        /// <summary>
        /// Row set shared by BindTree and InitTree; InitTree deletes rows from its first table as
        /// they are placed, so after binding it holds no child rows.
        /// </summary>
        DataSet ds;
        protected void Page_Load(object sender, EventArgs e)
        {
            //禁止缓存
            Response.Cache.SetExpires(DateTime.Now);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // Tree is built only on the first request; on postbacks the TreeView keeps its nodes
            // from view state.
            if (!IsPostBack)
            {
                BindTree();
                SetTreestatus(CtrlTree);
            }
        }

        private void BindTree()
        {
            BusinesscatalogBll CatalogBLL = new BusinesscatalogBll();

            // With a non-empty "Isup" parameter, the tree is limited to what GetUpList returns for
            // the "OID" parameter, which must parse as a long or long.Parse throws.
            if (GetParaValue("Isup") != "")
            {
                long aOID = long.Parse(GetParaValue("OID"));
                CatalogBLL.GetModel(aOID);
                ds = CatalogBLL.GetUpList(aOID, null);
            }
            else
            {
                ds = CatalogBLL.GetList("");
            }
            this.CtrlTree.Nodes.Clear();

            //全局数据表
            DataView ViewGlobe = new DataView();
            ViewGlobe.Table = ds.Tables[0];

            // Rows with no parent are the roots.
            ViewGlobe.RowFilter = String.Format("PARENTOID is null");

            foreach (DataRowView drv in ViewGlobe)
            {
                TreeNode ParentNode = new TreeNode();

                string name = drv["Name"].ToString();
                ParentNode.Text = HttpUtility.HtmlEncode(name);
                ParentNode.Value = drv["OID"].ToString();
                ParentNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                // The raw name, not the HTML-encoded text, goes into the returned value.
                string script = string.Format("javascript:window.returnValue='{0}';window.close(); ", UrlScriptLiteral(name + "," + ParentNode.Value));
                ParentNode.NavigateUrl = script;
                ParentNode.ImageUrl = "../../Images/Treetop/Catalog.gif";
                CtrlTree.Nodes.Add(ParentNode);
                InitTree(ParentNode);
            }
        }

        private void InitTree(TreeNode aParentNode)
        {
            DataView ViewTable = new DataView(); //记录列表
            ViewTable.Table = ds.Tables[0];
            ViewTable.RowFilter = String.Format("PARENTOID={0}", aParentNode.Value);
            // Each pass removes the first matching row from the table, so the filtered view
            // shrinks and the loop ends once every child of this parent is placed.
            while (ViewTable.Count > 0)
            {
                TreeNode Node = new TreeNode();
                string name = ViewTable[0]["Name"].ToString();
                Node.Text = HttpUtility.HtmlEncode(name);
                Node.Value = ViewTable[0]["OID"].ToString();
                Node.SelectAction = TreeNodeSelectAction.SelectExpand;
                string script = string.Format("javascript:window.returnValue='{0}';window.close(); ", UrlScriptLiteral(name + "," + Node.Value));
                Node.NavigateUrl = script;
                Node.ImageUrl = "../../Images/Treetop/Catalog.gif";
                aParentNode.ChildNodes.Add(Node);

                // Removing the row before recursing means no row can be attached to the tree
                // twice.
                ds.Tables[0].Rows.Remove(ViewTable[0].Row); //省去已显示的记录
                InitTree(Node);
            }
        }
    
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Builds an opening SCRIPT tag from the two format arguments; HtmlDecode undoes the
            // HtmlEncode applied to node text, so the original name is returned.
            string script = string.Format("<{0}language=\"JavaScript\">  window.returnValue='{1}';  window.close(); </SCRIPT>", "SCRIPT ", HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(CtrlTree.SelectedNode.Text) + "," + CtrlTree.SelectedNode.Value));
            Response.Write(script);
        }

        private static string UrlScriptLiteral(string value)
        {
            // The result sits in a single-quoted literal inside a javascript: URL; browsers
            // percent-decode such URLs before running them, so % becomes %25, e.g. "50%" is sent
            // as "50%25" and runs as "50%".
            return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
        }
    }
