namespace norviNia.EProcess.Editor.Forms
{
    partial class DlgAllActionsProp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgXForm = new System.Windows.Forms.DataGridView();
            this.butAddForm = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.tabAllSet = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ckAllFormSet = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckAllActionEuval = new System.Windows.Forms.CheckBox();
            this.ckAllEvaul = new System.Windows.Forms.CheckBox();
            this.clbEvaulRule = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgXForm)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabAllSet.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgXForm
            // 
            this.dgXForm.AllowUserToAddRows = false;
            this.dgXForm.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgXForm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgXForm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgXForm.Location = new System.Drawing.Point(3, 35);
            this.dgXForm.Name = "dgXForm";
            this.dgXForm.RowHeadersVisible = false;
            this.dgXForm.RowTemplate.Height = 23;
            this.dgXForm.Size = new System.Drawing.Size(584, 219);
            this.dgXForm.TabIndex = 4;
            // 
            // butAddForm
            // 
            this.butAddForm.Location = new System.Drawing.Point(515, 6);
            this.butAddForm.Name = "butAddForm";
            this.butAddForm.Size = new System.Drawing.Size(75, 23);
            this.butAddForm.TabIndex = 5;
            this.butAddForm.Text = "添加表单";
            this.butAddForm.UseVisualStyleBackColor = true;
            this.butAddForm.Click += new System.EventHandler(this.butAddForm_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.butCancel);
            this.groupBox1.Controls.Add(this.butOK);
            this.groupBox1.Location = new System.Drawing.Point(12, 288);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(578, 45);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(382, 16);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "取 消";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(134, 16);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 6;
            this.butOK.Text = "确 定";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // tabAllSet
            // 
            this.tabAllSet.Controls.Add(this.tabPage1);
            this.tabAllSet.Controls.Add(this.tabPage2);
            this.tabAllSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabAllSet.Location = new System.Drawing.Point(0, 0);
            this.tabAllSet.Name = "tabAllSet";
            this.tabAllSet.SelectedIndex = 0;
            this.tabAllSet.Size = new System.Drawing.Size(598, 282);
            this.tabAllSet.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ckAllFormSet);
            this.tabPage1.Controls.Add(this.dgXForm);
            this.tabPage1.Controls.Add(this.butAddForm);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(590, 257);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "环节表单";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ckAllFormSet
            // 
            this.ckAllFormSet.AutoSize = true;
            this.ckAllFormSet.Location = new System.Drawing.Point(6, 10);
            this.ckAllFormSet.Name = "ckAllFormSet";
            this.ckAllFormSet.Size = new System.Drawing.Size(144, 16);
            this.ckAllFormSet.TabIndex = 6;
            this.ckAllFormSet.Text = "启用批量设置环节表单";
            this.ckAllFormSet.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(590, 257);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "评分细则";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ckAllActionEuval);
            this.groupBox2.Controls.Add(this.ckAllEvaul);
            this.groupBox2.Controls.Add(this.clbEvaulRule);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(584, 251);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "所有环节评分细则与选中环节评分细则相同";
            // 
            // ckAllActionEuval
            // 
            this.ckAllActionEuval.AutoSize = true;
            this.ckAllActionEuval.Location = new System.Drawing.Point(132, 225);
            this.ckAllActionEuval.Name = "ckAllActionEuval";
            this.ckAllActionEuval.Size = new System.Drawing.Size(144, 16);
            this.ckAllActionEuval.TabIndex = 2;
            this.ckAllActionEuval.Text = "启用批量设置评分细则";
            this.ckAllActionEuval.UseVisualStyleBackColor = true;
            // 
            // ckAllEvaul
            // 
            this.ckAllEvaul.AutoSize = true;
            this.ckAllEvaul.Location = new System.Drawing.Point(6, 225);
            this.ckAllEvaul.Name = "ckAllEvaul";
            this.ckAllEvaul.Size = new System.Drawing.Size(120, 16);
            this.ckAllEvaul.TabIndex = 1;
            this.ckAllEvaul.Text = "所有环节强制评分";
            this.ckAllEvaul.UseVisualStyleBackColor = true;
            // 
            // clbEvaulRule
            // 
            this.clbEvaulRule.CheckOnClick = true;
            this.clbEvaulRule.FormattingEnabled = true;
            this.clbEvaulRule.Location = new System.Drawing.Point(6, 20);
            this.clbEvaulRule.Name = "clbEvaulRule";
            this.clbEvaulRule.Size = new System.Drawing.Size(572, 196);
            this.clbEvaulRule.TabIndex = 0;
            this.clbEvaulRule.SelectedValueChanged += new System.EventHandler(this.clbEvaulRule_SelectedValueChanged);
            // 
            // DlgAllActionsProp
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(598, 340);
            this.Controls.Add(this.tabAllSet);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgAllActionsProp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DlgAllActionsProp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgAllActionsProp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgXForm)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabAllSet.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgXForm;
        private System.Windows.Forms.Button butAddForm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.TabControl tabAllSet;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckedListBox clbEvaulRule;
        private System.Windows.Forms.CheckBox ckAllEvaul;
        private System.Windows.Forms.CheckBox ckAllFormSet;
        private System.Windows.Forms.CheckBox ckAllActionEuval;
    }
}
