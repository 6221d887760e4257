using System;
using System.Data;
using System.Windows.Forms;
using norviNia.EProcess.Core;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 选取流程相关的业务数据表（大数据表 ENG_XBIZTABLE 与业务数据表 ENG_BIZTABLE），列出时带所在分类的路径。
    /// </summary>
    public class DlgBizXForm : Form
    {
        private readonly ListBox lbTables = new ListBox();
        private DataTable _tables;

        public DlgBizXForm()
        {
            Text = "业务数据表";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 330);
            lbTables.SetBounds(10, 10, 400, 275);
            lbTables.DoubleClick += new EventHandler(ok_Click);
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(254, 295, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(335, 295, 75, 25);
            Controls.AddRange(new Control[] { lbTables, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Load += new EventHandler(DlgBizXForm_Load);
        }

        private void DlgBizXForm_Load(object sender, EventArgs e)
        {
            // The recursive query builds each catalog's path from its root, joined by backslashes,
            // for example A\B. The left join keeps tables with no catalog or an unreached one;
            // these show their name alone. Rows are sorted by the displayed path.
            _tables = ProcessItemInfo.IServer.GetDataSet(
                "with recursive p as (select oid, parentoid, name::text as path from eng_businesscatalog where coalesce(parentoid, 0) = 0 " +
                "union all select c.oid, c.parentoid, p.path || '\\' || c.name from eng_businesscatalog c join p on c.parentoid = p.oid) " +
                "select t.tablename, coalesce(p.path || '\\', '') || coalesce(t.cnname, t.tablename) as cnnamewithpath from " +
                "(select tablename, cnname, catalogoid from eng_xbiztable union all select tablename, cnname, catalogoid from eng_biztable) t " +
                "left join p on p.oid = t.catalogoid order by 2").Tables[0];
            foreach (DataRow row in _tables.Rows)
            {
                // List index equals row index, and ok_Click reads the row at SelectedIndex. Every
                // row must be added, in order.
                lbTables.Items.Add(string.Format("{0}【{1}】", row["cnnamewithpath"], row["tablename"]));
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // With nothing selected, including a double-click on empty space, the dialog stays
            // open.
            if (lbTables.SelectedIndex < 0) return;
            TableName = _tables.Rows[lbTables.SelectedIndex]["tablename"].ToString();
            CNNameWithPath = _tables.Rows[lbTables.SelectedIndex]["cnnamewithpath"].ToString();
            DialogResult = DialogResult.OK;
        }

        public string TableName { get; private set; }
        public string CNNameWithPath { get; private set; }
    }
}
