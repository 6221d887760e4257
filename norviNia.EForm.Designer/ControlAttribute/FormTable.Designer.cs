namespace norviNia.EForm.Designer.ControlAttribute
{
    public partial class FormTable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnClearBorderSettings = new System.Windows.Forms.Button();
            this.borderBottom = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.borderTop = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.borderRight = new System.Windows.Forms.NumericUpDown();
            this.borderLeft = new System.Windows.Forms.NumericUpDown();
            this.colorCobBottm = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.colorCobTop = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.colorCobRight = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.colorCobLeft = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.lstvBordBottom = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.lstvBordRight = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.label14 = new System.Windows.Forms.Label();
            this.lstvBordLeft = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.label24 = new System.Windows.Forms.Label();
            this.lstvBordTop = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numBorder = new System.Windows.Forms.NumericUpDown();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numForRow = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numTailRow = new System.Windows.Forms.NumericUpDown();
            this.numHeadRow = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAbsolute = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox_area = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtBgcolor = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.colorComboBoxColor = new norviNia.EForm.Designer.Controls.ColorComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.numCellspacing = new System.Windows.Forms.NumericUpDown();
            this.numCellpadding = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.combApeak = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLeft)).BeginInit();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBorder)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numForRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTailRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeadRow)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellspacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellpadding)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(2, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(470, 350);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.groupBox14);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(462, 325);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "边框";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnClearBorderSettings);
            this.groupBox3.Controls.Add(this.borderBottom);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.borderTop);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.borderRight);
            this.groupBox3.Controls.Add(this.borderLeft);
            this.groupBox3.Controls.Add(this.colorCobBottm);
            this.groupBox3.Controls.Add(this.colorCobTop);
            this.groupBox3.Controls.Add(this.colorCobRight);
            this.groupBox3.Controls.Add(this.colorCobLeft);
            this.groupBox3.Controls.Add(this.lstvBordBottom);
            this.groupBox3.Controls.Add(this.lstvBordRight);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.lstvBordLeft);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.lstvBordTop);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Location = new System.Drawing.Point(3, 54);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(452, 260);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "具体边框";
            // 
            // btnClearBorderSettings
            // 
            this.btnClearBorderSettings.Location = new System.Drawing.Point(329, 231);
            this.btnClearBorderSettings.Name = "btnClearBorderSettings";
            this.btnClearBorderSettings.Size = new System.Drawing.Size(120, 23);
            this.btnClearBorderSettings.TabIndex = 119;
            this.btnClearBorderSettings.Text = "清除具体边框设置";
            this.btnClearBorderSettings.UseVisualStyleBackColor = true;
            this.btnClearBorderSettings.Click += new System.EventHandler(this.btnClearBorderSettings_Click);
            // 
            // borderBottom
            // 
            this.borderBottom.Location = new System.Drawing.Point(346, 205);
            this.borderBottom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.borderBottom.Name = "borderBottom";
            this.borderBottom.Size = new System.Drawing.Size(103, 21);
            this.borderBottom.TabIndex = 110;
            this.borderBottom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 108;
            this.label5.Tag = "";
            this.label5.Text = "粗细：";
            // 
            // borderTop
            // 
            this.borderTop.Location = new System.Drawing.Point(234, 205);
            this.borderTop.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.borderTop.Name = "borderTop";
            this.borderTop.Size = new System.Drawing.Size(103, 21);
            this.borderTop.TabIndex = 109;
            this.borderTop.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 107;
            this.label1.Tag = "";
            this.label1.Text = "颜色：";
            // 
            // borderRight
            // 
            this.borderRight.Location = new System.Drawing.Point(115, 205);
            this.borderRight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.borderRight.Name = "borderRight";
            this.borderRight.Size = new System.Drawing.Size(103, 21);
            this.borderRight.TabIndex = 108;
            this.borderRight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // borderLeft
            // 
            this.borderLeft.Location = new System.Drawing.Point(8, 205);
            this.borderLeft.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.borderLeft.Name = "borderLeft";
            this.borderLeft.Size = new System.Drawing.Size(103, 21);
            this.borderLeft.TabIndex = 107;
            this.borderLeft.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // colorCobBottm
            // 
            this.colorCobBottm.AutoItemHeight = true;
            this.colorCobBottm.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorCobBottm.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorCobBottm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorCobBottm.FormattingEnabled = true;
            this.colorCobBottm.ItemHeight = 16;
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.AliceBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.AntiqueWhite);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Aqua);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Aquamarine);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Azure);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Beige);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Bisque);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Black);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Blue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.BlueViolet);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Brown);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.BurlyWood);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.CadetBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Chartreuse);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Chocolate);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Coral);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.CornflowerBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Cornsilk);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Crimson);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Cyan);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkCyan);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkGray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkKhaki);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkMagenta);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkOrange);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkOrchid);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkRed);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkSalmon);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkSlateGray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkTurquoise);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DarkViolet);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DeepPink);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DimGray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.DodgerBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Firebrick);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.FloralWhite);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.ForestGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Fuchsia);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Gainsboro);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.GhostWhite);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Gold);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Goldenrod);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Gray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Green);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.GreenYellow);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Honeydew);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.HotPink);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.IndianRed);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Indigo);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Ivory);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Khaki);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Lavender);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LavenderBlush);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LawnGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LemonChiffon);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightCoral);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightCyan);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightGray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightPink);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightSalmon);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightSeaGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightSkyBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightSlateGray);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightSteelBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LightYellow);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Lime);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.LimeGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Linen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Magenta);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Maroon);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumAquamarine);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumOrchid);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumPurple);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumTurquoise);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MediumVioletRed);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MidnightBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MintCream);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.MistyRose);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Moccasin);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.NavajoWhite);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Navy);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.OldLace);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Olive);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.OliveDrab);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Orange);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.OrangeRed);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Orchid);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PaleGreen);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PaleTurquoise);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PaleVioletRed);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PapayaWhip);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PeachPuff);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Peru);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Pink);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Plum);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.PowderBlue);
            this.colorCobBottm.WebColors.Add(System.Drawing.Color.Purple);
            this.colorCobBottm.Location = new System.Drawing.Point(346, 165);
            this.colorCobBottm.Name = "colorCobBottm";
            this.colorCobBottm.SelectedColor = System.Drawing.Color.Black;
            this.colorCobBottm.Size = new System.Drawing.Size(104, 22);
            this.colorCobBottm.TabIndex = 106;
            this.colorCobBottm.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // colorCobTop
            // 
            this.colorCobTop.AutoItemHeight = true;
            this.colorCobTop.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorCobTop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorCobTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorCobTop.FormattingEnabled = true;
            this.colorCobTop.ItemHeight = 16;
            this.colorCobTop.WebColors.Add(System.Drawing.Color.AliceBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.AntiqueWhite);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Aqua);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Aquamarine);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Azure);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Beige);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Bisque);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Black);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Blue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.BlueViolet);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Brown);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.BurlyWood);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.CadetBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Chartreuse);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Chocolate);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Coral);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.CornflowerBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Cornsilk);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Crimson);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Cyan);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkCyan);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkGray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkKhaki);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkMagenta);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkOrange);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkOrchid);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkRed);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkSalmon);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkSlateGray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkTurquoise);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DarkViolet);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DeepPink);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DimGray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.DodgerBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Firebrick);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.FloralWhite);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.ForestGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Fuchsia);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Gainsboro);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.GhostWhite);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Gold);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Goldenrod);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Gray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Green);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.GreenYellow);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Honeydew);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.HotPink);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.IndianRed);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Indigo);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Ivory);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Khaki);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Lavender);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LavenderBlush);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LawnGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LemonChiffon);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightCoral);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightCyan);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightGray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightPink);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightSalmon);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightSeaGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightSkyBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightSlateGray);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightSteelBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LightYellow);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Lime);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.LimeGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Linen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Magenta);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Maroon);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumAquamarine);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumOrchid);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumPurple);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumTurquoise);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MediumVioletRed);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MidnightBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MintCream);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.MistyRose);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Moccasin);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.NavajoWhite);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Navy);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.OldLace);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Olive);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.OliveDrab);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Orange);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.OrangeRed);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Orchid);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PaleGreen);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PaleTurquoise);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PaleVioletRed);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PapayaWhip);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PeachPuff);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Peru);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Pink);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Plum);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.PowderBlue);
            this.colorCobTop.WebColors.Add(System.Drawing.Color.Purple);
            this.colorCobTop.Location = new System.Drawing.Point(234, 165);
            this.colorCobTop.Name = "colorCobTop";
            this.colorCobTop.SelectedColor = System.Drawing.Color.Black;
            this.colorCobTop.Size = new System.Drawing.Size(103, 22);
            this.colorCobTop.TabIndex = 105;
            this.colorCobTop.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // colorCobRight
            // 
            this.colorCobRight.AutoItemHeight = true;
            this.colorCobRight.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorCobRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorCobRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorCobRight.FormattingEnabled = true;
            this.colorCobRight.ItemHeight = 16;
            this.colorCobRight.WebColors.Add(System.Drawing.Color.AliceBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.AntiqueWhite);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Aqua);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Aquamarine);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Azure);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Beige);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Bisque);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Black);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Blue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.BlueViolet);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Brown);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.BurlyWood);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.CadetBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Chartreuse);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Chocolate);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Coral);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.CornflowerBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Cornsilk);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Crimson);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Cyan);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkCyan);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkGray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkKhaki);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkMagenta);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkOrange);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkOrchid);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkRed);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkSalmon);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkSlateGray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkTurquoise);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DarkViolet);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DeepPink);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DimGray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.DodgerBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Firebrick);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.FloralWhite);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.ForestGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Fuchsia);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Gainsboro);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.GhostWhite);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Gold);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Goldenrod);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Gray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Green);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.GreenYellow);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Honeydew);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.HotPink);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.IndianRed);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Indigo);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Ivory);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Khaki);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Lavender);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LavenderBlush);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LawnGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LemonChiffon);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightCoral);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightCyan);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightGray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightPink);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightSalmon);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightSeaGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightSkyBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightSlateGray);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightSteelBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LightYellow);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Lime);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.LimeGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Linen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Magenta);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Maroon);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumAquamarine);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumOrchid);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumPurple);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumTurquoise);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MediumVioletRed);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MidnightBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MintCream);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.MistyRose);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Moccasin);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.NavajoWhite);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Navy);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.OldLace);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Olive);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.OliveDrab);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Orange);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.OrangeRed);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Orchid);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PaleGreen);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PaleTurquoise);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PaleVioletRed);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PapayaWhip);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PeachPuff);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Peru);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Pink);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Plum);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.PowderBlue);
            this.colorCobRight.WebColors.Add(System.Drawing.Color.Purple);
            this.colorCobRight.Location = new System.Drawing.Point(115, 165);
            this.colorCobRight.Name = "colorCobRight";
            this.colorCobRight.SelectedColor = System.Drawing.Color.Black;
            this.colorCobRight.Size = new System.Drawing.Size(103, 22);
            this.colorCobRight.TabIndex = 104;
            this.colorCobRight.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // colorCobLeft
            // 
            this.colorCobLeft.AutoItemHeight = true;
            this.colorCobLeft.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorCobLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorCobLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorCobLeft.FormattingEnabled = true;
            this.colorCobLeft.ItemHeight = 16;
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.AliceBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.AntiqueWhite);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Aqua);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Aquamarine);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Azure);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Beige);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Bisque);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Black);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Blue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.BlueViolet);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Brown);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.BurlyWood);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.CadetBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Chartreuse);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Chocolate);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Coral);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.CornflowerBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Cornsilk);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Crimson);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Cyan);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkCyan);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkGray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkKhaki);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkMagenta);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkOrange);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkOrchid);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkRed);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkSalmon);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkSlateGray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkTurquoise);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DarkViolet);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DeepPink);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DimGray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.DodgerBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Firebrick);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.FloralWhite);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.ForestGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Fuchsia);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Gainsboro);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.GhostWhite);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Gold);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Goldenrod);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Gray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Green);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.GreenYellow);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Honeydew);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.HotPink);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.IndianRed);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Indigo);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Ivory);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Khaki);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Lavender);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LavenderBlush);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LawnGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LemonChiffon);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightCoral);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightCyan);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightGray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightPink);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightSalmon);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightSeaGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightSkyBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightSlateGray);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightSteelBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LightYellow);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Lime);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.LimeGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Linen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Magenta);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Maroon);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumAquamarine);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumOrchid);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumPurple);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumTurquoise);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MediumVioletRed);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MidnightBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MintCream);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.MistyRose);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Moccasin);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.NavajoWhite);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Navy);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.OldLace);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Olive);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.OliveDrab);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Orange);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.OrangeRed);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Orchid);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PaleGreen);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PaleTurquoise);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PaleVioletRed);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PapayaWhip);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PeachPuff);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Peru);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Pink);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Plum);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.PowderBlue);
            this.colorCobLeft.WebColors.Add(System.Drawing.Color.Purple);
            this.colorCobLeft.Location = new System.Drawing.Point(6, 165);
            this.colorCobLeft.Name = "colorCobLeft";
            this.colorCobLeft.SelectedColor = System.Drawing.Color.Black;
            this.colorCobLeft.Size = new System.Drawing.Size(103, 22);
            this.colorCobLeft.TabIndex = 38;
            this.colorCobLeft.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // lstvBordBottom
            // 
            this.lstvBordBottom.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9});
            this.lstvBordBottom.FullRowSelect = true;
            this.lstvBordBottom.HideSelection = false;
            this.lstvBordBottom.Location = new System.Drawing.Point(343, 32);
            this.lstvBordBottom.Name = "lstvBordBottom";
            this.lstvBordBottom.Size = new System.Drawing.Size(103, 118);
            this.lstvBordBottom.TabIndex = 103;
            this.lstvBordBottom.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "样式";
            this.columnHeader9.Width = 78;
            // 
            // lstvBordRight
            // 
            this.lstvBordRight.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.lstvBordRight.FullRowSelect = true;
            this.lstvBordRight.HideSelection = false;
            this.lstvBordRight.Location = new System.Drawing.Point(112, 32);
            this.lstvBordRight.Name = "lstvBordRight";
            this.lstvBordRight.Size = new System.Drawing.Size(103, 118);
            this.lstvBordRight.TabIndex = 99;
            this.lstvBordRight.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "样式";
            this.columnHeader5.Width = 78;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(359, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 101;
            this.label14.Tag = "";
            this.label14.Text = "下边框：";
            // 
            // lstvBordLeft
            // 
            this.lstvBordLeft.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11});
            this.lstvBordLeft.FullRowSelect = true;
            this.lstvBordLeft.HideSelection = false;
            this.lstvBordLeft.Location = new System.Drawing.Point(3, 32);
            this.lstvBordLeft.Name = "lstvBordLeft";
            this.lstvBordLeft.Size = new System.Drawing.Size(103, 118);
            this.lstvBordLeft.TabIndex = 98;
            this.lstvBordLeft.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "样式";
            this.columnHeader11.Width = 78;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 96;
            this.label24.Tag = "";
            this.label24.Text = "左边框：";
            // 
            // lstvBordTop
            // 
            this.lstvBordTop.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.lstvBordTop.FullRowSelect = true;
            this.lstvBordTop.HideSelection = false;
            this.lstvBordTop.Location = new System.Drawing.Point(231, 32);
            this.lstvBordTop.Name = "lstvBordTop";
            this.lstvBordTop.Size = new System.Drawing.Size(103, 118);
            this.lstvBordTop.TabIndex = 102;
            this.lstvBordTop.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "样式";
            this.columnHeader7.Width = 78;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(123, 17);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 97;
            this.label25.Tag = "";
            this.label25.Text = "右边框：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(243, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 100;
            this.label18.Tag = "";
            this.label18.Text = "上边框：";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label3);
            this.groupBox14.Controls.Add(this.numBorder);
            this.groupBox14.Location = new System.Drawing.Point(3, 3);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(449, 45);
            this.groupBox14.TabIndex = 34;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "整体边框";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 101;
            this.label3.Tag = "";
            this.label3.Text = "整体粗细：";
            // 
            // numBorder
            // 
            this.numBorder.Location = new System.Drawing.Point(72, 18);
            this.numBorder.Name = "numBorder";
            this.numBorder.Size = new System.Drawing.Size(132, 21);
            this.numBorder.TabIndex = 30;
            this.numBorder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBorder.ValueChanged += new System.EventHandler(this.numBorder_ValueChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(462, 325);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "布局";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numForRow);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numTailRow);
            this.groupBox1.Controls.Add(this.numHeadRow);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.chkAbsolute);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.comboBox_area);
            this.groupBox1.Location = new System.Drawing.Point(6, 127);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 64);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "其它";
            // 
            // numForRow
            // 
            this.numForRow.Location = new System.Drawing.Point(361, 37);
            this.numForRow.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numForRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numForRow.Name = "numForRow";
            this.numForRow.Size = new System.Drawing.Size(50, 21);
            this.numForRow.TabIndex = 54;
            this.numForRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numForRow.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(290, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 53;
            this.label7.Text = "循环行数：";
            this.label7.Visible = false;
            // 
            // numTailRow
            // 
            this.numTailRow.Location = new System.Drawing.Point(214, 38);
            this.numTailRow.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTailRow.Name = "numTailRow";
            this.numTailRow.Size = new System.Drawing.Size(50, 21);
            this.numTailRow.TabIndex = 52;
            this.numTailRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTailRow.ValueChanged += new System.EventHandler(this.numTailRow_ValueChanged);
            // 
            // numHeadRow
            // 
            this.numHeadRow.Location = new System.Drawing.Point(77, 38);
            this.numHeadRow.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numHeadRow.Name = "numHeadRow";
            this.numHeadRow.Size = new System.Drawing.Size(50, 21);
            this.numHeadRow.TabIndex = 39;
            this.numHeadRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHeadRow.ValueChanged += new System.EventHandler(this.numHeadRow_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(155, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 50;
            this.label4.Text = "表格尾：";
            // 
            // chkAbsolute
            // 
            this.chkAbsolute.AutoSize = true;
            this.chkAbsolute.Location = new System.Drawing.Point(292, 17);
            this.chkAbsolute.Name = "chkAbsolute";
            this.chkAbsolute.Size = new System.Drawing.Size(15, 14);
            this.chkAbsolute.TabIndex = 51;
            this.chkAbsolute.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 48;
            this.label6.Text = "表格头：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(212, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 50;
            this.label2.Text = "绝对定位：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(42, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 48;
            this.label16.Text = "域：";
            // 
            // comboBox_area
            // 
            this.comboBox_area.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_area.FormattingEnabled = true;
            this.comboBox_area.Location = new System.Drawing.Point(77, 12);
            this.comboBox_area.Name = "comboBox_area";
            this.comboBox_area.Size = new System.Drawing.Size(125, 20);
            this.comboBox_area.TabIndex = 49;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtBgcolor);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.colorComboBoxColor);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Location = new System.Drawing.Point(6, 76);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(450, 45);
            this.groupBox5.TabIndex = 25;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "颜色";
            // 
            // txtBgcolor
            // 
            this.txtBgcolor.AutoItemHeight = true;
            this.txtBgcolor.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.All;
            this.txtBgcolor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.txtBgcolor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtBgcolor.FormattingEnabled = true;
            this.txtBgcolor.ItemHeight = 16;
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ActiveBorder);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ActiveCaption);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ActiveCaptionText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.AppWorkspace);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Control);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ControlDark);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ControlDarkDark);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ControlLight);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ControlLightLight);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ControlText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Desktop);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.GrayText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Highlight);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.HighlightText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.HotTrack);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.InactiveBorder);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.InactiveCaption);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.InactiveCaptionText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Info);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.InfoText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Menu);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.MenuText);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.ScrollBar);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.Window);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.WindowFrame);
            this.txtBgcolor.AllColors.Add(System.Drawing.SystemColors.WindowText);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Transparent);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.AliceBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.AntiqueWhite);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Aqua);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Aquamarine);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Azure);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Beige);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Bisque);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Black);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Blue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.BlueViolet);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Brown);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.BurlyWood);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.CadetBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Chartreuse);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Chocolate);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Coral);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.CornflowerBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Cornsilk);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Crimson);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Cyan);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkCyan);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkKhaki);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkMagenta);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkOrange);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkOrchid);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkRed);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkSalmon);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkSlateGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkTurquoise);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DarkViolet);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DeepPink);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DimGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.DodgerBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Firebrick);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.FloralWhite);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.ForestGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Fuchsia);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Gainsboro);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.GhostWhite);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Gold);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Goldenrod);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Gray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Green);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.GreenYellow);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Honeydew);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.HotPink);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.IndianRed);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Indigo);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Ivory);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Khaki);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Lavender);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LavenderBlush);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LawnGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LemonChiffon);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightCoral);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightCyan);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightPink);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightSalmon);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightSeaGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightSkyBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightSlateGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightSteelBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LightYellow);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Lime);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.LimeGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Linen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Magenta);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Maroon);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumAquamarine);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumOrchid);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumPurple);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumTurquoise);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MediumVioletRed);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MidnightBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MintCream);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.MistyRose);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Moccasin);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.NavajoWhite);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Navy);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.OldLace);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Olive);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.OliveDrab);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Orange);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.OrangeRed);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Orchid);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PaleGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PaleTurquoise);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PaleVioletRed);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PapayaWhip);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PeachPuff);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Peru);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Pink);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Plum);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.PowderBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Purple);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Red);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.RosyBrown);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.RoyalBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SaddleBrown);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Salmon);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SandyBrown);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SeaGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SeaShell);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Sienna);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Silver);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SkyBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SlateBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SlateGray);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Snow);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SpringGreen);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.SteelBlue);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Tan);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Teal);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Thistle);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Tomato);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Turquoise);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Violet);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Wheat);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.White);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.WhiteSmoke);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.Yellow);
            this.txtBgcolor.AllColors.Add(System.Drawing.Color.YellowGreen);
            this.txtBgcolor.Location = new System.Drawing.Point(292, 17);
            this.txtBgcolor.Name = "txtBgcolor";
            this.txtBgcolor.SelectedColor = System.Drawing.SystemColors.Window;
            this.txtBgcolor.Size = new System.Drawing.Size(125, 22);
            this.txtBgcolor.TabIndex = 33;
            this.txtBgcolor.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(212, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 23;
            this.label12.Tag = "";
            this.label12.Text = "背景颜色：";
            // 
            // colorComboBoxColor
            // 
            this.colorComboBoxColor.AutoItemHeight = true;
            this.colorComboBoxColor.BackColor = System.Drawing.SystemColors.Window;
            this.colorComboBoxColor.ColorType = norviNia.EForm.Designer.Controls.ColorComboBoxColorTypes.Web;
            this.colorComboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorComboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBoxColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.colorComboBoxColor.FormattingEnabled = true;
            this.colorComboBoxColor.ItemHeight = 16;
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.AliceBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.AntiqueWhite);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Aqua);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Aquamarine);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Azure);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Beige);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Bisque);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Black);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.BlanchedAlmond);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Blue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.BlueViolet);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Brown);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.BurlyWood);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.CadetBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Chartreuse);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Chocolate);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Coral);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.CornflowerBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Cornsilk);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Crimson);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Cyan);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkCyan);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkGoldenrod);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkGray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkKhaki);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkMagenta);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkOliveGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkOrange);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkOrchid);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkRed);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkSalmon);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkSeaGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkSlateBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkSlateGray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkTurquoise);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DarkViolet);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DeepPink);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DeepSkyBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DimGray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.DodgerBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Firebrick);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.FloralWhite);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.ForestGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Fuchsia);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Gainsboro);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.GhostWhite);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Gold);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Goldenrod);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Gray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Green);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.GreenYellow);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Honeydew);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.HotPink);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.IndianRed);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Indigo);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Ivory);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Khaki);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Lavender);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LavenderBlush);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LawnGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LemonChiffon);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightCoral);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightCyan);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightGoldenrodYellow);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightGray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightPink);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightSalmon);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightSeaGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightSkyBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightSlateGray);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightSteelBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LightYellow);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Lime);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.LimeGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Linen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Magenta);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Maroon);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumAquamarine);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumOrchid);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumPurple);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumSeaGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumSlateBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumSpringGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumTurquoise);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MediumVioletRed);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MidnightBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MintCream);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.MistyRose);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Moccasin);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.NavajoWhite);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Navy);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.OldLace);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Olive);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.OliveDrab);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Orange);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.OrangeRed);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Orchid);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PaleGoldenrod);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PaleGreen);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PaleTurquoise);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PaleVioletRed);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PapayaWhip);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PeachPuff);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Peru);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Pink);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Plum);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.PowderBlue);
            this.colorComboBoxColor.WebColors.Add(System.Drawing.Color.Purple);
            this.colorComboBoxColor.Location = new System.Drawing.Point(77, 17);
            this.colorComboBoxColor.Name = "colorComboBoxColor";
            this.colorComboBoxColor.SelectedColor = System.Drawing.Color.Black;
            this.colorComboBoxColor.Size = new System.Drawing.Size(125, 22);
            this.colorComboBoxColor.TabIndex = 27;
            this.colorComboBoxColor.ViewType = norviNia.EForm.Designer.Controls.ColorComboBoxViewTypes.HTML;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 23;
            this.label10.Tag = "";
            this.label10.Text = "字体颜色：";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.numCellspacing);
            this.groupBox7.Controls.Add(this.numCellpadding);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.combApeak);
            this.groupBox7.Location = new System.Drawing.Point(6, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(450, 67);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "布局";
            // 
            // numCellspacing
            // 
            this.numCellspacing.Location = new System.Drawing.Point(328, 40);
            this.numCellspacing.Name = "numCellspacing";
            this.numCellspacing.Size = new System.Drawing.Size(116, 21);
            this.numCellspacing.TabIndex = 27;
            // 
            // numCellpadding
            // 
            this.numCellpadding.Location = new System.Drawing.Point(106, 42);
            this.numCellpadding.Name = "numCellpadding";
            this.numCellpadding.Size = new System.Drawing.Size(109, 21);
            this.numCellpadding.TabIndex = 24;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(221, 44);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(101, 12);
            this.label40.TabIndex = 26;
            this.label40.Tag = "";
            this.label40.Text = "单元格横向间距：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 44);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(101, 12);
            this.label39.TabIndex = 25;
            this.label39.Tag = "";
            this.label39.Text = "单元格垂直间距：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 24;
            this.label15.Tag = "";
            this.label15.Text = "对齐方式：";
            // 
            // combApeak
            // 
            this.combApeak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combApeak.FormattingEnabled = true;
            this.combApeak.Location = new System.Drawing.Point(106, 14);
            this.combApeak.Name = "combApeak";
            this.combApeak.Size = new System.Drawing.Size(109, 20);
            this.combApeak.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(392, 359);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 21);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(320, 359);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(66, 21);
            this.btnConfirm.TabIndex = 26;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 384);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormTable";
            this.Text = "表格属性";
            this.Load += new System.EventHandler(this.FormTable_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLeft)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBorder)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numForRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTailRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeadRow)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellspacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellpadding)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ComboBox comboBox_area;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.NumericUpDown numCellspacing;
        private System.Windows.Forms.NumericUpDown numCellpadding;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox combApeak;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.NumericUpDown numBorder;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox chkAbsolute;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lstvBordRight;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ListView lstvBordLeft;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ListView lstvBordBottom;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ListView lstvBordTop;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label label18;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorCobBottm;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorCobTop;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorCobRight;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorCobLeft;
        private System.Windows.Forms.Label label3;
        private norviNia.EForm.Designer.Controls.ColorComboBox txtBgcolor;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox5;
        private norviNia.EForm.Designer.Controls.ColorComboBox colorComboBoxColor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown borderBottom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown borderTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown borderRight;
        private System.Windows.Forms.NumericUpDown borderLeft;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numTailRow;
        private System.Windows.Forms.NumericUpDown numHeadRow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numForRow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnClearBorderSettings;
    }
}
