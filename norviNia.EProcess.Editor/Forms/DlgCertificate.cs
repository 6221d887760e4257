/*
 * Lets the user pick either a certificate category or a single certificate from a two-level tree
 * filled through ProcessItemInfo.IServer. The constructor's formType selects the mode: 0 lists
 * only categories and accepts a category, while 1 also loads each category's certificates beneath
 * it and accepts only a certificate. The tree is filled on Load. When the dialog closes with OK,
 * the closing handler checks the selected node against the mode. If the node does not fit, it
 * shows a message and cancels the close; otherwise it copies the node's name and id into fields
 * that callers read through the properties afterwards.
 */
namespace norviNia.EProcess.Editor.Forms
{
    using norviNia.EProcess.Core;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class DlgCertificate : Form
    {
        private Button butCancel;
        private Button butOK;
        private string certificateName;
        /// <summary>
        /// long.MinValue means "nothing chosen". It stays unchanged on cancel, and mode 0 never
        /// sets this field.
        /// </summary>
        private long certificateOid = -9223372036854775808L;
        private string certificateTypeName;
        /// <summary>
        /// Mode 1 never sets this id, only the category name.
        /// </summary>
        private long certificateTypeOid = -9223372036854775808L;
        private IContainer components;
        private ImageList imageList1;
        private TreeView tvCertificate;
        /// <summary>
        /// Modes other than 0 and 1 load categories only and let OK close without recording
        /// anything.
        /// </summary>
        private int winformType;

        public DlgCertificate(int formType)
        {
            this.InitializeComponent();
            this.winformType = formType;
        }

        /// <summary>
        /// This runs for every close, but only an OK result is validated; OK can come from the OK
        /// button, the Enter key through AcceptButton, or a double-click.
        /// </summary>
        private void DlgCertificate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (base.DialogResult == DialogResult.OK)
            {
                if (this.tvCertificate.SelectedNode == null)
                {
                    MessageBox.Show("请选择节点。", "流程编辑器提示");
                    e.Cancel = true;
                }
                else if (this.winformType == 0)
                {
                    // Tag "1" marks a certificate node and "0" a category node, as assigned when
                    // the tree is built.
                    if (this.tvCertificate.SelectedNode.Tag.ToString() == "1")
                    {
                        MessageBox.Show("请选择证书分类。", "流程编辑器提示");
                        e.Cancel = true;
                    }
                    else
                    {
                        this.certificateTypeName = this.tvCertificate.SelectedNode.Text;
                        // The node Name holds the OID text from the row; if that text is not
                        // numeric, long.Parse throws here, inside the closing handler.
                        this.certificateTypeOid = long.Parse(this.tvCertificate.SelectedNode.Name);
                    }
                }
                else if (this.winformType == 1)
                {
                    if (this.tvCertificate.SelectedNode.Tag.ToString() == "0")
                    {
                        MessageBox.Show("请选择证书。", "流程编辑器提示");
                        e.Cancel = true;
                    }
                    else
                    {
                        this.certificateName = this.tvCertificate.SelectedNode.Text;
                        this.certificateOid = long.Parse(this.tvCertificate.SelectedNode.Name);
                        // In mode 1 every certificate node is added under a category, so this
                        // captures that category's display name.
                        if (this.tvCertificate.SelectedNode.Parent != null)
                        {
                            this.certificateTypeName = this.tvCertificate.SelectedNode.Parent.Text;
                        }
                    }
                }
            }
        }

        private void DlgCertificate_Load(object sender, EventArgs e)
        {
            this.InitAllCertificate();
        }

        /// <summary>
        /// The tree is cleared only when a DataSet comes back, so a null result leaves the old
        /// nodes in place. The first table is expected to have NAME and OID columns.
        /// </summary>
        private void InitAllCertificate()
        {
            try
            {
                DataSet certificateTypeList = ProcessItemInfo.IServer.GetCertificateTypeList();
                if (certificateTypeList != null)
                {
                    this.tvCertificate.Nodes.Clear();
                    foreach (DataRow row in certificateTypeList.Tables[0].Rows)
                    {
                        TreeNode node = new TreeNode();
                        node.Text = row["NAME"].ToString();
                        node.Name = row["OID"].ToString();
                        // Image indices 0/1 are the closed and open images for categories;
                        // certificates use 2/3, matching the image list order.
                        node.Tag = "0";
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 1;
                        this.tvCertificate.Nodes.Add(node);
                        // In mode 1 children are loaded eagerly, one server call per category.
                        if (this.winformType == 1)
                        {
                            this.CertificateChild(node);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "流程编辑器提示");
            }
        }

        private void CertificateChild(TreeNode node)
        {
            try
            {
                // The category's OID text is the lookup key; a failure here shows a message and
                // the outer loop moves on to the next category.
                DataSet certificateList = ProcessItemInfo.IServer.GetCertificateList(node.Name);
                if (certificateList != null)
                {
                    foreach (DataRow row in certificateList.Tables[0].Rows)
                    {
                        TreeNode node2 = new TreeNode();
                        node2.Text = row["NAME"].ToString();
                        node2.Name = row["OID"].ToString();
                        node2.Tag = "1";
                        node2.ImageIndex = 2;
                        node2.SelectedImageIndex = 3;
                        node.Nodes.Add(node2);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "流程编辑器提示");
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(DlgCertificate));
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tvCertificate = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            base.SuspendLayout();
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(0x25, 0xe7);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "确定";
            this.butOK.UseVisualStyleBackColor = true;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(0x84, 0xe7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            this.tvCertificate.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvCertificate.ImageIndex = 0;
            this.tvCertificate.ImageList = this.imageList1;
            this.tvCertificate.Location = new System.Drawing.Point(0, 0);
            this.tvCertificate.Name = "tvCertificate";
            this.tvCertificate.SelectedImageIndex = 0;
            this.tvCertificate.Size = new System.Drawing.Size(240, 0xd7);
            this.tvCertificate.TabIndex = 3;
            this.tvCertificate.DoubleClick += new System.EventHandler(this.tvCertificate_DoubleClick);
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "fclose.gif");
            this.imageList1.Images.SetKeyName(1, "fopen.gif");
            this.imageList1.Images.SetKeyName(2, "doc2.gif");
            this.imageList1.Images.SetKeyName(3, "ico_xuanzhong.gif");
            base.AcceptButton = this.butOK;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.butCancel;
            base.ClientSize = new System.Drawing.Size(240, 0x10a);
            base.Controls.Add(this.tvCertificate);
            base.Controls.Add(this.butCancel);
            base.Controls.Add(this.butOK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DlgCertificate";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "证书类型";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgCertificate_FormClosing);
            base.Load += new System.EventHandler(this.DlgCertificate_Load);
            base.ResumeLayout(false);
        }

        private void tvCertificate_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog through the same validation, so an
            // unsuitable node keeps the dialog open.
            if (this.tvCertificate.SelectedNode != null)
            {
                base.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Callers read these values after the dialog returns OK; the setters let a caller preset
        /// them.
        /// </summary>
        public string CertificateName
        {
            get
            {
                return this.certificateName;
            }
            set
            {
                this.certificateName = value;
            }
        }

        public long CertificateOid
        {
            get
            {
                return this.certificateOid;
            }
            set
            {
                this.certificateOid = value;
            }
        }

        public string CertificateTypeName
        {
            get
            {
                return this.certificateTypeName;
            }
            set
            {
                this.certificateTypeName = value;
            }
        }

        public long CertificateTypeOid
        {
            get
            {
                return this.certificateTypeOid;
            }
            set
            {
                this.certificateTypeOid = value;
            }
        }
    }
}
