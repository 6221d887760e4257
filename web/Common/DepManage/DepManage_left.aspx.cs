/*
 * Fills the left TreeView with departments and workgroups loaded through DepartmentBll and
 * WorkgroupBll, starting from one root department picked by session role. BindTree loads both
 * lists into shared fields. InitDepTree and InitWorkGroupTree then walk the lists recursively by
 * PARENTOID, removing each row from its table as they make its node. Every node links to Main.aspx
 * or WorkGroupMain.aspx in MainFrame. The tree is built only on the first request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

    public class DepManage_left : BaseLeft, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Filled by BindTree and consumed by the Init methods, which must run after it. Rows are
        /// removed from these tables as nodes are made.
        /// </summary>
        DataSet dsDep, dsWorkGroup;
        protected HtmlHead Head1;
        protected TextBox txtFindValue;
        protected ImageButton btnFind;
        protected TreeView CtrlTree;
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback the TreeView restores its nodes from view state, so the lists are not
            // reloaded.
            if (!IsPostBack)
            {
                BindTree();
                SetTreestatus(CtrlTree);
            }
        }
        protected void btnFind_Click(object sender, ImageClickEventArgs e)
        {
            //递归查找指定的节点
            FindNodeLike(txtFindValue.Text, CtrlTree,true);
        }
        #region 初始化
        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTree()
        {
            dsDep = new DepartmentBll().GetList("");
            //初始化工作组dataset
            dsWorkGroup = new WorkgroupBll().GetList("");
            DataView dvDep = new DataView();
            dvDep.Table = dsDep.Tables[0];
            DataView dvWorkGroup = new DataView();
            dvWorkGroup.Table = dsWorkGroup.Tables[0];

            CtrlTree.Nodes.Clear();
            // Role "S" roots the tree at ConstData.GetDepRoot(). Any other role, or no role, roots
            // it at base.PostDep.
            if (Session["Role"] != null && Session["Role"].ToString() == "S")
            {
                dvDep.RowFilter = string.Format("oid={0}", ConstData.GetDepRoot());
            }
            else
            {
                dvDep.RowFilter = string.Format("oid={0}", base.PostDep);
            }
            foreach (DataRowView drv in dvDep)
            {
                TreeNode tn = new TreeNode();
                tn.Text = drv["ShortName"].ToString();
                tn.Value = drv["OID"].ToString();
                tn.ImageUrl = "../../Images/Treetop/Dep.gif";
                tn.Target = "MainFrame";
                tn.NavigateUrl = string.Format("Main.aspx?OID={0}&ShortName={1}", tn.Value, tn.Text);
                CtrlTree.Nodes.Add(tn);
                // Child departments are added before the root's own workgroups, so in ChildNodes
                // the departments come first.
                InitDepTree(tn);
                dvWorkGroup.RowFilter = string.Format("PARENTOID={0}", tn.Value);
                foreach (DataRowView workdrv in dvWorkGroup)
                {
                    TreeNode tnWorkGroup = new TreeNode();
                    tnWorkGroup.Text = workdrv["ShortName"].ToString();
                    tnWorkGroup.Value = workdrv["OID"].ToString();
                    tnWorkGroup.ImageUrl = "../../Images/Treetop/WORKGROUP.gif";
                    tnWorkGroup.Target = "MainFrame";
                    tnWorkGroup.NavigateUrl = string.Format("WorkGroupMain.aspx?OID={0}&ShortName={1}", tnWorkGroup.Value, tnWorkGroup.Text);
                    tn.ChildNodes.Add(tnWorkGroup);
                    InitWorkGroupTree(tnWorkGroup);
                }
                
            }
            // Only the first level is expanded, so the root and its direct children show at first.
            CtrlTree.ExpandDepth = 1;
        }
        /// <summary>
        /// 按多级节点扫描出所有部门
        /// </summary>
        private void InitDepTree(TreeNode aParentNode)
        {
            DataView dv = new DataView();
            dv.Table = dsDep.Tables[0];
            dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
            // Each pass removes the row it has just used, which shrinks the view. For example,
            // with children 2 and 3 of node 1, the count goes 2, then 1, then 0. Each row
            // therefore becomes at most one node.
            while (dv.Count > 0)
            {
                TreeNode tn = new TreeNode();
                tn.Text = dv[0]["ShortName"].ToString();
                tn.Value = dv[0]["OID"].ToString();
                tn.ImageUrl = "../../Images/Treetop/Dep.gif";
                tn.Target = "MainFrame";
                tn.NavigateUrl = string.Format("Main.aspx?OID={0}&ShortName={1}", tn.Value, tn.Text);
                aParentNode.ChildNodes.Add(tn);
                dsDep.Tables[0].Rows.Remove(dv[0].Row);
                // Within a child department, its workgroups come before its sub-departments.
                InitWorkGroupTree(tn);
                InitDepTree(tn);
            }
        }

        /// <summary>
        /// 按多级节点扫描出所有工作组
        /// </summary>
        private void InitWorkGroupTree(TreeNode aParentNode)
        {
            DataView dv = new DataView();
            dv.Table = dsWorkGroup.Tables[0];
            dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
            while (dv.Count > 0)
            {
                TreeNode tn = new TreeNode();
                tn.Text = dv[0]["ShortName"].ToString();
                tn.Value = dv[0]["OID"].ToString();
                tn.ImageUrl = "../../Images/Treetop/WORKGROUP.gif";
                tn.Target = "MainFrame";
                tn.NavigateUrl = string.Format("WorkGroupMain.aspx?OID={0}&ShortName={1}", tn.Value, tn.Text);

                aParentNode.ChildNodes.Add(tn);
                // Removing the row lets the while loop end and keeps a workgroup from being added
                // twice.
                dsWorkGroup.Tables[0].Rows.Remove(dv[0].Row);
                //初始化当前部门下的所有子节点
                InitWorkGroupTree(tn);
            }
        }
        #endregion

        #region 页面控件属性
        /// <summary>
        /// Hides the base Profile with a typed cast of Context.Profile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        /// <summary>
        /// Hides the base ApplicationInstance and casts it to global_asax; this throws if the
        /// application instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion

    }
