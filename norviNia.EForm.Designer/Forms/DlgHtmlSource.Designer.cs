namespace norviNia.EForm.Designer.Forms
{
    partial class DlgHtmlSource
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSearchElement = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSearchAndHighlightAll = new System.Windows.Forms.Button();
            this.btnSearchNext = new System.Windows.Forms.Button();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lbSearch = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageHtml = new System.Windows.Forms.TabPage();
            this.tabPagePreview = new System.Windows.Forms.TabPage();
            this.htmlEditor = new norviNia.EForm.HTMLControl.HTMLEditor();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPagePreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSearchElement);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnSearchAndHighlightAll);
            this.panel1.Controls.Add(this.btnSearchNext);
            this.panel1.Controls.Add(this.chkMatchCase);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.lbSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(869, 35);
            this.panel1.TabIndex = 0;
            this.panel1.DoubleClick += new System.EventHandler(this.panel1_DoubleClick);
            // 
            // btnSearchElement
            // 
            this.btnSearchElement.Enabled = false;
            this.btnSearchElement.Location = new System.Drawing.Point(538, 6);
            this.btnSearchElement.Name = "btnSearchElement";
            this.btnSearchElement.Size = new System.Drawing.Size(105, 23);
            this.btnSearchElement.TabIndex = 4;
            this.btnSearchElement.Text = "定位到当前元素";
            this.btnSearchElement.UseVisualStyleBackColor = true;
            this.btnSearchElement.Click += new System.EventHandler(this.btnSearchElement_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(644, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "启用编辑";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSearchAndHighlightAll
            // 
            this.btnSearchAndHighlightAll.Location = new System.Drawing.Point(360, 6);
            this.btnSearchAndHighlightAll.Name = "btnSearchAndHighlightAll";
            this.btnSearchAndHighlightAll.Size = new System.Drawing.Size(177, 23);
            this.btnSearchAndHighlightAll.TabIndex = 3;
            this.btnSearchAndHighlightAll.Text = "查找全部并高亮 或 清除高亮";
            this.btnSearchAndHighlightAll.UseVisualStyleBackColor = true;
            this.btnSearchAndHighlightAll.Click += new System.EventHandler(this.btnSearchAndHighlightAll_Click);
            // 
            // btnSearchNext
            // 
            this.btnSearchNext.Location = new System.Drawing.Point(279, 6);
            this.btnSearchNext.Name = "btnSearchNext";
            this.btnSearchNext.Size = new System.Drawing.Size(80, 23);
            this.btnSearchNext.TabIndex = 2;
            this.btnSearchNext.Text = "查找下一个";
            this.btnSearchNext.UseVisualStyleBackColor = true;
            this.btnSearchNext.Click += new System.EventHandler(this.btnSearchNext_Click);
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new System.Drawing.Point(197, 11);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(84, 16);
            this.chkMatchCase.TabIndex = 1;
            this.chkMatchCase.Text = "大小写匹配";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(44, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(150, 21);
            this.txtSearch.TabIndex = 0;
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(8, 11);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(41, 12);
            this.lbSearch.TabIndex = 0;
            this.lbSearch.Text = "查找：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(869, 464);
            this.panel2.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPageHtml);
            this.tabControl1.Controls.Add(this.tabPagePreview);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(869, 464);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageHtml
            // 
            this.tabPageHtml.Location = new System.Drawing.Point(4, 4);
            this.tabPageHtml.Name = "tabPageHtml";
            this.tabPageHtml.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHtml.Size = new System.Drawing.Size(861, 439);
            this.tabPageHtml.TabIndex = 0;
            this.tabPageHtml.Text = "Html";
            this.tabPageHtml.UseVisualStyleBackColor = true;
            // 
            // tabPagePreview
            // 
            this.tabPagePreview.Controls.Add(this.htmlEditor);
            this.tabPagePreview.Location = new System.Drawing.Point(4, 4);
            this.tabPagePreview.Name = "tabPagePreview";
            this.tabPagePreview.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePreview.Size = new System.Drawing.Size(861, 439);
            this.tabPagePreview.TabIndex = 1;
            this.tabPagePreview.Text = "Preview";
            this.tabPagePreview.UseVisualStyleBackColor = true;
            // 
            // htmlEditor
            // 
            this.htmlEditor.AutoScroll = true;
            this.htmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditor.LastClickedElement = null;
            this.htmlEditor.Location = new System.Drawing.Point(3, 3);
            this.htmlEditor.Margin = new System.Windows.Forms.Padding(2);
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.ReadOnly = false;
            this.htmlEditor.SelectedHtml = "";
            this.htmlEditor.Size = new System.Drawing.Size(855, 433);
            this.htmlEditor.TabIndex = 0;
            // 
            // DlgHtmlSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 499);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "DlgHtmlSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Html Source";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DlgHtmlSource_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPagePreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkMatchCase;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Button btnSearchAndHighlightAll;
        private System.Windows.Forms.Button btnSearchNext;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageHtml;
        private System.Windows.Forms.TabPage tabPagePreview;
        private norviNia.EForm.HTMLControl.HTMLEditor htmlEditor;
        private System.Windows.Forms.Button btnSearchElement;
    }
}
