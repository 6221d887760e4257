using System.ComponentModel;
using System.Windows.Forms;

namespace norviNia.EForm.Designer.ControlAttribute
{
    partial class FormContainer
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.tabControlForm = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.btnAddTable = new System.Windows.Forms.Button();
            this.btnDelTable = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnModifyDomainName = new System.Windows.Forms.Button();
            this.btnDelAllDomains = new System.Windows.Forms.Button();
            this.btnAutoAddDomains = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDelField = new System.Windows.Forms.Button();
            this.btnAddField = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnApp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.tabControlForm.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlForm
            // 
            this.tabControlForm.Controls.Add(this.tabPage1);
            this.tabControlForm.Controls.Add(this.tabPage2);
            this.tabControlForm.Location = new System.Drawing.Point(0, 0);
            this.tabControlForm.Name = "tabControlForm";
            this.tabControlForm.SelectedIndex = 0;
            this.tabControlForm.Size = new System.Drawing.Size(342, 278);
            this.tabControlForm.TabIndex = 0;
            this.tabControlForm.SelectedIndexChanged += new System.EventHandler(this.tabControlForm_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(334, 253);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "数据源";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.textBox2);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.listBox3);
            this.groupBox4.Controls.Add(this.listBox2);
            this.groupBox4.Controls.Add(this.btnAddTable);
            this.groupBox4.Controls.Add(this.btnDelTable);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(322, 244);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "数据源选择";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(284, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 21);
            this.button1.TabIndex = 30;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(77, 18);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(201, 21);
            this.textBox2.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "已选表：";
            // 
            // listBox3
            // 
            this.listBox3.FormattingEnabled = true;
            this.listBox3.ItemHeight = 12;
            this.listBox3.Location = new System.Drawing.Point(7, 45);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(308, 76);
            this.listBox3.Sorted = true;
            this.listBox3.TabIndex = 1;
            this.listBox3.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new System.Drawing.Point(7, 162);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(308, 76);
            this.listBox2.Sorted = true;
            this.listBox2.TabIndex = 0;
            this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // btnAddTable
            // 
            this.btnAddTable.Enabled = false;
            this.btnAddTable.Location = new System.Drawing.Point(92, 127);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Size = new System.Drawing.Size(56, 22);
            this.btnAddTable.TabIndex = 2;
            this.btnAddTable.Text = "增加";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // btnDelTable
            // 
            this.btnDelTable.Enabled = false;
            this.btnDelTable.Location = new System.Drawing.Point(175, 127);
            this.btnDelTable.Name = "btnDelTable";
            this.btnDelTable.Size = new System.Drawing.Size(56, 22);
            this.btnDelTable.TabIndex = 3;
            this.btnDelTable.Text = "删除";
            this.btnDelTable.UseVisualStyleBackColor = true;
            this.btnDelTable.Click += new System.EventHandler(this.btnDelTable_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "请选择分类：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(334, 253);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "域";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnModifyDomainName);
            this.groupBox3.Controls.Add(this.btnDelAllDomains);
            this.groupBox3.Controls.Add(this.btnAutoAddDomains);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnDelField);
            this.groupBox3.Controls.Add(this.btnAddField);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.listBox1);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(322, 241);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "域定义：";
            // 
            // btnModifyDomainName
            // 
            this.btnModifyDomainName.Location = new System.Drawing.Point(65, 59);
            this.btnModifyDomainName.Name = "btnModifyDomainName";
            this.btnModifyDomainName.Size = new System.Drawing.Size(50, 22);
            this.btnModifyDomainName.TabIndex = 2;
            this.btnModifyDomainName.Text = "修改";
            this.btnModifyDomainName.UseVisualStyleBackColor = true;
            this.btnModifyDomainName.Click += new System.EventHandler(this.btnModifyDomainName_Click);
            // 
            // btnDelAllDomains
            // 
            this.btnDelAllDomains.Location = new System.Drawing.Point(247, 59);
            this.btnDelAllDomains.Name = "btnDelAllDomains";
            this.btnDelAllDomains.Size = new System.Drawing.Size(70, 22);
            this.btnDelAllDomains.TabIndex = 5;
            this.btnDelAllDomains.Text = "全部删除";
            this.btnDelAllDomains.UseVisualStyleBackColor = true;
            this.btnDelAllDomains.Click += new System.EventHandler(this.btnDelAllDomains_Click);
            // 
            // btnAutoAddDomains
            // 
            this.btnAutoAddDomains.Location = new System.Drawing.Point(119, 59);
            this.btnAutoAddDomains.Name = "btnAutoAddDomains";
            this.btnAutoAddDomains.Size = new System.Drawing.Size(70, 22);
            this.btnAutoAddDomains.TabIndex = 3;
            this.btnAutoAddDomains.Text = "自动增加";
            this.btnAutoAddDomains.UseVisualStyleBackColor = true;
            this.btnAutoAddDomains.Click += new System.EventHandler(this.btnAutoAddDomains_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "域名：";
            // 
            // btnDelField
            // 
            this.btnDelField.Enabled = false;
            this.btnDelField.Location = new System.Drawing.Point(193, 59);
            this.btnDelField.Name = "btnDelField";
            this.btnDelField.Size = new System.Drawing.Size(50, 22);
            this.btnDelField.TabIndex = 4;
            this.btnDelField.Text = "删除";
            this.btnDelField.UseVisualStyleBackColor = true;
            this.btnDelField.Click += new System.EventHandler(this.btnDelField_Click);
            // 
            // btnAddField
            // 
            this.btnAddField.Enabled = false;
            this.btnAddField.Location = new System.Drawing.Point(11, 59);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(50, 22);
            this.btnAddField.TabIndex = 1;
            this.btnAddField.Text = "增加";
            this.btnAddField.UseVisualStyleBackColor = true;
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(51, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(265, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 87);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(304, 124);
            this.listBox1.Sorted = true;
            this.listBox1.TabIndex = 6;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // btnApp
            // 
            this.btnApp.Location = new System.Drawing.Point(184, 277);
            this.btnApp.Name = "btnApp";
            this.btnApp.Size = new System.Drawing.Size(43, 21);
            this.btnApp.TabIndex = 29;
            this.btnApp.Text = "应 用";
            this.btnApp.UseVisualStyleBackColor = true;
            this.btnApp.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(282, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(43, 21);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(233, 277);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(43, 21);
            this.btnConfirm.TabIndex = 27;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FormContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 299);
            this.Controls.Add(this.btnApp);
            this.Controls.Add(this.tabControlForm);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormContainer";
            this.Text = "表单设计属性";
            this.Load += new System.EventHandler(this.FormContainer_Load);
            this.tabControlForm.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private TabControl tabControlForm;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label2;
        private Label label1;
        private Button btnDelTable;
        private Button btnAddTable;
        private ListBox listBox3;
        private ListBox listBox2;
        private Button btnDelField;
        private Button btnAddField;
        private TextBox textBox1;
        private ListBox listBox1;
        private Button btnApp;
        private Button btnCancel;
        private Button btnConfirm;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button button1;
        private TextBox textBox2;
        private Label label3;
        private Button btnAutoAddDomains;
        private Button btnDelAllDomains;
        private Button btnModifyDomainName;

        #endregion

      
    }
}
