using System;
using System.Data;
using System.Windows.Forms;
using norviNia.EForm.Designer.Helper;

namespace norviNia.EForm.Designer.Forms
{
    /// <summary>
    /// 发布表单时输入版本号
    /// </summary>
    public class DlgFormVersion : Form
    {
        private readonly TextBox _tbVersion = new TextBox();

        public DlgFormVersion()
        {
            DialogLayout.Begin(this, "表单版本");
            DialogLayout.Row(this, "版本号：", _tbVersion);
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                // Version is trimmed, so a blank entry keeps the dialog open.
                if (Version == string.Empty)
                    MessageBox.Show("请输入版本号。", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    DialogResult = DialogResult.OK;
            };
        }

        public string Version { get { return _tbVersion.Text.Trim(); } set { _tbVersion.Text = value; } }
    }

    /// <summary>
    /// 新建数据表：表名（不含前缀）与中文名称
    /// </summary>
    public class DlgTableProp : Form
    {
        private readonly TextBox _tbName = new TextBox();
        private readonly TextBox _tbCNName = new TextBox();

        public DlgTableProp()
        {
            DialogLayout.Begin(this, "数据表属性");
            DialogLayout.Row(this, "表名：", _tbName);
            DialogLayout.Row(this, "中文名称：", _tbCNName);
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                // Both names must be non-blank after trimming before the dialog closes with OK.
                if (TableName == string.Empty || TableCNName == string.Empty)
                    MessageBox.Show("请输入表名与中文名称。", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    DialogResult = DialogResult.OK;
            };
        }

        public string TableName { get { return _tbName.Text.Trim(); } }
        public string TableCNName { get { return _tbCNName.Text.Trim(); } }
    }

    /// <summary>
    /// 输入一个值的对话框
    /// </summary>
    public class InputDialog : Form
    {
        private readonly TextBox _tbValue = new TextBox();
        private readonly bool _notEmpty;

        public InputDialog(string title, string prompt, string note, string value, bool notEmpty, bool trim, object owner)
        {
            DialogLayout.Begin(this, title);
            DialogLayout.Row(this, prompt, _tbValue);
            // The note row is added only when there is a note; its 45-pixel height leaves room for
            // wrapped text.
            if (!string.IsNullOrEmpty(note))
                DialogLayout.Row(this, "", new Label { Text = note, Height = 45 });
            _notEmpty = notEmpty;
            InputValue = value;
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                // Trimming is written back into the box, so InputValue then returns the trimmed
                // text.
                if (trim) _tbValue.Text = _tbValue.Text.Trim();
                if (_notEmpty && _tbValue.Text == string.Empty)
                    MessageBox.Show(prompt, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    DialogResult = DialogResult.OK;
            };
        }

        public string InputValue { get { return _tbValue.Text; } set { _tbValue.Text = value; } }
    }

    /// <summary>
    /// 选择业务分类：结点的 Name 为分类的 OID
    /// </summary>
    public class FormTree : Form
    {
        private readonly TreeView _tree = new TreeView { Height = 300 };
        private TreeNode _selected;

        public FormTree(TreeNode selected)
        {
            _selected = selected;
            DialogLayout.Begin(this, "选择业务分类");
            DialogLayout.Row(this, "业务分类：", _tree);
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                // Pressing OK with nothing selected returns the node passed to the constructor,
                // which may be null.
                if (_tree.SelectedNode != null) _selected = _tree.SelectedNode;
                DialogResult = DialogResult.OK;
            };
            // Loading is lazy: expanding a node replaces its children with a fresh server query.
            // The node Name must parse as a long, otherwise long.Parse throws.
            _tree.BeforeExpand += (s, e) => Fill(e.Node.Nodes, MainForm.IServer.GetBussinessChild(long.Parse(e.Node.Name)));
            Fill(_tree.Nodes, MainForm.IServer.GetBusinessTop());
        }

        private static void Fill(TreeNodeCollection nodes, DataSet ds)
        {
            nodes.Clear();
            if (ds == null || ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The key sets the node Name to the OID. The placeholder child makes the expand
                // arrow show before the children are loaded.
                TreeNode node = nodes.Add(row["OID"].ToString(), row["NAME"].ToString());
                node.Nodes.Add("数据加载中...");
            }
        }

        /// <summary>选定的业务分类，未选时为打开时给出的结点</summary>
        public TreeNode GetSelectW()
        {
            return _selected;
        }
    }

    /// <summary>
    /// 选择被当前表单覆盖的表单（同名表单的其他版本除外的所有表单）
    /// </summary>
    public class DlgSelOverWrittenForm : Form
    {
        private readonly ListBox _list = new ListBox { Height = 250 };

        public DlgSelOverWrittenForm(MainForm parent, HtmlEditor htmleditor, string name, string version)
        {
            DialogLayout.Begin(this, "用 " + name + (string.IsNullOrEmpty(version) ? "" : "【" + version + "】") + " 覆盖表单");
            DialogLayout.Row(this, "被覆盖的表单：", _list);
            DataTable forms = MainForm.IServer.GetFormDefData("1=1 order by name, version");
            foreach (DataRow row in forms.Rows)
            {
                // The version is shown in 【】 only when it is neither null nor empty.
                string text = row["NAME"] + (row["VERSION"] == DBNull.Value || row["VERSION"].ToString() == "" ? "" : "【" + row["VERSION"] + "】");
                _list.Items.Add(new DropDownListItem(text, row["OID"].ToString()));
            }
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                DropDownListItem item = (DropDownListItem)_list.SelectedItem;
                if (item == null) return;
                if (MessageBox.Show("确认用当前表单覆盖表单" + item.IText + "？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                string err = htmleditor.overWriteForm(long.Parse(item.IValue));
                // "0" keeps the dialog open with no message. null counts as success; any other
                // text is shown and the dialog still closes with OK.
                if (err == "0") return;
                MessageBox.Show(err ?? "覆盖表单成功。", "表单设计器");
                DialogResult = DialogResult.OK;
            };
        }
    }

    /// <summary>
    /// 表单打印预览（在 Office 文档控件中打开表单）
    /// </summary>
    public class FormPrint : FormPrintView
    {
        public FormPrint(long formOid, string formName, long userOid, string ip)
        {
            Text = "表单打印预览窗口 - " + formName;
        }
    }
}
