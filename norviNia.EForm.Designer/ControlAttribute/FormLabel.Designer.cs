namespace norviNia.EForm.Designer.ControlAttribute
{
    partial class FormLabel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox comboBox_area;
        private System.Windows.Forms.Label label3;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorComboBoxColor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.CheckBox chkAbsolute;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox combLevel;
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label29 = new System.Windows.Forms.Label();
            this.chkAbsolute = new System.Windows.Forms.CheckBox();
            this.comboBox_area = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.combLevel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.colorComboBoxColor = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(306, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 21);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(235, 119);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(66, 21);
            this.btnConfirm.TabIndex = 34;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Tag = "";
            this.label1.Text = "文本值：";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(60, 10);
            this.txtTitle.MaxLength = 100;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(121, 21);
            this.txtTitle.TabIndex = 13;
            this.txtTitle.Tag = "与控件关联的文本";
            this.txtTitle.Text = "value";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(4, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(384, 116);
            this.tabControl1.TabIndex = 40;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.chkAbsolute);
            this.tabPage1.Controls.Add(this.comboBox_area);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.combLevel);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.colorComboBoxColor);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtTitle);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(376, 91);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "文本";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(187, 40);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 12);
            this.label29.TabIndex = 56;
            this.label29.Tag = "";
            this.label29.Text = "水平对齐方式：";
            // 
            // chkAbsolute
            // 
            this.chkAbsolute.AutoSize = true;
            this.chkAbsolute.Location = new System.Drawing.Point(77, 63);
            this.chkAbsolute.Name = "chkAbsolute";
            this.chkAbsolute.Size = new System.Drawing.Size(15, 14);
            this.chkAbsolute.TabIndex = 53;
            this.chkAbsolute.UseVisualStyleBackColor = true;
            // 
            // comboBox_area
            // 
            this.comboBox_area.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_area.FormattingEnabled = true;
            this.comboBox_area.Location = new System.Drawing.Point(60, 37);
            this.comboBox_area.Name = "comboBox_area";
            this.comboBox_area.Size = new System.Drawing.Size(121, 20);
            this.comboBox_area.TabIndex = 40;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 52;
            this.label5.Text = "绝对定位：";
            // 
            // combLevel
            // 
            this.combLevel.FormattingEnabled = true;
            this.combLevel.Location = new System.Drawing.Point(282, 37);
            this.combLevel.Name = "combLevel";
            this.combLevel.Size = new System.Drawing.Size(82, 20);
            this.combLevel.TabIndex = 57;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 39;
            this.label3.Text = "域：";
            // 
            // colorComboBoxColor
            // 
            this.colorComboBoxColor.AutoItemHeight = true;
            this.colorComboBoxColor.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorComboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorComboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBoxColor.FormattingEnabled = true;
            this.colorComboBoxColor.ItemHeight = 16;
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.AliceBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.AntiqueWhite);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Aqua);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Aquamarine);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Azure);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Beige);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Bisque);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Black);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.BlanchedAlmond);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Blue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.BlueViolet);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Brown);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.BurlyWood);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.CadetBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Chartreuse);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Chocolate);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Coral);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.CornflowerBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Cornsilk);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Crimson);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Cyan);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkCyan);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkGoldenrod);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkGray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkKhaki);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkMagenta);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkOliveGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkOrange);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkOrchid);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkRed);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkSalmon);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkSeaGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkSlateBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkSlateGray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkTurquoise);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DarkViolet);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DeepPink);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DeepSkyBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DimGray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.DodgerBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Firebrick);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.FloralWhite);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.ForestGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Fuchsia);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Gainsboro);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.GhostWhite);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Gold);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Goldenrod);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Gray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Green);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.GreenYellow);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Honeydew);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.HotPink);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.IndianRed);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Indigo);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Ivory);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Khaki);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Lavender);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LavenderBlush);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LawnGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LemonChiffon);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightCoral);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightCyan);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightGoldenrodYellow);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightGray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightPink);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightSalmon);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightSeaGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightSkyBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightSlateGray);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightSteelBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LightYellow);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Lime);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.LimeGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Linen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Magenta);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Maroon);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumAquamarine);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumOrchid);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumPurple);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumSeaGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumSlateBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumSpringGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumTurquoise);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MediumVioletRed);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MidnightBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MintCream);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.MistyRose);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Moccasin);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.NavajoWhite);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Navy);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.OldLace);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Olive);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.OliveDrab);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Orange);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.OrangeRed);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Orchid);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PaleGoldenrod);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PaleGreen);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PaleTurquoise);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PaleVioletRed);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PapayaWhip);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PeachPuff);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Peru);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Pink);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Plum);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.PowderBlue);
            new norviNia.EForm.Designer.Controls.WebColorCollection().Add(System.Drawing.Color.Purple);
            this.colorComboBoxColor.Location = new System.Drawing.Point(227, 9);
            this.colorComboBoxColor.Name = "colorComboBoxColor";
            this.colorComboBoxColor.SelectedColor = System.Drawing.Color.Black;
            this.colorComboBoxColor.Size = new System.Drawing.Size(137, 22);
            this.colorComboBoxColor.TabIndex = 42;
            this.colorComboBoxColor.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(187, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 41;
            this.label9.Tag = "";
            this.label9.Text = "颜色：";
            // 
            // FormLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 141);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormLabel";
            this.Text = "控件属性-标注";
            this.Load += new System.EventHandler(this.FormLabel_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
