namespace norviNia.EProcess.Framework.Forms
{
    partial class DlgEntityProps
    {
        private System.Windows.Forms.CheckBox chkAutoFit;

        /// <summary>
        /// Page 1 holds the line and fill settings of a shape, page 2 the text of a label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgLineWidths = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.lbFont = new System.Windows.Forms.Label();
            this.lbPreview = new System.Windows.Forms.Label();
            this.clDdlPenColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.dashDdlPenStyle = new norviNia.EProcess.Framework.Controls.DashStyleComboBox();
            this.numPenWidth = new System.Windows.Forms.NumericUpDown();
            this.ddlFillMode = new System.Windows.Forms.ComboBox();
            this.clDdlBackColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.htDdlHatch = new norviNia.EProcess.Framework.Controls.HatchStyleComboBox();
            this.clDdlHacthForeColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.ddlColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.alignMentCombox = new System.Windows.Forms.ComboBox();
            this.vlignMentCombox = new System.Windows.Forms.ComboBox();
            this.chkAutoFit = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1: 线条
            // 
            this.groupBox1.Text = "线条";
            this.groupBox1.SetBounds(8, 8, 330, 110);
            this.label1.Text = "颜色";
            this.label1.SetBounds(12, 24, 70, 20);
            this.clDdlPenColor.SetBounds(90, 20, 220, 20);
            this.label2.Text = "线型";
            this.label2.SetBounds(12, 52, 70, 20);
            this.dashDdlPenStyle.SetBounds(90, 48, 220, 20);
            this.label3.Text = "线宽(毫米)";
            this.label3.SetBounds(12, 80, 70, 20);
            this.numPenWidth.DecimalPlaces = 2;
            this.numPenWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numPenWidth.Minimum = new decimal(new int[] { 26, 0, 0, 131072 });
            this.numPenWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numPenWidth.SetBounds(90, 76, 100, 20);
            this.numPenWidth.Enter += new System.EventHandler(this.numPenWidth_Enter);
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.clDdlPenColor, this.label2, this.dashDdlPenStyle, this.label3, this.numPenWidth });
            // 
            // groupBox3: 填充
            // 
            this.groupBox3.Text = "填充";
            this.groupBox3.SetBounds(8, 124, 330, 138);
            this.label4.Text = "填充方式";
            this.label4.SetBounds(12, 24, 70, 20);
            this.ddlFillMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlFillMode.Items.AddRange(new object[] { "无", "实心", "阴影" });
            this.ddlFillMode.SetBounds(90, 20, 220, 20);
            this.ddlFillMode.SelectedIndexChanged += new System.EventHandler(this.ddlFillMode_SelectedIndexChanged);
            this.lb1.Text = "背景色";
            this.lb1.SetBounds(12, 52, 70, 20);
            this.clDdlBackColor.SetBounds(90, 48, 220, 20);
            this.lb2.Text = "阴影样式";
            this.lb2.SetBounds(12, 80, 70, 20);
            this.htDdlHatch.SetBounds(90, 76, 220, 20);
            this.lb3.Text = "阴影颜色";
            this.lb3.SetBounds(12, 108, 70, 20);
            this.clDdlHacthForeColor.SetBounds(90, 104, 220, 20);
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] { this.label4, this.ddlFillMode, this.lb1, this.clDdlBackColor, this.lb2, this.htDdlHatch, this.lb3, this.clDdlHacthForeColor });
            // 
            // tabPage1
            // 
            this.tabPage1.Text = "图元";
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox3);
            // 
            // tabPage2: 文本
            // 
            this.tabPage2.Text = "文本";
            this.label5.Text = "文本";
            this.label5.SetBounds(8, 12, 70, 20);
            this.txtText.Multiline = true;
            this.txtText.SetBounds(86, 8, 250, 48);
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            this.label6.Text = "字体";
            this.label6.SetBounds(8, 66, 70, 20);
            this.lbFont.SetBounds(86, 66, 170, 20);
            this.lbFont.TextChanged += new System.EventHandler(this.lbFont_TextChanged);
            this.btnFont.Text = "...";
            this.btnFont.SetBounds(262, 62, 74, 24);
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            this.label7.Text = "颜色";
            this.label7.SetBounds(8, 96, 70, 20);
            this.ddlColor.SetBounds(86, 92, 250, 20);
            this.ddlColor.SelectedIndexChanged += new System.EventHandler(this.ddlColor_SelectedIndexChanged);
            this.label8.Text = "水平对齐";
            this.label8.SetBounds(8, 124, 70, 20);
            this.alignMentCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alignMentCombox.Items.AddRange(new object[] { "左", "右", "居中" });
            this.alignMentCombox.SetBounds(86, 120, 90, 20);
            this.alignMentCombox.SelectedIndexChanged += new System.EventHandler(this.alignMentCombox_SelectedIndexChanged);
            this.label9.Text = "垂直对齐";
            this.label9.SetBounds(184, 124, 60, 20);
            this.vlignMentCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vlignMentCombox.Items.AddRange(new object[] { "上", "下", "居中" });
            this.vlignMentCombox.SetBounds(246, 120, 90, 20);
            this.vlignMentCombox.SelectedIndexChanged += new System.EventHandler(this.vlignMentCombox_SelectedIndexChanged);
            this.chkAutoFit.Text = "边框随文本大小调整";
            this.chkAutoFit.SetBounds(86, 148, 250, 20);
            this.groupBox2.Text = "预览";
            this.groupBox2.SetBounds(8, 172, 328, 90);
            this.lbPreview.SetBounds(8, 18, 312, 64);
            this.groupBox2.Controls.Add(this.lbPreview);
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label5, this.txtText, this.label6, this.lbFont, this.btnFont, this.label7, this.ddlColor, this.label8, this.alignMentCombox, this.label9, this.vlignMentCombox, this.chkAutoFit, this.groupBox2 });
            // 
            // tabControl1
            // 
            this.tabControl1.SetBounds(8, 8, 356, 296);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            // 
            // btnOk, btnCancel
            // 
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.SetBounds(208, 312, 75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.SetBounds(289, 312, 75, 25);
            // 
            // DlgEntityProps
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 345);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性";
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
