/*
 * Shows a department catalog tree in a frame and passes the picked entry, as "name,OID", to
 * window.parent.returnValueD. On first load, BindTree fetches rows from DepBusinesscatalogBLL and
 * builds the root nodes, and InitTree recursively attaches children depth first, deleting each
 * placed row from the shared table. Each node's click runs a javascript: URL built from its name
 * and OID.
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

    public partial class Common_UserControl_DepBusinessCatalogSelect : BaseLeft,IRequiresSessionState  
    {
        /// <summary>
        /// Row set shared by BindTree and InitTree; child rows are removed from its first table as
        /// InitTree places them.
        /// </summary>
        DataSet ds;
        protected void Page_Load(object sender, EventArgs e)
        {
            //禁止缓存
            Response.Cache.SetExpires(DateTime.Now);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // Nodes are created once; postbacks keep the tree from view state.
            if (!IsPostBack)
            {
                BindTree();
                SetTreestatus(CtrlTree);
            }
        }

        private void BindTree()
        {
            DepBusinesscatalogBLL CatalogBLL = new DepBusinesscatalogBLL();

            // A non-empty "Isup" parameter restricts the tree to GetUpList for the "OID"
            // parameter, which long.Parse requires to be numeric.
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

            // Roots are the rows without a parent.
            ViewGlobe.RowFilter = String.Format("PARENTOID is null");

            foreach (DataRowView drv in ViewGlobe)
            {
                TreeNode ParentNode = new TreeNode();

                string name = drv["Name"].ToString();
                ParentNode.Text = HttpUtility.HtmlEncode(name);
                ParentNode.Value = drv["OID"].ToString();
                ParentNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                // The value is passed to the parent window's returnValueD function instead of
                // being set on window.returnValue.
                string script = string.Format("javascript:window.parent.returnValueD('{0}');window.close(); ", UrlScriptLiteral(name + "," + ParentNode.Value));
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
            // The view is re-filtered over the live table, so removing row 0 each pass walks
            // through every child and ends the loop.
            while (ViewTable.Count > 0)
            {
                TreeNode Node = new TreeNode();
                string name = ViewTable[0]["Name"].ToString();
                Node.Text = HttpUtility.HtmlEncode(name);
                Node.Value = ViewTable[0]["OID"].ToString();
                Node.SelectAction = TreeNodeSelectAction.SelectExpand;
                string script = string.Format("javascript:window.parent.returnValueD('{0}');window.close(); ", UrlScriptLiteral(name + "," + Node.Value));
                Node.NavigateUrl = script;
                Node.ImageUrl = "../../Images/Treetop/Catalog.gif";
                aParentNode.ChildNodes.Add(Node);

                // Deleting the placed row stops it from being matched again deeper in the
                // recursion.
                ds.Tables[0].Rows.Remove(ViewTable[0].Row); //省去已显示的记录
                InitTree(Node);
            }
        }
        protected void btnOK_Click(object sender, EventArgs e)
        {
        }

        private static string UrlScriptLiteral(string value)
        {
            // Makes the value fit a single-quoted JavaScript literal; % becomes %25 because the
            // javascript: URL is percent-decoded before it runs, so "a%20b" still arrives as
            // "a%20b".
            return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
        }
    }
