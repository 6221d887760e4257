using System;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using norviNia.EForm.Designer.Helper;

namespace norviNia.EForm.Designer.Forms
{
    /// <summary>
    /// 表单属性：名称、编码、作者、备注，以及打印的纸张、方向与页边距（厘米）
    /// </summary>
    public class DlgBizForm : Form
    {
        public TextBox tbName = new TextBox();
        public TextBox tbCode = new TextBox();
        public TextBox tbAuthor = new TextBox();
        public TextBox tbDemo = new TextBox();
        private readonly Label _lbDate = new Label();
        private readonly Label _lbState = new Label();
        private readonly ComboBox _cbPaper = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _cbDerection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Each margin or size box allows -1 to 1000 with one decimal and starts at -1, meaning not
        /// set.
        /// </summary>
        private readonly NumericUpDown _nuTop = Margin();
        private readonly NumericUpDown _nuBottom = Margin();
        private readonly NumericUpDown _nuLeft = Margin();
        private readonly NumericUpDown _nuRight = Margin();
        private readonly NumericUpDown _nuWidth = Margin();
        private readonly NumericUpDown _nuHeight = Margin();

        public DlgBizForm()
        {
            DialogLayout.Begin(this, "表单属性");
            DialogLayout.Row(this, "表单名称：", tbName);
            DialogLayout.Row(this, "表单编码：", tbCode);
            DialogLayout.Row(this, "作者：", tbAuthor);
            DialogLayout.Row(this, "创建时间：", _lbDate);
            DialogLayout.Row(this, "状态：", _lbState);
            DialogLayout.Row(this, "备注：", tbDemo);
            DialogLayout.Row(this, "纸张：", _cbPaper);
            DialogLayout.Row(this, "打印方向：", _cbDerection);
            DialogLayout.Row(this, "上边距：", _nuTop);
            DialogLayout.Row(this, "下边距：", _nuBottom);
            DialogLayout.Row(this, "左边距：", _nuLeft);
            DialogLayout.Row(this, "右边距：", _nuRight);
            DialogLayout.Row(this, "纸张宽度：", _nuWidth);
            DialogLayout.Row(this, "纸张高度：", _nuHeight);
            DialogLayout.Buttons(this).Click += Ok_Click;

            // 纸张取自设置 PageType（“显示|值”，以冒号分隔），“未设置”为 -1
            _cbPaper.Items.Add(new DropDownListItem("未设置", "-1"));
            // If the setting is missing or malformed, the exception is swallowed and only "未设置"
            // remains. Entries without '|' are skipped. For example, "X|1:Y|2" adds X with value 1
            // and Y with value 2.
            try
            {
                string pageType = Common.Config(GetType()).AppSettings.Settings["PageType"].Value;
                foreach (string page in pageType.Split(':'))
                {
                    string[] item = page.Split('|');
                    if (item.Length >= 2) _cbPaper.Items.Add(new DropDownListItem(item[0], item[1]));
                }
            }
            catch (Exception) { }
            _cbPaper.SelectedIndex = 0;
            _cbDerection.Items.AddRange(new object[] { "未设置", "纵向", "横向" });
            _cbDerection.SelectedIndex = 0;
            BizTopMargin = -1;
        }

        private static NumericUpDown Margin()
        {
            return new NumericUpDown { Minimum = -1, Maximum = 1000, DecimalPlaces = 1, Value = -1 };
        }

        /// <summary>
        /// An empty or blank name leaves DialogResult unset, so the dialog stays open.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入表单名称。", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        public bool IsNew { get; set; }
        /// <summary>
        /// Name, code and author are trimmed when read; the remark is returned as typed.
        /// </summary>
        public string BizName { get { return tbName.Text.Trim(); } set { tbName.Text = value; } }
        public string BizCode { get { return tbCode.Text.Trim(); } set { tbCode.Text = value; } }
        public string BizAuthor { get { return tbAuthor.Text.Trim(); } set { tbAuthor.Text = value; } }
        public string BizDemo { get { return tbDemo.Text; } set { tbDemo.Text = value; } }
        public string BizDate { get { return _lbDate.Text; } set { _lbDate.Text = value; } }
        public string BizState { get { return _lbState.Text; } set { _lbState.Text = value; } }
        public string BizUserOid { get; set; }

        /// <summary>选定的纸张（DropDownListItem）；设置时没有该值的项则加入</summary>
        public object BizPaper
        {
            get { return _cbPaper.SelectedItem; }
            set
            {
                // The value must be a DropDownListItem. Items are matched on IValue, and an
                // unknown value is appended and selected.
                DropDownListItem item = (DropDownListItem)value;
                foreach (DropDownListItem i in _cbPaper.Items)
                {
                    if (i.IValue == item.IValue) { _cbPaper.SelectedItem = i; return; }
                }
                _cbPaper.SelectedIndex = _cbPaper.Items.Add(item);
            }
        }

        /// <summary>打印方向：-1 未设置，0 纵向，1 横向</summary>
        public int BizPrintDerection { get { return _cbDerection.SelectedIndex - 1; } set { _cbDerection.SelectedIndex = value + 1; } }
        /// <summary>
        /// A value outside -1..1000 makes NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        public decimal BizTopMargin { get { return _nuTop.Value; } set { _nuTop.Value = value; } }
        public decimal BizBottomMargin { get { return _nuBottom.Value; } set { _nuBottom.Value = value; } }
        public decimal BizLeftMargin { get { return _nuLeft.Value; } set { _nuLeft.Value = value; } }
        public decimal BizRightMargin { get { return _nuRight.Value; } set { _nuRight.Value = value; } }
        public decimal BizPageWidth { get { return _nuWidth.Value; } set { _nuWidth.Value = value; } }
        public decimal BizPageHeight { get { return _nuHeight.Value; } set { _nuHeight.Value = value; } }
    }
}
