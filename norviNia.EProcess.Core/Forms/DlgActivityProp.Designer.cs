namespace norviNia.EProcess.Core.Forms
{
    partial class DlgActivityProp
    {
        /// <summary>
        /// Pages: basic properties (with the step's events and guide), look, participants, read-only
        /// domains, written domains, read domains, business messages, forms and attachments,
        /// scoring. The Load handler removes pages by their captions for auto-route steps.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabActivity = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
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
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lbFont = new System.Windows.Forms.Label();
            this.lbTotal = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbNum = new System.Windows.Forms.TextBox();
            this.txtLimit = new System.Windows.Forms.TextBox();
            this.txtRunningStateFlag = new System.Windows.Forms.TextBox();
            this.tbActivityInfo = new System.Windows.Forms.TextBox();
            this.tbEavlName = new System.Windows.Forms.TextBox();
            this.tbOID = new System.Windows.Forms.TextBox();
            this.comMode = new System.Windows.Forms.ComboBox();
            this.cbJointMode = new System.Windows.Forms.ComboBox();
            this.cbbPrinciples = new System.Windows.Forms.ComboBox();
            this.alignMentCombox = new System.Windows.Forms.ComboBox();
            this.vlignMentCombox = new System.Windows.Forms.ComboBox();
            this.comboParticipant = new System.Windows.Forms.ComboBox();
            this.comboParticipant1 = new System.Windows.Forms.ComboBox();
            this.combomRNForm = new System.Windows.Forms.ComboBox();
            this.combomWForm = new System.Windows.Forms.ComboBox();
            this.comboWDomain = new System.Windows.Forms.ComboBox();
            this.comboWVar = new System.Windows.Forms.ComboBox();
            this.combomRForm = new System.Windows.Forms.ComboBox();
            this.comboRDomain = new System.Windows.Forms.ComboBox();
            this.comboRVar = new System.Windows.Forms.ComboBox();
            this.comboUserFilter = new System.Windows.Forms.ComboBox();
            this.ddlSendSMSMode = new System.Windows.Forms.ComboBox();
            this.ddlSendEMAILMode = new System.Windows.Forms.ComboBox();
            this.cbEavlRule = new System.Windows.Forms.ComboBox();
            this.comTextColor = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.comBackColor1 = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.comBackColor2 = new norviNia.EProcess.Framework.Controls.WebColorComboBox();
            this.chkIsParallelPath = new System.Windows.Forms.CheckBox();
            this.ckParallelPathDyn = new System.Windows.Forms.CheckBox();
            this.ckPrepareSubmit = new System.Windows.Forms.CheckBox();
            this.ckBeforeSubmit = new System.Windows.Forms.CheckBox();
            this.ckAfterSubmit = new System.Windows.Forms.CheckBox();
            this.ckPrepareBack = new System.Windows.Forms.CheckBox();
            this.ckBeforeBack = new System.Windows.Forms.CheckBox();
            this.ckAfterBack = new System.Windows.Forms.CheckBox();
            this.cbAttachUploadMode = new System.Windows.Forms.CheckBox();
            this.cbAttachEditMode = new System.Windows.Forms.CheckBox();
            this.cbAttachDeleteMode = new System.Windows.Forms.CheckBox();
            this.cbCanViewAllAttaches = new System.Windows.Forms.CheckBox();
            this.cbCanEditOrDeleteAllAttaches = new System.Windows.Forms.CheckBox();
            this.cbCanNotReject = new System.Windows.Forms.CheckBox();
            this.cbCanNotBack = new System.Windows.Forms.CheckBox();
            this.chkVal = new System.Windows.Forms.CheckBox();
            this.numMinParallel = new System.Windows.Forms.NumericUpDown();
            this.numMaxParallel = new System.Windows.Forms.NumericUpDown();
            this.numEavlRule = new System.Windows.Forms.NumericUpDown();
            this.ActivityDataGrid = new System.Windows.Forms.DataGridView();
            this.dgReadOnly = new System.Windows.Forms.DataGridView();
            this.dgParams = new System.Windows.Forms.DataGridView();
            this.dgParamRead = new System.Windows.Forms.DataGridView();
            this.dgXForm = new System.Windows.Forms.DataGridView();
            this.dgValView = new System.Windows.Forms.DataGridView();
            this.listBoxMsg = new System.Windows.Forms.ListBox();
            this.butLimit = new System.Windows.Forms.Button();
            this.btnFont = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.butAdd = new System.Windows.Forms.Button();
            this.butAddMsg = new System.Windows.Forms.Button();
            this.butAddNFUser = new System.Windows.Forms.Button();
            this.butDelMsg = new System.Windows.Forms.Button();
            this.butClearMsg = new System.Windows.Forms.Button();
            this.butAddForm = new System.Windows.Forms.Button();
            this.btnHidingForms = new System.Windows.Forms.Button();
            this.butValAdd = new System.Windows.Forms.Button();
            this.butValEdit = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.bkWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.numMinParallel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxParallel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEavlRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParamRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgXForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgValView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage1: 基本属性 (the step, its time limit and running state, events, guide)
            // 
            this.tabPage1.Text = "基本属性";
            this.groupBox2.Text = "环节";
            this.groupBox2.SetBounds(8, 6, 574, 196);
            this.label12.Text = "环节编号";
            this.label12.SetBounds(10, 25, 70, 20);
            this.tbID.ReadOnly = true;
            this.tbID.SetBounds(85, 22, 180, 20);
            this.label8.Text = "环节名称";
            this.label8.SetBounds(285, 25, 70, 20);
            this.tbName.SetBounds(360, 22, 200, 20);
            this.label9.Text = "分支号";
            this.label9.SetBounds(10, 53, 70, 20);
            this.tbNum.SetBounds(85, 50, 180, 20);
            this.label11.Text = "处理方式";
            this.label11.SetBounds(285, 53, 70, 20);
            this.comMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comMode.Items.AddRange(new object[] { "串行", "多路并行", "同步汇聚", "汇聚多路并行" });
            this.comMode.SetBounds(360, 50, 200, 20);
            this.comMode.SelectedIndexChanged += new System.EventHandler(this.comMode_SelectedIndexChanged);
            this.label29.Text = "汇聚方式";
            this.label29.SetBounds(10, 81, 70, 20);
            this.cbJointMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJointMode.Items.AddRange(new object[] { "默认(全部到达)", "任一到达", "半数及以上到达", "多数到达" });
            this.cbJointMode.SetBounds(85, 78, 180, 20);
            this.label22.Text = "会审原则";
            this.label22.SetBounds(285, 81, 70, 20);
            this.cbbPrinciples.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPrinciples.Items.AddRange(new object[] { "默认投票方式", "任一人同意", "半数及以上同意", "多数同意" });
            this.cbbPrinciples.SetBounds(360, 78, 200, 20);
            this.chkIsParallelPath.Text = "可选择并行路径";
            this.chkIsParallelPath.SetBounds(10, 106, 250, 20);
            this.chkIsParallelPath.CheckedChanged += new System.EventHandler(this.chkIsParallelPath_CheckedChanged);
            this.ckParallelPathDyn.Text = "动态并行路径";
            this.ckParallelPathDyn.SetBounds(285, 106, 270, 20);
            this.label26.Text = "最少路径数";
            this.label26.SetBounds(10, 137, 75, 20);
            this.numMinParallel.SetBounds(85, 134, 80, 20);
            this.label27.Text = "最多路径数";
            this.label27.SetBounds(285, 137, 75, 20);
            this.numMaxParallel.SetBounds(360, 134, 80, 20);
            this.label28.Text = "(0 表示不限)";
            this.label28.SetBounds(450, 137, 110, 20);
            this.label1.Text = "办理时限";
            this.label1.SetBounds(10, 165, 70, 20);
            this.txtLimit.ReadOnly = true;
            this.txtLimit.SetBounds(85, 162, 145, 20);
            this.butLimit.Text = "...";
            this.butLimit.SetBounds(235, 161, 30, 23);
            this.butLimit.Click += new System.EventHandler(this.butLimit_Click);
            this.label31.Text = "运行状态";
            this.label31.SetBounds(285, 165, 70, 20);
            this.txtRunningStateFlag.ReadOnly = true;
            this.txtRunningStateFlag.SetBounds(360, 162, 200, 20);
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label12, this.tbID, this.label8, this.tbName, this.label9, this.tbNum, this.label11, this.comMode, this.label29, this.cbJointMode, this.label22, this.cbbPrinciples, this.chkIsParallelPath, this.ckParallelPathDyn, this.label26, this.numMinParallel, this.label27, this.numMaxParallel, this.label28, this.label1, this.txtLimit, this.butLimit, this.label31, this.txtRunningStateFlag });
            this.groupBox7.Text = "环节事件";
            this.groupBox7.SetBounds(8, 208, 574, 76);
            this.ckPrepareSubmit.Text = "提交准备事件";
            this.ckPrepareSubmit.SetBounds(10, 20, 180, 20);
            this.ckBeforeSubmit.Text = "提交前事件";
            this.ckBeforeSubmit.SetBounds(195, 20, 180, 20);
            this.ckAfterSubmit.Text = "提交后事件";
            this.ckAfterSubmit.SetBounds(380, 20, 180, 20);
            this.ckPrepareBack.Text = "退回准备事件";
            this.ckPrepareBack.SetBounds(10, 46, 180, 20);
            this.ckBeforeBack.Text = "退回前事件";
            this.ckBeforeBack.SetBounds(195, 46, 180, 20);
            this.ckAfterBack.Text = "退回后事件";
            this.ckAfterBack.SetBounds(380, 46, 180, 20);
            this.groupBox7.Controls.AddRange(new System.Windows.Forms.Control[] { this.ckPrepareSubmit, this.ckBeforeSubmit, this.ckAfterSubmit, this.ckPrepareBack, this.ckBeforeBack, this.ckAfterBack });
            this.groupBox5.Text = "环节说明";
            this.groupBox5.SetBounds(8, 290, 574, 110);
            this.tbActivityInfo.Multiline = true;
            this.tbActivityInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbActivityInfo.SetBounds(10, 20, 554, 82);
            this.groupBox5.Controls.Add(this.tbActivityInfo);
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox2, this.groupBox7, this.groupBox5 });
            // 
            // tabPage2: 外观 (alignment index: 0 Near, 1 Far, 2 Center)
            // 
            this.tabPage2.Text = "外观";
            this.groupBox1.Text = "外观";
            this.groupBox1.SetBounds(8, 6, 574, 200);
            this.label2.Text = "文字颜色";
            this.label2.SetBounds(10, 25, 80, 20);
            this.comTextColor.SetBounds(95, 22, 220, 20);
            this.label3.Text = "背景颜色1";
            this.label3.SetBounds(10, 53, 80, 20);
            this.comBackColor1.SetBounds(95, 50, 220, 20);
            this.label4.Text = "背景颜色2";
            this.label4.SetBounds(10, 81, 80, 20);
            this.comBackColor2.SetBounds(95, 78, 220, 20);
            this.label5.Text = "水平对齐";
            this.label5.SetBounds(10, 109, 80, 20);
            this.alignMentCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alignMentCombox.Items.AddRange(new object[] { "左对齐", "右对齐", "居中" });
            this.alignMentCombox.SetBounds(95, 106, 120, 20);
            this.label7.Text = "垂直对齐";
            this.label7.SetBounds(10, 137, 80, 20);
            this.vlignMentCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vlignMentCombox.Items.AddRange(new object[] { "顶端", "底端", "居中" });
            this.vlignMentCombox.SetBounds(95, 134, 120, 20);
            this.label19.Text = "字体";
            this.label19.SetBounds(10, 165, 80, 20);
            this.lbFont.SetBounds(95, 165, 220, 20);
            this.btnFont.Text = "...";
            this.btnFont.SetBounds(320, 161, 60, 24);
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label2, this.comTextColor, this.label3, this.comBackColor1, this.label4, this.comBackColor2, this.label5, this.alignMentCombox, this.label7, this.vlignMentCombox, this.label19, this.lbFont, this.btnFont });
            this.tabPage2.Controls.Add(this.groupBox1);
            // 
            // tabPage3: 参与者 (bound index: 0 None, 1 previous performer's department, 2 initiator's
            // department; the type is selected by its text)
            // 
            this.tabPage3.Text = "参与者";
            this.groupBox3.Text = "参与者类型";
            this.groupBox3.SetBounds(8, 6, 574, 82);
            this.label10.Text = "参与者类型";
            this.label10.SetBounds(10, 25, 80, 20);
            this.comboParticipant1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParticipant1.Items.AddRange(new object[] { "指定处理人", "上一环节的呈送人", "业务实例发起人", "指定岗位", "发起人的直接上级主管", "上一环节执行人的直接上级主管", "在所有机构中进行选取", "在指定的机构中进行选取", "在指定的岗位中进行选取", "在发起人的上级岗位中进行选取", "在发起人的同级岗位中进行选取", "在发起人的下级岗位中进行选取", "在上一环节执行人的上级岗位中进行选取", "在上一环节执行人的同级岗位中进行选取", "在上一环节执行人的下级岗位中进行选取" });
            this.comboParticipant1.SetBounds(95, 22, 300, 20);
            this.label20.Text = "机构限定";
            this.label20.SetBounds(10, 53, 80, 20);
            this.comboParticipant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParticipant.Enabled = false;
            this.comboParticipant.Items.AddRange(new object[] { "无", "上一环节执行人所在机构", "发起人所在机构" });
            this.comboParticipant.SetBounds(95, 50, 300, 20);
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] { this.label10, this.comboParticipant1, this.label20, this.comboParticipant });
            this.ActivityDataGrid.AllowUserToAddRows = false;
            this.ActivityDataGrid.SetBounds(8, 94, 574, 308);
            this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox3, this.ActivityDataGrid });
            // 
            // tabPage4: 只读域
            // 
            this.tabPage4.Text = "只读域";
            this.label21.Text = "表单";
            this.label21.SetBounds(10, 13, 50, 20);
            this.combomRNForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combomRNForm.SetBounds(60, 10, 300, 20);
            this.button2.Text = "设置只读域";
            this.button2.SetBounds(370, 8, 100, 25);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.dgReadOnly.AllowUserToAddRows = false;
            this.dgReadOnly.SetBounds(8, 40, 574, 362);
            this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] { this.label21, this.combomRNForm, this.button2, this.dgReadOnly });
            // 
            // tabPage5: 填写域
            // 
            this.tabPage5.Text = "填写域";
            this.label14.Text = "表单";
            this.label14.SetBounds(10, 13, 50, 20);
            this.combomWForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combomWForm.SetBounds(60, 10, 220, 20);
            this.label15.Text = "域";
            this.label15.SetBounds(295, 13, 40, 20);
            this.comboWDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWDomain.SetBounds(340, 10, 220, 20);
            this.label13.Text = "变量";
            this.label13.SetBounds(10, 41, 50, 20);
            this.comboWVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWVar.SetBounds(60, 38, 220, 20);
            this.butAdd.Text = "添加";
            this.butAdd.SetBounds(340, 36, 80, 25);
            this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
            this.dgParams.AllowUserToAddRows = false;
            this.dgParams.SetBounds(8, 68, 574, 334);
            this.tabPage5.Controls.AddRange(new System.Windows.Forms.Control[] { this.label14, this.combomWForm, this.label15, this.comboWDomain, this.label13, this.comboWVar, this.butAdd, this.dgParams });
            // 
            // tabPage6: 读取域
            // 
            this.tabPage6.Text = "读取域";
            this.label17.Text = "表单";
            this.label17.SetBounds(10, 13, 50, 20);
            this.combomRForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combomRForm.SetBounds(60, 10, 220, 20);
            this.label16.Text = "域";
            this.label16.SetBounds(295, 13, 40, 20);
            this.comboRDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRDomain.SetBounds(340, 10, 220, 20);
            this.label18.Text = "变量";
            this.label18.SetBounds(10, 41, 50, 20);
            this.comboRVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRVar.SetBounds(60, 38, 220, 20);
            this.button1.Text = "添加";
            this.button1.SetBounds(340, 36, 80, 25);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.dgParamRead.AllowUserToAddRows = false;
            this.dgParamRead.SetBounds(8, 68, 574, 334);
            this.tabPage6.Controls.AddRange(new System.Windows.Forms.Control[] { this.label17, this.combomRForm, this.label16, this.comboRDomain, this.label18, this.comboRVar, this.button1, this.dgParamRead });
            // 
            // tabPage7: 业务消息设置 (user filter index as IMUsersFilter: None, first/all of the
            // initiator's post, first/all of the performer's post; send modes as the site reads
            // them: 0 the user chooses, 1 always, 2 never)
            // 
            this.tabPage7.Text = "业务消息设置";
            this.groupBox4.Text = "消息接收人";
            this.groupBox4.SetBounds(8, 6, 574, 300);
            this.label23.Text = "匹配条件";
            this.label23.SetBounds(10, 25, 70, 20);
            this.comboUserFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUserFilter.Items.AddRange(new object[] { "<无>", "按发起人的机构岗位匹配第一人", "按发起人的机构岗位匹配所有人", "按上一环节执行人的机构岗位匹配第一人", "按上一环节执行人的机构岗位匹配所有人" });
            this.comboUserFilter.SetBounds(85, 22, 345, 20);
            this.comboUserFilter.SelectedIndexChanged += new System.EventHandler(this.comboUserFilter_SelectedIndexChanged);
            this.listBoxMsg.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxMsg.SetBounds(10, 52, 420, 238);
            this.butAddMsg.Text = "添加";
            this.butAddMsg.SetBounds(440, 52, 124, 25);
            this.butAddMsg.Click += new System.EventHandler(this.butAddMsg_Click);
            this.butAddNFUser.Text = "添加无条件用户";
            this.butAddNFUser.SetBounds(440, 82, 124, 25);
            this.butAddNFUser.Click += new System.EventHandler(this.butAddNFUser_Click);
            this.butDelMsg.Text = "删除";
            this.butDelMsg.SetBounds(440, 112, 124, 25);
            this.butDelMsg.Click += new System.EventHandler(this.butDelMsg_Click);
            this.butClearMsg.Text = "清空";
            this.butClearMsg.SetBounds(440, 142, 124, 25);
            this.butClearMsg.Click += new System.EventHandler(this.butClearMsg_Click);
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] { this.label23, this.comboUserFilter, this.listBoxMsg, this.butAddMsg, this.butAddNFUser, this.butDelMsg, this.butClearMsg });
            this.label33.Text = "短信提醒";
            this.label33.SetBounds(18, 319, 70, 20);
            this.ddlSendSMSMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSendSMSMode.Items.AddRange(new object[] { "由用户选择", "总是发送", "不发送" });
            this.ddlSendSMSMode.SetBounds(93, 316, 200, 20);
            this.label32.Text = "邮件提醒";
            this.label32.SetBounds(18, 347, 70, 20);
            this.ddlSendEMAILMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSendEMAILMode.Items.AddRange(new object[] { "由用户选择", "总是发送", "不发送" });
            this.ddlSendEMAILMode.SetBounds(93, 344, 200, 20);
            this.tabPage7.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox4, this.label33, this.ddlSendSMSMode, this.label32, this.ddlSendEMAILMode });
            // 
            // tabPage8: 表单及附件
            // 
            this.tabPage8.Text = "表单及附件";
            this.groupBox6.Text = "环节表单";
            this.groupBox6.SetBounds(8, 6, 574, 250);
            this.dgXForm.AllowUserToAddRows = false;
            this.dgXForm.SetBounds(10, 20, 554, 190);
            this.butAddForm.Text = "添加表单";
            this.butAddForm.SetBounds(10, 216, 90, 25);
            this.butAddForm.Click += new System.EventHandler(this.butAddForm_Click);
            this.btnHidingForms.Text = "隐藏表单";
            this.btnHidingForms.SetBounds(106, 216, 90, 25);
            this.btnHidingForms.Click += new System.EventHandler(this.btnHidingForms_Click);
            this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] { this.dgXForm, this.butAddForm, this.btnHidingForms });
            this.label30.Text = "附件及办理权限";
            this.label30.SetBounds(10, 266, 200, 20);
            this.cbAttachUploadMode.Text = "允许上传附件";
            this.cbAttachUploadMode.SetBounds(10, 290, 180, 20);
            this.cbAttachEditMode.Text = "允许编辑附件";
            this.cbAttachEditMode.SetBounds(195, 290, 180, 20);
            this.cbAttachDeleteMode.Text = "允许删除附件";
            this.cbAttachDeleteMode.SetBounds(380, 290, 180, 20);
            this.cbCanViewAllAttaches.Text = "可查看所有附件";
            this.cbCanViewAllAttaches.SetBounds(10, 316, 180, 20);
            this.cbCanEditOrDeleteAllAttaches.Text = "可编辑或删除所有附件";
            this.cbCanEditOrDeleteAllAttaches.SetBounds(195, 316, 200, 20);
            this.cbCanNotReject.Text = "不允许驳回";
            this.cbCanNotReject.SetBounds(10, 342, 180, 20);
            this.cbCanNotBack.Text = "不允许退回";
            this.cbCanNotBack.SetBounds(195, 342, 180, 20);
            this.tabPage8.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox6, this.label30, this.cbAttachUploadMode, this.cbAttachEditMode, this.cbAttachDeleteMode, this.cbCanViewAllAttaches, this.cbCanEditOrDeleteAllAttaches, this.cbCanNotReject, this.cbCanNotBack });
            // 
            // tabPage9: 考评 (cbEavlRule and numEavlRule's range are filled in InitEavlRule; tbOID
            // holds the rule being edited)
            // 
            this.tabPage9.Text = "考评";
            this.groupBox8.Text = "考评细则";
            this.groupBox8.SetBounds(8, 6, 574, 396);
            this.label24.Text = "细则名称";
            this.label24.SetBounds(10, 25, 70, 20);
            this.tbEavlName.SetBounds(85, 22, 250, 20);
            this.label6.Text = "分值";
            this.label6.SetBounds(345, 25, 40, 20);
            this.numEavlRule.SetBounds(390, 22, 80, 20);
            this.lbTotal.SetBounds(476, 25, 90, 20);
            this.label25.Text = "属性";
            this.label25.SetBounds(10, 53, 70, 20);
            this.cbEavlRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEavlRule.SetBounds(85, 50, 250, 20);
            this.butValAdd.Text = "添加";
            this.butValAdd.SetBounds(390, 49, 80, 25);
            this.butValAdd.Click += new System.EventHandler(this.butValAdd_Click);
            this.butValEdit.Text = "修改";
            this.butValEdit.SetBounds(476, 49, 80, 25);
            this.butValEdit.Click += new System.EventHandler(this.butValEdit_Click);
            this.chkVal.Text = "强制评分";
            this.chkVal.SetBounds(10, 78, 200, 20);
            this.tbOID.Visible = false;
            this.dgValView.AllowUserToAddRows = false;
            this.dgValView.SetBounds(10, 104, 554, 282);
            this.groupBox8.Controls.AddRange(new System.Windows.Forms.Control[] { this.label24, this.tbEavlName, this.label6, this.numEavlRule, this.lbTotal, this.label25, this.cbEavlRule, this.butValAdd, this.butValEdit, this.chkVal, this.tbOID, this.dgValView });
            this.tabPage9.Controls.Add(this.groupBox8);
            // 
            // tabActivity
            // 
            this.tabActivity.SetBounds(8, 8, 600, 436);
            this.tabActivity.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6, this.tabPage7, this.tabPage8, this.tabPage9 });
            // 
            // bkWorker: reads the step's running state
            // 
            this.bkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWorker_DoWork);
            this.bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkWorker_ProgressChanged);
            this.bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkWorker_RunWorkerCompleted);
            // 
            // butOK, butCancel
            // 
            this.butOK.Text = "确定";
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.SetBounds(452, 452, 75, 25);
            this.butCancel.Text = "取消";
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.SetBounds(533, 452, 75, 25);
            // 
            // DlgActivityProp
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(616, 486);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabActivity, this.butOK, this.butCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "环节属性";
            this.Load += new System.EventHandler(this.DlgActivityProp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgActivityProp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numMinParallel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxParallel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEavlRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParamRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgXForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgValView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
