using System;
using System.Data;
using System.Windows.Forms;
using norviNia.EProcess.Core;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 业务信息：新建业务（Oid 为 Int64.MinValue，在业务规划 CatalogOid 下）或修改业务的编码、名称、状态与说明。
    /// </summary>
    public class BusinessInfo : Form
    {
        private readonly TextBox tbCode = new TextBox();
        private readonly TextBox tbName = new TextBox();
        private readonly ComboBox cbState = new ComboBox();
        private readonly TextBox tbMemo = new TextBox();
        /// <summary>
        /// Not readonly: ok_Click replaces it with the Oid the save returns, so a new business
        /// reports its real Oid.
        /// </summary>
        private long _oid;
        private readonly long _userOid;

        public BusinessInfo(long oid, long userOid)
        {
            _oid = oid;
            _userOid = userOid;
            // long.MinValue means a new business is being created.
            Text = oid == long.MinValue ? "新建业务信息" : "业务信息";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 200);
            string[] labels = { "编码", "名称", "状态", "说明" };
            Control[] boxes = { tbCode, tbName, cbState, tbMemo };
            for (int i = 0; i < 4; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(10, 14 + i * 30, 60, 20);
                boxes[i].SetBounds(70, 10 + i * 30, 280, 20);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            // Index equals state: 0 is 停用 and 1 is 正常. Loading and BizState both rely on this
            // order. A new business defaults to 正常.
            cbState.DropDownStyle = ComboBoxStyle.DropDownList;
            cbState.Items.AddRange(new object[] { "停用", "正常" });
            cbState.SelectedIndex = 1;
            tbMemo.Multiline = true;
            tbMemo.Height = 60;
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(194, 164, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(275, 164, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Load += new EventHandler(BusinessInfo_Load);
        }

        private void BusinessInfo_Load(object sender, EventArgs e)
        {
            // A new business reads nothing from the server.
            if (_oid == long.MinValue)
            {
                tbCode.Text = BizCode;
                return;
            }
            DataSet ds = ProcessItemInfo.IServer.GetBussiness(_oid);
            // With no row found, the fields stay empty and CatalogOid keeps the caller's value.
            if (ds.Tables[0].Rows.Count == 0) return;
            DataRow row = ds.Tables[0].Rows[0];
            tbCode.Text = row["CODE"].ToString();
            tbName.Text = row["NAME"].ToString();
            // Any STATE other than 1 shows as 停用.
            cbState.SelectedIndex = Convert.ToInt32(row["STATE"]) == 1 ? 1 : 0;
            tbMemo.Text = row["MEMO"].ToString();
            // A null catalog leaves CatalogOid as the caller set it.
            if (row["CATALOGOID"] != DBNull.Value) CatalogOid = Convert.ToInt64(row["CATALOGOID"]);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Trim() == "")
            {
                MessageBox.Show("业务名称不能为空。", "流程编辑器提示");
                return;
            }
            try
            {
                // The save gets the user's top department, or ProcessItemInfo.DeptNameOid when the
                // user holds a super post.
                long deptOid = ProcessItemInfo.IServer.GetDepartMentTopOid(_userOid);
                if (ProcessItemInfo.IServer.IsSuperPost(_userOid)) deptOid = ProcessItemInfo.DeptNameOid;
                long oid = ProcessItemInfo.IServer.SaveBussinessInfo(_oid, CatalogOid, tbCode.Text.Trim(), tbName.Text.Trim(), BizState,
                    tbMemo.Text.Trim(), deptOid, _userOid);
                // long.MinValue back from the save means the name is taken. The dialog stays open
                // for another name.
                if (oid == long.MinValue)
                {
                    MessageBox.Show("业务名称已存在。", "流程编辑器提示");
                    return;
                }
                _oid = oid;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any server error is shown and the dialog stays open.
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        public bool IsBizCatalog { get; set; }
        public long CreateOid { get; set; }
        public long CatalogOid { get; set; } = long.MinValue;

        public string BizCode
        {
            get { return tbCode.Text.Trim(); }
            set { tbCode.Text = value; }
        }

        public string BizName
        {
            get { return tbName.Text.Trim(); }
        }

        public int BizState
        {
            // Maps the list index back to the stored state: 1 for 正常, 0 otherwise.
            get { return cbState.SelectedIndex == 1 ? 1 : 0; }
        }

        public long Oid
        {
            get { return _oid; }
        }
    }
}
