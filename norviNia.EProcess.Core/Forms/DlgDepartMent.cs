/*
 * Dialog that lets the user pick a department, post or user from an organization tree loaded on
 * demand through ProcessItemInfo.IServer. The constructor sets which node type must be picked;
 * Load fills the top-level departments, each with a placeholder child so it shows an expand glyph.
 * BeforeExpand replaces the placeholder with real children the first time a node opens, using the
 * IsLoadedChild flag in the node's TreeNodeInfo tag to load only once. On OK, FormClosing rejects
 * a selection of the wrong type by cancelling the close; otherwise it stores the node name, Oid,
 * ancestor path and, for users, the parent post Oid, which callers read through the properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using norviNia.EProcess.Core.Common;
using System.Resources;

namespace norviNia.EProcess.Core.Forms
{
    /// <summary>
    /// DlgDepartMent 的摘要说明。
    /// </summary>
	/// 
    public class DlgDepartMent : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Mode of the dialog, replaced by the constructor argument: it decides which levels the
        /// tree loads and which node type OK accepts.
        /// </summary>
        private DepartMentNodeType _depMentType = DepartMentNodeType.DepartMent;
        private Button butOK;
        private Button butCancel;
        private TreeView treeView;
        /// <summary>
        /// long.MinValue means nothing has been chosen yet.
        /// </summary>
        private long _oid = long.MinValue;
        /// <summary>
        /// Only filled in user mode; long.MinValue otherwise.
        /// </summary>
        private long _postOid = long.MinValue;          //岗位ID
        private ImageList imageList;
        private string _nodeName;
        private string _departMentName;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDepartMent));
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(88, 382);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "确定";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(206, 382);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(381, 367);
            this.treeView.TabIndex = 2;
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ico_s_001.gif");
            this.imageList.Images.SetKeyName(1, "ico_s_01.gif");
            this.imageList.Images.SetKeyName(2, "ico_s_003.gif");
            this.imageList.Images.SetKeyName(3, "ico_s_03.gif");
            this.imageList.Images.SetKeyName(4, "用户管理.gif");
            // 
            // DlgDepartMent
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(381, 420);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDepartMent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "组织机构";
            this.Load += new System.EventHandler(this.DlgDepartMent_Load);
            this.FormClosing += new FormClosingEventHandler(this.DlgDepartMent_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// DepMentType is both the kind of node the user must pick and the depth to which the tree
        /// loads.
        /// </summary>
        public DlgDepartMent(DepartMentNodeType DepMentType)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            _depMentType = DepMentType;
        }

        private void DlgDepartMent_Load(object sender, System.EventArgs e)
        {
            BindTopNode();
        }

        /// <summary>
        /// 绑定无上级部门
        /// </summary>
        private void BindTopNode()
        {
            try
            {
                System.Data.DataSet ds = null;
                // A null result leaves the tree as it is; each row supplies the SHORTNAME text and
                // OID key.
                ds = ProcessItemInfo.IServer.GetDepartMentTop();
                if (ds == null)
                    return;
                // Clearing first keeps a second load from duplicating the top-level departments.
                if (treeView.Nodes != null)
                    treeView.Nodes.Clear();

                //绑定顶层部门
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo treeInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["SHORTNAME"].ToString();
                    treeInfo.Oid = Convert.ToInt64(dr["OID"].ToString());
                    treeInfo.DepType = DepartMentNodeType.DepartMent;
                    treeInfo.IsLoadedChild = false;
                    node.Tag = treeInfo;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    // Placeholder child that makes the department expandable; BeforeExpand clears
                    // it before adding real children.
                    TreeNodeInfo ndfo = new TreeNodeInfo();
                    TreeNode nd = new TreeNode();
                    nd.Text = "数据加载中...";
                    ndfo.Oid = long.MinValue;
                    ndfo.IsLoadedChild = false;
                    nd.Tag = treeInfo;
                    nd.ImageIndex = 0;                  
                    
                    node.Nodes.Add(nd);

                    treeView.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box; nodes added before the failure stay in the
                // tree.
                System.Windows.Forms.MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 绑定下级岗位信息
        /// </summary>
        /// <param name="pnode">上级节点</param>
        private void BindPostInfo(TreeNode pnode)
        {
            try
            {
                // Only department nodes own posts, so any other node returns without loading.
                TreeNodeInfo info = (TreeNodeInfo)pnode.Tag;
                if (info.DepType != DepartMentNodeType.DepartMent)
                    return;

                System.Data.DataSet ds = ProcessItemInfo.IServer.GetDepartMentPost(info.Oid);
                if (ds == null || ds.Tables.Count == 0)
                    return;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo treeInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["NAME"].ToString();
                    treeInfo.Oid = Convert.ToInt64(dr["OID"].ToString());
                    treeInfo.DepType = DepartMentNodeType.Post;
                    treeInfo.IsLoadedChild = false;
                    node.Tag = treeInfo;
                    // Posts use image 2 when closed and image 3 once expanded.
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;

                    // Posts get a placeholder, and so can be expanded to their users, unless the
                    // dialog picks posts, in which case they are leaves.
                    if (_depMentType != DepartMentNodeType.Post)
                    {
                        TreeNodeInfo ndfo = new TreeNodeInfo();
                        TreeNode nd = new TreeNode();
                        nd.Text = "数据加载中...";
                        ndfo.Oid = long.MinValue;
                        ndfo.IsLoadedChild = false;
                        nd.Tag = treeInfo;
                        nd.ImageIndex = 2;

                        node.Nodes.Add(nd);
                    }
                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 绑定下级用户信息
        /// </summary>
        /// <param name="pnode">上级节点</param>
        private void BindUserInfo(TreeNode pnode)
        {
            try
            {
                // Only post nodes own users, so any other node returns without loading.
                TreeNodeInfo info = (TreeNodeInfo)pnode.Tag;
                if (info.DepType != DepartMentNodeType.Post)
                    return;

                System.Data.DataSet ds = ProcessItemInfo.IServer.GetDepartMentUser(info.Oid);
                if (ds == null || ds.Tables.Count == 0)
                    return;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo treeInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["NAME"].ToString();
                    treeInfo.Oid = Convert.ToInt64(dr["OID"].ToString());
                    treeInfo.DepType = DepartMentNodeType.User;
                    treeInfo.IsLoadedChild = false;
                    node.Tag = treeInfo;
                    // Users use image 4 and get no placeholder, so they are always leaves.
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;

                    pnode.Nodes.Add(node);

                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 节点打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            // Switches to the open icon before loading: departments go from 0 to 1, posts from 2
            // to 3, users keep 4.
            TreeNodeInfo nInfo = (TreeNodeInfo)e.Node.Tag;

            //改变节点显示图片
            if (nInfo.DepType == DepartMentNodeType.DepartMent)
                e.Node.ImageIndex = 1;
            else if (nInfo.DepType == DepartMentNodeType.Post)
                e.Node.ImageIndex = 3;
            else
                e.Node.ImageIndex = 4;

            // Children already loaded, so only the icon changes on later expansions.
            if (nInfo.IsLoadedChild)
                return;


            // The flag is set before loading and stored back in the Tag, so a later expansion does
            // not reload even if loading below fails.
            nInfo.IsLoadedChild = true;
            e.Node.Tag = nInfo;

            // Removes the placeholder so that only the real children remain.
            e.Node.Nodes.Clear();

            //绑定岗位
            if (_depMentType == DepartMentNodeType.Post)
            {
                // In post mode, a department gets its posts; BindPostInfo ignores other node
                // types.
                BindPostInfo(e.Node);
            }

            //绑定用户
            if (_depMentType == DepartMentNodeType.User)
            {
                // In user mode, departments get their posts and posts get their users, so the tree
                // runs department, post, user.
                if (nInfo.DepType == DepartMentNodeType.DepartMent)
                {
                    BindPostInfo(e.Node);
                }
                if (nInfo.DepType == DepartMentNodeType.Post)
                {
                    BindUserInfo(e.Node);
                }
            }

            try
            {
                // Only departments have sub-departments. Posts and users stop here, and under a
                // department its posts are listed before its sub-departments.
                if (nInfo.DepType != DepartMentNodeType.DepartMent)
                    return;
                // Sub-departments are loaded in every mode, each with its own placeholder so it
                // can be opened in turn.
                System.Data.DataSet ds = ProcessItemInfo.IServer.GetDepartMentChild(nInfo.Oid);
                if (ds == null)
                    return;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo treeInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["SHORTNAME"].ToString();
                    treeInfo.Oid = Convert.ToInt64(dr["OID"].ToString());
                    treeInfo.DepType = DepartMentNodeType.DepartMent;
                    treeInfo.IsLoadedChild = false;
                    node.Tag = treeInfo;
                    node.ImageIndex = 0;

                    TreeNodeInfo ndfo = new TreeNodeInfo();
                    TreeNode nd = new TreeNode();
                    nd.Text = "数据加载中...";
                    ndfo.Oid = long.MinValue;
                    ndfo.IsLoadedChild = false;
                    nd.Tag = treeInfo;
                    nd.ImageIndex = 0;

                    node.Nodes.Add(nd);
                    e.Node.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "流程编辑器提示");
            }


        }


        /// <summary>
        /// Checks run only when closing with OK; setting e.Cancel keeps the dialog open without a
        /// message, while Cancel closes it freely.
        /// </summary>
        private void DlgDepartMent_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Closing with OK and no selected node is refused.
                TreeNode node = treeView.SelectedNode;
                if (node == null)
                {
                    e.Cancel = true;
                    return;
                }
                TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                // In department or post mode the selected node must be of that same type.
                if (_depMentType == DepartMentNodeType.DepartMent && info.DepType != DepartMentNodeType.DepartMent)
                {
                    e.Cancel = true;
                    return;
                }
                if (_depMentType == DepartMentNodeType.Post && info.DepType != DepartMentNodeType.Post)
                {
                    e.Cancel = true;
                    return;
                }
                // In user mode a non-user node is refused and the post Oid is reset; for a user,
                // the parent post's Oid is recorded.
                if (_depMentType == DepartMentNodeType.User)
                {
                    if (info.DepType != DepartMentNodeType.User)
                    {
                        _postOid = long.MinValue;
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // BindUserInfo adds users only under post nodes, so the parent is normally
                        // a post.
                        TreeNode pnode = node.Parent;
                        if (pnode != null)
                        {
                            TreeNodeInfo pinfo = (TreeNodeInfo)pnode.Tag;
                            if (pinfo.DepType == DepartMentNodeType.Post)
                            {
                                _postOid = pinfo.Oid;
                            }
                            else
                            {
                                _postOid = long.MinValue;
                            }
                        }
                    }
                }
                // The selected node's own text and key become the results, and its name is not
                // part of DepartMentName.
                _nodeName = node.Text;
                _oid = info.Oid;
                _departMentName = "";
                // Builds the ancestor path by prepending each parent's text plus a backslash, then
                // trims the trailing separator. For a user U under post P under department D, this
                // gives "P\", then "D\P\", then "D\P". A top-level node leaves the path empty.
                while (node.Parent != null)
                {
                    node = node.Parent;

                    if (node != null)
                        _departMentName = node.Text + "\\" + _departMentName;
                }
                if (_departMentName.Length > 0)
                    _departMentName = _departMentName.TrimEnd('\\');
            }
        }

        /// <summary>
        /// The result properties hold meaningful values only after the dialog has closed with OK.
        /// </summary>
        public string NodeName
        {
            get
            {
                return _nodeName;
            }
            set
            {
                _nodeName = value;
            }
        }

        public long Oid
        {
            get
            {
                return _oid;
            }
            set
            {
                _oid = value;
            }
        }

        public string DepartMentName
        {
            get
            {
                return _departMentName;
            }
            set
            {
                _departMentName = value;
            }
        }

        public long PostOid
        {
            get
            {
                return _postOid;
            }
            set
            {
                _postOid = value;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog and runs FormClosing, which keeps it open
        /// when the double-clicked node is of the wrong type.
        /// </summary>
        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
