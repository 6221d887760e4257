namespace norviNia.EProcess.Editor.Forms
{
    partial class DlgFlowProp
    {
        /// <summary>
        /// Pages: the version's basic settings, its forms and business data tables, variables,
        /// messages, downstream businesses, the result of the process, events and custom handler,
        /// attached files; the certificate and print pages are taken off on load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tabFlow = new System.Windows.Forms.TabControl();
            this.flowPage = new System.Windows.Forms.TabPage();
            this.certPage = new System.Windows.Forms.TabPage();
            this.printPage = new System.Windows.Forms.TabPage();
            this.formPage = new System.Windows.Forms.TabPage();
            this.varPage = new System.Windows.Forms.TabPage();
            this.msgPage = new System.Windows.Forms.TabPage();
            this.tabSubBiz = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabAttach = new System.Windows.Forms.TabPage();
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
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tbVersion = new System.Windows.Forms.TextBox();
            this.tbAuthor = new System.Windows.Forms.TextBox();
            this.tbCreateTime = new System.Windows.Forms.TextBox();
            this.tbCreateUser = new System.Windows.Forms.TextBox();
            this.tbReleaseTime = new System.Windows.Forms.TextBox();
            this.tbReleaseUser = new System.Windows.Forms.TextBox();
            this.tbRevisionTime = new System.Windows.Forms.TextBox();
            this.tbRevisionUser = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbbPaperSize = new System.Windows.Forms.ComboBox();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.comboxBackground = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.tbArchive = new System.Windows.Forms.TextBox();
            this.butArchives = new System.Windows.Forms.Button();
            this.cboxZycd = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLimit = new System.Windows.Forms.TextBox();
            this.butLimit = new System.Windows.Forms.Button();
            this.chkConsiderWorkDaySettings = new System.Windows.Forms.CheckBox();
            this.chkConsiderWorkTimeSettings = new System.Windows.Forms.CheckBox();
            this.ddlSendSMSMode = new System.Windows.Forms.ComboBox();
            this.ddlSendEMAILMode = new System.Windows.Forms.ComboBox();
            this.txtSubjectFormat = new System.Windows.Forms.TextBox();
            this.btnAppendFmt = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chkShowInternalAttachPage = new System.Windows.Forms.CheckBox();
            this.chkShowInternalFlowImagePage = new System.Windows.Forms.CheckBox();
            this.rbCertificate = new System.Windows.Forms.RadioButton();
            this.rbCertificateType = new System.Windows.Forms.RadioButton();
            this.dgCertificate = new System.Windows.Forms.DataGridView();
            this.ckFormPrint = new System.Windows.Forms.CheckBox();
            this.ckFlowEntities = new System.Windows.Forms.CheckedListBox();
            this.dgForm = new System.Windows.Forms.DataGridView();
            this.butAddForm = new System.Windows.Forms.Button();
            this.cbBizTable = new System.Windows.Forms.CheckedListBox();
            this.butBizTableAdd = new System.Windows.Forms.Button();
            this.butBizTableDel = new System.Windows.Forms.Button();
            this.butBizTableClear = new System.Windows.Forms.Button();
            this.butBizTableUp = new System.Windows.Forms.Button();
            this.butBizTableDown = new System.Windows.Forms.Button();
            this.butAutoAdd = new System.Windows.Forms.Button();
            this.dgVariable = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBoxMsg = new System.Windows.Forms.ListBox();
            this.butAddMsg = new System.Windows.Forms.Button();
            this.butDelMsg = new System.Windows.Forms.Button();
            this.butClearMsg = new System.Windows.Forms.Button();
            this.comboFUser = new System.Windows.Forms.ComboBox();
            this.butNFUser = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listBoxFlowMsg = new System.Windows.Forms.ListBox();
            this.butAddFlowMsg = new System.Windows.Forms.Button();
            this.butDelFlowMsg = new System.Windows.Forms.Button();
            this.butClearFlowMsg = new System.Windows.Forms.Button();
            this.comboDeyFUser = new System.Windows.Forms.ComboBox();
            this.butDeyNFUser = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.listBoxBiz = new System.Windows.Forms.CheckedListBox();
            this.cbResultMode = new System.Windows.Forms.ComboBox();
            this.dgResultMode = new System.Windows.Forms.DataGridView();
            this.cbRelation = new System.Windows.Forms.ComboBox();
            this.cbVariant = new System.Windows.Forms.ComboBox();
            this.cbNumRation = new System.Windows.Forms.ComboBox();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.butFlowResultAdd = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ckBefore = new System.Windows.Forms.CheckBox();
            this.ckAfter = new System.Windows.Forms.CheckBox();
            this.ckFinBefore = new System.Windows.Forms.CheckBox();
            this.ckFinishAfter = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtDll = new System.Windows.Forms.TextBox();
            this.txtDllType = new System.Windows.Forms.TextBox();
            this.butDll = new System.Windows.Forms.Button();
            this.butClearDll = new System.Windows.Forms.Button();
            this.lbAttachList = new System.Windows.Forms.ListBox();
            this.tbAttachName = new System.Windows.Forms.TextBox();
            this.tbAttachFile = new System.Windows.Forms.TextBox();
            this.butSelFile = new System.Windows.Forms.Button();
            this.cbAttachRead = new System.Windows.Forms.CheckBox();
            this.butAttachUp = new System.Windows.Forms.Button();
            this.butAttachDown = new System.Windows.Forms.Button();
            this.butAttachDel = new System.Windows.Forms.Button();
            this.butAttachClear = new System.Windows.Forms.Button();
            this.butAttachSetRead = new System.Windows.Forms.Button();
            this.butAttachSetWrite = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCertificate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultMode)).BeginInit();
            this.SuspendLayout();
            // 
            // flowPage: 基本信息
            // 
            this.flowPage.Text = "基本信息";
            this.label3.Text = "版本";
            this.label3.SetBounds(10, 14, 70, 20);
            this.tbVersion.SetBounds(85, 10, 150, 20);
            this.label4.Text = "作者";
            this.label4.SetBounds(255, 14, 70, 20);
            this.tbAuthor.SetBounds(330, 10, 150, 20);
            this.label5.Text = "创建时间";
            this.label5.SetBounds(10, 42, 70, 20);
            this.tbCreateTime.ReadOnly = true;
            this.tbCreateTime.SetBounds(85, 38, 150, 20);
            this.label8.Text = "创建人";
            this.label8.SetBounds(255, 42, 70, 20);
            this.tbCreateUser.ReadOnly = true;
            this.tbCreateUser.SetBounds(330, 38, 150, 20);
            this.label6.Text = "发布时间";
            this.label6.SetBounds(10, 70, 70, 20);
            this.tbReleaseTime.ReadOnly = true;
            this.tbReleaseTime.SetBounds(85, 66, 150, 20);
            this.label9.Text = "发布人";
            this.label9.SetBounds(255, 70, 70, 20);
            this.tbReleaseUser.ReadOnly = true;
            this.tbReleaseUser.SetBounds(330, 66, 150, 20);
            this.label7.Text = "修订时间";
            this.label7.SetBounds(10, 98, 70, 20);
            this.tbRevisionTime.ReadOnly = true;
            this.tbRevisionTime.SetBounds(85, 94, 150, 20);
            this.label10.Text = "修订人";
            this.label10.SetBounds(255, 98, 70, 20);
            this.tbRevisionUser.ReadOnly = true;
            this.tbRevisionUser.SetBounds(330, 94, 150, 20);
            this.groupBox1.Text = "图纸";
            this.groupBox1.SetBounds(10, 122, 470, 78);
            this.label11.Text = "大小";
            this.label11.SetBounds(10, 24, 40, 20);
            this.cbbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPaperSize.Items.AddRange(new object[] { "A4", "A3", "自定义" });
            this.cbbPaperSize.SetBounds(50, 20, 80, 20);
            this.cbbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cbbPaperSize_SelectedIndexChanged);
            this.label1.Text = "宽(毫米)";
            this.label1.SetBounds(140, 24, 60, 20);
            this.numWidth.Minimum = 10;
            this.numWidth.Maximum = 100000;
            this.numWidth.Value = 297;
            this.numWidth.SetBounds(200, 20, 80, 20);
            this.label2.Text = "高(毫米)";
            this.label2.SetBounds(290, 24, 60, 20);
            this.numHeight.Minimum = 10;
            this.numHeight.Maximum = 100000;
            this.numHeight.Value = 210;
            this.numHeight.SetBounds(350, 20, 80, 20);
            this.label15.Text = "背景色";
            this.label15.SetBounds(10, 52, 50, 20);
            this.comboxBackground.SetBounds(60, 48, 200, 20);
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label11, this.cbbPaperSize, this.label1, this.numWidth, this.label2, this.numHeight, this.label15, this.comboxBackground });
            this.label14.Text = "归档目录";
            this.label14.SetBounds(10, 212, 70, 20);
            this.tbArchive.ReadOnly = true;
            this.tbArchive.SetBounds(85, 208, 320, 20);
            this.butArchives.Text = "...";
            this.butArchives.SetBounds(410, 206, 70, 24);
            this.label19.Text = "紧急程度";
            this.label19.SetBounds(10, 240, 70, 20);
            this.cboxZycd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxZycd.Items.AddRange(new object[] { "一般", "紧急", "特急" });
            this.cboxZycd.SetBounds(85, 236, 150, 20);
            this.groupBox5.Text = "办理时限";
            this.groupBox5.SetBounds(10, 264, 470, 76);
            this.txtLimit.ReadOnly = true;
            this.txtLimit.SetBounds(10, 20, 370, 20);
            this.butLimit.Text = "设置...";
            this.butLimit.SetBounds(385, 18, 75, 24);
            this.butLimit.Click += new System.EventHandler(this.butLimit_Click);
            this.chkConsiderWorkDaySettings.Text = "按工作日计算";
            this.chkConsiderWorkDaySettings.SetBounds(10, 48, 150, 20);
            this.chkConsiderWorkTimeSettings.Text = "按工作时间计算";
            this.chkConsiderWorkTimeSettings.SetBounds(170, 48, 150, 20);
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] { this.txtLimit, this.butLimit, this.chkConsiderWorkDaySettings, this.chkConsiderWorkTimeSettings });
            this.label26.Text = "短信通知";
            this.label26.SetBounds(10, 352, 70, 20);
            this.ddlSendSMSMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSendSMSMode.Items.AddRange(new object[] { "由用户选择", "总是发送", "不发送" });
            this.ddlSendSMSMode.SetBounds(85, 348, 150, 20);
            this.label27.Text = "邮件通知";
            this.label27.SetBounds(255, 352, 70, 20);
            this.ddlSendEMAILMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSendEMAILMode.Items.AddRange(new object[] { "由用户选择", "总是发送", "不发送" });
            this.ddlSendEMAILMode.SetBounds(330, 348, 150, 20);
            this.label28.Text = "标题格式";
            this.label28.SetBounds(10, 380, 70, 20);
            this.txtSubjectFormat.SetBounds(85, 376, 320, 20);
            this.btnAppendFmt.Text = "插入...";
            this.btnAppendFmt.SetBounds(410, 374, 70, 24);
            this.btnAppendFmt.Click += new System.EventHandler(this.btnAppendFmt_Click);
            this.chkShowInternalAttachPage.Text = "显示附件页";
            this.chkShowInternalAttachPage.SetBounds(85, 404, 150, 20);
            this.chkShowInternalFlowImagePage.Text = "显示流程图页";
            this.chkShowInternalFlowImagePage.SetBounds(255, 404, 150, 20);
            this.flowPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.label3, this.tbVersion, this.label4, this.tbAuthor, this.label5, this.tbCreateTime, this.label8, this.tbCreateUser, this.label6, this.tbReleaseTime, this.label9, this.tbReleaseUser, this.label7, this.tbRevisionTime, this.label10, this.tbRevisionUser, this.groupBox1, this.label14, this.tbArchive, this.butArchives, this.label19, this.cboxZycd, this.groupBox5, this.label26, this.ddlSendSMSMode, this.label27, this.ddlSendEMAILMode, this.label28, this.txtSubjectFormat, this.btnAppendFmt, this.chkShowInternalAttachPage, this.chkShowInternalFlowImagePage });
            // 
            // certPage: 证书, printPage: 打印 (the Load handler takes both off by these texts)
            // 
            this.certPage.Text = "证书";
            this.rbCertificate.Text = "证书";
            this.rbCertificate.SetBounds(10, 10, 100, 20);
            this.rbCertificateType.Text = "证书类型";
            this.rbCertificateType.SetBounds(120, 10, 100, 20);
            this.dgCertificate.AllowUserToAddRows = false;
            this.dgCertificate.SetBounds(10, 36, 470, 380);
            this.certPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbCertificate, this.rbCertificateType, this.dgCertificate });
            this.printPage.Text = "打印";
            this.ckFormPrint.Text = "打印表单";
            this.ckFormPrint.SetBounds(10, 10, 150, 20);
            this.label12.Text = "打印环节";
            this.label12.SetBounds(10, 38, 150, 20);
            this.ckFlowEntities.CheckOnClick = true;
            this.ckFlowEntities.SetBounds(10, 60, 470, 356);
            this.printPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.ckFormPrint, this.label12, this.ckFlowEntities });
            // 
            // formPage: 表单
            // 
            this.formPage.Text = "表单";
            this.dgForm.AllowUserToAddRows = false;
            this.dgForm.SetBounds(10, 10, 390, 200);
            this.butAddForm.Text = "添加表单";
            this.butAddForm.SetBounds(405, 10, 75, 24);
            this.butAddForm.Click += new System.EventHandler(this.butAddForm_Click);
            this.label16.Text = "业务数据表";
            this.label16.SetBounds(10, 218, 150, 20);
            this.cbBizTable.SetBounds(10, 240, 390, 150);
            this.butBizTableAdd.Text = "添加";
            this.butBizTableAdd.SetBounds(405, 240, 75, 24);
            this.butBizTableAdd.Click += new System.EventHandler(this.butBizTableAdd_Click);
            this.butBizTableDel.Text = "删除";
            this.butBizTableDel.SetBounds(405, 268, 75, 24);
            this.butBizTableDel.Click += new System.EventHandler(this.butBizTableDel_Click);
            this.butBizTableClear.Text = "清空";
            this.butBizTableClear.SetBounds(405, 296, 75, 24);
            this.butBizTableClear.Click += new System.EventHandler(this.butBizTableClear_Click);
            this.butBizTableUp.Text = "上移";
            this.butBizTableUp.SetBounds(405, 324, 75, 24);
            this.butBizTableUp.Click += new System.EventHandler(this.butBizTableUp_Click);
            this.butBizTableDown.Text = "下移";
            this.butBizTableDown.SetBounds(405, 352, 75, 24);
            this.butBizTableDown.Click += new System.EventHandler(this.butBizTableDown_Click);
            this.butAutoAdd.Text = "自动检测";
            this.butAutoAdd.SetBounds(405, 380, 75, 24);
            this.butAutoAdd.Click += new System.EventHandler(this.butAutoAdd_Click);
            this.label18.Text = "备注：第一个表为主表。";
            this.label18.SetBounds(10, 396, 390, 20);
            this.formPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.dgForm, this.butAddForm, this.label16, this.cbBizTable, this.butBizTableAdd, this.butBizTableDel, this.butBizTableClear, this.butBizTableUp, this.butBizTableDown, this.butAutoAdd, this.label18 });
            // 
            // varPage: 变量
            // 
            this.varPage.Text = "变量";
            this.dgVariable.AllowUserToAddRows = false;
            this.dgVariable.SetBounds(10, 10, 470, 406);
            this.varPage.Controls.Add(this.dgVariable);
            // 
            // msgPage: 消息
            // 
            this.msgPage.Text = "消息";
            this.groupBox2.Text = "发起通知用户";
            this.groupBox2.SetBounds(10, 6, 470, 200);
            this.listBoxMsg.SetBounds(10, 20, 365, 140);
            this.butAddMsg.Text = "添加";
            this.butAddMsg.SetBounds(385, 20, 75, 24);
            this.butAddMsg.Click += new System.EventHandler(this.butAddMsg_Click);
            this.butDelMsg.Text = "删除";
            this.butDelMsg.SetBounds(385, 48, 75, 24);
            this.butDelMsg.Click += new System.EventHandler(this.butDelMsg_Click);
            this.butClearMsg.Text = "清空";
            this.butClearMsg.SetBounds(385, 76, 75, 24);
            this.butClearMsg.Click += new System.EventHandler(this.butClearMsg_Click);
            this.label13.Text = "匹配条件";
            this.label13.SetBounds(10, 170, 60, 20);
            this.comboFUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFUser.Items.AddRange(new object[] { "<无>", "按发起人的机构岗位匹配第一人", "按发起人的机构岗位匹配所有人" });
            this.comboFUser.SetBounds(70, 166, 225, 20);
            this.comboFUser.SelectedIndexChanged += new System.EventHandler(this.comboFUser_SelectedIndexChanged);
            this.butNFUser.Text = "无条件发送用户";
            this.butNFUser.SetBounds(300, 164, 160, 24);
            this.butNFUser.Click += new System.EventHandler(this.butNFUser_Click);
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] { this.listBoxMsg, this.butAddMsg, this.butDelMsg, this.butClearMsg, this.label13, this.comboFUser, this.butNFUser });
            this.groupBox3.Text = "延时通知用户";
            this.groupBox3.SetBounds(10, 212, 470, 200);
            this.listBoxFlowMsg.SetBounds(10, 20, 365, 140);
            this.butAddFlowMsg.Text = "添加";
            this.butAddFlowMsg.SetBounds(385, 20, 75, 24);
            this.butAddFlowMsg.Click += new System.EventHandler(this.butAddFlowMsg_Click);
            this.butDelFlowMsg.Text = "删除";
            this.butDelFlowMsg.SetBounds(385, 48, 75, 24);
            this.butDelFlowMsg.Click += new System.EventHandler(this.butDelFlowMsg_Click);
            this.butClearFlowMsg.Text = "清空";
            this.butClearFlowMsg.SetBounds(385, 76, 75, 24);
            this.butClearFlowMsg.Click += new System.EventHandler(this.butClearFlowMsg_Click);
            this.label17.Text = "匹配条件";
            this.label17.SetBounds(10, 170, 60, 20);
            this.comboDeyFUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeyFUser.Items.AddRange(new object[] { "<无>", "按发起人的机构岗位匹配第一人", "按发起人的机构岗位匹配所有人" });
            this.comboDeyFUser.SetBounds(70, 166, 225, 20);
            this.comboDeyFUser.SelectedIndexChanged += new System.EventHandler(this.comboDeyFUser_SelectedIndexChanged);
            this.butDeyNFUser.Text = "无条件发送用户";
            this.butDeyNFUser.SetBounds(300, 164, 160, 24);
            this.butDeyNFUser.Click += new System.EventHandler(this.butDeyNFUser_Click);
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] { this.listBoxFlowMsg, this.butAddFlowMsg, this.butDelFlowMsg, this.butClearFlowMsg, this.label17, this.comboDeyFUser, this.butDeyNFUser });
            this.msgPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox2, this.groupBox3 });
            // 
            // tabSubBiz: 下游业务
            // 
            this.tabSubBiz.Text = "下游业务";
            this.groupBox4.Text = "流程结束后可以发起的业务";
            this.groupBox4.SetBounds(10, 6, 470, 410);
            this.listBoxBiz.CheckOnClick = true;
            this.listBoxBiz.SetBounds(10, 20, 450, 380);
            this.groupBox4.Controls.Add(this.listBoxBiz);
            this.tabSubBiz.Controls.Add(this.groupBox4);
            // 
            // tabPage1: 流程结果
            // 
            this.tabPage1.Text = "流程结果";
            this.label21.Text = "结果模式";
            this.label21.SetBounds(10, 14, 70, 20);
            this.cbResultMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResultMode.Items.AddRange(new object[] { "<无>", "由最后环节的处理结果决定", "由流程的结束方式决定", "由流程变量值决定" });
            this.cbResultMode.SetBounds(85, 10, 250, 20);
            this.cbResultMode.SelectedIndexChanged += new System.EventHandler(this.cbResultMode_SelectedIndexChanged);
            this.cbRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRelation.Items.AddRange(new object[] { "", "AND", "OR" });
            this.cbRelation.SetBounds(10, 42, 60, 20);
            this.cbVariant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVariant.SetBounds(75, 42, 140, 20);
            this.cbNumRation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumRation.Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=" });
            this.cbNumRation.SetBounds(220, 42, 60, 20);
            this.tbValue.SetBounds(285, 42, 110, 20);
            this.butFlowResultAdd.Text = "添加";
            this.butFlowResultAdd.SetBounds(405, 40, 75, 24);
            this.butFlowResultAdd.Click += new System.EventHandler(this.butFlowResultAdd_Click);
            this.dgResultMode.AllowUserToAddRows = false;
            this.dgResultMode.SetBounds(10, 72, 470, 344);
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label21, this.cbResultMode, this.cbRelation, this.cbVariant, this.cbNumRation, this.tbValue, this.butFlowResultAdd, this.dgResultMode });
            // 
            // tabPage2: 事件
            // 
            this.tabPage2.Text = "事件";
            this.groupBox7.Text = "自定义处理程序";
            this.groupBox7.SetBounds(10, 6, 470, 90);
            this.label22.Text = "程序集";
            this.label22.SetBounds(10, 24, 60, 20);
            this.txtDll.ReadOnly = true;
            this.txtDll.SetBounds(70, 20, 300, 20);
            this.label23.Text = "类型";
            this.label23.SetBounds(10, 56, 60, 20);
            this.txtDllType.ReadOnly = true;
            this.txtDllType.SetBounds(70, 52, 300, 20);
            this.butDll.Text = "选择...";
            this.butDll.SetBounds(380, 18, 80, 24);
            this.butDll.Click += new System.EventHandler(this.butDll_Click);
            this.butClearDll.Text = "清除";
            this.butClearDll.SetBounds(380, 50, 80, 24);
            this.butClearDll.Click += new System.EventHandler(this.butClearDll_Click);
            this.groupBox7.Controls.AddRange(new System.Windows.Forms.Control[] { this.label22, this.txtDll, this.label23, this.txtDllType, this.butDll, this.butClearDll });
            this.groupBox6.Text = "事件";
            this.groupBox6.SetBounds(10, 104, 470, 110);
            this.ckBefore.Text = "起草发送之前";
            this.ckBefore.SetBounds(10, 22, 200, 20);
            this.ckAfter.Text = "起草发送之后";
            this.ckAfter.SetBounds(10, 44, 200, 20);
            this.ckFinBefore.Text = "流程完成之前";
            this.ckFinBefore.SetBounds(10, 66, 200, 20);
            this.ckFinishAfter.Text = "流程完成之后";
            this.ckFinishAfter.SetBounds(10, 88, 200, 20);
            this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] { this.ckBefore, this.ckAfter, this.ckFinBefore, this.ckFinishAfter });
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox7, this.groupBox6 });
            // 
            // tabAttach: 附件
            // 
            this.tabAttach.Text = "附件";
            this.lbAttachList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAttachList.SetBounds(10, 10, 385, 270);
            this.butAttachUp.Text = "上传";
            this.butAttachUp.SetBounds(405, 10, 75, 24);
            this.butAttachUp.Click += new System.EventHandler(this.butAttachUp_Click);
            this.butAttachDown.Text = "下载";
            this.butAttachDown.SetBounds(405, 38, 75, 24);
            this.butAttachDown.Click += new System.EventHandler(this.butAttachDown_Click);
            this.butAttachDel.Text = "删除";
            this.butAttachDel.SetBounds(405, 66, 75, 24);
            this.butAttachDel.Click += new System.EventHandler(this.butAttachDel_Click);
            this.butAttachClear.Text = "清空";
            this.butAttachClear.SetBounds(405, 94, 75, 24);
            this.butAttachClear.Click += new System.EventHandler(this.butAttachClear_Click);
            this.butAttachSetRead.Text = "设为只读";
            this.butAttachSetRead.SetBounds(405, 122, 75, 24);
            this.butAttachSetRead.Click += new System.EventHandler(this.butAttachSetRead_Click);
            this.butAttachSetWrite.Text = "设为可写";
            this.butAttachSetWrite.SetBounds(405, 150, 75, 24);
            this.butAttachSetWrite.Click += new System.EventHandler(this.butAttachSetWrite_Click);
            this.label20.Text = "名称";
            this.label20.SetBounds(10, 294, 50, 20);
            this.tbAttachName.SetBounds(60, 290, 335, 20);
            this.label24.Text = "文件";
            this.label24.SetBounds(10, 322, 50, 20);
            this.tbAttachFile.SetBounds(60, 318, 335, 20);
            this.butSelFile.Text = "...";
            this.butSelFile.SetBounds(405, 316, 75, 24);
            this.butSelFile.Click += new System.EventHandler(this.butSelFile_Click);
            this.cbAttachRead.Text = "只读";
            this.cbAttachRead.SetBounds(60, 346, 100, 20);
            this.label25.SetBounds(10, 376, 470, 36);
            this.tabAttach.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbAttachList, this.butAttachUp, this.butAttachDown, this.butAttachDel, this.butAttachClear, this.butAttachSetRead, this.butAttachSetWrite, this.label20, this.tbAttachName, this.label24, this.tbAttachFile, this.butSelFile, this.cbAttachRead, this.label25 });
            // 
            // tabFlow
            // 
            this.tabFlow.SetBounds(8, 8, 500, 450);
            this.tabFlow.Controls.AddRange(new System.Windows.Forms.Control[] { this.flowPage, this.formPage, this.varPage, this.msgPage, this.tabSubBiz, this.tabPage1, this.tabPage2, this.tabAttach, this.certPage, this.printPage });
            // 
            // butOK, butCancel
            // 
            this.butOK.Text = "确定";
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.SetBounds(352, 466, 75, 25);
            this.butCancel.Text = "取消";
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.SetBounds(433, 466, 75, 25);
            // 
            // DlgFlowProp
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(516, 500);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabFlow, this.butOK, this.butCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "流程属性";
            this.Load += new System.EventHandler(this.DlgFlowProp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFlowProp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCertificate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultMode)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
