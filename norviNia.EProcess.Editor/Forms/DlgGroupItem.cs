using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using norviNia.EProcess.Framework;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 添加组合图元：选取以“保存文件”存下的组合图元模版文件（*.dll），取出其中的组合图元。
    /// </summary>
    public class DlgGroupItem : Form
    {
        private readonly TextBox tbFile = new TextBox();
        private IEntity _groupEntity;

        public DlgGroupItem()
        {
            Text = "添加组合图元";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 80);
            Label label = new Label();
            label.Text = "模版文件";
            label.SetBounds(10, 14, 70, 20);
            tbFile.SetBounds(80, 10, 250, 20);
            Button browse = new Button();
            browse.Text = "...";
            browse.SetBounds(335, 8, 75, 24);
            browse.Click += delegate
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "组合图元 (*.dll)|*.dll";
                if (dlg.ShowDialog() == DialogResult.OK) tbFile.Text = dlg.FileName;
            };
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(254, 44, 75, 25);
            ok.Click += delegate { LoadGroup(); };
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(335, 44, 75, 25);
            Controls.AddRange(new Control[] { label, tbFile, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void LoadGroup()
        {
            try
            {
                using (FileStream fs = new FileStream(tbFile.Text, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new norviNia.EProcess.Editor.Common.FlowFileBinder();
                    CsDocument doc = (CsDocument)bf.Deserialize(fs);
                    _groupEntity = doc.Entities.Count > 0 ? doc.Entities[0] : null;
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        public IEntity GroupEntity
        {
            get { return _groupEntity; }
        }
    }
}
