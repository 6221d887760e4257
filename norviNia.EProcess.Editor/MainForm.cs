/*
 * Builds the editor window: docked toolbars, menus, navigation tree, drawing canvas and build
 * grid, each routing clicks to shared handlers.
 */
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using norviNia.EProcess.Common;
using norviNia.EForm.Handler;
using norviNia.EProcess.ServerMeta;

namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.flowToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolButtonPointer = new System.Windows.Forms.ToolStripButton();
            this.toolDrawRect = new System.Windows.Forms.ToolStripButton();
            this.toolDrawRoundRect = new System.Windows.Forms.ToolStripButton();
            this.toolDrawEllipse = new System.Windows.Forms.ToolStripButton();
            this.toolDrawLine = new System.Windows.Forms.ToolStripButton();
            this.toolDrawLines = new System.Windows.Forms.ToolStripButton();
            this.toolDrawLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolFlowOriginate = new System.Windows.Forms.ToolStripButton();
            this.toolDrawManualTrans = new System.Windows.Forms.ToolStripButton();
            this.toolDrawManualRoute = new System.Windows.Forms.ToolStripButton();
            this.toolDrawAutoRoute = new System.Windows.Forms.ToolStripButton();
            this.toolDrawJoinAuditing = new System.Windows.Forms.ToolStripButton();
            this.toolDrawNavigation = new System.Windows.Forms.ToolStripButton();
            this.toolDrawEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolActivityListSet = new System.Windows.Forms.ToolStripButton();
            this.toolBuild = new System.Windows.Forms.ToolStripButton();
            this.toolRelease = new System.Windows.Forms.ToolStripButton();
            this.toolDelFlow = new System.Windows.Forms.ToolStripButton();
            this.toolFlowProp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolProcessDefine = new System.Windows.Forms.ToolStripButton();
            this.toolButAllActFromProp = new System.Windows.Forms.ToolStripButton();
            this.drawToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolCut = new System.Windows.Forms.ToolStripButton();
            this.toolCopy = new System.Windows.Forms.ToolStripButton();
            this.toolPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUndo = new System.Windows.Forms.ToolStripButton();
            this.toolRedo = new System.Windows.Forms.ToolStripButton();
            this.toolZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolZoomToSize = new System.Windows.Forms.ToolStripButton();
            this.toolRestore = new System.Windows.Forms.ToolStripButton();
            this.toolShowGrid = new System.Windows.Forms.ToolStripButton();
            this.toolGridSetup = new System.Windows.Forms.ToolStripButton();
            this.toolDefaultProp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAlignLefts = new System.Windows.Forms.ToolStripButton();
            this.toolAlignMiddles = new System.Windows.Forms.ToolStripButton();
            this.toolAlignRights = new System.Windows.Forms.ToolStripButton();
            this.toolAlignBottoms = new System.Windows.Forms.ToolStripButton();
            this.toolAlignCenters = new System.Windows.Forms.ToolStripButton();
            this.toolAlignTops = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolToTopLayer = new System.Windows.Forms.ToolStripButton();
            this.toolLayerUp = new System.Windows.Forms.ToolStripButton();
            this.toolToBottomLayer = new System.Windows.Forms.ToolStripButton();
            this.toolLayerDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCenterH = new System.Windows.Forms.ToolStripButton();
            this.toolCenterV = new System.Windows.Forms.ToolStripButton();
            this.toolMakeSpacingEqualH = new System.Windows.Forms.ToolStripButton();
            this.toolMakeSpacingEqualV = new System.Windows.Forms.ToolStripButton();
            this.toolMakeSameWidth = new System.Windows.Forms.ToolStripButton();
            this.toolMakeSameHeight = new System.Windows.Forms.ToolStripButton();
            this.toolMakeSameSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolGroup = new System.Windows.Forms.ToolStripButton();
            this.toolUnGroup = new System.Windows.Forms.ToolStripButton();
            this.publicToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolOpen = new System.Windows.Forms.ToolStripButton();
            this.toolAddGroup = new System.Windows.Forms.ToolStripButton();
            this.toolSaveFile = new System.Windows.Forms.ToolStripButton();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolSaveAsDB = new System.Windows.Forms.ToolStripButton();
            this.toolSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolPrintView = new System.Windows.Forms.ToolStripButton();
            this.toolPrintSetup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolNavPanel = new System.Windows.Forms.ToolStripButton();
            this.toolBuildGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolHelp = new System.Windows.Forms.ToolStripButton();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.ToolMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuView = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuNav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuBuild = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuEntity = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuShowGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuGridSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuHelpItme = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolSelStatu = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.navPanel = new System.Windows.Forms.Panel();
            this.navBussinesPanel = new System.Windows.Forms.Panel();
            this.flowTabCtrl = new System.Windows.Forms.TabControl();
            this.navTabPage = new System.Windows.Forms.TabPage();
            this.navTreeView = new System.Windows.Forms.TreeView();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemCreateBiz = new System.Windows.Forms.ToolStripMenuItem();
            this.PropBusssinesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemCreateFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolReleaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBuildMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DelProcessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropProcessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BizMenuItemSplit = new System.Windows.Forms.ToolStripSeparator();
            this.BizMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DepBizMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemDept = new System.Windows.Forms.ToolStripMenuItem();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPageActivity = new System.Windows.Forms.TabPage();
            this.dgActivityItem = new System.Windows.Forms.DataGridView();
            this.extTabCtrl = new System.Windows.Forms.TabControl();
            this.preViewTabPage = new System.Windows.Forms.TabPage();
            this.preViewPanel = new System.Windows.Forms.Panel();
            this.navCommonPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.butNavClose = new System.Windows.Forms.Button();
            this.navSplitter = new System.Windows.Forms.Splitter();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.drawPanelParent = new System.Windows.Forms.Panel();
            this.drawingPanel = new norviNia.EProcess.Framework.Controls.CsDrawingPanel();
            this.buildSplitter = new System.Windows.Forms.Splitter();
            this.buildPanel = new System.Windows.Forms.Panel();
            this.buildGrid = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.butBuildClose = new System.Windows.Forms.Button();
            this.contextMenuPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miPanelProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.miPSp1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPanelCut = new System.Windows.Forms.ToolStripMenuItem();
            this.miPanelCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPanelPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miPSp2 = new System.Windows.Forms.ToolStripSeparator();
            this.miPanelSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miPanelSelAllProcEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.miPanelSelAllNonProcEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.miPSp3 = new System.Windows.Forms.ToolStripSeparator();
            this.miPanelDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemDelForms = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelFormSet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelParSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miPanelSetAllParToAllUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMsgSet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemClearLimitDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuPanel.SuspendLayout();
            this.flowToolStrip.SuspendLayout();
            this.drawToolStrip.SuspendLayout();
            this.publicToolStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.navPanel.SuspendLayout();
            this.navBussinesPanel.SuspendLayout();
            this.flowTabCtrl.SuspendLayout();
            this.navTabPage.SuspendLayout();
            this.contextMenuTree.SuspendLayout();
            this.tabPageActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityItem)).BeginInit();
            this.extTabCtrl.SuspendLayout();
            this.preViewTabPage.SuspendLayout();
            this.navCommonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.containerPanel.SuspendLayout();
            this.drawPanelParent.SuspendLayout();
            this.buildPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buildGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuPanel
            // 
            this.menuPanel.Controls.Add(this.flowToolStrip);
            this.menuPanel.Controls.Add(this.drawToolStrip);
            this.menuPanel.Controls.Add(this.publicToolStrip);
            this.menuPanel.Controls.Add(this.mainMenuStrip);
            this.menuPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuPanel.Location = new System.Drawing.Point(0, 0);
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Size = new System.Drawing.Size(895, 101);
            this.menuPanel.TabIndex = 0;
            // 
            // flowToolStrip
            // 
            this.flowToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowToolStrip.BackgroundImage")));
            this.flowToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonPointer,
            this.toolDrawRect,
            this.toolDrawRoundRect,
            this.toolDrawEllipse,
            this.toolDrawLine,
            this.toolDrawLines,
            this.toolDrawLabel,
            this.toolStripSeparator8,
            this.toolFlowOriginate,
            this.toolDrawManualTrans,
            this.toolDrawManualRoute,
            this.toolDrawAutoRoute,
            this.toolDrawJoinAuditing,
            this.toolDrawNavigation,
            this.toolDrawEnd,
            this.toolStripSeparator11,
            this.toolActivityListSet,
            this.toolBuild,
            this.toolRelease,
            this.toolDelFlow,
            this.toolFlowProp,
            this.toolStripSeparator12,
            this.toolProcessDefine,
            this.toolButAllActFromProp});
            this.flowToolStrip.Location = new System.Drawing.Point(0, 74);
            this.flowToolStrip.Name = "flowToolStrip";
            this.flowToolStrip.Size = new System.Drawing.Size(895, 25);
            this.flowToolStrip.TabIndex = 3;
            this.flowToolStrip.Text = "toolStrip1";
            this.flowToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.flowToolStrip_ItemClicked);
            // 
            // toolButtonPointer
            // 
            this.toolButtonPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPointer.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonPointer.Image")));
            this.toolButtonPointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonPointer.Name = "toolButtonPointer";
            this.toolButtonPointer.Size = new System.Drawing.Size(23, 22);
            this.toolButtonPointer.Tag = "Select";
            this.toolButtonPointer.Text = "选择";
            // 
            // toolDrawRect
            // 
            this.toolDrawRect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawRect.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawRect.Image")));
            this.toolDrawRect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawRect.Name = "toolDrawRect";
            this.toolDrawRect.Size = new System.Drawing.Size(23, 22);
            this.toolDrawRect.Tag = "DrawRect";
            this.toolDrawRect.Text = "矩形";
            // 
            // toolDrawRoundRect
            // 
            this.toolDrawRoundRect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawRoundRect.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawRoundRect.Image")));
            this.toolDrawRoundRect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawRoundRect.Name = "toolDrawRoundRect";
            this.toolDrawRoundRect.Size = new System.Drawing.Size(23, 22);
            this.toolDrawRoundRect.Tag = "DrawRoundRect";
            this.toolDrawRoundRect.Text = "圆角矩形";
            // 
            // toolDrawEllipse
            // 
            this.toolDrawEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawEllipse.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawEllipse.Image")));
            this.toolDrawEllipse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawEllipse.Name = "toolDrawEllipse";
            this.toolDrawEllipse.Size = new System.Drawing.Size(23, 22);
            this.toolDrawEllipse.Tag = "DrawEllipse";
            this.toolDrawEllipse.Text = "椭圆";
            // 
            // toolDrawLine
            // 
            this.toolDrawLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawLine.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawLine.Image")));
            this.toolDrawLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawLine.Name = "toolDrawLine";
            this.toolDrawLine.Size = new System.Drawing.Size(23, 22);
            this.toolDrawLine.Tag = "DrawLine";
            this.toolDrawLine.Text = "线";
            // 
            // toolDrawLines
            // 
            this.toolDrawLines.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawLines.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawLines.Image")));
            this.toolDrawLines.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawLines.Name = "toolDrawLines";
            this.toolDrawLines.Size = new System.Drawing.Size(23, 22);
            this.toolDrawLines.Tag = "DrawLines";
            this.toolDrawLines.Text = "连续线";
            // 
            // toolDrawLabel
            // 
            this.toolDrawLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawLabel.Image")));
            this.toolDrawLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawLabel.Name = "toolDrawLabel";
            this.toolDrawLabel.Size = new System.Drawing.Size(23, 22);
            this.toolDrawLabel.Tag = "DrawLabel";
            this.toolDrawLabel.Text = "备注";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolFlowOriginate
            // 
            this.toolFlowOriginate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFlowOriginate.Image = ((System.Drawing.Image)(resources.GetObject("toolFlowOriginate.Image")));
            this.toolFlowOriginate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFlowOriginate.Name = "toolFlowOriginate";
            this.toolFlowOriginate.Size = new System.Drawing.Size(23, 22);
            this.toolFlowOriginate.Tag = "FlowOriginate";
            this.toolFlowOriginate.Text = "流程起点";
            // 
            // toolDrawManualTrans
            // 
            this.toolDrawManualTrans.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawManualTrans.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawManualTrans.Image")));
            this.toolDrawManualTrans.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawManualTrans.Name = "toolDrawManualTrans";
            this.toolDrawManualTrans.Size = new System.Drawing.Size(23, 22);
            this.toolDrawManualTrans.Tag = "DrawManualTrans";
            this.toolDrawManualTrans.Text = "人工处理";
            // 
            // toolDrawManualRoute
            // 
            this.toolDrawManualRoute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawManualRoute.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawManualRoute.Image")));
            this.toolDrawManualRoute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawManualRoute.Name = "toolDrawManualRoute";
            this.toolDrawManualRoute.Size = new System.Drawing.Size(23, 22);
            this.toolDrawManualRoute.Tag = "DrawManualRoute";
            this.toolDrawManualRoute.Text = "人工路由";
            // 
            // toolDrawAutoRoute
            // 
            this.toolDrawAutoRoute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawAutoRoute.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawAutoRoute.Image")));
            this.toolDrawAutoRoute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawAutoRoute.Name = "toolDrawAutoRoute";
            this.toolDrawAutoRoute.Size = new System.Drawing.Size(23, 22);
            this.toolDrawAutoRoute.Tag = "DrawAutoRoute";
            this.toolDrawAutoRoute.Text = "自动路由";
            // 
            // toolDrawJoinAuditing
            // 
            this.toolDrawJoinAuditing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawJoinAuditing.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawJoinAuditing.Image")));
            this.toolDrawJoinAuditing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawJoinAuditing.Name = "toolDrawJoinAuditing";
            this.toolDrawJoinAuditing.Size = new System.Drawing.Size(23, 22);
            this.toolDrawJoinAuditing.Tag = "DrawJoinAuditing";
            this.toolDrawJoinAuditing.Text = "会审";
            // 
            // toolDrawNavigation
            // 
            this.toolDrawNavigation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawNavigation.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawNavigation.Image")));
            this.toolDrawNavigation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawNavigation.Name = "toolDrawNavigation";
            this.toolDrawNavigation.Size = new System.Drawing.Size(23, 22);
            this.toolDrawNavigation.Tag = "DrawNavigation";
            this.toolDrawNavigation.Text = "导航线";
            // 
            // toolDrawEnd
            // 
            this.toolDrawEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDrawEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolDrawEnd.Image")));
            this.toolDrawEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDrawEnd.Name = "toolDrawEnd";
            this.toolDrawEnd.Size = new System.Drawing.Size(23, 22);
            this.toolDrawEnd.Tag = "DrawEnd";
            this.toolDrawEnd.Text = "流程结束";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // toolActivityListSet
            // 
            this.toolActivityListSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolActivityListSet.Image = ((System.Drawing.Image)(resources.GetObject("toolActivityListSet.Image")));
            this.toolActivityListSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolActivityListSet.Name = "toolActivityListSet";
            this.toolActivityListSet.Size = new System.Drawing.Size(23, 22);
            this.toolActivityListSet.Tag = "ActivityListSet";
            this.toolActivityListSet.Text = "表单域批量设置";
            // 
            // toolBuild
            // 
            this.toolBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuild.Image = ((System.Drawing.Image)(resources.GetObject("toolBuild.Image")));
            this.toolBuild.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuild.Name = "toolBuild";
            this.toolBuild.Size = new System.Drawing.Size(23, 22);
            this.toolBuild.Tag = "Build";
            this.toolBuild.Text = "编译";
            // 
            // toolRelease
            // 
            this.toolRelease.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRelease.Image = ((System.Drawing.Image)(resources.GetObject("toolRelease.Image")));
            this.toolRelease.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRelease.Name = "toolRelease";
            this.toolRelease.Size = new System.Drawing.Size(23, 22);
            this.toolRelease.Tag = "Release";
            this.toolRelease.Text = "发布";
            // 
            // toolDelFlow
            // 
            this.toolDelFlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelFlow.Image = ((System.Drawing.Image)(resources.GetObject("toolDelFlow.Image")));
            this.toolDelFlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelFlow.Name = "toolDelFlow";
            this.toolDelFlow.Size = new System.Drawing.Size(23, 22);
            this.toolDelFlow.Tag = "DelFlow";
            this.toolDelFlow.Text = "删除流程";
            // 
            // toolFlowProp
            // 
            this.toolFlowProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFlowProp.Image = ((System.Drawing.Image)(resources.GetObject("toolFlowProp.Image")));
            this.toolFlowProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFlowProp.Name = "toolFlowProp";
            this.toolFlowProp.Size = new System.Drawing.Size(23, 22);
            this.toolFlowProp.Tag = "FlowProp";
            this.toolFlowProp.Text = "流程属性";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // toolProcessDefine
            // 
            this.toolProcessDefine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolProcessDefine.Image = ((System.Drawing.Image)(resources.GetObject("toolProcessDefine.Image")));
            this.toolProcessDefine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProcessDefine.Name = "toolProcessDefine";
            this.toolProcessDefine.Size = new System.Drawing.Size(23, 22);
            this.toolProcessDefine.Tag = "ProcessDefine";
            this.toolProcessDefine.Text = "业务信息";
            // 
            // toolButAllActFromProp
            // 
            this.toolButAllActFromProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButAllActFromProp.Image = ((System.Drawing.Image)(resources.GetObject("toolButAllActFromProp.Image")));
            this.toolButAllActFromProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButAllActFromProp.Name = "toolButAllActFromProp";
            this.toolButAllActFromProp.Size = new System.Drawing.Size(23, 22);
            this.toolButAllActFromProp.Tag = "AllActionFromProp";
            this.toolButAllActFromProp.Text = "批量设置";
            // 
            // drawToolStrip
            // 
            this.drawToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("drawToolStrip.BackgroundImage")));
            this.drawToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolCut,
            this.toolCopy,
            this.toolPaste,
            this.toolStripSeparator3,
            this.toolUndo,
            this.toolRedo,
            this.toolZoomIn,
            this.toolZoomOut,
            this.toolZoomToSize,
            this.toolRestore,
            this.toolShowGrid,
            this.toolGridSetup,
            this.toolDefaultProp,
            this.toolStripSeparator4,
            this.toolAlignLefts,
            this.toolAlignMiddles,
            this.toolAlignRights,
            this.toolAlignBottoms,
            this.toolAlignCenters,
            this.toolAlignTops,
            this.toolStripSeparator5,
            this.toolToTopLayer,
            this.toolLayerUp,
            this.toolToBottomLayer,
            this.toolLayerDown,
            this.toolStripSeparator6,
            this.toolCenterH,
            this.toolCenterV,
            this.toolMakeSpacingEqualH,
            this.toolMakeSpacingEqualV,
            this.toolMakeSameWidth,
            this.toolMakeSameHeight,
            this.toolMakeSameSize,
            this.toolStripSeparator7,
            this.toolGroup,
            this.toolUnGroup});
            this.drawToolStrip.Location = new System.Drawing.Point(0, 49);
            this.drawToolStrip.Name = "drawToolStrip";
            this.drawToolStrip.Size = new System.Drawing.Size(895, 25);
            this.drawToolStrip.TabIndex = 2;
            this.drawToolStrip.Text = "toolStrip1";
            this.drawToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.drawToolStrip_ItemClicked);
            // 
            // toolCut
            // 
            this.toolCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCut.Image = ((System.Drawing.Image)(resources.GetObject("toolCut.Image")));
            this.toolCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCut.Name = "toolCut";
            this.toolCut.Size = new System.Drawing.Size(23, 22);
            this.toolCut.Tag = "Cut";
            this.toolCut.Text = "剪切图元";
            // 
            // toolCopy
            // 
            this.toolCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolCopy.Image")));
            this.toolCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCopy.Name = "toolCopy";
            this.toolCopy.Size = new System.Drawing.Size(23, 22);
            this.toolCopy.Tag = "Copy";
            this.toolCopy.Text = "复制图元";
            // 
            // toolPaste
            // 
            this.toolPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPaste.Image = ((System.Drawing.Image)(resources.GetObject("toolPaste.Image")));
            this.toolPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPaste.Name = "toolPaste";
            this.toolPaste.Size = new System.Drawing.Size(23, 22);
            this.toolPaste.Tag = "Paste";
            this.toolPaste.Text = "粘贴图元";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolUndo
            // 
            this.toolUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolUndo.Image")));
            this.toolUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUndo.Name = "toolUndo";
            this.toolUndo.Size = new System.Drawing.Size(23, 22);
            this.toolUndo.Tag = "Undo";
            this.toolUndo.Text = "撤消";
            // 
            // toolRedo
            // 
            this.toolRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolRedo.Image")));
            this.toolRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRedo.Name = "toolRedo";
            this.toolRedo.Size = new System.Drawing.Size(23, 22);
            this.toolRedo.Tag = "Redo";
            this.toolRedo.Text = "重做";
            // 
            // toolZoomIn
            // 
            this.toolZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomIn.Image")));
            this.toolZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomIn.Name = "toolZoomIn";
            this.toolZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolZoomIn.Tag = "ZoomIn";
            this.toolZoomIn.Text = "放大";
            // 
            // toolZoomOut
            // 
            this.toolZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomOut.Image")));
            this.toolZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomOut.Name = "toolZoomOut";
            this.toolZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolZoomOut.Tag = "ZoomOut";
            this.toolZoomOut.Text = "缩小";
            // 
            // toolZoomToSize
            // 
            this.toolZoomToSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomToSize.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomToSize.Image")));
            this.toolZoomToSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomToSize.Name = "toolZoomToSize";
            this.toolZoomToSize.Size = new System.Drawing.Size(23, 22);
            this.toolZoomToSize.Tag = "ZoomToSize";
            this.toolZoomToSize.Text = "缩放符号到指定尺寸";
            // 
            // toolRestore
            // 
            this.toolRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRestore.Image = ((System.Drawing.Image)(resources.GetObject("toolRestore.Image")));
            this.toolRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRestore.Name = "toolRestore";
            this.toolRestore.Size = new System.Drawing.Size(23, 22);
            this.toolRestore.Tag = "Restore";
            this.toolRestore.Text = "还原";
            // 
            // toolShowGrid
            // 
            this.toolShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolShowGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolShowGrid.Image")));
            this.toolShowGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShowGrid.Name = "toolShowGrid";
            this.toolShowGrid.Size = new System.Drawing.Size(23, 22);
            this.toolShowGrid.Tag = "ShowGrid";
            this.toolShowGrid.Text = "显示/隐藏网格";
            // 
            // toolGridSetup
            // 
            this.toolGridSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolGridSetup.Image = ((System.Drawing.Image)(resources.GetObject("toolGridSetup.Image")));
            this.toolGridSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGridSetup.Name = "toolGridSetup";
            this.toolGridSetup.Size = new System.Drawing.Size(23, 22);
            this.toolGridSetup.Tag = "GridSetup";
            this.toolGridSetup.Text = "网格设置";
            // 
            // toolDefaultProp
            // 
            this.toolDefaultProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDefaultProp.Image = ((System.Drawing.Image)(resources.GetObject("toolDefaultProp.Image")));
            this.toolDefaultProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDefaultProp.Name = "toolDefaultProp";
            this.toolDefaultProp.Size = new System.Drawing.Size(23, 22);
            this.toolDefaultProp.Tag = "DefaultProp";
            this.toolDefaultProp.Text = "默认绘制属性";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolAlignLefts
            // 
            this.toolAlignLefts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignLefts.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignLefts.Image")));
            this.toolAlignLefts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignLefts.Name = "toolAlignLefts";
            this.toolAlignLefts.Size = new System.Drawing.Size(23, 22);
            this.toolAlignLefts.Tag = "AlignLefts";
            this.toolAlignLefts.Text = "左对齐";
            // 
            // toolAlignMiddles
            // 
            this.toolAlignMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignMiddles.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignMiddles.Image")));
            this.toolAlignMiddles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignMiddles.Name = "toolAlignMiddles";
            this.toolAlignMiddles.Size = new System.Drawing.Size(23, 22);
            this.toolAlignMiddles.Tag = "AlignMiddles";
            this.toolAlignMiddles.Text = "中间对齐";
            // 
            // toolAlignRights
            // 
            this.toolAlignRights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignRights.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignRights.Image")));
            this.toolAlignRights.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignRights.Name = "toolAlignRights";
            this.toolAlignRights.Size = new System.Drawing.Size(23, 22);
            this.toolAlignRights.Tag = "AlignRights";
            this.toolAlignRights.Text = "右对齐";
            // 
            // toolAlignBottoms
            // 
            this.toolAlignBottoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignBottoms.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignBottoms.Image")));
            this.toolAlignBottoms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignBottoms.Name = "toolAlignBottoms";
            this.toolAlignBottoms.Size = new System.Drawing.Size(23, 22);
            this.toolAlignBottoms.Tag = "AlignBottoms";
            this.toolAlignBottoms.Text = "下对齐";
            // 
            // toolAlignCenters
            // 
            this.toolAlignCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignCenters.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignCenters.Image")));
            this.toolAlignCenters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignCenters.Name = "toolAlignCenters";
            this.toolAlignCenters.Size = new System.Drawing.Size(23, 22);
            this.toolAlignCenters.Tag = "AlignCenters";
            this.toolAlignCenters.Text = "居中对齐";
            // 
            // toolAlignTops
            // 
            this.toolAlignTops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignTops.Image = ((System.Drawing.Image)(resources.GetObject("toolAlignTops.Image")));
            this.toolAlignTops.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignTops.Name = "toolAlignTops";
            this.toolAlignTops.Size = new System.Drawing.Size(23, 22);
            this.toolAlignTops.Tag = "AlignTops";
            this.toolAlignTops.Text = "上对齐";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolToTopLayer
            // 
            this.toolToTopLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolToTopLayer.Image = ((System.Drawing.Image)(resources.GetObject("toolToTopLayer.Image")));
            this.toolToTopLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolToTopLayer.Name = "toolToTopLayer";
            this.toolToTopLayer.Size = new System.Drawing.Size(23, 22);
            this.toolToTopLayer.Tag = "ToTopLayer";
            this.toolToTopLayer.Text = "置顶层";
            // 
            // toolLayerUp
            // 
            this.toolLayerUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayerUp.Image = ((System.Drawing.Image)(resources.GetObject("toolLayerUp.Image")));
            this.toolLayerUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLayerUp.Name = "toolLayerUp";
            this.toolLayerUp.Size = new System.Drawing.Size(23, 22);
            this.toolLayerUp.Tag = "LayerUp";
            this.toolLayerUp.Text = "图层上移";
            // 
            // toolToBottomLayer
            // 
            this.toolToBottomLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolToBottomLayer.Image = ((System.Drawing.Image)(resources.GetObject("toolToBottomLayer.Image")));
            this.toolToBottomLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolToBottomLayer.Name = "toolToBottomLayer";
            this.toolToBottomLayer.Size = new System.Drawing.Size(23, 22);
            this.toolToBottomLayer.Tag = "ToBottomLayer";
            this.toolToBottomLayer.Text = "置底层";
            // 
            // toolLayerDown
            // 
            this.toolLayerDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayerDown.Image = ((System.Drawing.Image)(resources.GetObject("toolLayerDown.Image")));
            this.toolLayerDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLayerDown.Name = "toolLayerDown";
            this.toolLayerDown.Size = new System.Drawing.Size(23, 22);
            this.toolLayerDown.Tag = "LayerDown";
            this.toolLayerDown.Text = "图层下移";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolCenterH
            // 
            this.toolCenterH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCenterH.Image = ((System.Drawing.Image)(resources.GetObject("toolCenterH.Image")));
            this.toolCenterH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCenterH.Name = "toolCenterH";
            this.toolCenterH.Size = new System.Drawing.Size(23, 22);
            this.toolCenterH.Tag = "CenterH";
            this.toolCenterH.Text = "水平居中";
            // 
            // toolCenterV
            // 
            this.toolCenterV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCenterV.Image = ((System.Drawing.Image)(resources.GetObject("toolCenterV.Image")));
            this.toolCenterV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCenterV.Name = "toolCenterV";
            this.toolCenterV.Size = new System.Drawing.Size(23, 22);
            this.toolCenterV.Tag = "CenterV";
            this.toolCenterV.Text = "垂直居中";
            // 
            // toolMakeSpacingEqualH
            // 
            this.toolMakeSpacingEqualH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMakeSpacingEqualH.Image = ((System.Drawing.Image)(resources.GetObject("toolMakeSpacingEqualH.Image")));
            this.toolMakeSpacingEqualH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMakeSpacingEqualH.Name = "toolMakeSpacingEqualH";
            this.toolMakeSpacingEqualH.Size = new System.Drawing.Size(23, 22);
            this.toolMakeSpacingEqualH.Tag = "MakeSpacingEqualH";
            this.toolMakeSpacingEqualH.Text = "水平等距";
            // 
            // toolMakeSpacingEqualV
            // 
            this.toolMakeSpacingEqualV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMakeSpacingEqualV.Image = ((System.Drawing.Image)(resources.GetObject("toolMakeSpacingEqualV.Image")));
            this.toolMakeSpacingEqualV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMakeSpacingEqualV.Name = "toolMakeSpacingEqualV";
            this.toolMakeSpacingEqualV.Size = new System.Drawing.Size(23, 22);
            this.toolMakeSpacingEqualV.Tag = "MakeSpacingEqualV";
            this.toolMakeSpacingEqualV.Text = "垂直等距";
            // 
            // toolMakeSameWidth
            // 
            this.toolMakeSameWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMakeSameWidth.Image = ((System.Drawing.Image)(resources.GetObject("toolMakeSameWidth.Image")));
            this.toolMakeSameWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMakeSameWidth.Name = "toolMakeSameWidth";
            this.toolMakeSameWidth.Size = new System.Drawing.Size(23, 22);
            this.toolMakeSameWidth.Tag = "MakeSameWidth";
            this.toolMakeSameWidth.Text = "使宽度相同";
            // 
            // toolMakeSameHeight
            // 
            this.toolMakeSameHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMakeSameHeight.Image = ((System.Drawing.Image)(resources.GetObject("toolMakeSameHeight.Image")));
            this.toolMakeSameHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMakeSameHeight.Name = "toolMakeSameHeight";
            this.toolMakeSameHeight.Size = new System.Drawing.Size(23, 22);
            this.toolMakeSameHeight.Tag = "MakeSameHeight";
            this.toolMakeSameHeight.Text = "使高度相同";
            // 
            // toolMakeSameSize
            // 
            this.toolMakeSameSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMakeSameSize.Image = ((System.Drawing.Image)(resources.GetObject("toolMakeSameSize.Image")));
            this.toolMakeSameSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMakeSameSize.Name = "toolMakeSameSize";
            this.toolMakeSameSize.Size = new System.Drawing.Size(23, 22);
            this.toolMakeSameSize.Tag = "MakeSameSize";
            this.toolMakeSameSize.Text = "使大小相同";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolGroup
            // 
            this.toolGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolGroup.Image")));
            this.toolGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGroup.Name = "toolGroup";
            this.toolGroup.Size = new System.Drawing.Size(23, 22);
            this.toolGroup.Tag = "Group";
            this.toolGroup.Text = "组合图元";
            // 
            // toolUnGroup
            // 
            this.toolUnGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUnGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolUnGroup.Image")));
            this.toolUnGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUnGroup.Name = "toolUnGroup";
            this.toolUnGroup.Size = new System.Drawing.Size(23, 22);
            this.toolUnGroup.Tag = "UnGroup";
            this.toolUnGroup.Text = "取消图元组合";
            // 
            // publicToolStrip
            // 
            this.publicToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("publicToolStrip.BackgroundImage")));
            this.publicToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolOpen,
            this.toolAddGroup,
            this.toolSaveFile,
            this.toolSave,
            this.toolSaveAsDB,
            this.toolSaveAs,
            this.toolStripSeparator1,
            this.toolPrint,
            this.toolPrintView,
            this.toolPrintSetup,
            this.toolStripSeparator2,
            this.toolNavPanel,
            this.toolBuildGrid,
            this.toolStripSeparator10,
            this.toolHelp,
            this.toolAbout,
            this.toolExit});
            this.publicToolStrip.Location = new System.Drawing.Point(0, 24);
            this.publicToolStrip.Name = "publicToolStrip";
            this.publicToolStrip.Size = new System.Drawing.Size(895, 25);
            this.publicToolStrip.TabIndex = 1;
            this.publicToolStrip.Text = "toolStrip1";
            this.publicToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.publicToolStrip_ItemClicked);
            // 
            // toolNew
            // 
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(23, 22);
            this.toolNew.Tag = "New";
            this.toolNew.Text = "新建流程";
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
            // 
            // toolAddGroup
            // 
            this.toolAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAddGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolAddGroup.Image")));
            this.toolAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAddGroup.Name = "toolAddGroup";
            this.toolAddGroup.Size = new System.Drawing.Size(23, 22);
            this.toolAddGroup.Tag = "AddGroup";
            this.toolAddGroup.Text = "添加组合图元";
            // 
            // toolSaveFile
            // 
            this.toolSaveFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveFile.Image")));
            this.toolSaveFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveFile.Name = "toolSaveFile";
            this.toolSaveFile.Size = new System.Drawing.Size(23, 22);
            this.toolSaveFile.Tag = "SaveFile";
            this.toolSaveFile.Text = "保存文件";
            // 
            // toolSave
            // 
            this.toolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new System.Drawing.Size(23, 22);
            this.toolSave.Tag = "Save";
            this.toolSave.Text = "保存";
            // 
            // toolSaveAsDB
            // 
            this.toolSaveAsDB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveAsDB.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveAsDB.Image")));
            this.toolSaveAsDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveAsDB.Name = "toolSaveAsDB";
            this.toolSaveAsDB.Size = new System.Drawing.Size(23, 22);
            this.toolSaveAsDB.Tag = "SaveAsDB";
            this.toolSaveAsDB.Text = "克隆当前打开流程";
            // 
            // toolSaveAs
            // 
            this.toolSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveAs.Image")));
            this.toolSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveAs.Name = "toolSaveAs";
            this.toolSaveAs.Size = new System.Drawing.Size(23, 22);
            this.toolSaveAs.Tag = "SaveAs";
            this.toolSaveAs.Text = "另存为";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolPrint.Image")));
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(23, 22);
            this.toolPrint.Tag = "Print";
            this.toolPrint.Text = "打印";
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
            // toolPrintSetup
            // 
            this.toolPrintSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrintSetup.Image = ((System.Drawing.Image)(resources.GetObject("toolPrintSetup.Image")));
            this.toolPrintSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrintSetup.Name = "toolPrintSetup";
            this.toolPrintSetup.Size = new System.Drawing.Size(23, 22);
            this.toolPrintSetup.Tag = "PrintSetup";
            this.toolPrintSetup.Text = "打印设置";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolNavPanel
            // 
            this.toolNavPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNavPanel.Image = ((System.Drawing.Image)(resources.GetObject("toolNavPanel.Image")));
            this.toolNavPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNavPanel.Name = "toolNavPanel";
            this.toolNavPanel.Size = new System.Drawing.Size(23, 22);
            this.toolNavPanel.Tag = "NavPanel";
            this.toolNavPanel.Text = "导航";
            // 
            // toolBuildGrid
            // 
            this.toolBuildGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuildGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolBuildGrid.Image")));
            this.toolBuildGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuildGrid.Name = "toolBuildGrid";
            this.toolBuildGrid.Size = new System.Drawing.Size(23, 22);
            this.toolBuildGrid.Tag = "BuildGrid";
            this.toolBuildGrid.Text = "编译信息";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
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
            // mainMenuStrip
            // 
            this.mainMenuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainMenuStrip.BackgroundImage")));
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuFile,
            this.ToolMenuView,
            this.ToolMenuEntity,
            this.ToolMenuGraph,
            this.ToolMenuHelpItme});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(895, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // ToolMenuFile
            // 
            this.ToolMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuNew,
            this.ToolMenuOpen,
            this.toolStripMenuItem2,
            this.ToolMenuSaveFile,
            this.ToolMenuSaveAs,
            this.ToolMenuSave,
            this.toolStripMenuItem4,
            this.ToolMenuExit});
            this.ToolMenuFile.Name = "ToolMenuFile";
            this.ToolMenuFile.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuFile.Text = "文件(&F)";
            this.ToolMenuFile.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // ToolMenuNew
            // 
            this.ToolMenuNew.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuNew.Image")));
            this.ToolMenuNew.Name = "ToolMenuNew";
            this.ToolMenuNew.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuNew.Tag = "New";
            this.ToolMenuNew.Text = "新建(&N)";
            // 
            // ToolMenuOpen
            // 
            this.ToolMenuOpen.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuOpen.Image")));
            this.ToolMenuOpen.Name = "ToolMenuOpen";
            this.ToolMenuOpen.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuOpen.Tag = "Open";
            this.ToolMenuOpen.Text = "打开(&O)";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(198, 6);
            // 
            // ToolMenuSaveFile
            // 
            this.ToolMenuSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuSaveFile.Image")));
            this.ToolMenuSaveFile.Name = "ToolMenuSaveFile";
            this.ToolMenuSaveFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ToolMenuSaveFile.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuSaveFile.Tag = "SaveFile";
            this.ToolMenuSaveFile.Text = "保存文件";
            // 
            // ToolMenuSaveAs
            // 
            this.ToolMenuSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuSaveAs.Image")));
            this.ToolMenuSaveAs.Name = "ToolMenuSaveAs";
            this.ToolMenuSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.ToolMenuSaveAs.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuSaveAs.Tag = "SaveAs";
            this.ToolMenuSaveAs.Text = "另存为...";
            // 
            // ToolMenuSave
            // 
            this.ToolMenuSave.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuSave.Image")));
            this.ToolMenuSave.Name = "ToolMenuSave";
            this.ToolMenuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.ToolMenuSave.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuSave.Tag = "Save";
            this.ToolMenuSave.Text = "保存";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(198, 6);
            // 
            // ToolMenuExit
            // 
            this.ToolMenuExit.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuExit.Image")));
            this.ToolMenuExit.Name = "ToolMenuExit";
            this.ToolMenuExit.Size = new System.Drawing.Size(201, 22);
            this.ToolMenuExit.Tag = "Exit";
            this.ToolMenuExit.Text = "退出(&E)";
            // 
            // ToolMenuView
            // 
            this.ToolMenuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuNav,
            this.ToolMenuBuild});
            this.ToolMenuView.Name = "ToolMenuView";
            this.ToolMenuView.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuView.Text = "视图(&V)";
            this.ToolMenuView.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // ToolMenuNav
            // 
            this.ToolMenuNav.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuNav.Image")));
            this.ToolMenuNav.Name = "ToolMenuNav";
            this.ToolMenuNav.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.N)));
            this.ToolMenuNav.Size = new System.Drawing.Size(171, 22);
            this.ToolMenuNav.Tag = "Nav";
            this.ToolMenuNav.Text = "导航";
            // 
            // ToolMenuBuild
            // 
            this.ToolMenuBuild.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuBuild.Image")));
            this.ToolMenuBuild.Name = "ToolMenuBuild";
            this.ToolMenuBuild.Size = new System.Drawing.Size(171, 22);
            this.ToolMenuBuild.Tag = "Build";
            this.ToolMenuBuild.Text = "编译(&B)";
            // 
            // ToolMenuEntity
            // 
            this.ToolMenuEntity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuCut,
            this.ToolMenuCopy,
            this.ToolMenuPaste,
            this.toolStripSeparator13,
            this.ToolMenuSelectAll});
            this.ToolMenuEntity.Name = "ToolMenuEntity";
            this.ToolMenuEntity.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuEntity.Text = "图元(&E)";
            this.ToolMenuEntity.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // ToolMenuCut
            // 
            this.ToolMenuCut.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuCut.Image")));
            this.ToolMenuCut.Name = "ToolMenuCut";
            this.ToolMenuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.ToolMenuCut.Size = new System.Drawing.Size(135, 22);
            this.ToolMenuCut.Tag = "Cut";
            this.ToolMenuCut.Text = "剪切";
            // 
            // ToolMenuCopy
            // 
            this.ToolMenuCopy.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuCopy.Image")));
            this.ToolMenuCopy.Name = "ToolMenuCopy";
            this.ToolMenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ToolMenuCopy.Size = new System.Drawing.Size(135, 22);
            this.ToolMenuCopy.Tag = "Copy";
            this.ToolMenuCopy.Text = "复制";
            // 
            // ToolMenuPaste
            // 
            this.ToolMenuPaste.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuPaste.Image")));
            this.ToolMenuPaste.Name = "ToolMenuPaste";
            this.ToolMenuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.ToolMenuPaste.Size = new System.Drawing.Size(135, 22);
            this.ToolMenuPaste.Tag = "Paste";
            this.ToolMenuPaste.Text = "粘贴";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(132, 6);
            // 
            // ToolMenuSelectAll
            // 
            this.ToolMenuSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuSelectAll.Image")));
            this.ToolMenuSelectAll.Name = "ToolMenuSelectAll";
            this.ToolMenuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.ToolMenuSelectAll.Size = new System.Drawing.Size(135, 22);
            this.ToolMenuSelectAll.Tag = "SelectAll";
            this.ToolMenuSelectAll.Text = "全选";
            // 
            // ToolMenuGraph
            // 
            this.ToolMenuGraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuShowGrid,
            this.ToolMenuGridSetup});
            this.ToolMenuGraph.Name = "ToolMenuGraph";
            this.ToolMenuGraph.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuGraph.Text = "图版(&G)";
            this.ToolMenuGraph.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // ToolMenuShowGrid
            // 
            this.ToolMenuShowGrid.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuShowGrid.Image")));
            this.ToolMenuShowGrid.Name = "ToolMenuShowGrid";
            this.ToolMenuShowGrid.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.ToolMenuShowGrid.Size = new System.Drawing.Size(189, 22);
            this.ToolMenuShowGrid.Tag = "ShowGrid";
            this.ToolMenuShowGrid.Text = "显示/隐藏网格";
            // 
            // ToolMenuGridSetup
            // 
            this.ToolMenuGridSetup.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuGridSetup.Image")));
            this.ToolMenuGridSetup.Name = "ToolMenuGridSetup";
            this.ToolMenuGridSetup.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S))))));
            this.ToolMenuGridSetup.Size = new System.Drawing.Size(189, 22);
            this.ToolMenuGridSetup.Tag = "GridSetup";
            this.ToolMenuGridSetup.Text = "网格设置";
            // 
            // ToolMenuHelpItme
            // 
            this.ToolMenuHelpItme.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuAbout,
            this.ToolMenuHelp});
            this.ToolMenuHelpItme.Name = "ToolMenuHelpItme";
            this.ToolMenuHelpItme.Size = new System.Drawing.Size(59, 20);
            this.ToolMenuHelpItme.Text = "帮助(&H)";
            this.ToolMenuHelpItme.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // ToolMenuAbout
            // 
            this.ToolMenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuAbout.Image")));
            this.ToolMenuAbout.Name = "ToolMenuAbout";
            this.ToolMenuAbout.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.ToolMenuAbout.Size = new System.Drawing.Size(147, 22);
            this.ToolMenuAbout.Tag = "About";
            this.ToolMenuAbout.Text = "关于...";
            // 
            // ToolMenuHelp
            // 
            this.ToolMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("ToolMenuHelp.Image")));
            this.ToolMenuHelp.Name = "ToolMenuHelp";
            this.ToolMenuHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.ToolMenuHelp.Size = new System.Drawing.Size(147, 22);
            this.ToolMenuHelp.Tag = "Help";
            this.ToolMenuHelp.Text = "帮助";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.statusStrip);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 473);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(895, 24);
            this.bottomPanel.TabIndex = 4;
            // 
            // statusStrip
            // 
            this.statusStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip.BackgroundImage")));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelStatu,
            this.toolStripStatusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 2);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(895, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolSelStatu
            // 
            this.toolSelStatu.Name = "toolSelStatu";
            this.toolSelStatu.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(185, 17);
            this.toolStripStatusLabel1.Text = " email: support@vendor.example";
            // 
            // navPanel
            // 
            this.navPanel.Controls.Add(this.navBussinesPanel);
            this.navPanel.Controls.Add(this.navCommonPanel);
            this.navPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.navPanel.Location = new System.Drawing.Point(0, 101);
            this.navPanel.Name = "navPanel";
            this.navPanel.Size = new System.Drawing.Size(200, 372);
            this.navPanel.TabIndex = 5;
            // 
            // navBussinesPanel
            // 
            this.navBussinesPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navBussinesPanel.BackgroundImage")));
            this.navBussinesPanel.Controls.Add(this.flowTabCtrl);
            this.navBussinesPanel.Controls.Add(this.extTabCtrl);
            this.navBussinesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBussinesPanel.Location = new System.Drawing.Point(0, 20);
            this.navBussinesPanel.Name = "navBussinesPanel";
            this.navBussinesPanel.Size = new System.Drawing.Size(200, 352);
            this.navBussinesPanel.TabIndex = 3;
            // 
            // flowTabCtrl
            // 
            this.flowTabCtrl.Controls.Add(this.navTabPage);
            this.flowTabCtrl.Controls.Add(this.tabPageActivity);
            this.flowTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowTabCtrl.Location = new System.Drawing.Point(0, 161);
            this.flowTabCtrl.Name = "flowTabCtrl";
            this.flowTabCtrl.SelectedIndex = 0;
            this.flowTabCtrl.Size = new System.Drawing.Size(200, 191);
            this.flowTabCtrl.TabIndex = 1;
            this.flowTabCtrl.SelectedIndexChanged += new System.EventHandler(this.flowTabCtrl_SelectedIndexChanged);
            // 
            // navTabPage
            // 
            this.navTabPage.Controls.Add(this.navTreeView);
            this.navTabPage.Location = new System.Drawing.Point(4, 21);
            this.navTabPage.Name = "navTabPage";
            this.navTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.navTabPage.Size = new System.Drawing.Size(192, 166);
            this.navTabPage.TabIndex = 0;
            this.navTabPage.Text = "业务规划";
            this.navTabPage.UseVisualStyleBackColor = true;
            // 
            // navTreeView
            // 
            this.navTreeView.ContextMenuStrip = this.contextMenuTree;
            this.navTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navTreeView.FullRowSelect = true;
            this.navTreeView.HideSelection = false;
            this.navTreeView.ImageIndex = 0;
            this.navTreeView.ImageList = this.treeImageList;
            this.navTreeView.Location = new System.Drawing.Point(3, 3);
            this.navTreeView.Name = "navTreeView";
            this.navTreeView.SelectedImageIndex = 0;
            this.navTreeView.Size = new System.Drawing.Size(186, 160);
            this.navTreeView.TabIndex = 0;
            this.navTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.navTreeView_AfterCollapse);
            this.navTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.navTreeView_BeforeExpand);
            this.navTreeView.DoubleClick += new System.EventHandler(this.navTreeView_DoubleClick);
            this.navTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.navTreeView_AfterSelect);
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemCreateBiz,
            this.PropBusssinesMenuItem,
            this.toolStripSeparator9,
            this.MenuItemCreateFlow,
            this.ToolCopyMenuItem,
            this.ToolReleaseMenuItem,
            this.ToolBuildMenuItem,
            this.DelProcessMenuItem,
            this.PropProcessMenuItem,
            this.BizMenuItemSplit,
            this.BizMenuItem,
            this.DepBizMenuItem,
            this.toolStripSeparator14,
            this.MenuItemDept});
            this.contextMenuTree.Name = "treeMenu";
            this.contextMenuTree.Size = new System.Drawing.Size(167, 264);
            this.contextMenuTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTree_Opening);
            // 
            // MenuItemCreateBiz
            // 
            this.MenuItemCreateBiz.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemCreateBiz.Image")));
            this.MenuItemCreateBiz.Name = "MenuItemCreateBiz";
            this.MenuItemCreateBiz.Size = new System.Drawing.Size(166, 22);
            this.MenuItemCreateBiz.Tag = "CreateBiz";
            this.MenuItemCreateBiz.Text = "新建业务信息";
            this.MenuItemCreateBiz.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // PropBusssinesMenuItem
            // 
            this.PropBusssinesMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PropBusssinesMenuItem.Image")));
            this.PropBusssinesMenuItem.Name = "PropBusssinesMenuItem";
            this.PropBusssinesMenuItem.Size = new System.Drawing.Size(166, 22);
            this.PropBusssinesMenuItem.Tag = "BizProp";
            this.PropBusssinesMenuItem.Text = "业务信息";
            this.PropBusssinesMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(163, 6);
            // 
            // MenuItemCreateFlow
            // 
            this.MenuItemCreateFlow.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemCreateFlow.Image")));
            this.MenuItemCreateFlow.Name = "MenuItemCreateFlow";
            this.MenuItemCreateFlow.Size = new System.Drawing.Size(166, 22);
            this.MenuItemCreateFlow.Tag = "CreateFlow";
            this.MenuItemCreateFlow.Text = "新建流程";
            this.MenuItemCreateFlow.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // ToolCopyMenuItem
            // 
            this.ToolCopyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ToolCopyMenuItem.Image")));
            this.ToolCopyMenuItem.Name = "ToolCopyMenuItem";
            this.ToolCopyMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ToolCopyMenuItem.Tag = "CopyFlow";
            this.ToolCopyMenuItem.Text = "克隆当前打开流程";
            this.ToolCopyMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // ToolReleaseMenuItem
            // 
            this.ToolReleaseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ToolReleaseMenuItem.Image")));
            this.ToolReleaseMenuItem.Name = "ToolReleaseMenuItem";
            this.ToolReleaseMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ToolReleaseMenuItem.Tag = "ReleaseFlow";
            this.ToolReleaseMenuItem.Text = "发布当前打开流程";
            this.ToolReleaseMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // ToolBuildMenuItem
            // 
            this.ToolBuildMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ToolBuildMenuItem.Image")));
            this.ToolBuildMenuItem.Name = "ToolBuildMenuItem";
            this.ToolBuildMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ToolBuildMenuItem.Tag = "BulidFlow";
            this.ToolBuildMenuItem.Text = "编译当前打开流程";
            this.ToolBuildMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // DelProcessMenuItem
            // 
            this.DelProcessMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("DelProcessMenuItem.Image")));
            this.DelProcessMenuItem.Name = "DelProcessMenuItem";
            this.DelProcessMenuItem.Size = new System.Drawing.Size(166, 22);
            this.DelProcessMenuItem.Tag = "DelFlow";
            this.DelProcessMenuItem.Text = "删除流程";
            this.DelProcessMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // PropProcessMenuItem
            // 
            this.PropProcessMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PropProcessMenuItem.Image")));
            this.PropProcessMenuItem.Name = "PropProcessMenuItem";
            this.PropProcessMenuItem.Size = new System.Drawing.Size(166, 22);
            this.PropProcessMenuItem.Tag = "FlowProp";
            this.PropProcessMenuItem.Text = "流程属性";
            this.PropProcessMenuItem.Visible = false;
            this.PropProcessMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // BizMenuItemSplit
            // 
            this.BizMenuItemSplit.Name = "BizMenuItemSplit";
            this.BizMenuItemSplit.Size = new System.Drawing.Size(163, 6);
            this.BizMenuItemSplit.Visible = false;
            // 
            // BizMenuItem
            // 
            this.BizMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("BizMenuItem.Image")));
            this.BizMenuItem.Name = "BizMenuItem";
            this.BizMenuItem.Size = new System.Drawing.Size(166, 22);
            this.BizMenuItem.Tag = "BizCatalog";
            this.BizMenuItem.Text = "企业业务规划";
            this.BizMenuItem.Visible = false;
            this.BizMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // DepBizMenuItem
            // 
            this.DepBizMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("DepBizMenuItem.Image")));
            this.DepBizMenuItem.Name = "DepBizMenuItem";
            this.DepBizMenuItem.Size = new System.Drawing.Size(166, 22);
            this.DepBizMenuItem.Tag = "DepBizCatalog";
            this.DepBizMenuItem.Text = "部门业务";
            this.DepBizMenuItem.Visible = false;
            this.DepBizMenuItem.Click += new System.EventHandler(this.treeContextMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(163, 6);
            // 
            // MenuItemDept
            // 
            this.MenuItemDept.Name = "MenuItemDept";
            this.MenuItemDept.Size = new System.Drawing.Size(166, 22);
            this.MenuItemDept.Text = "切换部门";
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "ico_s_003.gif");
            this.treeImageList.Images.SetKeyName(1, "ico_s_03.gif");
            this.treeImageList.Images.SetKeyName(2, "ico_s_001.gif");
            this.treeImageList.Images.SetKeyName(3, "ico_s_01.gif");
            this.treeImageList.Images.SetKeyName(4, "rel14_0.gif");
            this.treeImageList.Images.SetKeyName(5, "relSel14_0.gif");
            this.treeImageList.Images.SetKeyName(6, "rel14.gif");
            this.treeImageList.Images.SetKeyName(7, "relSel14.gif");
            this.treeImageList.Images.SetKeyName(8, "ico_s_003_d.gif");
            this.treeImageList.Images.SetKeyName(9, "ico_s_03_d.gif");
            this.treeImageList.Images.SetKeyName(10, "relq14.gif");
            this.treeImageList.Images.SetKeyName(11, "relqa14.gif");
            // 
            // tabPageActivity
            // 
            this.tabPageActivity.Controls.Add(this.dgActivityItem);
            this.tabPageActivity.Location = new System.Drawing.Point(4, 21);
            this.tabPageActivity.Name = "tabPageActivity";
            this.tabPageActivity.Size = new System.Drawing.Size(192, 166);
            this.tabPageActivity.TabIndex = 1;
            this.tabPageActivity.Text = "流程环节";
            this.tabPageActivity.UseVisualStyleBackColor = true;
            // 
            // dgActivityItem
            // 
            this.dgActivityItem.AllowUserToAddRows = false;
            this.dgActivityItem.AllowUserToDeleteRows = false;
            this.dgActivityItem.AllowUserToResizeColumns = false;
            this.dgActivityItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgActivityItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgActivityItem.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgActivityItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgActivityItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgActivityItem.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgActivityItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgActivityItem.Location = new System.Drawing.Point(0, 0);
            this.dgActivityItem.MultiSelect = false;
            this.dgActivityItem.Name = "dgActivityItem";
            this.dgActivityItem.ReadOnly = true;
            this.dgActivityItem.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.dgActivityItem.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgActivityItem.RowTemplate.Height = 23;
            this.dgActivityItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgActivityItem.Size = new System.Drawing.Size(192, 166);
            this.dgActivityItem.TabIndex = 0;
            this.dgActivityItem.DoubleClick += new System.EventHandler(this.dgActivityItem_DoubleClick);
            // 
            // extTabCtrl
            // 
            this.extTabCtrl.Controls.Add(this.preViewTabPage);
            this.extTabCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.extTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.extTabCtrl.Name = "extTabCtrl";
            this.extTabCtrl.SelectedIndex = 0;
            this.extTabCtrl.Size = new System.Drawing.Size(200, 161);
            this.extTabCtrl.TabIndex = 0;
            // 
            // preViewTabPage
            // 
            this.preViewTabPage.Controls.Add(this.preViewPanel);
            this.preViewTabPage.Location = new System.Drawing.Point(4, 21);
            this.preViewTabPage.Name = "preViewTabPage";
            this.preViewTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.preViewTabPage.Size = new System.Drawing.Size(192, 136);
            this.preViewTabPage.TabIndex = 0;
            this.preViewTabPage.Text = "预览";
            this.preViewTabPage.UseVisualStyleBackColor = true;
            // 
            // preViewPanel
            // 
            this.preViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.preViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preViewPanel.Location = new System.Drawing.Point(3, 3);
            this.preViewPanel.Name = "preViewPanel";
            this.preViewPanel.Size = new System.Drawing.Size(186, 130);
            this.preViewPanel.TabIndex = 0;
            this.preViewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.preViewPanel_Paint);
            this.preViewPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.preViewPanel_MouseDown);
            // 
            // navCommonPanel
            // 
            this.navCommonPanel.BackColor = System.Drawing.Color.Transparent;
            this.navCommonPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navCommonPanel.BackgroundImage")));
            this.navCommonPanel.Controls.Add(this.label2);
            this.navCommonPanel.Controls.Add(this.panel2);
            this.navCommonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.navCommonPanel.Location = new System.Drawing.Point(0, 0);
            this.navCommonPanel.Name = "navCommonPanel";
            this.navCommonPanel.Size = new System.Drawing.Size(200, 20);
            this.navCommonPanel.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label2.Location = new System.Drawing.Point(6, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "业务导航";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.butNavClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(129, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(71, 20);
            this.panel2.TabIndex = 1;
            // 
            // butNavClose
            // 
            this.butNavClose.BackColor = System.Drawing.Color.Transparent;
            this.butNavClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.butNavClose.FlatAppearance.BorderSize = 0;
            this.butNavClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butNavClose.ForeColor = System.Drawing.Color.Transparent;
            this.butNavClose.Image = ((System.Drawing.Image)(resources.GetObject("butNavClose.Image")));
            this.butNavClose.Location = new System.Drawing.Point(49, 3);
            this.butNavClose.Name = "butNavClose";
            this.butNavClose.Size = new System.Drawing.Size(16, 14);
            this.butNavClose.TabIndex = 0;
            this.butNavClose.UseVisualStyleBackColor = false;
            this.butNavClose.Click += new System.EventHandler(this.butNavClose_Click);
            // 
            // navSplitter
            // 
            this.navSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.navSplitter.Location = new System.Drawing.Point(200, 101);
            this.navSplitter.Name = "navSplitter";
            this.navSplitter.Size = new System.Drawing.Size(7, 372);
            this.navSplitter.TabIndex = 6;
            this.navSplitter.TabStop = false;
            // 
            // containerPanel
            // 
            this.containerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.containerPanel.Controls.Add(this.drawPanelParent);
            this.containerPanel.Controls.Add(this.buildSplitter);
            this.containerPanel.Controls.Add(this.buildPanel);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(207, 101);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(688, 372);
            this.containerPanel.TabIndex = 7;
            // 
            // drawPanelParent
            // 
            this.drawPanelParent.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.drawPanelParent.Controls.Add(this.drawingPanel);
            this.drawPanelParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawPanelParent.Location = new System.Drawing.Point(0, 0);
            this.drawPanelParent.Name = "drawPanelParent";
            this.drawPanelParent.Size = new System.Drawing.Size(688, 215);
            this.drawPanelParent.TabIndex = 3;
            this.drawPanelParent.Paint += new System.Windows.Forms.PaintEventHandler(this.drawPanelParent_Paint);
            this.drawPanelParent.Scroll += new System.Windows.Forms.ScrollEventHandler(this.drawPanelParent_Scroll);
            // 
            // drawingPanel
            // 
            this.drawingPanel.AutoScroll = true;
            this.drawingPanel.AutoScrollMinSize = new System.Drawing.Size(794, 1123);
            this.drawingPanel.BackColor = System.Drawing.Color.White;
            this.drawingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawingPanel.CurrentDocument = null;
            this.drawingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingPanel.GridBackColor = System.Drawing.Color.White;
            this.drawingPanel.GridForeColor = System.Drawing.Color.Gainsboro;
            this.drawingPanel.GridInterval = 5F;
            this.drawingPanel.GridPenStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.drawingPanel.Location = new System.Drawing.Point(0, 0);
            this.drawingPanel.Name = "drawingPanel";
            this.drawingPanel.ShowGrid = true;
            this.drawingPanel.Size = new System.Drawing.Size(688, 215);
            this.drawingPanel.TabIndex = 2;
            this.drawingPanel.Visible = false;
            this.drawingPanel.DoubleClick += new System.EventHandler(this.drawingPanel_DoubleClick);
            this.drawingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.drawingPanel_Paint);
            this.drawingPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drawingPanel_MouseDown);
            this.drawingPanel.Enter += new System.EventHandler(this.drawingPanel_Enter);
            this.drawingPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.drawingPanel_MouseUp);
            // 
            // buildSplitter
            // 
            this.buildSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.buildSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buildSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buildSplitter.Location = new System.Drawing.Point(0, 215);
            this.buildSplitter.Name = "buildSplitter";
            this.buildSplitter.Size = new System.Drawing.Size(688, 7);
            this.buildSplitter.TabIndex = 1;
            this.buildSplitter.TabStop = false;
            // 
            // buildPanel
            // 
            this.buildPanel.BackColor = System.Drawing.SystemColors.Control;
            this.buildPanel.Controls.Add(this.buildGrid);
            this.buildPanel.Controls.Add(this.panel1);
            this.buildPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buildPanel.Location = new System.Drawing.Point(0, 222);
            this.buildPanel.Name = "buildPanel";
            this.buildPanel.Size = new System.Drawing.Size(688, 150);
            this.buildPanel.TabIndex = 0;
            this.buildPanel.Visible = false;
            // 
            // buildGrid
            // 
            this.buildGrid.AllowUserToAddRows = false;
            this.buildGrid.AllowUserToDeleteRows = false;
            this.buildGrid.AllowUserToOrderColumns = true;
            this.buildGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.buildGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.buildGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.buildGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buildGrid.Location = new System.Drawing.Point(0, 19);
            this.buildGrid.Name = "buildGrid";
            this.buildGrid.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.buildGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.buildGrid.RowHeadersVisible = false;
            this.buildGrid.RowTemplate.Height = 23;
            this.buildGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.buildGrid.Size = new System.Drawing.Size(688, 131);
            this.buildGrid.TabIndex = 0;
            this.buildGrid.DoubleClick += new System.EventHandler(this.buildGrid_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 19);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "编译信息";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.butBuildClose);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(565, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(123, 19);
            this.panel3.TabIndex = 0;
            // 
            // butBuildClose
            // 
            this.butBuildClose.BackColor = System.Drawing.Color.Transparent;
            this.butBuildClose.FlatAppearance.BorderSize = 0;
            this.butBuildClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butBuildClose.ForeColor = System.Drawing.Color.Transparent;
            this.butBuildClose.Image = ((System.Drawing.Image)(resources.GetObject("butBuildClose.Image")));
            this.butBuildClose.Location = new System.Drawing.Point(95, 3);
            this.butBuildClose.Name = "butBuildClose";
            this.butBuildClose.Size = new System.Drawing.Size(16, 16);
            this.butBuildClose.TabIndex = 1;
            this.butBuildClose.UseVisualStyleBackColor = false;
            this.butBuildClose.Click += new System.EventHandler(this.butBuildClose_Click);
            // 
            // contextMenuPanel
            // 
            this.contextMenuPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPanelProperty,
            this.miPSp1,
            this.miPanelCut,
            this.miPanelCopy,
            this.miPanelPaste,
            this.miPSp2,
            this.miPanelSelectAll,
            this.miPanelSelAllProcEntities,
            this.miPanelSelAllNonProcEntities,
            this.miPSp3,
            this.miPanelDelete,
            this.toolStripMenuItem1,
            this.MenuItemDelForms,
            this.MenuItemDelFormSet,
            this.MenuItemDelParSet,
            this.miPanelSetAllParToAllUsers,
            this.MenuItemMsgSet,
            this.MenuItemClearLimitDateTime});
            this.contextMenuPanel.Name = "entityContextMenu";
            this.contextMenuPanel.Size = new System.Drawing.Size(227, 336);
            this.contextMenuPanel.Text = "上下文菜单";
            // 
            // miPanelProperty
            // 
            this.miPanelProperty.Image = ((System.Drawing.Image)(resources.GetObject("miPanelProperty.Image")));
            this.miPanelProperty.Name = "miPanelProperty";
            this.miPanelProperty.Size = new System.Drawing.Size(226, 22);
            this.miPanelProperty.Text = "属性";
            this.miPanelProperty.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPSp1
            // 
            this.miPSp1.Name = "miPSp1";
            this.miPSp1.Size = new System.Drawing.Size(223, 6);
            // 
            // miPanelCut
            // 
            this.miPanelCut.Image = ((System.Drawing.Image)(resources.GetObject("miPanelCut.Image")));
            this.miPanelCut.Name = "miPanelCut";
            this.miPanelCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.miPanelCut.Size = new System.Drawing.Size(226, 22);
            this.miPanelCut.Text = "剪切";
            this.miPanelCut.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPanelCopy
            // 
            this.miPanelCopy.Image = ((System.Drawing.Image)(resources.GetObject("miPanelCopy.Image")));
            this.miPanelCopy.Name = "miPanelCopy";
            this.miPanelCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.miPanelCopy.Size = new System.Drawing.Size(226, 22);
            this.miPanelCopy.Text = "复制";
            this.miPanelCopy.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPanelPaste
            // 
            this.miPanelPaste.Image = ((System.Drawing.Image)(resources.GetObject("miPanelPaste.Image")));
            this.miPanelPaste.Name = "miPanelPaste";
            this.miPanelPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.miPanelPaste.Size = new System.Drawing.Size(226, 22);
            this.miPanelPaste.Text = "粘贴";
            this.miPanelPaste.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPSp2
            // 
            this.miPSp2.Name = "miPSp2";
            this.miPSp2.Size = new System.Drawing.Size(223, 6);
            // 
            // miPanelSelectAll
            // 
            this.miPanelSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("miPanelSelectAll.Image")));
            this.miPanelSelectAll.Name = "miPanelSelectAll";
            this.miPanelSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.miPanelSelectAll.Size = new System.Drawing.Size(226, 22);
            this.miPanelSelectAll.Text = "全部选择";
            this.miPanelSelectAll.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPanelSelAllProcEntities
            // 
            this.miPanelSelAllProcEntities.Name = "miPanelSelAllProcEntities";
            this.miPanelSelAllProcEntities.Size = new System.Drawing.Size(226, 22);
            this.miPanelSelAllProcEntities.Text = "选择全部流程图元";
            this.miPanelSelAllProcEntities.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPanelSelAllNonProcEntities
            // 
            this.miPanelSelAllNonProcEntities.Name = "miPanelSelAllNonProcEntities";
            this.miPanelSelAllNonProcEntities.Size = new System.Drawing.Size(226, 22);
            this.miPanelSelAllNonProcEntities.Text = "选择全部非流程图元";
            this.miPanelSelAllNonProcEntities.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPSp3
            // 
            this.miPSp3.Name = "miPSp3";
            this.miPSp3.Size = new System.Drawing.Size(223, 6);
            // 
            // miPanelDelete
            // 
            this.miPanelDelete.Image = ((System.Drawing.Image)(resources.GetObject("miPanelDelete.Image")));
            this.miPanelDelete.Name = "miPanelDelete";
            this.miPanelDelete.Size = new System.Drawing.Size(226, 22);
            this.miPanelDelete.Text = "删除";
            this.miPanelDelete.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(223, 6);
            // 
            // MenuItemDelForms
            // 
            this.MenuItemDelForms.Name = "MenuItemDelForms";
            this.MenuItemDelForms.Size = new System.Drawing.Size(226, 22);
            this.MenuItemDelForms.Text = "删除所有表单";
            this.MenuItemDelForms.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // MenuItemDelFormSet
            // 
            this.MenuItemDelFormSet.Name = "MenuItemDelFormSet";
            this.MenuItemDelFormSet.Size = new System.Drawing.Size(226, 22);
            this.MenuItemDelFormSet.Text = "清除所有表单设置";
            this.MenuItemDelFormSet.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // MenuItemDelParSet
            // 
            this.MenuItemDelParSet.Name = "MenuItemDelParSet";
            this.MenuItemDelParSet.Size = new System.Drawing.Size(226, 22);
            this.MenuItemDelParSet.Text = "清除所有参与者设置";
            this.MenuItemDelParSet.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // miPanelSetAllParToAllUsers
            // 
            this.miPanelSetAllParToAllUsers.Name = "miPanelSetAllParToAllUsers";
            this.miPanelSetAllParToAllUsers.Size = new System.Drawing.Size(226, 22);
            this.miPanelSetAllParToAllUsers.Text = "把所有环节参与者置为所有人";
            this.miPanelSetAllParToAllUsers.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // MenuItemMsgSet
            // 
            this.MenuItemMsgSet.Name = "MenuItemMsgSet";
            this.MenuItemMsgSet.Size = new System.Drawing.Size(226, 22);
            this.MenuItemMsgSet.Text = "清除所有环节业务消息设置";
            this.MenuItemMsgSet.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // MenuItemClearLimitDateTime
            // 
            this.MenuItemClearLimitDateTime.Name = "MenuItemClearLimitDateTime";
            this.MenuItemClearLimitDateTime.Size = new System.Drawing.Size(226, 22);
            this.MenuItemClearLimitDateTime.Text = "清除所有环节办理时限设置";
            this.MenuItemClearLimitDateTime.Click += new System.EventHandler(this.panelContextMenu_ItemClicked);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printDialog1
            // 
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 497);
            this.Controls.Add(this.containerPanel);
            this.Controls.Add(this.navSplitter);
            this.Controls.Add(this.navPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.menuPanel);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "流程编辑器";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuPanel.ResumeLayout(false);
            this.menuPanel.PerformLayout();
            this.flowToolStrip.ResumeLayout(false);
            this.flowToolStrip.PerformLayout();
            this.drawToolStrip.ResumeLayout(false);
            this.drawToolStrip.PerformLayout();
            this.publicToolStrip.ResumeLayout(false);
            this.publicToolStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.navPanel.ResumeLayout(false);
            this.navBussinesPanel.ResumeLayout(false);
            this.flowTabCtrl.ResumeLayout(false);
            this.navTabPage.ResumeLayout(false);
            this.contextMenuTree.ResumeLayout(false);
            this.tabPageActivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityItem)).EndInit();
            this.extTabCtrl.ResumeLayout(false);
            this.preViewTabPage.ResumeLayout(false);
            this.navCommonPanel.ResumeLayout(false);
            this.navCommonPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.containerPanel.ResumeLayout(false);
            this.drawPanelParent.ResumeLayout(false);
            this.buildPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buildGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.contextMenuPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
