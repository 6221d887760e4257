using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.ServerMeta;

namespace norviNia.EForm.Designer
{
    public partial class MainForm : Form
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.formMIProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.ToolMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuSaveDb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenueExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuBuild = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuView = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuNav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuError = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuHelps = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolSaveDb = new System.Windows.Forms.ToolStripButton();
            this.toolOpen = new System.Windows.Forms.ToolStripButton();
            this.toolSaveFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripNav = new System.Windows.Forms.ToolStripButton();
            this.toolStripBuild = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolHelp = new System.Windows.Forms.ToolStripButton();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.formToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolProp = new System.Windows.Forms.ToolStripButton();
            this.toolPrintView = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolInitForm = new System.Windows.Forms.ToolStripButton();
            this.toolRelease = new System.Windows.Forms.ToolStripButton();
            this.toolModForm = new System.Windows.Forms.ToolStripButton();
            this.toolbtnViewSource = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTableProp = new System.Windows.Forms.ToolStripButton();
            this.toolTdProp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTableCtrl = new System.Windows.Forms.ToolStripButton();
            this.toolComputeTable = new System.Windows.Forms.ToolStripButton();
            this.toolDelTable = new System.Windows.Forms.ToolStripButton();
            this.toolInsertRow = new System.Windows.Forms.ToolStripButton();
            this.toolDelRow = new System.Windows.Forms.ToolStripButton();
            this.toolInsertColumn = new System.Windows.Forms.ToolStripButton();
            this.toolDelColumn = new System.Windows.Forms.ToolStripButton();
            this.toolMergeRight = new System.Windows.Forms.ToolStripButton();
            this.toolMergeDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.toolbtnAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolbtnAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnMakeTDSameWidth = new System.Windows.Forms.ToolStripButton();
            this.toolbtnPageBreak = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnVAlignTop = new System.Windows.Forms.ToolStripButton();
            this.toolbtnVAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.toolbtnVAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUndo = new System.Windows.Forms.ToolStripButton();
            this.toolRedo = new System.Windows.Forms.ToolStripButton();
            this.toolBuild = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripSL1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.navPanelContainer = new System.Windows.Forms.Panel();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabForm = new System.Windows.Forms.TabPage();
            this.formTreeView = new System.Windows.Forms.TreeView();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.tabTable = new System.Windows.Forms.TabPage();
            this.tableTreeView = new System.Windows.Forms.TreeView();
            this.tabCtrls = new System.Windows.Forms.TabPage();
            this.fieldTreeView = new System.Windows.Forms.TreeView();
            this.toolStripCtrl = new System.Windows.Forms.ToolStrip();
            this.toolPointer = new System.Windows.Forms.ToolStripButton();
            this.toolDemo = new System.Windows.Forms.ToolStripButton();
            this.toolSingleText = new System.Windows.Forms.ToolStripButton();
            this.toolmanyText = new System.Windows.Forms.ToolStripButton();
            this.toolImage = new System.Windows.Forms.ToolStripButton();
            this.toolDrapDown = new System.Windows.Forms.ToolStripButton();
            this.toolCheckBox = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.butNavClosePin = new System.Windows.Forms.Button();
            this.butNavSizePin = new System.Windows.Forms.Button();
            this.contextMenuForm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.formMINew = new System.Windows.Forms.ToolStripMenuItem();
            this.formMISave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.formMIPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.formMIRelease = new System.Windows.Forms.ToolStripMenuItem();
            this.formMIRevision = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.formMIDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.formMIMoveToSelNode = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.mainPanelContainer = new System.Windows.Forms.Panel();
            this.drawPanel = new System.Windows.Forms.Panel();
            this.tabContainer = new System.Windows.Forms.TabControl();
            this.tabDesin = new System.Windows.Forms.TabPage();
            this.htmlEditor = new norviNia.EForm.HTMLControl.HTMLEditor();
            this.contextMenuStripHtmlShow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMIPasteAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.DeltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISP1 = new System.Windows.Forms.ToolStripSeparator();
            this.htmlMISP5 = new System.Windows.Forms.ToolStripSeparator();
            this.htmlMITextBorders = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderDotted = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderDashed = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderDouble = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderGroove = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderRidge = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderInset = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderOutset = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderNone = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetTxtCtrlBorderRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetAllTxtCtrlVals = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetAllTxtCtrlValNames = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISetAllTxtCtrlValDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMIClearAllTxtCtrlVals = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISP4 = new System.Windows.Forms.ToolStripSeparator();
            this.htmlMIAutoSetCtrlDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISP2 = new System.Windows.Forms.ToolStripSeparator();
            this.CtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMITABLEProps = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMITABLEFont = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISP3 = new System.Windows.Forms.ToolStripSeparator();
            this.htmlMIOverWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlMISP6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tabHTML = new System.Windows.Forms.TabPage();
            this.tabPreView = new System.Windows.Forms.TabPage();
            this.htmlEditorPreView = new norviNia.EForm.HTMLControl.HTMLEditor();
            this.tabTableInfo = new System.Windows.Forms.TabPage();
            this.panelFieldInfo = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgFieldInfo = new System.Windows.Forms.DataGridView();
            this.menuStripDelField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDelField = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTableInfo = new System.Windows.Forms.Panel();
            this.txtTableNameCn = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTableNameEng = new System.Windows.Forms.TextBox();
            this.tabRestriction = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgIndexDefined = new System.Windows.Forms.DataGridView();
            this.menuStripDelUniqueField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDelUniqueField = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgIndexName = new System.Windows.Forms.DataGridView();
            this.menuStripDelUniqueName = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDelUniqueName = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTable = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbSQL = new System.Windows.Forms.TextBox();
            this.toolStripTable = new System.Windows.Forms.ToolStrip();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolApply = new System.Windows.Forms.ToolStripButton();
            this.toolSQL = new System.Windows.Forms.ToolStripButton();
            this.toolReload = new System.Windows.Forms.ToolStripButton();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.buildPanel = new System.Windows.Forms.Panel();
            this.tbBuild = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.butBuildClosePin = new System.Windows.Forms.Button();
            this.butBuildSizePin = new System.Windows.Forms.Button();
            this.ctrlImageList = new System.Windows.Forms.ImageList(this.components);
            this.fontDialogForm = new System.Windows.Forms.FontDialog();
            this.contextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableMINew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tableMIMoveToSelNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.formToolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.navPanelContainer.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.tabForm.SuspendLayout();
            this.tabTable.SuspendLayout();
            this.tabCtrls.SuspendLayout();
            this.toolStripCtrl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuForm.SuspendLayout();
            this.mainPanelContainer.SuspendLayout();
            this.drawPanel.SuspendLayout();
            this.tabContainer.SuspendLayout();
            this.tabDesin.SuspendLayout();
            this.contextMenuStripHtmlShow.SuspendLayout();
            this.tabPreView.SuspendLayout();
            this.tabTableInfo.SuspendLayout();
            this.panelFieldInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFieldInfo)).BeginInit();
            this.menuStripDelField.SuspendLayout();
            this.panelTableInfo.SuspendLayout();
            this.tabRestriction.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIndexDefined)).BeginInit();
            this.menuStripDelUniqueField.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIndexName)).BeginInit();
            this.menuStripDelUniqueName.SuspendLayout();
            this.panelTable.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStripTable.SuspendLayout();
            this.buildPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // formMIProperties
            // 
            this.formMIProperties.Name = "formMIProperties";
            this.formMIProperties.Size = new System.Drawing.Size(166, 22);
            this.formMIProperties.Tag = "Properties";
            this.formMIProperties.Text = "表单设置";
            // 
            // mainMenu
            // 
            this.mainMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainMenu.BackgroundImage")));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuFile,
            this.ToolMenuEdit,
            this.ToolMenuView,
            this.ToolMenuHelps});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(693, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // ToolMenuFile
            // 
            this.ToolMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuOpen,
            this.ToolMenuOpenFile,
            this.ToolMenuSaveDb,
            this.toolStripMenuItem2,
            this.ToolMenueExit});
            this.ToolMenuFile.Name = "ToolMenuFile";
            this.ToolMenuFile.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuFile.Text = "文件(&F)";
            this.ToolMenuFile.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolMenuFile_DropDownItemClicked);
            // 
            // ToolMenuOpen
            // 
            this.ToolMenuOpen.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuOpen.Image")));
            this.ToolMenuOpen.Name = "ToolMenuOpen";
            this.ToolMenuOpen.Size = new System.Drawing.Size(171, 22);
            this.ToolMenuOpen.Tag = "Open";
            this.ToolMenuOpen.Text = "打开文件(&O)";
            this.ToolMenuOpen.Visible = false;
            // 
            // ToolMenuOpenFile
            // 
            this.ToolMenuOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuOpenFile.Image")));
            this.ToolMenuOpenFile.Name = "ToolMenuOpenFile";
            this.ToolMenuOpenFile.Size = new System.Drawing.Size(171, 22);
            this.ToolMenuOpenFile.Tag = "OpenFile";
            this.ToolMenuOpenFile.Text = "保存文件(&S)";
            this.ToolMenuOpenFile.Visible = false;
            // 
            // ToolMenuSaveDb
            // 
            this.ToolMenuSaveDb.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuSaveDb.Image")));
            this.ToolMenuSaveDb.Name = "ToolMenuSaveDb";
            this.ToolMenuSaveDb.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.ToolMenuSaveDb.Size = new System.Drawing.Size(171, 22);
            this.ToolMenuSaveDb.Tag = "SaveDb";
            this.ToolMenuSaveDb.Text = "保存数据库";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(168, 6);
            // 
            // ToolMenueExit
            // 
            this.ToolMenueExit.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenueExit.Image")));
            this.ToolMenueExit.Name = "ToolMenueExit";
            this.ToolMenueExit.Size = new System.Drawing.Size(171, 22);
            this.ToolMenueExit.Tag = "Exit";
            this.ToolMenueExit.Text = "退出(&Q)";
            // 
            // ToolMenuEdit
            // 
            this.ToolMenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuBuild,
            this.ToolMenuUndo,
            this.ToolMenuRedo});
            this.ToolMenuEdit.Name = "ToolMenuEdit";
            this.ToolMenuEdit.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuEdit.Text = "编辑(&E)";
            this.ToolMenuEdit.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolMenuFile_DropDownItemClicked);
            // 
            // ToolMenuBuild
            // 
            this.ToolMenuBuild.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuBuild.Image")));
            this.ToolMenuBuild.Name = "ToolMenuBuild";
            this.ToolMenuBuild.Size = new System.Drawing.Size(153, 22);
            this.ToolMenuBuild.Tag = "Build";
            this.ToolMenuBuild.Text = "编译(&C)";
            // 
            // ToolMenuUndo
            // 
            this.ToolMenuUndo.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuUndo.Image")));
            this.ToolMenuUndo.Name = "ToolMenuUndo";
            this.ToolMenuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.ToolMenuUndo.Size = new System.Drawing.Size(153, 22);
            this.ToolMenuUndo.Tag = "Undo";
            this.ToolMenuUndo.Text = "撤消(&U)";
            // 
            // ToolMenuRedo
            // 
            this.ToolMenuRedo.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuRedo.Image")));
            this.ToolMenuRedo.Name = "ToolMenuRedo";
            this.ToolMenuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.ToolMenuRedo.Size = new System.Drawing.Size(153, 22);
            this.ToolMenuRedo.Tag = "Redo";
            this.ToolMenuRedo.Text = "重复(&R)";
            // 
            // ToolMenuView
            // 
            this.ToolMenuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuNav,
            this.ToolMenuError});
            this.ToolMenuView.Name = "ToolMenuView";
            this.ToolMenuView.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuView.Text = "视图(&V)";
            this.ToolMenuView.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolMenuFile_DropDownItemClicked);
            // 
            // ToolMenuNav
            // 
            this.ToolMenuNav.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuNav.Image")));
            this.ToolMenuNav.Name = "ToolMenuNav";
            this.ToolMenuNav.Size = new System.Drawing.Size(190, 22);
            this.ToolMenuNav.Tag = "Nav";
            this.ToolMenuNav.Text = "隐藏\\显示导航(&N)";
            // 
            // ToolMenuError
            // 
            this.ToolMenuError.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuError.Image")));
            this.ToolMenuError.Name = "ToolMenuError";
            this.ToolMenuError.Size = new System.Drawing.Size(190, 22);
            this.ToolMenuError.Tag = "Error";
            this.ToolMenuError.Text = "隐藏\\显示输出信息(&I)";
            // 
            // ToolMenuHelps
            // 
            this.ToolMenuHelps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuHelp,
            this.ToolMenuAbout});
            this.ToolMenuHelps.Name = "ToolMenuHelps";
            this.ToolMenuHelps.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuHelps.Text = "帮助(&H)";
            this.ToolMenuHelps.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolMenuFile_DropDownItemClicked);
            // 
            // ToolMenuHelp
            // 
            this.ToolMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuHelp.Image")));
            this.ToolMenuHelp.Name = "ToolMenuHelp";
            this.ToolMenuHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.ToolMenuHelp.Size = new System.Drawing.Size(130, 22);
            this.ToolMenuHelp.Tag = "Help";
            this.ToolMenuHelp.Text = "帮助";
            // 
            // ToolMenuAbout
            // 
            this.ToolMenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuAbout.Image")));
            this.ToolMenuAbout.Name = "ToolMenuAbout";
            this.ToolMenuAbout.Size = new System.Drawing.Size(130, 22);
            this.ToolMenuAbout.Tag = "About";
            this.ToolMenuAbout.Text = "关于...(&A)";
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainToolStrip.BackgroundImage")));
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSaveDb,
            this.toolOpen,
            this.toolSaveFile,
            this.toolStripSeparator1,
            this.toolStripNav,
            this.toolStripBuild,
            this.toolStripSeparator4,
            this.toolHelp,
            this.toolAbout,
            this.toolStripSeparator3,
            this.toolExit});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(693, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip1";
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolStrip_ItemClicked);
            // 
            // toolSaveDb
            // 
            this.toolSaveDb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveDb.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveDb.Image")));
            this.toolSaveDb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveDb.Name = "toolSaveDb";
            this.toolSaveDb.Size = new System.Drawing.Size(23, 22);
            this.toolSaveDb.Tag = "SaveDb";
            this.toolSaveDb.Text = "保存到数据库";
            // 
            // toolOpen
            // 
            this.toolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
            this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOpen.Name = "toolOpen";
            this.toolOpen.Size = new System.Drawing.Size(23, 22);
            this.toolOpen.Tag = "Open";
            this.toolOpen.Text = "打开文件";
            this.toolOpen.Visible = false;
            // 
            // toolSaveFile
            // 
            this.toolSaveFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveFile.Image")));
            this.toolSaveFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveFile.Name = "toolSaveFile";
            this.toolSaveFile.Size = new System.Drawing.Size(23, 22);
            this.toolSaveFile.Tag = "SaveFile";
            this.toolSaveFile.Text = "保存为文件";
            this.toolSaveFile.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripNav
            // 
            this.toolStripNav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNav.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNav.Image")));
            this.toolStripNav.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripNav.Name = "toolStripNav";
            this.toolStripNav.Size = new System.Drawing.Size(23, 22);
            this.toolStripNav.Tag = "NavHind";
            this.toolStripNav.Text = "隐藏/显示导航";
            // 
            // toolStripBuild
            // 
            this.toolStripBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBuild.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBuild.Image")));
            this.toolStripBuild.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBuild.Name = "toolStripBuild";
            this.toolStripBuild.Size = new System.Drawing.Size(23, 22);
            this.toolStripBuild.Tag = "BuildInfo";
            this.toolStripBuild.Text = "隐藏\\显示输出信息";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolHelp
            // 
            this.toolHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolHelp.Image")));
            this.toolHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolHelp.Name = "toolHelp";
            this.toolHelp.Size = new System.Drawing.Size(23, 22);
            this.toolHelp.Tag = "Help";
            this.toolHelp.Text = "帮助";
            // 
            // toolAbout
            // 
            this.toolAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolAbout.Image")));
            this.toolAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Size = new System.Drawing.Size(23, 22);
            this.toolAbout.Tag = "About";
            this.toolAbout.Text = "关于";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolExit
            // 
            this.toolExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
            this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExit.Name = "toolExit";
            this.toolExit.Size = new System.Drawing.Size(23, 22);
            this.toolExit.Tag = "Exit";
            this.toolExit.Text = "退出";
            // 
            // formToolStrip
            // 
            this.formToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("formToolStrip.BackgroundImage")));
            this.formToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolProp,
            this.toolPrintView,
            this.toolDel,
            this.toolStripSeparator6,
            this.toolInitForm,
            this.toolRelease,
            this.toolModForm,
            this.toolbtnViewSource,
            this.toolStripSeparator7,
            this.toolTableProp,
            this.toolTdProp,
            this.toolStripSeparator5,
            this.toolTableCtrl,
            this.toolComputeTable,
            this.toolDelTable,
            this.toolInsertRow,
            this.toolDelRow,
            this.toolInsertColumn,
            this.toolDelColumn,
            this.toolMergeRight,
            this.toolMergeDown,
            this.toolStripSeparator2,
            this.toolbtnAlignLeft,
            this.toolbtnAlignCenter,
            this.toolbtnAlignRight,
            this.toolStripSeparator8,
            this.toolbtnMakeTDSameWidth,
            this.toolbtnPageBreak,
            this.toolStripSeparator10,
            this.toolbtnVAlignTop,
            this.toolbtnVAlignMiddle,
            this.toolbtnVAlignBottom,
            this.toolStripSeparator9,
            this.toolUndo,
            this.toolRedo,
            this.toolBuild});
            this.formToolStrip.Location = new System.Drawing.Point(0, 49);
            this.formToolStrip.Name = "formToolStrip";
            this.formToolStrip.Size = new System.Drawing.Size(693, 25);
            this.formToolStrip.TabIndex = 2;
            this.formToolStrip.Text = "toolStrip2";
            this.formToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.formToolStrip_ItemClicked);
            // 
            // toolNew
            // 
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(23, 22);
            this.toolNew.Tag = "New";
            this.toolNew.Text = "新建";
            // 
            // toolProp
            // 
            this.toolProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolProp.Image = ((System.Drawing.Image)(resources.GetObject("toolProp.Image")));
            this.toolProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProp.Name = "toolProp";
            this.toolProp.Size = new System.Drawing.Size(23, 22);
            this.toolProp.Tag = "Prop";
            this.toolProp.Text = "设置";
            // 
            // toolPrintView
            // 
            this.toolPrintView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrintView.Image = ((System.Drawing.Image)(resources.GetObject("toolPrintView.Image")));
            this.toolPrintView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrintView.Name = "toolPrintView";
            this.toolPrintView.Size = new System.Drawing.Size(23, 22);
            this.toolPrintView.Tag = "PrintView";
            this.toolPrintView.Text = "打印预览";
            // 
            // toolDel
            // 
            this.toolDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDel.Image = ((System.Drawing.Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(23, 22);
            this.toolDel.Tag = "Del";
            this.toolDel.Text = "删除";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolInitForm
            // 
            this.toolInitForm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolInitForm.Image = ((System.Drawing.Image)(resources.GetObject("toolInitForm.Image")));
            this.toolInitForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInitForm.Name = "toolInitForm";
            this.toolInitForm.Size = new System.Drawing.Size(23, 22);
            this.toolInitForm.Tag = "InitForm";
            this.toolInitForm.Text = "初始化表单";
            // 
            // toolRelease
            // 
            this.toolRelease.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRelease.Image = ((System.Drawing.Image)(resources.GetObject("toolRelease.Image")));
            this.toolRelease.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRelease.Name = "toolRelease";
            this.toolRelease.Size = new System.Drawing.Size(23, 22);
            this.toolRelease.Tag = "Release";
            this.toolRelease.Text = "发布表单";
            // 
            // toolModForm
            // 
            this.toolModForm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolModForm.Image = ((System.Drawing.Image)(resources.GetObject("toolModForm.Image")));
            this.toolModForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModForm.Name = "toolModForm";
            this.toolModForm.Size = new System.Drawing.Size(23, 22);
            this.toolModForm.Tag = "ModForm";
            this.toolModForm.Text = "修订表单";
            // 
            // toolbtnViewSource
            // 
            this.toolbtnViewSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnViewSource.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnViewSource.Image")));
            this.toolbtnViewSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnViewSource.Name = "toolbtnViewSource";
            this.toolbtnViewSource.Size = new System.Drawing.Size(23, 22);
            this.toolbtnViewSource.Tag = "ViewSource";
            this.toolbtnViewSource.Text = "查看源";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTableProp
            // 
            this.toolTableProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTableProp.Image = ((System.Drawing.Image)(resources.GetObject("toolTableProp.Image")));
            this.toolTableProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTableProp.Name = "toolTableProp";
            this.toolTableProp.Size = new System.Drawing.Size(23, 22);
            this.toolTableProp.Tag = "TableProp";
            this.toolTableProp.Text = "表格属性";
            this.toolTableProp.MouseLeave += new System.EventHandler(this.toolTableProp_MouseLeave);
            this.toolTableProp.MouseEnter += new System.EventHandler(this.toolTableProp_MouseEnter);
            // 
            // toolTdProp
            // 
            this.toolTdProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTdProp.Image = ((System.Drawing.Image)(resources.GetObject("toolTdProp.Image")));
            this.toolTdProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTdProp.Name = "toolTdProp";
            this.toolTdProp.Size = new System.Drawing.Size(23, 22);
            this.toolTdProp.Tag = "TdProp";
            this.toolTdProp.Text = "单元格属性";
            this.toolTdProp.MouseLeave += new System.EventHandler(this.toolTableProp_MouseLeave);
            this.toolTdProp.MouseEnter += new System.EventHandler(this.toolTableProp_MouseEnter);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTableCtrl
            // 
            this.toolTableCtrl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTableCtrl.Image = ((System.Drawing.Image)(resources.GetObject("toolTableCtrl.Image")));
            this.toolTableCtrl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTableCtrl.Name = "toolTableCtrl";
            this.toolTableCtrl.Size = new System.Drawing.Size(23, 22);
            this.toolTableCtrl.Tag = "Table";
            this.toolTableCtrl.Text = "插入表格";
            // 
            // toolComputeTable
            // 
            this.toolComputeTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolComputeTable.Image = ((System.Drawing.Image)(resources.GetObject("toolComputeTable.Image")));
            this.toolComputeTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolComputeTable.Name = "toolComputeTable";
            this.toolComputeTable.Size = new System.Drawing.Size(23, 22);
            this.toolComputeTable.Tag = "ComputeTable";
            this.toolComputeTable.Text = "插入列表式数据表格";
            // 
            // toolDelTable
            // 
            this.toolDelTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelTable.Image = ((System.Drawing.Image)(resources.GetObject("toolDelTable.Image")));
            this.toolDelTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelTable.Name = "toolDelTable";
            this.toolDelTable.Size = new System.Drawing.Size(23, 22);
            this.toolDelTable.Tag = "DelTable";
            this.toolDelTable.Text = "删除表格";
            this.toolDelTable.MouseLeave += new System.EventHandler(this.toolTableProp_MouseLeave);
            this.toolDelTable.MouseEnter += new System.EventHandler(this.toolTableProp_MouseEnter);
            // 
            // toolInsertRow
            // 
            this.toolInsertRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolInsertRow.Image = ((System.Drawing.Image)(resources.GetObject("toolInsertRow.Image")));
            this.toolInsertRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInsertRow.Name = "toolInsertRow";
            this.toolInsertRow.Size = new System.Drawing.Size(23, 22);
            this.toolInsertRow.Tag = "InsertRow";
            this.toolInsertRow.Text = "插入行";
            // 
            // toolDelRow
            // 
            this.toolDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelRow.Image = ((System.Drawing.Image)(resources.GetObject("toolDelRow.Image")));
            this.toolDelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelRow.Name = "toolDelRow";
            this.toolDelRow.Size = new System.Drawing.Size(23, 22);
            this.toolDelRow.Tag = "DelRow";
            this.toolDelRow.Text = "删除行";
            // 
            // toolInsertColumn
            // 
            this.toolInsertColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolInsertColumn.Image = ((System.Drawing.Image)(resources.GetObject("toolInsertColumn.Image")));
            this.toolInsertColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInsertColumn.Name = "toolInsertColumn";
            this.toolInsertColumn.Size = new System.Drawing.Size(23, 22);
            this.toolInsertColumn.Tag = "InsertColumn";
            this.toolInsertColumn.Text = "插入列";
            // 
            // toolDelColumn
            // 
            this.toolDelColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelColumn.Image = ((System.Drawing.Image)(resources.GetObject("toolDelColumn.Image")));
            this.toolDelColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelColumn.Name = "toolDelColumn";
            this.toolDelColumn.Size = new System.Drawing.Size(23, 22);
            this.toolDelColumn.Tag = "DelColumn";
            this.toolDelColumn.Text = "删除列";
            // 
            // toolMergeRight
            // 
            this.toolMergeRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMergeRight.Image = ((System.Drawing.Image)(resources.GetObject("toolMergeRight.Image")));
            this.toolMergeRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMergeRight.Name = "toolMergeRight";
            this.toolMergeRight.Size = new System.Drawing.Size(23, 22);
            this.toolMergeRight.Tag = "MergeRight";
            this.toolMergeRight.Text = "向右合并";
            // 
            // toolMergeDown
            // 
            this.toolMergeDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMergeDown.Image = ((System.Drawing.Image)(resources.GetObject("toolMergeDown.Image")));
            this.toolMergeDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMergeDown.Name = "toolMergeDown";
            this.toolMergeDown.Size = new System.Drawing.Size(23, 22);
            this.toolMergeDown.Tag = "MergeDown";
            this.toolMergeDown.Text = "向下合并";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnAlignLeft
            // 
            this.toolbtnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnAlignLeft.Image")));
            this.toolbtnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnAlignLeft.Name = "toolbtnAlignLeft";
            this.toolbtnAlignLeft.Size = new System.Drawing.Size(23, 22);
            this.toolbtnAlignLeft.Tag = "AlignLeft";
            this.toolbtnAlignLeft.Text = "左对齐";
            // 
            // toolbtnAlignCenter
            // 
            this.toolbtnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnAlignCenter.Image")));
            this.toolbtnAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnAlignCenter.Name = "toolbtnAlignCenter";
            this.toolbtnAlignCenter.Size = new System.Drawing.Size(23, 22);
            this.toolbtnAlignCenter.Tag = "AlignCenter";
            this.toolbtnAlignCenter.Text = "水平居中对齐";
            // 
            // toolbtnAlignRight
            // 
            this.toolbtnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnAlignRight.Image")));
            this.toolbtnAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnAlignRight.Name = "toolbtnAlignRight";
            this.toolbtnAlignRight.Size = new System.Drawing.Size(23, 22);
            this.toolbtnAlignRight.Tag = "AlignRight";
            this.toolbtnAlignRight.Text = "右对齐";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnMakeTDSameWidth
            // 
            this.toolbtnMakeTDSameWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnMakeTDSameWidth.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnMakeTDSameWidth.Image")));
            this.toolbtnMakeTDSameWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnMakeTDSameWidth.Name = "toolbtnMakeTDSameWidth";
            this.toolbtnMakeTDSameWidth.Size = new System.Drawing.Size(23, 22);
            this.toolbtnMakeTDSameWidth.Tag = "MakeTDSameWidth";
            this.toolbtnMakeTDSameWidth.Text = "修正单元格宽度";
            // 
            // toolbtnPageBreak
            // 
            this.toolbtnPageBreak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnPageBreak.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnPageBreak.Image")));
            this.toolbtnPageBreak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnPageBreak.Name = "toolbtnPageBreak";
            this.toolbtnPageBreak.Size = new System.Drawing.Size(23, 22);
            this.toolbtnPageBreak.Tag = "PageBreak";
            this.toolbtnPageBreak.Text = "插入分页符";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnVAlignTop
            // 
            this.toolbtnVAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnVAlignTop.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnVAlignTop.Image")));
            this.toolbtnVAlignTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnVAlignTop.Name = "toolbtnVAlignTop";
            this.toolbtnVAlignTop.Size = new System.Drawing.Size(23, 22);
            this.toolbtnVAlignTop.Tag = "VAlignTop";
            this.toolbtnVAlignTop.Text = "上对齐";
            // 
            // toolbtnVAlignMiddle
            // 
            this.toolbtnVAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnVAlignMiddle.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnVAlignMiddle.Image")));
            this.toolbtnVAlignMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnVAlignMiddle.Name = "toolbtnVAlignMiddle";
            this.toolbtnVAlignMiddle.Size = new System.Drawing.Size(23, 22);
            this.toolbtnVAlignMiddle.Tag = "VAlignMiddle";
            this.toolbtnVAlignMiddle.Text = "垂直居中对齐";
            // 
            // toolbtnVAlignBottom
            // 
            this.toolbtnVAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnVAlignBottom.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnVAlignBottom.Image")));
            this.toolbtnVAlignBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnVAlignBottom.Name = "toolbtnVAlignBottom";
            this.toolbtnVAlignBottom.Size = new System.Drawing.Size(23, 22);
            this.toolbtnVAlignBottom.Tag = "VAlignBottom";
            this.toolbtnVAlignBottom.Text = "下对齐";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolUndo
            // 
            this.toolUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolUndo.Image")));
            this.toolUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUndo.Name = "toolUndo";
            this.toolUndo.Size = new System.Drawing.Size(23, 20);
            this.toolUndo.Tag = "Undo";
            this.toolUndo.Text = "撤消";
            this.toolUndo.Visible = false;
            // 
            // toolRedo
            // 
            this.toolRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolRedo.Image")));
            this.toolRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRedo.Name = "toolRedo";
            this.toolRedo.Size = new System.Drawing.Size(23, 20);
            this.toolRedo.Tag = "Redo";
            this.toolRedo.Text = "重做";
            this.toolRedo.Visible = false;
            // 
            // toolBuild
            // 
            this.toolBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuild.Image = ((System.Drawing.Image)(resources.GetObject("toolBuild.Image")));
            this.toolBuild.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuild.Name = "toolBuild";
            this.toolBuild.Size = new System.Drawing.Size(23, 20);
            this.toolBuild.Tag = "Build";
            this.toolBuild.Text = "编译";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip1.BackgroundImage")));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSL1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 492);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(693, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripSL1
            // 
            this.toolStripSL1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSL1.Name = "toolStripSL1";
            this.toolStripSL1.Size = new System.Drawing.Size(0, 17);
            // 
            // navPanelContainer
            // 
            this.navPanelContainer.BackColor = System.Drawing.Color.White;
            this.navPanelContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navPanelContainer.BackgroundImage")));
            this.navPanelContainer.Controls.Add(this.tabCtrl);
            this.navPanelContainer.Controls.Add(this.panel1);
            this.navPanelContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.navPanelContainer.Location = new System.Drawing.Point(0, 74);
            this.navPanelContainer.Name = "navPanelContainer";
            this.navPanelContainer.Size = new System.Drawing.Size(200, 418);
            this.navPanelContainer.TabIndex = 4;
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabForm);
            this.tabCtrl.Controls.Add(this.tabTable);
            this.tabCtrl.Controls.Add(this.tabCtrls);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 20);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(200, 398);
            this.tabCtrl.TabIndex = 0;
            this.tabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabCtrl_SelectedIndexChanged);
            // 
            // tabForm
            // 
            this.tabForm.Controls.Add(this.formTreeView);
            this.tabForm.Location = new System.Drawing.Point(4, 21);
            this.tabForm.Name = "tabForm";
            this.tabForm.Padding = new System.Windows.Forms.Padding(3);
            this.tabForm.Size = new System.Drawing.Size(192, 373);
            this.tabForm.TabIndex = 0;
            this.tabForm.Text = "业务表单";
            this.tabForm.UseVisualStyleBackColor = true;
            // 
            // formTreeView
            // 
            this.formTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formTreeView.HideSelection = false;
            this.formTreeView.ImageIndex = 0;
            this.formTreeView.ImageList = this.imageListTree;
            this.formTreeView.Location = new System.Drawing.Point(3, 3);
            this.formTreeView.Name = "formTreeView";
            this.formTreeView.SelectedImageIndex = 0;
            this.formTreeView.Size = new System.Drawing.Size(186, 367);
            this.formTreeView.TabIndex = 0;
            this.formTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.formTreeView_AfterCollapse);
            this.formTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.formTreeView_BeforeExpand);
            this.formTreeView.DoubleClick += new System.EventHandler(this.formTreeView_DoubleClick);
            this.formTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.formTreeView_MouseUp);
            this.formTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.formTreeView_AfterSelect);
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "ico_s_1.gif");
            this.imageListTree.Images.SetKeyName(1, "ico_s_2.gif");
            this.imageListTree.Images.SetKeyName(2, "ico_s_5.gif");
            this.imageListTree.Images.SetKeyName(3, "ico_s_3.gif");
            this.imageListTree.Images.SetKeyName(4, "ico_s_6.gif");
            this.imageListTree.Images.SetKeyName(5, "ico_s_7.gif");
            this.imageListTree.Images.SetKeyName(6, "ico_s_4.gif");
            this.imageListTree.Images.SetKeyName(7, "ico_s_8.gif");
            this.imageListTree.Images.SetKeyName(8, "ico_s_9.gif");
            this.imageListTree.Images.SetKeyName(9, "HTMLSubmitHS.png");
            // 
            // tabTable
            // 
            this.tabTable.Controls.Add(this.tableTreeView);
            this.tabTable.Location = new System.Drawing.Point(4, 21);
            this.tabTable.Name = "tabTable";
            this.tabTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabTable.Size = new System.Drawing.Size(192, 373);
            this.tabTable.TabIndex = 1;
            this.tabTable.Text = "数据表";
            this.tabTable.UseVisualStyleBackColor = true;
            // 
            // tableTreeView
            // 
            this.tableTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTreeView.HideSelection = false;
            this.tableTreeView.ImageIndex = 0;
            this.tableTreeView.ImageList = this.imageListTree;
            this.tableTreeView.Location = new System.Drawing.Point(3, 3);
            this.tableTreeView.Name = "tableTreeView";
            this.tableTreeView.SelectedImageIndex = 0;
            this.tableTreeView.Size = new System.Drawing.Size(186, 367);
            this.tableTreeView.TabIndex = 0;
            this.tableTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tableTreeView_AfterCollapse);
            this.tableTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tableTreeView_BeforeExpand);
            this.tableTreeView.DoubleClick += new System.EventHandler(this.tableTreeView_DoubleClick);
            this.tableTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableTreeView_MouseUp);
            this.tableTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tableTreeView_AfterSelect);
            this.tableTreeView.MouseLeave += new System.EventHandler(this.tableTreeView_MouseLeave);
            // 
            // tabCtrls
            // 
            this.tabCtrls.Controls.Add(this.fieldTreeView);
            this.tabCtrls.Controls.Add(this.toolStripCtrl);
            this.tabCtrls.Location = new System.Drawing.Point(4, 21);
            this.tabCtrls.Name = "tabCtrls";
            this.tabCtrls.Size = new System.Drawing.Size(192, 373);
            this.tabCtrls.TabIndex = 2;
            this.tabCtrls.Text = "控件";
            this.tabCtrls.UseVisualStyleBackColor = true;
            // 
            // fieldTreeView
            // 
            this.fieldTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldTreeView.HideSelection = false;
            this.fieldTreeView.ImageIndex = 0;
            this.fieldTreeView.ImageList = this.imageListTree;
            this.fieldTreeView.Location = new System.Drawing.Point(0, 170);
            this.fieldTreeView.Name = "fieldTreeView";
            this.fieldTreeView.SelectedImageIndex = 0;
            this.fieldTreeView.Size = new System.Drawing.Size(192, 203);
            this.fieldTreeView.TabIndex = 0;
            this.fieldTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.fieldTreeView_AfterSelect);
            this.fieldTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.fieldTreeView_ItemDrag);
            this.fieldTreeView.MouseLeave += new System.EventHandler(this.fieldTreeView_MouseLeave);
            // 
            // toolStripCtrl
            // 
            this.toolStripCtrl.AllowDrop = true;
            this.toolStripCtrl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolPointer,
            this.toolDemo,
            this.toolSingleText,
            this.toolmanyText,
            this.toolImage,
            this.toolDrapDown,
            this.toolCheckBox});
            this.toolStripCtrl.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripCtrl.Location = new System.Drawing.Point(0, 0);
            this.toolStripCtrl.Name = "toolStripCtrl";
            this.toolStripCtrl.Size = new System.Drawing.Size(192, 170);
            this.toolStripCtrl.TabIndex = 1;
            this.toolStripCtrl.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripCtrl_ItemClicked);
            // 
            // toolPointer
            // 
            this.toolPointer.Image = ((System.Drawing.Image)(resources.GetObject("toolPointer.Image")));
            this.toolPointer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolPointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPointer.Name = "toolPointer";
            this.toolPointer.Size = new System.Drawing.Size(190, 20);
            this.toolPointer.Tag = "Pointer";
            this.toolPointer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolDemo
            // 
            this.toolDemo.Image = ((System.Drawing.Image)(resources.GetObject("toolDemo.Image")));
            this.toolDemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolDemo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDemo.Name = "toolDemo";
            this.toolDemo.Size = new System.Drawing.Size(190, 20);
            this.toolDemo.Tag = "Demo";
            this.toolDemo.Text = " 标注";
            this.toolDemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolDemo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolSingleText
            // 
            this.toolSingleText.Image = ((System.Drawing.Image)(resources.GetObject("toolSingleText.Image")));
            this.toolSingleText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolSingleText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSingleText.Name = "toolSingleText";
            this.toolSingleText.Size = new System.Drawing.Size(190, 20);
            this.toolSingleText.Tag = "SingleText";
            this.toolSingleText.Text = " 单行文本";
            this.toolSingleText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolmanyText
            // 
            this.toolmanyText.Image = ((System.Drawing.Image)(resources.GetObject("toolmanyText.Image")));
            this.toolmanyText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolmanyText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmanyText.Name = "toolmanyText";
            this.toolmanyText.Size = new System.Drawing.Size(190, 20);
            this.toolmanyText.Tag = "manyText";
            this.toolmanyText.Text = " 多行文本";
            this.toolmanyText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolImage
            // 
            this.toolImage.Image = ((System.Drawing.Image)(resources.GetObject("toolImage.Image")));
            this.toolImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolImage.Name = "toolImage";
            this.toolImage.Size = new System.Drawing.Size(190, 20);
            this.toolImage.Tag = "Image";
            this.toolImage.Text = " 图片";
            this.toolImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolDrapDown
            // 
            this.toolDrapDown.Image = ((System.Drawing.Image)(resources.GetObject("toolDrapDown.Image")));
            this.toolDrapDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolDrapDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrapDown.Name = "toolDrapDown";
            this.toolDrapDown.Size = new System.Drawing.Size(190, 20);
            this.toolDrapDown.Tag = "DrapDown";
            this.toolDrapDown.Text = " 下拉框";
            this.toolDrapDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // toolCheckBox
            // 
            this.toolCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("toolCheckBox.Image")));
            this.toolCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolCheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCheckBox.Name = "toolCheckBox";
            this.toolCheckBox.Size = new System.Drawing.Size(190, 20);
            this.toolCheckBox.Tag = "CheckBox";
            this.toolCheckBox.Text = " 选择框";
            this.toolCheckBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolCtrlItem_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 20);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "导航";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.butNavClosePin);
            this.panel2.Controls.Add(this.butNavSizePin);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(134, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(66, 20);
            this.panel2.TabIndex = 0;
            // 
            // butNavClosePin
            // 
            this.butNavClosePin.FlatAppearance.BorderSize = 0;
            this.butNavClosePin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butNavClosePin.ForeColor = System.Drawing.Color.RoyalBlue;
            this.butNavClosePin.Image = ((System.Drawing.Image)(resources.GetObject("butNavClosePin.Image")));
            this.butNavClosePin.Location = new System.Drawing.Point(44, 4);
            this.butNavClosePin.Name = "butNavClosePin";
            this.butNavClosePin.Size = new System.Drawing.Size(16, 16);
            this.butNavClosePin.TabIndex = 1;
            this.butNavClosePin.UseVisualStyleBackColor = true;
            this.butNavClosePin.Click += new System.EventHandler(this.butNavClosePin_Click);
            // 
            // butNavSizePin
            // 
            this.butNavSizePin.FlatAppearance.BorderSize = 0;
            this.butNavSizePin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butNavSizePin.ForeColor = System.Drawing.Color.RoyalBlue;
            this.butNavSizePin.Image = ((System.Drawing.Image)(resources.GetObject("butNavSizePin.Image")));
            this.butNavSizePin.Location = new System.Drawing.Point(22, 4);
            this.butNavSizePin.Name = "butNavSizePin";
            this.butNavSizePin.Size = new System.Drawing.Size(16, 16);
            this.butNavSizePin.TabIndex = 0;
            this.butNavSizePin.UseVisualStyleBackColor = true;
            this.butNavSizePin.Visible = false;
            this.butNavSizePin.Click += new System.EventHandler(this.butNavSizePin_Click);
            // 
            // contextMenuForm
            // 
            this.contextMenuForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.formMINew,
            this.formMISave,
            this.toolStripMenuItem1,
            this.formMIProperties,
            this.formMIPrintPreview,
            this.toolStripMenuItem3,
            this.formMIRelease,
            this.formMIRevision,
            this.toolStripMenuItem4,
            this.formMIDelete,
            this.toolStripMenuItem5,
            this.formMIMoveToSelNode});
            this.contextMenuForm.Name = "contextMenuForm";
            this.contextMenuForm.Size = new System.Drawing.Size(167, 204);
            this.contextMenuForm.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuForm_ItemClicked);
            this.contextMenuForm.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForm_Opening);
            // 
            // formMINew
            // 
            this.formMINew.Name = "formMINew";
            this.formMINew.Size = new System.Drawing.Size(166, 22);
            this.formMINew.Tag = "New";
            this.formMINew.Text = "新建表单";
            // 
            // formMISave
            // 
            this.formMISave.Name = "formMISave";
            this.formMISave.Size = new System.Drawing.Size(166, 22);
            this.formMISave.Tag = "Save";
            this.formMISave.Text = "保存表单";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // formMIPrintPreview
            // 
            this.formMIPrintPreview.Name = "formMIPrintPreview";
            this.formMIPrintPreview.Size = new System.Drawing.Size(166, 22);
            this.formMIPrintPreview.Tag = "PrintPreview";
            this.formMIPrintPreview.Text = "打印预览";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(163, 6);
            // 
            // formMIRelease
            // 
            this.formMIRelease.Name = "formMIRelease";
            this.formMIRelease.Size = new System.Drawing.Size(166, 22);
            this.formMIRelease.Tag = "Release";
            this.formMIRelease.Text = "发布表单";
            // 
            // formMIRevision
            // 
            this.formMIRevision.Name = "formMIRevision";
            this.formMIRevision.Size = new System.Drawing.Size(166, 22);
            this.formMIRevision.Tag = "Revision";
            this.formMIRevision.Text = "修订表单";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(163, 6);
            // 
            // formMIDelete
            // 
            this.formMIDelete.Name = "formMIDelete";
            this.formMIDelete.Size = new System.Drawing.Size(166, 22);
            this.formMIDelete.Tag = "Delete";
            this.formMIDelete.Text = "删除表单";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(163, 6);
            // 
            // formMIMoveToSelNode
            // 
            this.formMIMoveToSelNode.Name = "formMIMoveToSelNode";
            this.formMIMoveToSelNode.Size = new System.Drawing.Size(166, 22);
            this.formMIMoveToSelNode.Tag = "MoveToSelNode";
            this.formMIMoveToSelNode.Text = "跳至当前打开表单";
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(200, 74);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 418);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // mainPanelContainer
            // 
            this.mainPanelContainer.BackColor = System.Drawing.Color.White;
            this.mainPanelContainer.Controls.Add(this.drawPanel);
            this.mainPanelContainer.Controls.Add(this.splitter2);
            this.mainPanelContainer.Controls.Add(this.buildPanel);
            this.mainPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanelContainer.Location = new System.Drawing.Point(206, 74);
            this.mainPanelContainer.Name = "mainPanelContainer";
            this.mainPanelContainer.Size = new System.Drawing.Size(487, 418);
            this.mainPanelContainer.TabIndex = 6;
            // 
            // drawPanel
            // 
            this.drawPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("drawPanel.BackgroundImage")));
            this.drawPanel.Controls.Add(this.tabContainer);
            this.drawPanel.Controls.Add(this.panelTable);
            this.drawPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawPanel.Location = new System.Drawing.Point(0, 0);
            this.drawPanel.Name = "drawPanel";
            this.drawPanel.Size = new System.Drawing.Size(487, 313);
            this.drawPanel.TabIndex = 2;
            // 
            // tabContainer
            // 
            this.tabContainer.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabContainer.Controls.Add(this.tabDesin);
            this.tabContainer.Controls.Add(this.tabHTML);
            this.tabContainer.Controls.Add(this.tabPreView);
            this.tabContainer.Controls.Add(this.tabTableInfo);
            this.tabContainer.Controls.Add(this.tabRestriction);
            this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(0, 90);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.SelectedIndex = 0;
            this.tabContainer.Size = new System.Drawing.Size(487, 223);
            this.tabContainer.TabIndex = 2;
            this.tabContainer.SelectedIndexChanged += new System.EventHandler(this.tabContainer_SelectedIndexChanged);
            // 
            // tabDesin
            // 
            this.tabDesin.Controls.Add(this.htmlEditor);
            this.tabDesin.Location = new System.Drawing.Point(4, 4);
            this.tabDesin.Name = "tabDesin";
            this.tabDesin.Padding = new System.Windows.Forms.Padding(3);
            this.tabDesin.Size = new System.Drawing.Size(479, 198);
            this.tabDesin.TabIndex = 0;
            this.tabDesin.Text = "设计";
            this.tabDesin.UseVisualStyleBackColor = true;
            // 
            // htmlEditor
            // 
            this.htmlEditor.AutoScroll = true;
            this.htmlEditor.ContextMenuStrip = this.contextMenuStripHtmlShow;
            this.htmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditor.LastClickedElement = null;
            this.htmlEditor.Location = new System.Drawing.Point(3, 3);
            this.htmlEditor.Margin = new System.Windows.Forms.Padding(2);
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.ReadOnly = false;
            this.htmlEditor.SelectedHtml = "";
            this.htmlEditor.Size = new System.Drawing.Size(473, 192);
            this.htmlEditor.TabIndex = 0;
            // 
            // contextMenuStripHtmlShow
            // 
            this.contextMenuStripHtmlShow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem,
            this.CutToolStripMenuItem,
            this.PastToolStripMenuItem,
            this.htmlMIPasteAsText,
            this.DeltoolStripMenuItem,
            this.htmlMISP1,
            this.htmlMISP5,
            this.htmlMITextBorders,
            this.htmlMISetAllTxtCtrlVals,
            this.htmlMISetAllTxtCtrlValNames,
            this.htmlMISetAllTxtCtrlValDomains,
            this.htmlMIClearAllTxtCtrlVals,
            this.htmlMISP4,
            this.htmlMIAutoSetCtrlDomains,
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD,
            this.htmlMISP2,
            this.CtrlToolStripMenuItem,
            this.FontToolStripMenuItem,
            this.htmlMITABLEProps,
            this.htmlMITABLEFont,
            this.htmlMISP3,
            this.htmlMIOverWrite,
            this.htmlMISP6,
            this.ToolStripMenuItemForm});
            this.contextMenuStripHtmlShow.Name = "contextMenuStrip2";
            this.contextMenuStripHtmlShow.Size = new System.Drawing.Size(251, 436);
            this.contextMenuStripHtmlShow.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripHtmlShow_ItemClicked);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyToolStripMenuItem.Image")));
            this.CopyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.CopyToolStripMenuItem.Tag = "Copy";
            this.CopyToolStripMenuItem.Text = "复制";
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CutToolStripMenuItem.Image")));
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            this.CutToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.CutToolStripMenuItem.Tag = "Cut";
            this.CutToolStripMenuItem.Text = "剪切";
            // 
            // PastToolStripMenuItem
            // 
            this.PastToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PastToolStripMenuItem.Image")));
            this.PastToolStripMenuItem.Name = "PastToolStripMenuItem";
            this.PastToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.PastToolStripMenuItem.Tag = "Paste";
            this.PastToolStripMenuItem.Text = "粘贴";
            // 
            // htmlMIPasteAsText
            // 
            this.htmlMIPasteAsText.Name = "htmlMIPasteAsText";
            this.htmlMIPasteAsText.Size = new System.Drawing.Size(250, 22);
            this.htmlMIPasteAsText.Tag = "PasteAsText";
            this.htmlMIPasteAsText.Text = "粘贴文本";
            // 
            // DeltoolStripMenuItem
            // 
            this.DeltoolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("DeltoolStripMenuItem.Image")));
            this.DeltoolStripMenuItem.Name = "DeltoolStripMenuItem";
            this.DeltoolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.DeltoolStripMenuItem.Tag = "Del";
            this.DeltoolStripMenuItem.Text = "删除";
            // 
            // htmlMISP1
            // 
            this.htmlMISP1.Name = "htmlMISP1";
            this.htmlMISP1.Size = new System.Drawing.Size(247, 6);
            // 
            // htmlMISP5
            // 
            this.htmlMISP5.Name = "htmlMISP5";
            this.htmlMISP5.Size = new System.Drawing.Size(247, 6);
            // 
            // htmlMITextBorders
            // 
            this.htmlMITextBorders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.htmlMISetTxtCtrlBorderSolid,
            this.htmlMISetTxtCtrlBorderDotted,
            this.htmlMISetTxtCtrlBorderDashed,
            this.htmlMISetTxtCtrlBorderDouble,
            this.htmlMISetTxtCtrlBorderGroove,
            this.htmlMISetTxtCtrlBorderRidge,
            this.htmlMISetTxtCtrlBorderInset,
            this.htmlMISetTxtCtrlBorderOutset,
            this.htmlMISetTxtCtrlBorderNone,
            this.htmlMISetTxtCtrlBorderRemove});
            this.htmlMITextBorders.Name = "htmlMITextBorders";
            this.htmlMITextBorders.Size = new System.Drawing.Size(250, 22);
            this.htmlMITextBorders.Text = "所有文本框的边框设置为";
            this.htmlMITextBorders.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripHtmlShow_ItemClicked);
            // 
            // htmlMISetTxtCtrlBorderSolid
            // 
            this.htmlMISetTxtCtrlBorderSolid.Name = "htmlMISetTxtCtrlBorderSolid";
            this.htmlMISetTxtCtrlBorderSolid.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderSolid.Tag = "solid";
            this.htmlMISetTxtCtrlBorderSolid.Text = "实线";
            // 
            // htmlMISetTxtCtrlBorderDotted
            // 
            this.htmlMISetTxtCtrlBorderDotted.Name = "htmlMISetTxtCtrlBorderDotted";
            this.htmlMISetTxtCtrlBorderDotted.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderDotted.Tag = "dotted";
            this.htmlMISetTxtCtrlBorderDotted.Text = "虚线";
            // 
            // htmlMISetTxtCtrlBorderDashed
            // 
            this.htmlMISetTxtCtrlBorderDashed.Name = "htmlMISetTxtCtrlBorderDashed";
            this.htmlMISetTxtCtrlBorderDashed.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderDashed.Tag = "dashed";
            this.htmlMISetTxtCtrlBorderDashed.Text = "破折线";
            // 
            // htmlMISetTxtCtrlBorderDouble
            // 
            this.htmlMISetTxtCtrlBorderDouble.Name = "htmlMISetTxtCtrlBorderDouble";
            this.htmlMISetTxtCtrlBorderDouble.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderDouble.Tag = "double";
            this.htmlMISetTxtCtrlBorderDouble.Text = "双线";
            // 
            // htmlMISetTxtCtrlBorderGroove
            // 
            this.htmlMISetTxtCtrlBorderGroove.Name = "htmlMISetTxtCtrlBorderGroove";
            this.htmlMISetTxtCtrlBorderGroove.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderGroove.Tag = "groove";
            this.htmlMISetTxtCtrlBorderGroove.Text = "槽线";
            // 
            // htmlMISetTxtCtrlBorderRidge
            // 
            this.htmlMISetTxtCtrlBorderRidge.Name = "htmlMISetTxtCtrlBorderRidge";
            this.htmlMISetTxtCtrlBorderRidge.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderRidge.Tag = "ridge";
            this.htmlMISetTxtCtrlBorderRidge.Text = "脊线";
            // 
            // htmlMISetTxtCtrlBorderInset
            // 
            this.htmlMISetTxtCtrlBorderInset.Name = "htmlMISetTxtCtrlBorderInset";
            this.htmlMISetTxtCtrlBorderInset.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderInset.Tag = "inset";
            this.htmlMISetTxtCtrlBorderInset.Text = "内嵌";
            // 
            // htmlMISetTxtCtrlBorderOutset
            // 
            this.htmlMISetTxtCtrlBorderOutset.Name = "htmlMISetTxtCtrlBorderOutset";
            this.htmlMISetTxtCtrlBorderOutset.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderOutset.Tag = "outset";
            this.htmlMISetTxtCtrlBorderOutset.Text = "突起";
            // 
            // htmlMISetTxtCtrlBorderNone
            // 
            this.htmlMISetTxtCtrlBorderNone.Name = "htmlMISetTxtCtrlBorderNone";
            this.htmlMISetTxtCtrlBorderNone.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderNone.Tag = "none";
            this.htmlMISetTxtCtrlBorderNone.Text = "无";
            // 
            // htmlMISetTxtCtrlBorderRemove
            // 
            this.htmlMISetTxtCtrlBorderRemove.Name = "htmlMISetTxtCtrlBorderRemove";
            this.htmlMISetTxtCtrlBorderRemove.Size = new System.Drawing.Size(106, 22);
            this.htmlMISetTxtCtrlBorderRemove.Tag = "remove";
            this.htmlMISetTxtCtrlBorderRemove.Text = "未设置";
            // 
            // htmlMISetAllTxtCtrlVals
            // 
            this.htmlMISetAllTxtCtrlVals.Name = "htmlMISetAllTxtCtrlVals";
            this.htmlMISetAllTxtCtrlVals.Size = new System.Drawing.Size(250, 22);
            this.htmlMISetAllTxtCtrlVals.Tag = "SetAllTxtCtrlVals";
            this.htmlMISetAllTxtCtrlVals.Text = "所有文本框的值设置为对应字段名";
            // 
            // htmlMISetAllTxtCtrlValNames
            // 
            this.htmlMISetAllTxtCtrlValNames.Name = "htmlMISetAllTxtCtrlValNames";
            this.htmlMISetAllTxtCtrlValNames.Size = new System.Drawing.Size(250, 22);
            this.htmlMISetAllTxtCtrlValNames.Tag = "SetAllTxtCtrlValNames";
            this.htmlMISetAllTxtCtrlValNames.Text = "所有文本框的值设置为其中文名称";
            // 
            // htmlMISetAllTxtCtrlValDomains
            // 
            this.htmlMISetAllTxtCtrlValDomains.Name = "htmlMISetAllTxtCtrlValDomains";
            this.htmlMISetAllTxtCtrlValDomains.Size = new System.Drawing.Size(250, 22);
            this.htmlMISetAllTxtCtrlValDomains.Tag = "SetAllTxtCtrlValDomains";
            this.htmlMISetAllTxtCtrlValDomains.Text = "所有文本框的值设置为其域名";
            // 
            // htmlMIClearAllTxtCtrlVals
            // 
            this.htmlMIClearAllTxtCtrlVals.Name = "htmlMIClearAllTxtCtrlVals";
            this.htmlMIClearAllTxtCtrlVals.Size = new System.Drawing.Size(250, 22);
            this.htmlMIClearAllTxtCtrlVals.Tag = "ClearAllTxtCtrlVals";
            this.htmlMIClearAllTxtCtrlVals.Text = "清除所有文本框的值";
            // 
            // htmlMISP4
            // 
            this.htmlMISP4.Name = "htmlMISP4";
            this.htmlMISP4.Size = new System.Drawing.Size(247, 6);
            // 
            // htmlMIAutoSetCtrlDomains
            // 
            this.htmlMIAutoSetCtrlDomains.Name = "htmlMIAutoSetCtrlDomains";
            this.htmlMIAutoSetCtrlDomains.Size = new System.Drawing.Size(250, 22);
            this.htmlMIAutoSetCtrlDomains.Tag = "AutoSetCtrlDomains";
            this.htmlMIAutoSetCtrlDomains.Text = "自动设置控件域";
            // 
            // htmlMIAutoAppendCtrlFieldNameToLeftTD
            // 
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD.Name = "htmlMIAutoAppendCtrlFieldNameToLeftTD";
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD.Size = new System.Drawing.Size(250, 22);
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD.Tag = "AutoAppendCtrlFieldNameToLeftTD";
            this.htmlMIAutoAppendCtrlFieldNameToLeftTD.Text = "用字段名自动填充控件左侧单元格";
            // 
            // htmlMISP2
            // 
            this.htmlMISP2.Name = "htmlMISP2";
            this.htmlMISP2.Size = new System.Drawing.Size(247, 6);
            // 
            // CtrlToolStripMenuItem
            // 
            this.CtrlToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CtrlToolStripMenuItem.Image")));
            this.CtrlToolStripMenuItem.Name = "CtrlToolStripMenuItem";
            this.CtrlToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.CtrlToolStripMenuItem.Tag = "CtrlProp";
            this.CtrlToolStripMenuItem.Text = "控件属性";
            // 
            // FontToolStripMenuItem
            // 
            this.FontToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FontToolStripMenuItem.Image")));
            this.FontToolStripMenuItem.Name = "FontToolStripMenuItem";
            this.FontToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.FontToolStripMenuItem.Tag = "Font";
            this.FontToolStripMenuItem.Text = "字体设置";
            // 
            // htmlMITABLEProps
            // 
            this.htmlMITABLEProps.Name = "htmlMITABLEProps";
            this.htmlMITABLEProps.Size = new System.Drawing.Size(250, 22);
            this.htmlMITABLEProps.Tag = "HtmlTableProp";
            this.htmlMITABLEProps.Text = "表格属性";
            // 
            // htmlMITABLEFont
            // 
            this.htmlMITABLEFont.Name = "htmlMITABLEFont";
            this.htmlMITABLEFont.Size = new System.Drawing.Size(250, 22);
            this.htmlMITABLEFont.Tag = "HtmlTableFont";
            this.htmlMITABLEFont.Text = "表格字体设置";
            // 
            // htmlMISP3
            // 
            this.htmlMISP3.Name = "htmlMISP3";
            this.htmlMISP3.Size = new System.Drawing.Size(247, 6);
            // 
            // htmlMIOverWrite
            // 
            this.htmlMIOverWrite.Name = "htmlMIOverWrite";
            this.htmlMIOverWrite.Size = new System.Drawing.Size(250, 22);
            this.htmlMIOverWrite.Tag = "OverWrite";
            this.htmlMIOverWrite.Text = "覆盖已发布版本";
            // 
            // htmlMISP6
            // 
            this.htmlMISP6.Name = "htmlMISP6";
            this.htmlMISP6.Size = new System.Drawing.Size(247, 6);
            // 
            // ToolStripMenuItemForm
            // 
            this.ToolStripMenuItemForm.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemForm.Image")));
            this.ToolStripMenuItemForm.Name = "ToolStripMenuItemForm";
            this.ToolStripMenuItemForm.Size = new System.Drawing.Size(250, 22);
            this.ToolStripMenuItemForm.Tag = "TableProp";
            this.ToolStripMenuItemForm.Text = "表单设计属性";
            // 
            // tabHTML
            // 
            this.tabHTML.Location = new System.Drawing.Point(4, 4);
            this.tabHTML.Name = "tabHTML";
            this.tabHTML.Padding = new System.Windows.Forms.Padding(3);
            this.tabHTML.Size = new System.Drawing.Size(479, 198);
            this.tabHTML.TabIndex = 1;
            this.tabHTML.Text = "HTML";
            this.tabHTML.UseVisualStyleBackColor = true;
            // 
            // tabPreView
            // 
            this.tabPreView.Controls.Add(this.htmlEditorPreView);
            this.tabPreView.Location = new System.Drawing.Point(4, 4);
            this.tabPreView.Name = "tabPreView";
            this.tabPreView.Size = new System.Drawing.Size(479, 198);
            this.tabPreView.TabIndex = 2;
            this.tabPreView.Text = "预览";
            this.tabPreView.UseVisualStyleBackColor = true;
            // 
            // htmlEditorPreView
            // 
            this.htmlEditorPreView.AutoScroll = true;
            this.htmlEditorPreView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditorPreView.LastClickedElement = null;
            this.htmlEditorPreView.Location = new System.Drawing.Point(0, 0);
            this.htmlEditorPreView.Margin = new System.Windows.Forms.Padding(2);
            this.htmlEditorPreView.Name = "htmlEditorPreView";
            this.htmlEditorPreView.ReadOnly = false;
            this.htmlEditorPreView.SelectedHtml = "";
            this.htmlEditorPreView.Size = new System.Drawing.Size(479, 198);
            this.htmlEditorPreView.TabIndex = 0;
            // 
            // tabTableInfo
            // 
            this.tabTableInfo.Controls.Add(this.panelFieldInfo);
            this.tabTableInfo.Controls.Add(this.panelTableInfo);
            this.tabTableInfo.Location = new System.Drawing.Point(4, 4);
            this.tabTableInfo.Name = "tabTableInfo";
            this.tabTableInfo.Size = new System.Drawing.Size(479, 198);
            this.tabTableInfo.TabIndex = 3;
            this.tabTableInfo.Text = "一般信息";
            this.tabTableInfo.UseVisualStyleBackColor = true;
            // 
            // panelFieldInfo
            // 
            this.panelFieldInfo.Controls.Add(this.groupBox2);
            this.panelFieldInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFieldInfo.Location = new System.Drawing.Point(0, 42);
            this.panelFieldInfo.Name = "panelFieldInfo";
            this.panelFieldInfo.Size = new System.Drawing.Size(479, 156);
            this.panelFieldInfo.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgFieldInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(479, 156);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "列";
            // 
            // dgFieldInfo
            // 
            this.dgFieldInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFieldInfo.ContextMenuStrip = this.menuStripDelField;
            this.dgFieldInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgFieldInfo.Location = new System.Drawing.Point(3, 17);
            this.dgFieldInfo.Name = "dgFieldInfo";
            this.dgFieldInfo.RowTemplate.Height = 23;
            this.dgFieldInfo.Size = new System.Drawing.Size(473, 136);
            this.dgFieldInfo.TabIndex = 0;
            this.dgFieldInfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFieldInfo_CellValueChanged);
            this.dgFieldInfo.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgFieldInfo_CellBeginEdit);
            this.dgFieldInfo.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFieldInfo_CellEndEdit);
            this.dgFieldInfo.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgFieldInfo_RowHeaderMouseClick);
            // 
            // menuStripDelField
            // 
            this.menuStripDelField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelField});
            this.menuStripDelField.Name = "menuStripDelField";
            this.menuStripDelField.Size = new System.Drawing.Size(95, 26);
            // 
            // ToolStripMenuItemDelField
            // 
            this.ToolStripMenuItemDelField.Name = "ToolStripMenuItemDelField";
            this.ToolStripMenuItemDelField.Size = new System.Drawing.Size(94, 22);
            this.ToolStripMenuItemDelField.Text = "删除";
            this.ToolStripMenuItemDelField.Click += new System.EventHandler(this.ToolStripMenuItemDelField_Click);
            // 
            // panelTableInfo
            // 
            this.panelTableInfo.Controls.Add(this.txtTableNameCn);
            this.panelTableInfo.Controls.Add(this.label3);
            this.panelTableInfo.Controls.Add(this.label4);
            this.panelTableInfo.Controls.Add(this.txtTableNameEng);
            this.panelTableInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTableInfo.Location = new System.Drawing.Point(0, 0);
            this.panelTableInfo.Name = "panelTableInfo";
            this.panelTableInfo.Size = new System.Drawing.Size(479, 42);
            this.panelTableInfo.TabIndex = 0;
            // 
            // txtTableNameCn
            // 
            this.txtTableNameCn.Location = new System.Drawing.Point(244, 15);
            this.txtTableNameCn.MaxLength = 20;
            this.txtTableNameCn.Name = "txtTableNameCn";
            this.txtTableNameCn.ReadOnly = true;
            this.txtTableNameCn.Size = new System.Drawing.Size(94, 21);
            this.txtTableNameCn.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(179, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "中文名称:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "名称:";
            // 
            // txtTableNameEng
            // 
            this.txtTableNameEng.Location = new System.Drawing.Point(51, 15);
            this.txtTableNameEng.MaxLength = 15;
            this.txtTableNameEng.Name = "txtTableNameEng";
            this.txtTableNameEng.ReadOnly = true;
            this.txtTableNameEng.Size = new System.Drawing.Size(105, 21);
            this.txtTableNameEng.TabIndex = 12;
            // 
            // tabRestriction
            // 
            this.tabRestriction.Controls.Add(this.groupBox4);
            this.tabRestriction.Controls.Add(this.groupBox3);
            this.tabRestriction.Location = new System.Drawing.Point(4, 4);
            this.tabRestriction.Name = "tabRestriction";
            this.tabRestriction.Size = new System.Drawing.Size(479, 198);
            this.tabRestriction.TabIndex = 4;
            this.tabRestriction.Text = "唯一索引";
            this.tabRestriction.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgIndexDefined);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 95);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(479, 103);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "唯一索引定义";
            // 
            // dgIndexDefined
            // 
            this.dgIndexDefined.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgIndexDefined.ContextMenuStrip = this.menuStripDelUniqueField;
            this.dgIndexDefined.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgIndexDefined.Location = new System.Drawing.Point(3, 17);
            this.dgIndexDefined.Name = "dgIndexDefined";
            this.dgIndexDefined.RowTemplate.Height = 23;
            this.dgIndexDefined.Size = new System.Drawing.Size(473, 83);
            this.dgIndexDefined.TabIndex = 0;
            this.dgIndexDefined.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexDefined_CellValueChanged);
            this.dgIndexDefined.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexDefined_CellEndEdit);
            this.dgIndexDefined.MouseLeave += new System.EventHandler(this.dgIndexDefined_MouseLeave);
            this.dgIndexDefined.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgIndexDefined_DataError);
            this.dgIndexDefined.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgIndexDefined_RowHeaderMouseClick);
            // 
            // menuStripDelUniqueField
            // 
            this.menuStripDelUniqueField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelUniqueField});
            this.menuStripDelUniqueField.Name = "menuStripDelUniqueField";
            this.menuStripDelUniqueField.Size = new System.Drawing.Size(95, 26);
            // 
            // ToolStripMenuItemDelUniqueField
            // 
            this.ToolStripMenuItemDelUniqueField.Name = "ToolStripMenuItemDelUniqueField";
            this.ToolStripMenuItemDelUniqueField.Size = new System.Drawing.Size(94, 22);
            this.ToolStripMenuItemDelUniqueField.Text = "删除";
            this.ToolStripMenuItemDelUniqueField.Click += new System.EventHandler(this.ToolStripMenuItemDelUniqueField_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgIndexName);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(479, 95);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据表唯一索引";
            // 
            // dgIndexName
            // 
            this.dgIndexName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgIndexName.ContextMenuStrip = this.menuStripDelUniqueName;
            this.dgIndexName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgIndexName.Location = new System.Drawing.Point(3, 17);
            this.dgIndexName.Name = "dgIndexName";
            this.dgIndexName.RowTemplate.Height = 23;
            this.dgIndexName.Size = new System.Drawing.Size(473, 75);
            this.dgIndexName.TabIndex = 0;
            this.dgIndexName.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexName_CellValueChanged);
            this.dgIndexName.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexName_RowEnter);
            this.dgIndexName.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexName_CellEndEdit);
            this.dgIndexName.MouseLeave += new System.EventHandler(this.dgIndexName_MouseLeave);
            this.dgIndexName.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIndexName_CellClick);
            this.dgIndexName.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgIndexName_RowHeaderMouseClick);
            // 
            // menuStripDelUniqueName
            // 
            this.menuStripDelUniqueName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelUniqueName});
            this.menuStripDelUniqueName.Name = "menuStripDelUniqueName";
            this.menuStripDelUniqueName.Size = new System.Drawing.Size(95, 26);
            // 
            // ToolStripMenuItemDelUniqueName
            // 
            this.ToolStripMenuItemDelUniqueName.Name = "ToolStripMenuItemDelUniqueName";
            this.ToolStripMenuItemDelUniqueName.Size = new System.Drawing.Size(94, 22);
            this.ToolStripMenuItemDelUniqueName.Text = "删除";
            this.ToolStripMenuItemDelUniqueName.Click += new System.EventHandler(this.ToolStripMenuItemDelUniqueName_Click);
            // 
            // panelTable
            // 
            this.panelTable.Controls.Add(this.groupBox1);
            this.panelTable.Controls.Add(this.toolStripTable);
            this.panelTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTable.Location = new System.Drawing.Point(0, 0);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(487, 90);
            this.panelTable.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbSQL);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(487, 65);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SQL文本";
            // 
            // tbSQL
            // 
            this.tbSQL.BackColor = System.Drawing.Color.White;
            this.tbSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSQL.Location = new System.Drawing.Point(3, 17);
            this.tbSQL.Multiline = true;
            this.tbSQL.Name = "tbSQL";
            this.tbSQL.ReadOnly = true;
            this.tbSQL.Size = new System.Drawing.Size(481, 45);
            this.tbSQL.TabIndex = 1;
            // 
            // toolStripTable
            // 
            this.toolStripTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripTable.BackgroundImage")));
            this.toolStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDelete,
            this.toolApply,
            this.toolSQL,
            this.toolReload});
            this.toolStripTable.Location = new System.Drawing.Point(0, 0);
            this.toolStripTable.Name = "toolStripTable";
            this.toolStripTable.Size = new System.Drawing.Size(487, 25);
            this.toolStripTable.TabIndex = 0;
            this.toolStripTable.Text = "toolStrip1";
            this.toolStripTable.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripTable_ItemClicked);
            this.toolStripTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripTable_MouseMove);
            // 
            // toolDelete
            // 
            this.toolDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolDelete.Image")));
            this.toolDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(23, 22);
            this.toolDelete.Tag = "Delete";
            this.toolDelete.Text = "删除字段";
            // 
            // toolApply
            // 
            this.toolApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolApply.Image = ((System.Drawing.Image)(resources.GetObject("toolApply.Image")));
            this.toolApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolApply.Name = "toolApply";
            this.toolApply.Size = new System.Drawing.Size(23, 22);
            this.toolApply.Tag = "Apply";
            this.toolApply.Text = "应用";
            // 
            // toolSQL
            // 
            this.toolSQL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSQL.Image = ((System.Drawing.Image)(resources.GetObject("toolSQL.Image")));
            this.toolSQL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSQL.Name = "toolSQL";
            this.toolSQL.Size = new System.Drawing.Size(23, 22);
            this.toolSQL.Tag = "SQL";
            this.toolSQL.Text = "隐藏\\显示SQL";
            // 
            // toolReload
            // 
            this.toolReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolReload.Image = ((System.Drawing.Image)(resources.GetObject("toolReload.Image")));
            this.toolReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolReload.Name = "toolReload";
            this.toolReload.Size = new System.Drawing.Size(23, 22);
            this.toolReload.Tag = "Reload";
            this.toolReload.Text = "还原";
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 313);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(487, 5);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // buildPanel
            // 
            this.buildPanel.Controls.Add(this.tbBuild);
            this.buildPanel.Controls.Add(this.panel3);
            this.buildPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buildPanel.Location = new System.Drawing.Point(0, 318);
            this.buildPanel.Name = "buildPanel";
            this.buildPanel.Size = new System.Drawing.Size(487, 100);
            this.buildPanel.TabIndex = 0;
            // 
            // tbBuild
            // 
            this.tbBuild.BackColor = System.Drawing.Color.White;
            this.tbBuild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbBuild.Location = new System.Drawing.Point(0, 20);
            this.tbBuild.Multiline = true;
            this.tbBuild.Name = "tbBuild";
            this.tbBuild.ReadOnly = true;
            this.tbBuild.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBuild.Size = new System.Drawing.Size(487, 80);
            this.tbBuild.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(487, 20);
            this.panel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "输出信息";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.butBuildClosePin);
            this.panel4.Controls.Add(this.butBuildSizePin);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(398, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(89, 20);
            this.panel4.TabIndex = 0;
            // 
            // butBuildClosePin
            // 
            this.butBuildClosePin.FlatAppearance.BorderSize = 0;
            this.butBuildClosePin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butBuildClosePin.ForeColor = System.Drawing.Color.RoyalBlue;
            this.butBuildClosePin.Image = ((System.Drawing.Image)(resources.GetObject("butBuildClosePin.Image")));
            this.butBuildClosePin.Location = new System.Drawing.Point(66, 4);
            this.butBuildClosePin.Name = "butBuildClosePin";
            this.butBuildClosePin.Size = new System.Drawing.Size(16, 16);
            this.butBuildClosePin.TabIndex = 3;
            this.butBuildClosePin.UseVisualStyleBackColor = true;
            this.butBuildClosePin.Click += new System.EventHandler(this.butBuildClosePin_Click);
            // 
            // butBuildSizePin
            // 
            this.butBuildSizePin.FlatAppearance.BorderSize = 0;
            this.butBuildSizePin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butBuildSizePin.ForeColor = System.Drawing.Color.RoyalBlue;
            this.butBuildSizePin.Image = ((System.Drawing.Image)(resources.GetObject("butBuildSizePin.Image")));
            this.butBuildSizePin.Location = new System.Drawing.Point(44, 4);
            this.butBuildSizePin.Name = "butBuildSizePin";
            this.butBuildSizePin.Size = new System.Drawing.Size(16, 16);
            this.butBuildSizePin.TabIndex = 2;
            this.butBuildSizePin.UseVisualStyleBackColor = true;
            this.butBuildSizePin.Visible = false;
            this.butBuildSizePin.Click += new System.EventHandler(this.butBuildSizePin_Click);
            // 
            // ctrlImageList
            // 
            this.ctrlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ctrlImageList.ImageStream")));
            this.ctrlImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ctrlImageList.Images.SetKeyName(0, "accounttable.gif");
            this.ctrlImageList.Images.SetKeyName(1, "image.gif");
            this.ctrlImageList.Images.SetKeyName(2, "select.gif");
            this.ctrlImageList.Images.SetKeyName(3, "table.gif");
            this.ctrlImageList.Images.SetKeyName(4, "text.gif");
            this.ctrlImageList.Images.SetKeyName(5, "textarea.gif");
            this.ctrlImageList.Images.SetKeyName(6, "绘制文字.gif");
            // 
            // contextMenuTable
            // 
            this.contextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tableMINew,
            this.toolStripMenuItem6,
            this.tableMIMoveToSelNode});
            this.contextMenuTable.Name = "contextMenuTable";
            this.contextMenuTable.Size = new System.Drawing.Size(179, 54);
            this.contextMenuTable.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuTable_ItemClicked);
            this.contextMenuTable.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTable_Opening);
            // 
            // tableMINew
            // 
            this.tableMINew.Name = "tableMINew";
            this.tableMINew.Size = new System.Drawing.Size(178, 22);
            this.tableMINew.Tag = "New";
            this.tableMINew.Text = "新建数据表";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(175, 6);
            // 
            // tableMIMoveToSelNode
            // 
            this.tableMIMoveToSelNode.Name = "tableMIMoveToSelNode";
            this.tableMIMoveToSelNode.Size = new System.Drawing.Size(178, 22);
            this.tableMIMoveToSelNode.Tag = "MoveToSelNode";
            this.tableMIMoveToSelNode.Text = "跳至当前打开数据表";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 514);
            this.Controls.Add(this.mainPanelContainer);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.navPanelContainer);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.formToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表单设计器";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.formToolStrip.ResumeLayout(false);
            this.formToolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.navPanelContainer.ResumeLayout(false);
            this.tabCtrl.ResumeLayout(false);
            this.tabForm.ResumeLayout(false);
            this.tabTable.ResumeLayout(false);
            this.tabCtrls.ResumeLayout(false);
            this.tabCtrls.PerformLayout();
            this.toolStripCtrl.ResumeLayout(false);
            this.toolStripCtrl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.contextMenuForm.ResumeLayout(false);
            this.mainPanelContainer.ResumeLayout(false);
            this.drawPanel.ResumeLayout(false);
            this.tabContainer.ResumeLayout(false);
            this.tabDesin.ResumeLayout(false);
            this.contextMenuStripHtmlShow.ResumeLayout(false);
            this.tabPreView.ResumeLayout(false);
            this.tabTableInfo.ResumeLayout(false);
            this.panelFieldInfo.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFieldInfo)).EndInit();
            this.menuStripDelField.ResumeLayout(false);
            this.panelTableInfo.ResumeLayout(false);
            this.panelTableInfo.PerformLayout();
            this.tabRestriction.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgIndexDefined)).EndInit();
            this.menuStripDelUniqueField.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgIndexName)).EndInit();
            this.menuStripDelUniqueName.ResumeLayout(false);
            this.panelTable.ResumeLayout(false);
            this.panelTable.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStripTable.ResumeLayout(false);
            this.toolStripTable.PerformLayout();
            this.buildPanel.ResumeLayout(false);
            this.buildPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.contextMenuTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
