/*
 * Shows an about box with the licensee name and serial number passed to the constructor, plus the
 * file version of a client library found next to the running assembly. In trial mode a suffix is
 * added to that version. InitializeComponent must run first, because the constructor then
 * overwrites the label texts it creates. The copy button reads those same labels back to build a
 * clipboard summary, and the link label opens a fixed web address.
 */
namespace norviNia.EProcess.Editor.Forms
{
    using norviNia.EProcess.Editor;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class DlgAbout : Form
    {
        private Button btnClose;
        private Button btnCopyInfo;
        private IContainer components;
        private GroupBox groupBox4;
        private Label label1;
        private Label label3;
        private LinkLabel linkLabelWebSite;
        private Label lbbLicTo;
        private Label lbbSN;
        private Label lbbVer;
        private Label lbLicTo;
        private Label lbSN;
        private Label lbVer;
        private PictureBox logoPictureBox;
        private Panel panel3;

        public DlgAbout(string licSN, string licUserName, bool isTrial)
        {
            this.InitializeComponent();
            // A null or whitespace-only name falls back to the placeholder text the designer
            // already set; otherwise the trimmed value is shown, so "  abc " becomes "abc".
            if ((licUserName == null) || (licUserName.Trim() == ""))
            {
                this.lbLicTo.Text = "<未知>";
            }
            else
            {
                this.lbLicTo.Text = licUserName.Trim();
            }
            if ((licSN == null) || (licSN.Trim() == ""))
            {
                this.lbSN.Text = "<未知>";
            }
            else
            {
                this.lbSN.Text = licSN.Trim();
            }
            // Any failure in locating the assembly or reading version info is swallowed and shows
            // the placeholder, so the dialog still opens.
            try
            {
                string str = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
                // Trailing backslashes are trimmed before the file name is appended, so the path
                // has exactly one separator.
                string fileName = str.TrimEnd(new char[] { '\\' }) + @"\norviNia.EProcess.Client.dll";
                if (System.IO.File.Exists(fileName))
                {
                    this.lbVer.Text = FileVersionInfo.GetVersionInfo(fileName).FileVersion;
                }
                else
                {
                    this.lbVer.Text = "<未知>";
                }
            }
            catch
            {
                this.lbVer.Text = "<未知>";
            }
            // The suffix is appended after the version is resolved, so it also follows the
            // placeholder.
            if (isTrial)
            {
                this.lbVer.Text = this.lbVer.Text + "(试用版)";
            }
        }

        private void btnCopyInfo_Click(object sender, EventArgs e)
        {
            try
            {
				// Each line pairs a caption label with its value label, in the order version,
				// licensee, serial, each ending in CRLF.
				string text = string.Format("{0}{1}\r\n{2}{3}\r\n{4}{5}\r\n", new object[] { this.lbbVer.Text.ToString(), this.lbVer.Text.ToString(), this.lbbLicTo.Text.ToString(), this.lbLicTo.Text.ToString(), this.lbbSN.Text.ToString(), this.lbSN.Text.ToString() });
				// Clipboard failures are ignored.
				Clipboard.SetText(text);
            }
            catch
            {
            }
        }

        private void DlgAbout_Load(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(DlgAbout));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbVer = new System.Windows.Forms.Label();
            this.lbLicTo = new System.Windows.Forms.Label();
            this.lbbLicTo = new System.Windows.Forms.Label();
            this.lbbVer = new System.Windows.Forms.Label();
            this.lbbSN = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.linkLabelWebSite = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCopyInfo = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.logoPictureBox.Image = (System.Drawing.Image)manager.GetObject("logoPictureBox.Image");
            this.logoPictureBox.Location = new System.Drawing.Point(2, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(0x1bc, 100);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 13;
            this.logoPictureBox.TabStop = false;
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lbSN);
            this.panel3.Controls.Add(this.lbVer);
            this.panel3.Controls.Add(this.lbLicTo);
            this.panel3.Controls.Add(this.lbbLicTo);
            this.panel3.Controls.Add(this.lbbVer);
            this.panel3.Controls.Add(this.lbbSN);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(2, 100);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(0x1bc, 0x49);
            this.panel3.TabIndex = 0x1a;
            this.lbSN.AutoSize = true;
            this.lbSN.Location = new System.Drawing.Point(0x31, 0x30);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(0x29, 12);
            this.lbSN.TabIndex = 3;
            this.lbSN.Text = "<未知>";
            this.lbVer.AutoSize = true;
            this.lbVer.Location = new System.Drawing.Point(0x31, 6);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(0x23, 12);
            this.lbVer.TabIndex = 10;
            this.lbVer.Text = "lbVer";
            this.lbLicTo.AutoSize = true;
            this.lbLicTo.Location = new System.Drawing.Point(0x31, 0x1b);
            this.lbLicTo.Name = "lbLicTo";
            this.lbLicTo.Size = new System.Drawing.Size(0x29, 12);
            this.lbLicTo.TabIndex = 2;
            this.lbLicTo.Text = "<未知>";
            this.lbbLicTo.AutoSize = true;
            this.lbbLicTo.Location = new System.Drawing.Point(1, 0x1b);
            this.lbbLicTo.Name = "lbbLicTo";
            this.lbbLicTo.Size = new System.Drawing.Size(0x35, 12);
            this.lbbLicTo.TabIndex = 0;
            this.lbbLicTo.Text = "授权给：";
            this.lbbVer.AutoSize = true;
            this.lbbVer.Location = new System.Drawing.Point(1, 6);
            this.lbbVer.Name = "lbbVer";
            this.lbbVer.Size = new System.Drawing.Size(0x35, 12);
            this.lbbVer.TabIndex = 9;
            this.lbbVer.Text = "　版本：";
            this.lbbSN.AutoSize = true;
            this.lbbSN.Location = new System.Drawing.Point(1, 0x30);
            this.lbbSN.Name = "lbbSN";
            this.lbbSN.Size = new System.Drawing.Size(0x35, 12);
            this.lbbSN.TabIndex = 1;
            this.lbbSN.Text = "序列号：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x3f, 0xe5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x143, 12);
            this.label1.TabIndex = 0x24;
            this.label1.Text = "Example Vendor Inc. All Rights Reserved.";
            this.groupBox4.Location = new System.Drawing.Point(-44, 260);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(600, 2);
            this.groupBox4.TabIndex = 0x23;
            this.groupBox4.TabStop = false;
            this.linkLabelWebSite.AutoSize = true;
            this.linkLabelWebSite.Location = new System.Drawing.Point(0x93, 0xf3);
            this.linkLabelWebSite.Name = "linkLabelWebSite";
            this.linkLabelWebSite.Size = new System.Drawing.Size(0x9b, 12);
            this.linkLabelWebSite.TabIndex = 0x22;
            this.linkLabelWebSite.TabStop = true;
            this.linkLabelWebSite.Text = "http://www.vendor.example";
            this.linkLabelWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebSite_LinkClicked);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x63, 0xd5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0xdd, 12);
            this.label3.TabIndex = 0x21;
            this.label3.Text = "版权所有(C) 示例供应商公司";
            this.btnCopyInfo.Location = new System.Drawing.Point(0x177, 0xaf);
            this.btnCopyInfo.Name = "btnCopyInfo";
            this.btnCopyInfo.Size = new System.Drawing.Size(0x47, 0x17);
            this.btnCopyInfo.TabIndex = 0x20;
            this.btnCopyInfo.Text = "复制信息";
            this.btnCopyInfo.UseVisualStyleBackColor = true;
            this.btnCopyInfo.Click += new System.EventHandler(this.btnCopyInfo_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(0x174, 0x10b);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x47, 0x17);
            this.btnClose.TabIndex = 0x1f;
            this.btnClose.Text = "关 闭";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1c0, 0x127);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.linkLabelWebSite);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.btnCopyInfo);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.logoPictureBox);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DlgAbout";
            base.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于 流程编辑器";
            base.Load += new System.EventHandler(this.DlgAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Failures to launch the default handler are ignored.
                Process.Start("http://www.vendor.example");
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
