namespace norviNia.EProcess.Editor.Forms
{
    partial class DlgTableView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TableBrower = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // TableBrower
            // 
            this.TableBrower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableBrower.Location = new System.Drawing.Point(0, 0);
            this.TableBrower.MinimumSize = new System.Drawing.Size(20, 20);
            this.TableBrower.Name = "TableBrower";
            this.TableBrower.Size = new System.Drawing.Size(803, 500);
            this.TableBrower.TabIndex = 0;
            // 
            // DlgTableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 500);
            this.Controls.Add(this.TableBrower);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgTableView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表单浏览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DlgTableView_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser TableBrower;

    }
}
