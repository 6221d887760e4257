/*
 * Lets the user pick a business form from a tree of business categories that is loaded one level
 * at a time, and hands the choice back through properties. On load, BindTopNode fills the root
 * categories from the server. Each category gets a dummy child so that its expand button shows.
 * Expanding a category replaces that dummy with the category's forms, added by BindBizForm,
 * followed by its sub-categories. Every node's Tag holds a TreeNodeFormInfo: NodeType tells
 * categories from forms, and IsLoadedChild stops a second load. On OK, the closing handler accepts
 * only a form node, copies its data into the fields and builds a backslash path from the names of
 * its ancestors.
 */
namespace norviNia.EProcess.Core.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using norviNia.EProcess.Core.Common;
    using System.Data;
 

	
	public class DlgBizXForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// _oid and _catalogOid start at long.MinValue and keep any earlier value until an OK
		/// selection sets them; _oid is set only for form type 0.
		/// </summary>
		private long _oid=long.MinValue;
		private long _catalogOid=long.MinValue;
		/// <summary>
		/// Copied from the chosen node's State on OK. A value of 0 fills _oid and a value of 1
		/// fills _bizTableName.
		/// </summary>
		private int _formType = 0;
		private string _formName="";
		private string _domainnames = "";
        /// <summary>
        /// Filled only for form type 1; for type 0 it keeps its previous value, which is empty by
        /// default.
        /// </summary>
        private string _bizTableName = "";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeForm;
		private System.Windows.Forms.Button butok;
		private System.Windows.Forms.Button butcancle;
        private ImageList imageList;

		public DlgBizXForm()
		{
			InitializeComponent();
		}

		private void DlgBizXForm_Load(object sender, System.EventArgs e)
		{
            // The Load event fires when the dialog is first shown, so the root categories are
            // fetched then.
            BindTopNode();
		}

        private void BindTopNode()
        {
           
            try
            {
                
                // Rows must carry NAME, OID and CODE. A null DataSet returns before the clear, so
                // the tree keeps whatever it had.
                DataSet ds= ProcessItemInfo.IServer.GetFormBusinessTop();
                if (ds == null)
                {
                    return;
                }

                treeForm.Nodes.Clear ();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeFormInfo ni = new TreeNodeFormInfo ();
                    TreeNode node = new TreeNode ();
                    node.Text = dr["NAME"].ToString();
                    // long.Parse throws on a non-numeric OID. The catch below then shows the
                    // message, and any roots added before the bad row stay in the tree.
                    ni.Oid = long.Parse(dr["OID"].ToString());
                    ni.Code = dr["CODE"].ToString();
                    ni.NodeType = NodeFormInfoType.Bussiness;
                    // False means the first expand in treeForm_BeforeExpand will fetch this node's
                    // real children.
                    ni.IsLoadedChild = false;
                    node.Tag = ni;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    TreeNodeFormInfo ChildNodeInfo = new TreeNodeFormInfo();
                    TreeNode ChildNode = new TreeNode();
                    // The dummy child lets the TreeView draw an expand button before any children
                    // are known, and BeforeExpand clears it. Its Tag is set to the parent's info
                    // object ni.
                    ChildNode.Text = "数据加载中...";
                    ChildNodeInfo.Oid = long.MinValue;
                    ChildNodeInfo.NodeType = NodeFormInfoType.None;
                    ChildNodeInfo.IsLoadedChild = false;
                    ChildNode.Tag = ni;
                    ChildNode.ImageIndex = 0;
                    node.Nodes.Add(ChildNode);
                    treeForm.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex .Message , "流程编辑器提示");
            }
        }

        private void BindBizForm(TreeNode pnode)
        {
            try
            {
                // pnode.Tag must be a TreeNodeFormInfo. Only category nodes get forms; a form node
                // returns at once.
                TreeNodeFormInfo ni = (TreeNodeFormInfo)pnode.Tag;
                
                if (ni.NodeType != NodeFormInfoType.Bussiness)
                {
                    return ;
                }

                DataSet ds = ProcessItemInfo.IServer.GetXForms(ni.Oid );
                if (ds == null || ds.Tables.Count == 0)
                {
                    return ;
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNodeFormInfo tnLeft = new TreeNodeFormInfo();
                    TreeNode tmpNode = new TreeNode();
                    tnLeft.BizTableName = dr["TABLENAME"].ToString();
                    // Example: NAME "Invoice" with TABLENAME "T_INV" is shown as "Invoice【T_INV】",
                    // while an empty table name shows just "Invoice".
                    if (string.IsNullOrEmpty(tnLeft.BizTableName))
                    {
                        tmpNode.Text = dr["NAME"].ToString();
                    }
                    else
                    {
                        tmpNode.Text = dr["NAME"].ToString() + "【" + tnLeft.BizTableName + "】";
                    }
                    

                    // The bare NAME is kept apart from the display text, so the closing handler
                    // builds the path without the table suffix.
                    tnLeft.Name = dr["NAME"].ToString ();
                    tnLeft.Oid = long.Parse(dr["OID"].ToString ());
                    tnLeft.CatalogOid = long.Parse(dr["CATALOGOID"].ToString());
                    // BIZFROMTYPE sets both State, which the closing handler reads, and XFormType,
                    // which picks the icon. When it is DBNull, neither is set here.
                    if (dr["BIZFROMTYPE"] != DBNull.Value)
                    {
                        tnLeft.State = int.Parse(dr["BIZFROMTYPE"].ToString());
                        tnLeft.XFormType = int.Parse(dr["BIZFROMTYPE"].ToString());
                    }
                    if (dr["DOMAINNAMES"] != DBNull.Value )
                    {
                        tnLeft.Domainnames =dr["DOMAINNAMES"].ToString ();
                    }
                    tnLeft.NodeType = NodeFormInfoType.BizForm;
                    tnLeft.IsLoadedChild = false;
                    // Type 0 uses image 4 and type 1 uses image 3. Any other type sets no icon
                    // here.
                    if (tnLeft.XFormType == 0)
                    {
                        tmpNode.ImageIndex = 4;
                        tmpNode.SelectedImageIndex = 4;
                    }
                    else if (tnLeft.XFormType== 1)
                    {
                        tmpNode.ImageIndex = 3;
                        tmpNode.SelectedImageIndex = 3;
                    }
                    tmpNode.Tag = tnLeft;
                    // Forms are appended to the category before BeforeExpand adds its
                    // sub-categories, so forms are listed first.
                    pnode.Nodes.Add(tmpNode);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }
        private void treeForm_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Nodes without a Tag are not loaded or restyled.
            if (e.Node.Tag == null)
            {
                return;
            }

            TreeNodeFormInfo ni = (TreeNodeFormInfo)e.Node.Tag;
            // An opened category switches to image 1. SelectedImageIndex is left at 0, so a
            // selected category still shows image 0.
            if (ni.NodeType == NodeFormInfoType.Bussiness)
            {
                e.Node.ImageIndex = 1;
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
            // The flag is set before loading, so a later expand skips the reload even if a server
            // call below fails. Clearing the children removes the dummy node.
            ni.IsLoadedChild = true;
            e.Node.Tag = ni;
            e.Node.Nodes.Clear();
            // Forms go in first. The sub-category query below runs for any node type and uses this
            // node's Oid.
            if (((TreeNodeFormInfo)e.Node.Tag).NodeType == NodeFormInfoType.Bussiness)
            {
                BindBizForm(e.Node);
            }
           
            try
            {
                DataSet ds = ProcessItemInfo.IServer.GetFormBussinessChild (ni.Oid);
                if (ds == null)
                {
                    return;
                }

                // Sub-categories are built the same way as roots, each with its own dummy child,
                // so the tree can be opened to any depth one level at a time.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    TreeNodeFormInfo ni2 = new TreeNodeFormInfo();
                    TreeNode node2 = new TreeNode();
                    node2.Text = dr["NAME"].ToString();
                    ni2.Oid = long.Parse(dr["OID"].ToString());
                    ni2.Code = dr["CODE"].ToString();
                    ni2.NodeType = NodeFormInfoType.Bussiness;
                    ni2.IsLoadedChild = false;
                    node2.Tag = ni2;
                    node2.ImageIndex = 0;
                    node2.SelectedImageIndex = 0;

                    TreeNodeFormInfo ChildNodeInfo = new TreeNodeFormInfo();
                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = "数据加载中...";
                    ChildNodeInfo.Oid = long.MinValue;
                    ChildNodeInfo.NodeType = NodeFormInfoType.None;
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

        private void treeForm_DoubleClick(object sender, System.EventArgs e)
        {

        }

        private void DlgBizXForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //判断是点击确定按钮
            if (this.DialogResult == DialogResult.OK)
            {
                // Closing with OK needs a selected form node. Otherwise e.Cancel keeps the dialog
                // open so the user can choose again.
                TreeNode currNode = treeForm.SelectedNode;
                if (currNode == null)
                {
                    //表明没有选中节点
                    e.Cancel = true;
                    return;
                }

                TreeNodeFormInfo ni = (TreeNodeFormInfo)currNode.Tag;
                if (ni.NodeType != NodeFormInfoType.BizForm)
                {                                        //表明选择的不是业务表单类型
                    e.Cancel = true;
                    return;
                }

                // State decides which identifier is filled: 0 sets _oid and 1 sets _bizTableName,
                // while the other one keeps its value.
                _formType = ni.State;
                if (_formType == 0)
                {
                    //此时只有_oid有赋值
                    _oid = ni.Oid;
                }
                else if (_formType == 1)
                {
                    //此时只有_bizTableName有赋值
                    _bizTableName = ni.BizTableName;
                }
               
                //给_formName赋值
                _formName = ni.Name;
                _catalogOid = ni.CatalogOid;
                _domainnames = ni.Domainnames;
                // Each ancestor's text is placed in front with a backslash. Example: form
                // "Expense" under "Claims" under root "Finance" gives "Finance\Claims\Expense".
                while (currNode.Parent != null)
                {
                    currNode = currNode.Parent;
                    if (currNode != null)
                    {
                        _formName = currNode.Text + @"\" + _formName;
                    }
                }

                // TrimEnd strips backslashes only at the very end of the path, and here these can
                // only come from the form's own name.
                if (_formName.Length>0)
                {
                    _formName = _formName.TrimEnd('\\');
                }
                               

            }

        }

        #region 属性定义
        /// <summary>
        /// The caller reads these after OK. Values set beforehand through the setters stay in place
        /// when the dialog is cancelled, because the handler only writes fields on OK.
        /// </summary>
        public string FormName
		{
			get {  return _formName;}
			set {  _formName = value;}
		}

		public long Oid
		{
			get {return _oid;}
			set {_oid = value;}
		}

		public long CatalogOid
		{
			get {  return _catalogOid;}
			set {  _catalogOid = value;}
		}

		public string Domainnames
		{
			get {  return _domainnames;}
			set {  _domainnames = value;}
		}

        public int FormType
        {
            get { return _formType; }
            set { _formType = value; }
        }

        public string BizTableName
        {
            get { return _bizTableName; }
            set { _bizTableName = value; }
        }
        #endregion

        /// <summary>
        /// Disposing the designer container also disposes imageList, which was created with it.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region inintalizecomponent methods
        /// <summary>
        /// butok carries DialogResult.OK and is the AcceptButton, so Enter or a click runs the
        /// checking FormClosing handler. butcancle closes with Cancel, which that handler ignores.
        /// Image indices used: 0 for a closed category, 1 for an opened one, 3 and 4 for the form
        /// types.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgBizXForm));
            this.treeForm = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.butok = new System.Windows.Forms.Button();
            this.butcancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeForm
            // 
            this.treeForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeForm.ImageIndex = 0;
            this.treeForm.ImageList = this.imageList;
            this.treeForm.Location = new System.Drawing.Point(0, 0);
            this.treeForm.Name = "treeForm";
            this.treeForm.SelectedImageIndex = 0;
            this.treeForm.Size = new System.Drawing.Size(428, 369);
            this.treeForm.TabIndex = 0;
            this.treeForm.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeForm_BeforeExpand);
            this.treeForm.DoubleClick += new System.EventHandler(this.treeForm_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ico_s_001.gif");
            this.imageList.Images.SetKeyName(1, "ico_s_01.gif");
            this.imageList.Images.SetKeyName(2, "数据管理.gif");
            this.imageList.Images.SetKeyName(3, "xbiztb.gif");
            this.imageList.Images.SetKeyName(4, "xcustomrpt.gif");
            // 
            // butok
            // 
            this.butok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butok.Location = new System.Drawing.Point(99, 379);
            this.butok.Name = "butok";
            this.butok.Size = new System.Drawing.Size(75, 23);
            this.butok.TabIndex = 1;
            this.butok.Text = "确定";
            this.butok.UseVisualStyleBackColor = true;
            // 
            // butcancle
            // 
            this.butcancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butcancle.Location = new System.Drawing.Point(231, 379);
            this.butcancle.Name = "butcancle";
            this.butcancle.Size = new System.Drawing.Size(75, 23);
            this.butcancle.TabIndex = 2;
            this.butcancle.Text = "取消";
            this.butcancle.UseVisualStyleBackColor = true;
            // 
            // DlgBizXForm
            // 
            this.AcceptButton = this.butok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butcancle;
            this.ClientSize = new System.Drawing.Size(428, 413);
            this.Controls.Add(this.butcancle);
            this.Controls.Add(this.butok);
            this.Controls.Add(this.treeForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgBizXForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "业务表单";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DlgBizXForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgBizXForm_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
