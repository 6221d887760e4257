using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using norviNia.EProcess.Core;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 流程属性中添加表单：在表单分类树（ENG_BUSINESSCATALOG）下选取表单（ENG_FORMDEFINITION，FromType 0）、
    /// 流程表单（ENG_XFORMDEFINITION，FromType 1）或业务单据的大数据表（ENG_XBIZTABLE，FromType 2，Version 为表名）。
    /// </summary>
    public class DlgBizForm : Form
    {
        private readonly TreeView treeForm = new TreeView();

        /// <summary>树上一个可选的表单</summary>
        private class FormNode
        {
            public int FromType;
            public long Oid;
            public string NodeName;
            public string Version;
        }

        public DlgBizForm()
        {
            Text = "选择表单";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 380);
            treeForm.SetBounds(10, 10, 400, 325);
            treeForm.DoubleClick += new EventHandler(ok_Click);
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(254, 345, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(335, 345, 75, 25);
            Controls.AddRange(new Control[] { treeForm, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Load += new EventHandler(DlgBizForm_Load);
        }

        private void DlgBizForm_Load(object sender, EventArgs e)
        {
            // coalesce turns a null parent into 0, so the Convert calls below never meet DBNull.
            DataTable catalogs = ProcessItemInfo.IServer.GetDataSet("select oid, coalesce(parentoid, 0) as parentoid, name from eng_businesscatalog order by orderid, oid").Tables[0];
            // The three sources share one column list. fromtype 0/1/2 indexes kinds below. Type 1
            // has no version, and type 2 has oid 0 with its table name as version. Rows are
            // ordered by type, then name.
            DataTable forms = ProcessItemInfo.IServer.GetDataSet(
                "select 0 as fromtype, oid, name, coalesce(version::varchar, '') as version, catalogoid from eng_formdefinition " +
                "union all select 1, oid, name, '', catalogoid from eng_xformdefinition " +
                "union all select 2, 0, coalesce(cnname, tablename), tablename, catalogoid from eng_xbiztable order by 1, 3").Tables[0];
            Dictionary<long, TreeNode> nodes = new Dictionary<long, TreeNode>();
            // First pass: a node for every catalog, so the linking pass finds parents that come
            // later in the rows.
            foreach (DataRow row in catalogs.Rows)
            {
                TreeNode node = new TreeNode(row["name"].ToString());
                node.Tag = Convert.ToInt64(row["oid"]);
                nodes[Convert.ToInt64(row["oid"])] = node;
            }
            foreach (DataRow row in catalogs.Rows)
            {
                TreeNode parent;
                // A parent of 0, or one not in the table, makes the catalog a root node.
                if (nodes.TryGetValue(Convert.ToInt64(row["parentoid"]), out parent)) parent.Nodes.Add(nodes[Convert.ToInt64(row["oid"])]);
                else treeForm.Nodes.Add(nodes[Convert.ToInt64(row["oid"])]);
            }
            string[] kinds = { "表单", "流程表单", "业务单据" };
            foreach (DataRow row in forms.Rows)
            {
                TreeNode catalog;
                // Forms with no catalog, or with a catalog not in the tree, are not listed.
                if (row["catalogoid"] == DBNull.Value || !nodes.TryGetValue(Convert.ToInt64(row["catalogoid"]), out catalog)) continue;
                FormNode f = new FormNode();
                f.FromType = Convert.ToInt32(row["fromtype"]);
                f.Oid = Convert.ToInt64(row["oid"]);
                f.NodeName = row["name"].ToString();
                f.Version = row["version"].ToString();
                // For example "[表单]请假单【3】". A blank version adds nothing.
                TreeNode node = new TreeNode(string.Format("[{0}]{1}{2}", kinds[f.FromType], f.NodeName, f.Version == "" ? "" : "【" + f.Version + "】"));
                node.Tag = f;
                catalog.Nodes.Add(node);
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            TreeNode node = treeForm.SelectedNode;
            // Only form nodes can be chosen. Catalog nodes carry a long Tag, so double-clicking
            // one does nothing.
            if (node == null || !(node.Tag is FormNode)) return;
            FormNode f = (FormNode)node.Tag;
            FromType = f.FromType;
            Oid = f.Oid;
            NodeName = f.NodeName;
            Version = f.Version;
            // A form node is only ever added under a catalog node, whose Tag is the catalog's oid.
            BizName = node.Parent.Text;
            CatalogOid = (long)node.Parent.Tag;
            DialogResult = DialogResult.OK;
        }

        public int FromType { get; private set; }
        public long Oid { get; private set; }
        public string NodeName { get; private set; }
        public string Version { get; private set; }
        public string BizName { get; private set; }
        public long CatalogOid { get; private set; }
    }
}
