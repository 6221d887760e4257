/*
 * Lets the user pick a person from an organisation tree of departments, posts and users, loaded
 * one level at a time from the server. BindTopNode adds root departments, each with a dummy child.
 * Expanding a department adds its posts through BindPostInfo and then its sub-departments.
 * Expanding a post adds its users through BindUserInfo; users get no dummy child and so cannot be
 * opened. On OK or a double-click, the closing handler accepts only a user node and records the
 * user's name and Oid, the Oid of the parent post, and the path of departments above that post.
 */
using norviNia.EProcess.Core.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace norviNia.EProcess.Core.Forms
{
    public class DlgDeptUser : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TreeView treeView;
        private ImageList imageList;
        /// <summary>
        /// _nodeName and _departMentName stay null until a user is accepted.
        /// </summary>
        private string _nodeName;
        /// <summary>
        /// long.MinValue means no value. _postOid is reset to it when a non-user node is confirmed.
        /// </summary>
        private long _oid = long.MinValue;
        private string _departMentName;
        private long _postOid = long.MinValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region inintalizecomponent methods
        /// <summary>
        /// Both buttons carry dialog results and act as the accept and cancel buttons; only OK does
        /// work in DlgDepartMent_FormClosing. Image indices used: 0 and 1 for a closed and open
        /// department, 2 and 3 for a closed and open post, 4 for a user.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDeptUser));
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
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgDepartMent_FormClosing);
            this.Load += new System.EventHandler(this.DlgDepartMent_Load);
            this.ResumeLayout(false);
        }
        #endregion

        public DlgDeptUser()
        {
            InitializeComponent();
        }

        private void DlgDepartMent_Load(object sender, System.EventArgs e)
        {
            // The root departments are fetched once, when the dialog is first shown.
            BindTopNode();
        }

        private void BindTopNode()
        {
            try
            {

                DataSet ds = null;
                // Rows must carry SHORTNAME and OID, and department nodes show the short name. A
                // null DataSet returns before the clear.
                ds = ProcessItemInfo.IServer.GetDepartMentTop();

                if (ds == null)
                {
                    return;
                }

                this.treeView.Nodes.Clear();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo ni = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["SHORTNAME"].ToString();
                    // A non-numeric OID throws here. The catch then shows the message, and any
                    // rows added before it stay in the tree.
                    ni.Oid = long.Parse(dr["OID"].ToString());
                    ni.DepType = DepartMentNodeType.DepartMent;
                    ni.IsLoadedChild = false;
                    node.Tag = ni;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    TreeNodeInfo ChildNodeInfo = new TreeNodeInfo();
                    TreeNode ChildNode = new TreeNode();
                    // The dummy child makes the expand button appear. Its Tag is the parent's info
                    // object, and BeforeExpand clears it on first open.
                    ChildNode.Text = "数据加载中...";
                    ChildNodeInfo.Oid = long.MinValue;
                    ChildNodeInfo.IsLoadedChild = false;
                    ChildNode.Tag = ni;
                    ChildNode.ImageIndex = 0;
                    node.Nodes.Add(ChildNode);
                    this.treeView.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        private void BindPostInfo(TreeNode pnode)
        {
            try
            {
                TreeNodeInfo ni = (TreeNodeInfo)pnode.Tag;
                // Only department nodes have posts; any other node type returns without change.
                if (ni.DepType != DepartMentNodeType.DepartMent)
                {
                    return;
                }

                DataSet ds = ProcessItemInfo.IServer.GetDepartMentPost(ni.Oid);
                if (ds == null || ds.Tables.Count == 0)
                {
                    return;
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo ni2 = new TreeNodeInfo();
                    TreeNode node2 = new TreeNode();
                    node2.Text = dr["NAME"].ToString();
                    ni2.Oid = long.Parse(dr["OID"].ToString());
                    ni2.DepType = DepartMentNodeType.Post ;
                    ni2.IsLoadedChild = false;
                    node2.Tag = ni2;
                    // Posts use image 2 and get their own dummy child, so their users load only
                    // when the post is opened.
                    node2.ImageIndex = 2;
                    node2.SelectedImageIndex = 2;

                    TreeNodeInfo ChildNodeInfo = new TreeNodeInfo();
                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = "数据加载中...";
                    ChildNodeInfo.Oid = long.MinValue;
                    ChildNodeInfo.IsLoadedChild = false;
                    ChildNode.Tag = ni2;
                    ChildNode.ImageIndex = 2;
                    node2.Nodes.Add(ChildNode);
                    pnode.Nodes.Add(node2);


                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        private void BindUserInfo(TreeNode pnode)
        {
            try
            {
                TreeNodeInfo ni = (TreeNodeInfo)pnode.Tag;
                // Only post nodes list users.
                if (ni.DepType != DepartMentNodeType.Post )
                {
                    return;
                }

                DataSet ds = ProcessItemInfo.IServer.GetDepartMentUser(ni.Oid);
                if (ds == null || ds.Tables.Count == 0)
                {
                    return;
                }


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeInfo TreeNodeInfo = new TreeNodeInfo();
                    TreeNode tmpTreeNode = new TreeNode();
                    tmpTreeNode.Text = dr["NAME"].ToString ();
                    TreeNodeInfo.Oid = long.Parse(dr["OID"].ToString());
                    // User nodes are leaves. With no dummy child the tree shows no expand button
                    // for them.
                    TreeNodeInfo.DepType = DepartMentNodeType.User;
                    TreeNodeInfo.IsLoadedChild = false;
                    tmpTreeNode.Tag = TreeNodeInfo;
                    tmpTreeNode.ImageIndex = 4;
                    tmpTreeNode.SelectedImageIndex = 4;
                    pnode.Nodes.Add(tmpTreeNode);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }

            TreeNodeInfo ni = (TreeNodeInfo)e.Node.Tag;
            // The icon is switched to its open form: 1 for a department and 3 for a post. Selected
            // icons stay as they were.
            if (ni.DepType == DepartMentNodeType.DepartMent)
            {
                e.Node.ImageIndex = 1;
            }
            else if (ni.DepType == DepartMentNodeType.Post)
            {
                e.Node.ImageIndex = 3;
            }
            else
            {
                e.Node.ImageIndex = 4;
            }

            if (ni.IsLoadedChild)
            {

                //如果已经被加载则不需要处理
                return;
            }
            // The flag is set before loading, so a failed load is not retried on the next expand.
            // Clearing the children removes the dummy.
            ni.IsLoadedChild = true;
            e.Node.Tag = ni;
            e.Node.Nodes.Clear();
            // Posts or users are added first, and then the sub-departments below.
            if (ni.DepType == DepartMentNodeType.DepartMent)
            {
                BindPostInfo(e.Node);
            }

            if (ni.DepType == DepartMentNodeType.Post)
            {
                BindUserInfo(e.Node);
            }

            try
            {
                // Runs for departments and posts alike and passes this node's Oid. Any rows it
                // returns are added as department nodes after the posts or users.
                DataSet ds = ProcessItemInfo.IServer.GetDepartMentChild(ni.Oid);
                if (ds == null)
                {
                    return;
                }
               
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    TreeNodeInfo ni2 = new TreeNodeInfo();
                    TreeNode node2 = new TreeNode();
                    // Sub-departments get DepType DepartMent and a dummy child, so they open the
                    // same way as the roots.
                    node2.Text = dr["SHORTNAME"].ToString();
                    ni2.Oid = long.Parse(dr["OID"].ToString());
                    ni2.DepType = DepartMentNodeType.DepartMent;
                    ni2.IsLoadedChild = false;
                    node2.Tag = ni2;
                    node2.ImageIndex = 0;

                    TreeNodeInfo ChildNodeInfo = new TreeNodeInfo();
                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = "数据加载中...";
                    ChildNodeInfo.Oid = long.MinValue;
                    ChildNodeInfo.IsLoadedChild = false;
                    ChildNode.Tag = ni2;
                    ChildNode.ImageIndex = 0;
                    node2.Nodes.Add(ChildNode);

                    e.Node.Nodes.Add(node2);
                }




            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        private void DlgDepartMent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //判断是点击确定按钮
            if (this.DialogResult == DialogResult.OK)
            {
                // Only a selected user node may close the dialog with OK. Any other selection
                // cancels the close.
                TreeNode currNode = this.treeView.SelectedNode;
                if (currNode == null)
                {
                    //表明没有选中节点
                    e.Cancel = true;
                    return;
                }

                TreeNodeInfo ni = (TreeNodeInfo)currNode.Tag;
                if (ni.DepType != DepartMentNodeType.User)
                {                                        //表明选择的不是用户类型
                    // _postOid is reset before cancelling, so a rejected selection does not keep
                    // an earlier post Oid.
                    this._postOid = long.MinValue;
                    e.Cancel = true;
                    return;
                }

                //获取用户所处的组织机构

                TreeNode tmpNode = currNode.Parent ;
                // A user's parent is the post it was loaded under, so _postOid takes that post's
                // Oid. A user without a parent leaves _postOid unchanged.
                if (tmpNode != null)
                {
                    TreeNodeInfo tmpInfo = (TreeNodeInfo)tmpNode .Tag ;
                    if (tmpInfo.DepType == DepartMentNodeType.Post)
                    {
                        this._postOid = tmpInfo.Oid;
                    }
                    else
                    {
                        this._postOid = long.MinValue;
                    }
                    
                }


                this._nodeName = currNode.Text;
                this._oid = ni.Oid;
                this._departMentName = "";
                // iLoopFlag skips the first ancestor, the post, so only department names go into
                // the path. Example: user "A" under post "Clerk" under "Sales" under "Head Office"
                // gives NodeName "A" and DepartMentName "Head Office\Sales".
                int iLoopFlag = 0;
                while (currNode.Parent != null)
                {
                    currNode = currNode.Parent;
                    if (iLoopFlag == 0)
                    {

                        //找到组织机构节点
                        iLoopFlag = iLoopFlag + 1;

                    }
                    else
                    {
                        if (currNode != null)
                        {
                            this._departMentName = currNode.Text + @"\" + _departMentName;

                        }
                    }
                }

                // Trims only backslashes at the end of the path; an empty path is left alone.
                if (_departMentName.Length > 0)
                {
                    _departMentName = _departMentName.TrimEnd('\\');
                }



            }

        }

        #region 属性定义
        /// <summary>
        /// The caller reads these after OK. After a cancel they keep their earlier or preset
        /// values.
        /// </summary>
        public string NodeName
        {
            get { return _nodeName; }
            set { _nodeName = value; }
        }

        public long Oid
        {
            get { return _oid; }
            set { _oid = value; }
        }

        public string DepartMentName
        {
            get { return _departMentName; }
            set { _departMentName = value; }
        }

        public long PostOid
        {
            get { return this._postOid; }
            set { this._postOid = value; }
        }
        #endregion

        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog. A double-click therefore
            // acts like OK and still passes the user-only check in the closing handler.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }



    }
}
