namespace norviNia.EProcess.Core.Forms
{
    partial class DlgNavProp
    {
        /// <summary>
        /// Pages: the line's properties and conditions, its look, the steps cancelled on return
        /// (taken off on load) and the loop intersections.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.cbRouteType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgFilter = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.clDdlPenColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.dashDdlPenStyle = new norviNia.EProcess.Framework.Controls.DashStyleComboBox();
            this.numPenWidth = new System.Windows.Forms.NumericUpDown();
            this.ddlColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.lbFont = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.cbFormatFlag = new System.Windows.Forms.ComboBox();
            this.cbCancelList = new System.Windows.Forms.CheckedListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PastCancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboItem = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ItemIDlist = new System.Windows.Forms.ListBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage1: 基本属性
            // 
            this.tabPage1.Text = "基本属性";
            this.label11.Text = "编号";
            this.label11.SetBounds(10, 14, 70, 20);
            this.tbID.ReadOnly = true;
            this.tbID.SetBounds(85, 10, 150, 20);
            this.label9.Text = "名称";
            this.label9.SetBounds(245, 14, 60, 20);
            this.tbName.SetBounds(305, 10, 150, 20);
            this.label10.Text = "开始节点";
            this.label10.SetBounds(10, 42, 70, 20);
            this.tbStart.ReadOnly = true;
            this.tbStart.SetBounds(85, 38, 150, 20);
            this.label8.Text = "结束节点";
            this.label8.SetBounds(245, 42, 60, 20);
            this.tbEnd.ReadOnly = true;
            this.tbEnd.SetBounds(305, 38, 150, 20);
            this.label12.Text = "路由类型";
            this.label12.SetBounds(10, 70, 70, 20);
            this.cbRouteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRouteType.Items.AddRange(new object[] { "下一步", "退回", "条件导航", "条件退回", "其它" });
            this.cbRouteType.SetBounds(85, 66, 150, 20);
            this.cbRouteType.SelectedIndexChanged += new System.EventHandler(this.cbRouteType_SelectedIndexChanged);
            this.groupBox2.Text = "条件";
            this.groupBox2.SetBounds(10, 96, 445, 210);
            this.dgFilter.AllowUserToAddRows = false;
            this.dgFilter.SetBounds(8, 18, 429, 184);
            this.groupBox2.Controls.Add(this.dgFilter);
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label11, this.tbID, this.label9, this.tbName, this.label10, this.tbStart, this.label8, this.tbEnd, this.label12, this.cbRouteType, this.groupBox2 });
            // 
            // tabPage2: 外观
            // 
            this.tabPage2.Text = "外观";
            this.groupBox1.Text = "线条";
            this.groupBox1.SetBounds(10, 10, 445, 110);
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
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.clDdlPenColor, this.label2, this.dashDdlPenStyle, this.label3, this.numPenWidth });
            this.label4.Text = "文字颜色";
            this.label4.SetBounds(22, 136, 70, 20);
            this.ddlColor.SetBounds(100, 132, 220, 20);
            this.label5.Text = "字体";
            this.label5.SetBounds(22, 164, 70, 20);
            this.lbFont.SetBounds(100, 164, 220, 20);
            this.btnFont.Text = "...";
            this.btnFont.SetBounds(325, 160, 60, 24);
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            this.label6.Text = "文字方向";
            this.label6.SetBounds(22, 194, 70, 20);
            this.cbFormatFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormatFlag.Items.AddRange(new object[] { "横排", "竖排" });
            this.cbFormatFlag.SetBounds(100, 190, 120, 20);
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox1, this.label4, this.ddlColor, this.label5, this.lbFont, this.btnFont, this.label6, this.cbFormatFlag });
            // 
            // tabPage3: 退回取消节点 (the Load handler finds the page by this text)
            // 
            this.tabPage3.Text = "退回取消节点";
            this.PastCancelMenuItem.Text = "粘贴";
            this.PastCancelMenuItem.Tag = "PastCancelItem";
            this.ClearMenuItem.Text = "清除选择";
            this.ClearMenuItem.Tag = "ClearSelect";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.PastCancelMenuItem, this.toolStripMenuItem1, this.ClearMenuItem });
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            this.cbCancelList.CheckOnClick = true;
            this.cbCancelList.ContextMenuStrip = this.contextMenuStrip1;
            this.cbCancelList.SetBounds(10, 10, 445, 296);
            this.tabPage3.Controls.Add(this.cbCancelList);
            // 
            // tabPage4: 循环交点
            // 
            this.tabPage4.Text = "循环交点";
            this.groupBox3.Text = "循环交点";
            this.groupBox3.SetBounds(10, 10, 445, 296);
            this.label14.Text = "环节";
            this.label14.SetBounds(12, 28, 50, 20);
            this.comboItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboItem.SetBounds(65, 24, 280, 20);
            this.button5.Text = "添加";
            this.button5.SetBounds(355, 22, 75, 24);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.ItemIDlist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ItemIDlist.SetBounds(65, 56, 280, 226);
            this.button4.Text = "删除";
            this.button4.SetBounds(355, 56, 75, 24);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button3.Text = "清空";
            this.button3.SetBounds(355, 86, 75, 24);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] { this.label14, this.comboItem, this.button5, this.ItemIDlist, this.button4, this.button3 });
            this.tabPage4.Controls.Add(this.groupBox3);
            // 
            // tabControl1
            // 
            this.tabControl1.SetBounds(8, 8, 475, 340);
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4 });
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // butOK, butCancel
            // 
            this.butOK.Text = "确定";
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.SetBounds(327, 356, 75, 25);
            this.butCancel.Text = "取消";
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.SetBounds(408, 356, 75, 25);
            // 
            // DlgNavProp
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(491, 390);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabControl1, this.butOK, this.butCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导航线属性";
            this.Load += new System.EventHandler(this.DlgNavProp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgNavProp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
