/*
 * Builds an About dialog that shows the license holder, the serial number and a version number.
 * The version is read from a client DLL beside the designer's own assembly. One button copies each
 * caption and its value to the clipboard, and a link opens the website in a browser. The
 * constructor calls InitializeComponent before it fills the value labels, so the labels exist
 * before they are written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace norviNia.EForm.Designer.Forms
{
    public class DlgAbout : System.Windows.Forms.Form
    {

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.Label lbVer;
        private System.Windows.Forms.Label lbLicTo;
        private System.Windows.Forms.Label lbbLicTo;
        private System.Windows.Forms.Label lbbVer;
        private System.Windows.Forms.Label lbbSN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.LinkLabel linkLabelWebSite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCopyInfo;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both logoPictureBox and panel3 dock to the top. logoPictureBox is added to Controls
        /// last, so it is docked first and sits above panel3 (y 0 versus y 100). btnClose is both
        /// the AcceptButton and the CancelButton, and its DialogResult is Cancel, so Enter or Esc
        /// closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAbout));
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
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(2, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(444, 100);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 13;
            this.logoPictureBox.TabStop = false;
            // 
            // panel3
            // 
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
            this.panel3.Size = new System.Drawing.Size(444, 73);
            this.panel3.TabIndex = 26;
            // 
            // lbSN
            // 
            this.lbSN.AutoSize = true;
            this.lbSN.Location = new System.Drawing.Point(49, 48);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(41, 12);
            this.lbSN.TabIndex = 3;
            this.lbSN.Text = "<未知>";
            // 
            // lbVer
            // 
            this.lbVer.AutoSize = true;
            this.lbVer.Location = new System.Drawing.Point(49, 6);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(35, 12);
            this.lbVer.TabIndex = 10;
            this.lbVer.Text = "lbVer";
            // 
            // lbLicTo
            // 
            this.lbLicTo.AutoSize = true;
            this.lbLicTo.Location = new System.Drawing.Point(49, 27);
            this.lbLicTo.Name = "lbLicTo";
            this.lbLicTo.Size = new System.Drawing.Size(41, 12);
            this.lbLicTo.TabIndex = 2;
            this.lbLicTo.Text = "<未知>";
            // 
            // lbbLicTo
            // 
            this.lbbLicTo.AutoSize = true;
            this.lbbLicTo.Location = new System.Drawing.Point(1, 27);
            this.lbbLicTo.Name = "lbbLicTo";
            this.lbbLicTo.Size = new System.Drawing.Size(53, 12);
            this.lbbLicTo.TabIndex = 0;
            this.lbbLicTo.Text = "授权给：";
            // 
            // lbbVer
            // 
            this.lbbVer.AutoSize = true;
            this.lbbVer.Location = new System.Drawing.Point(1, 6);
            this.lbbVer.Name = "lbbVer";
            this.lbbVer.Size = new System.Drawing.Size(53, 12);
            this.lbbVer.TabIndex = 9;
            this.lbbVer.Text = "　版本：";
            // 
            // lbbSN
            // 
            this.lbbSN.AutoSize = true;
            this.lbbSN.Location = new System.Drawing.Point(1, 48);
            this.lbbSN.Name = "lbbSN";
            this.lbbSN.Size = new System.Drawing.Size(53, 12);
            this.lbbSN.TabIndex = 1;
            this.lbbSN.Text = "序列号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 229);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(323, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "Xi\'an norviNia Software Co., Ltd. All Rights Reserved.";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(-44, 260);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(600, 2);
            this.groupBox4.TabIndex = 35;
            this.groupBox4.TabStop = false;
            // 
            // linkLabelWebSite
            // 
            this.linkLabelWebSite.AutoSize = true;
            this.linkLabelWebSite.Location = new System.Drawing.Point(147, 243);
            this.linkLabelWebSite.Name = "linkLabelWebSite";
            this.linkLabelWebSite.Size = new System.Drawing.Size(155, 12);
            this.linkLabelWebSite.TabIndex = 34;
            this.linkLabelWebSite.TabStop = true;
            this.linkLabelWebSite.Text = "http://www.norvinia.example";
            this.linkLabelWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebSite_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(99, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "版权所有(C) 西安易协软件技术有限公司";
            // 
            // btnCopyInfo
            // 
            this.btnCopyInfo.Location = new System.Drawing.Point(375, 175);
            this.btnCopyInfo.Name = "btnCopyInfo";
            this.btnCopyInfo.Size = new System.Drawing.Size(71, 23);
            this.btnCopyInfo.TabIndex = 32;
            this.btnCopyInfo.Text = "复制信息";
            this.btnCopyInfo.UseVisualStyleBackColor = true;
            this.btnCopyInfo.Click += new System.EventHandler(this.btnCopyInfo_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(372, 267);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 23);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "关 闭";
            // 
            // DlgAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(448, 295);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.linkLabelWebSite);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCopyInfo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAbout";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于 表单设计器";
            this.Load += new System.EventHandler(this.DlgAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// A null, empty or whitespace-only argument shows the placeholder text. Any other argument
        /// is trimmed first, so "  ABC " is shown as "ABC".
        /// </summary>
        public DlgAbout(string licSN, string licUserName, bool isTrial)
        {
            this.InitializeComponent();

            //授权给
            if (licUserName == null || licUserName.Trim() == "")
            {
                this.lbLicTo.Text = "<未知>";
            }
            else
            {
                this.lbLicTo.Text = licUserName.Trim();
            }

            //序列号
            if (licSN == null || licSN.Trim() == "")
            {
                this.lbSN.Text = "<未知>";
            }
            else
            {
                this.lbSN.Text = licSN.Trim();
            }

            // 显示给用户的应该是客户端的版本
            try
            {
                var designerLocation = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                // TrimEnd stops the path from getting a doubled backslash if the directory already
                // ends with one.
                var clientDllPath = designerLocation.TrimEnd('\\') + "\\norviNia.EForm.Client.dll";
                if (File.Exists(clientDllPath))
                {
                    this.lbVer.Text = FileVersionInfo.GetVersionInfo(clientDllPath).FileVersion;
                }
                else
                {
                    this.lbVer.Text = "<未知>";
                }
            }
            catch
            {
                // Any failure while locating the file or reading its version falls back to the
                // placeholder text.
                this.lbVer.Text = "<未知>";
            }

            // The trial suffix is appended to whatever text was set above, including the
            // placeholder.
            if (isTrial)
            {
                this.lbVer.Text += "(试用版)";
            }
        }

        private void DlgAbout_Load(object sender, EventArgs e)
        {

        }

        private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A failure to launch the browser is ignored.
                System.Diagnostics.Process.Start("http://www.norvinia.example");
            }
            catch
            {
            }
        }

        private void btnCopyInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Joins each caption with its value, one pair per line in the order version,
                // licensee, serial, and ends with a trailing CRLF. For example, it gives
                // "授权给：<未知>" when no user name was given.
                string retStr = string.Format("{0}{1}\r\n{2}{3}\r\n{4}{5}\r\n",
                    this.lbbVer.Text, this.lbVer.Text,
                    this.lbbLicTo.Text, this.lbLicTo.Text,
                    this.lbbSN.Text, this.lbSN.Text
                    );

                // Clipboard errors are ignored, so the dialog stays open without a message.
                Clipboard.SetText(retStr);
            }
            catch
            {
            }
        }

    }
}
