/*
 * Lets the user pick one person from an organization tree that is loaded from
 * ProcessItemInfo.IServer only as nodes are expanded. On load, top-level departments are added,
 * each with a "loading" placeholder child so the tree shows an expand arrow. The first expansion
 * of a department replaces its placeholder with posts and sub-departments. The first expansion of
 * a post replaces it with users and with whatever GetDepartMentChild returns for the post's oid.
 * When the dialog closes with OK, from the button or a double click, the closing handler keeps it
 * open unless a user node is selected, then fills the fields behind the four properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Common;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// Results are read through NodeName, Oid, PostOid and DepartMentName, which only the closing
    /// handler fills from the tree.
    /// </summary>
    public class DlgDeptUser : Form
    {
        /// <summary>
        /// Owns the ImageList, so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageList;

        private string _nodeName;
        private string _departMentName;

        /// <summary>
        /// Starts at long.MinValue, which means no user chosen, and keeps that value if the dialog
        /// is cancelled.
        /// </summary>
        private long _oid = -9223372036854775808;
        //岗位对应主键
        private long _postOid = -9223372036854775808;

        public DlgDeptUser()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // DlgDeptUser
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

        #region 窗体及控件事件

        /// <summary>
        /// Fills the top level once, before the user can interact with the tree.
        /// </summary>
        private void DlgDepartMent_Load(object sender, EventArgs e)
        {
            BindTopNode();
        }

        /// <summary>
        /// 绑定顶部节点
        /// </summary>
        private void BindTopNode()
        {
            try
            {
                DataSet dsDepartMent = null;
                dsDepartMent = ProcessItemInfo.IServer.GetDepartMentTop();
                // A null DataSet leaves the tree as it was, without clearing it and without a
                // message.
                if (dsDepartMent == null)
                {
                    return;
                }
                treeView.Nodes.Clear();

                foreach (DataRow drDepartMent in dsDepartMent.Tables[0].Rows)
                {
                    //赋值
                    TreeNodeInfo treeInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = drDepartMent["SHORTNAME"].ToString();
                    // long.Parse throws on an empty or non-numeric OID; the catch below shows the
                    // message, and nodes added before that row stay in the tree.
                    treeInfo.Oid = long.Parse(drDepartMent["OID"].ToString());
                    treeInfo.DepType = DepartMentNodeType.DepartMent;

                    treeInfo.IsLoadedChild = false;
                    node.Tag = treeInfo;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    // The placeholder child makes the TreeView draw an expand glyph, so
                    // BeforeExpand fires and the real children can be fetched then.
                    TreeNodeInfo treeInfoTemp = new TreeNodeInfo();
                    TreeNode nodeTemp = new TreeNode();
                    nodeTemp.Text = "数据加载中...";
                    treeInfoTemp.Oid = long.MinValue;
                    treeInfoTemp.IsLoadedChild = false;
                    // The placeholder's Tag is the parent's TreeNodeInfo, so anything reading it
                    // sees the parent's type and oid.
                    nodeTemp.Tag = treeInfo;
                    nodeTemp.ImageIndex = 0;
                    node.Nodes.Add(nodeTemp);

                    treeView.Nodes.Add(node);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 绑定节点下的岗位信息
        /// </summary>
        /// <param name="pnode"></param>
        private void BindPostInfo(TreeNode pnode)
        {
            try
            {
                //得到对应其类型的父节点的类型
                TreeNodeInfo treeInfo = (TreeNodeInfo)pnode.Tag;
                // Only department nodes have posts; any other node type returns without touching
                // its children.
                if (treeInfo.DepType != DepartMentNodeType.DepartMent)
                {
                    return;
                }

                DataSet dsDepartMent = ProcessItemInfo.IServer.GetDepartMentPost(treeInfo.Oid);
                // A null result or a DataSet without tables leaves the department with no post
                // children, but its sub-departments are still added by the caller.
                if (dsDepartMent == null || dsDepartMent.Tables.Count == 0)
                {
                    return;
                }



                foreach (DataRow drDepartMent in dsDepartMent.Tables[0].Rows)
                {
                    //赋值
                    TreeNodeInfo treeInfoPart = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = drDepartMent["NAME"].ToString();
                    treeInfoPart.Oid = long.Parse(drDepartMent["OID"].ToString());
                    treeInfoPart.DepType = DepartMentNodeType.Post;

                    treeInfoPart.IsLoadedChild = false;
                    node.Tag = treeInfoPart;
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;

                    // Each post also gets a placeholder, so expanding it triggers BindUserInfo;
                    // the placeholder again carries the post's own info.
                    TreeNodeInfo treeInfoTemp = new TreeNodeInfo();
                    TreeNode nodeTemp = new TreeNode();
                    nodeTemp.Text = "数据加载中...";
                    treeInfoTemp.Oid = long.MinValue;
                    treeInfoTemp.IsLoadedChild = false;
                    nodeTemp.Tag = treeInfoPart;
                    nodeTemp.ImageIndex = 2;
                    node.Nodes.Add(nodeTemp);

                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 绑定岗位下的用户对象
        /// </summary>
        /// <param name="pnode"></param>
        private void BindUserInfo(TreeNode pnode)
        {
            try
            {
                //得到对应其类型的父节点的类型
                TreeNodeInfo treeInfo = (TreeNodeInfo)pnode.Tag;
                if (treeInfo.DepType != DepartMentNodeType.Post)
                {
                    return;
                }

                // Users are fetched by the post's oid, the same oid that later becomes PostOid
                // when a user under this post is accepted.
                DataSet dsDepartMent = ProcessItemInfo.IServer.GetDepartMentUser(treeInfo.Oid);
                if (dsDepartMent == null || dsDepartMent.Tables.Count == 0)
                {
                    return;
                }



                foreach (DataRow drDepartMent in dsDepartMent.Tables[0].Rows)
                {
                    //赋值
                    TreeNodeInfo treeInfoUser = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = drDepartMent["NAME"].ToString();
                    treeInfoUser.Oid = long.Parse(drDepartMent["OID"].ToString());
                    treeInfoUser.DepType = DepartMentNodeType.User;

                    // Users get no placeholder child, so they show no expand glyph and are the
                    // leaves of the tree.
                    treeInfoUser.IsLoadedChild = false;
                    node.Tag = treeInfoUser;
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;

                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// On every expansion, swaps in the open icon: 1 for departments, 3 for posts, 4 for
        /// anything else. Only the first expansion loads children.
        /// </summary>
        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }
            TreeNodeInfo treeInfo = (TreeNodeInfo)e.Node.Tag;
            if (treeInfo.DepType == DepartMentNodeType.DepartMent)
            {
                e.Node.ImageIndex = 1;
            }
            else if (treeInfo.DepType == DepartMentNodeType.Post)
            {
                e.Node.ImageIndex = 3;
            }
            else
            {
                e.Node.ImageIndex = 4;
            }
            // The flag is set before any server call, so a load that fails is not retried on later
            // expansions; those only change the icon.
            if (treeInfo.IsLoadedChild == true)
            {
                return;
            }
            treeInfo.IsLoadedChild = true;
            e.Node.Tag = treeInfo;
            // Removes the placeholder before real children are added, so it never remains next to
            // loaded nodes.
            e.Node.Nodes.Clear();
            //是部门的话，绑定岗位
            if (treeInfo.DepType == DepartMentNodeType.DepartMent)
            {
                BindPostInfo(e.Node);
            }
            //是岗位的话，绑定用户
            if (treeInfo.DepType == DepartMentNodeType.Post)
            {
                BindUserInfo(e.Node);
            }
            //继续装载下级部门节点
            try
            {
                // Runs for posts as well as departments and passes whatever Oid the node holds.
                // Sub-departments are appended after the posts or users added above.
                DataSet dsDepartMent = ProcessItemInfo.IServer.GetDepartMentChild(treeInfo.Oid);
                if (dsDepartMent == null)
                {
                    return;
                }
                foreach (DataRow drDepartMent in dsDepartMent.Tables[0].Rows)
                {
                    //赋值
                    TreeNodeInfo treeInfoTemp = new TreeNodeInfo();
                    TreeNode nodeTemp = new TreeNode();
                    nodeTemp.Text = drDepartMent["SHORTNAME"].ToString();
                    treeInfoTemp.Oid = long.Parse(drDepartMent["OID"].ToString());
                    treeInfoTemp.DepType = DepartMentNodeType.DepartMent;

                    treeInfoTemp.IsLoadedChild = false;
                    nodeTemp.Tag = treeInfoTemp;
                    nodeTemp.ImageIndex = 0;

                    TreeNodeInfo treeInfoMoheSub = new TreeNodeInfo();
                    TreeNode nodeTempSub = new TreeNode();
                    nodeTempSub.Text = "数据加载中...";
                    treeInfoMoheSub.Oid = long.MinValue;
                    treeInfoMoheSub.IsLoadedChild = false;
                    nodeTempSub.Tag = treeInfoTemp;

                    nodeTempSub.ImageIndex = 0;
                    nodeTemp.Nodes.Add(nodeTempSub);

                    e.Node.Nodes.Add(nodeTemp);
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Checks the selection only when DialogResult is OK; Cancel closes without changing any
        /// result field.
        /// </summary>
        private void DlgDepartMent_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                TreeNode selectTreeNode = this.treeView.SelectedNode;
                if (selectTreeNode == null)
                {
                    // With nothing selected, the close is cancelled and the dialog stays open.
                    e.Cancel = true;
                    return;
                }
                //判断选择节点的类型
                TreeNodeInfo treeInfo = (TreeNodeInfo)selectTreeNode.Tag;
                //判断选择了非用户节点
                if (treeInfo.DepType != DepartMentNodeType.User)
                {
                    // A department or post selection clears the post oid and keeps the dialog
                    // open, so OK succeeds only on a user node.
                    _postOid = long.MinValue;
                    e.Cancel = true;
                    return;
                }

                //得到岗位的选择信息
                TreeNode pNode = selectTreeNode.Parent;
                // Users are only added under posts, so the parent is normally a post; if the
                // parent is null, _postOid keeps its earlier value.
                if (pNode != null)
                {
                    TreeNodeInfo pNodeInfo = (TreeNodeInfo)pNode.Tag;
                    if (pNodeInfo.DepType == DepartMentNodeType.Post)
                    {
                        this._postOid = pNodeInfo.Oid;
                    }
                    else
                    {
                        this._postOid = long.MinValue;
                    }
                }

                //加载节点名称
                _nodeName = selectTreeNode.Text;
                _oid = treeInfo.Oid;

                _departMentName = "";
                //得到部门全路径
                int index = 0;
                // The first parent reached is the post and is skipped by the index check. Each
                // higher ancestor is put in front with a backslash. For Head Office > Sales >
                // Manager > user, Manager is skipped, Sales gives "Sales\", and Head Office gives
                // "Head Office\Sales\".
                while (selectTreeNode.Parent != null)
                {
                    selectTreeNode = selectTreeNode.Parent;
                    if (index == 0)
                    {
                        index++;
                        continue;
                    }
                    if (selectTreeNode != null)
                    {
                        _departMentName = selectTreeNode.Text + @"\" + _departMentName;
                    }
                }
                // Trimming removes the trailing separator, so the example becomes "Head
                // Office\Sales". When the post has no department above it, the string stays empty.
                if (_departMentName.Length > 0)
                {
                    _departMentName = _departMentName.TrimEnd('\\');
                }


            }
        }

        #endregion

        #region 属性
        //返回选择节点的名称
        public string NodeName
        {
            get { return _nodeName; }
            // Callers can preset the name, but an accepted OK overwrites it with the selected
            // node's text.
            set { _nodeName = value; }
        }

        //返回选择的用户的对应主键
        public long Oid
        {
            // Stays long.MinValue until OK is accepted on a user node.
            get { return _oid; }
            set { _oid = value; }
        }

        //返回选择用户所在部门的全路径名称
        public string DepartMentName
        {
            get { return _departMentName; }
            // Holds ancestor names above the post, root first, joined by backslashes, with no
            // trailing separator.
            set { _departMentName = value; }
        }

        //返回用户选择的岗位对应的oid
        public long PostOid
        {
            // long.MinValue when the accepted user's parent was not a post, or after OK was
            // rejected on a department or post node.
            get { return _postOid; }
            set { _postOid = value; }
        }
        #endregion

        private void treeView_DoubleClick(object sender, EventArgs e)
        {

            // Setting DialogResult starts the close, so a double click goes through the same
            // user-only check in the closing handler as the OK button.
            this.DialogResult = DialogResult.OK;
        }

    }
}
