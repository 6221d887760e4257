/*
 * Declares the state of the designer's main window: the menus, toolbars, tree views, tab pages,
 * data grids and HTML editors that make up its interface, plus values about the selected form and
 * table nodes, the HTML element and table under the cursor, and licensing. It also imports the
 * Win32 SendMessage and PostMessage functions and releases the component container when the form
 * is disposed. Because the class is partial, these fields are shared with the other parts of
 * MainForm. Only _isCell and _isTable carry explicit initial values here; every other non-constant
 * field starts at its type's default (null, false or zero).
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using norviNia.EForm.HTMLControl;
using norviNia.Studio.ModuleMeta;

namespace norviNia.EForm.Designer
{
    /// <summary>
    ///     MainForm 的摘要说明。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// These values are the standard Win32 message identifiers, so they can be passed as the
        /// Msg argument of the SendMessage and PostMessage imports declared below.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x201; //定义鼠标左键按下消息   
        private const int WM_LBUTTONUP = 0x202; //定义鼠标左键弹起消息  
        /// <summary>
        /// Container owned by the form; Dispose releases it only when it is not null, so the form
        /// still disposes cleanly if no container was ever created.
        /// </summary>
        private IContainer components;
        private MenuStrip mainMenu;
        private ToolStrip mainToolStrip;
        private ToolStrip formToolStrip;
        private StatusStrip statusStrip1;
        private Panel navPanelContainer;
        private Splitter splitter1;
        private Panel mainPanelContainer;
        private Panel panel1;
        private Panel panel2;
        private Button butNavClosePin;
        private Button butNavSizePin;
        private Label label1;
        private ToolStripButton toolStripNav;
        private TabControl tabCtrl;
        private TabPage tabForm;
        private TabPage tabTable;
        private TreeView formTreeView;
        private TreeView tableTreeView;
        private TabPage tabCtrls;
        private Panel drawPanel;
        private Splitter splitter2;
        private Panel buildPanel;
        private Panel panel3;
        private Label label2;
        private Panel panel4;
        private Button butBuildClosePin;
        private Button butBuildSizePin;
        private ToolStripButton toolStripBuild;
        private ToolStripMenuItem ToolMenuFile;
        private ToolStripMenuItem ToolMenuOpen;
        private ToolStripMenuItem ToolMenuOpenFile;
        private ToolStripMenuItem ToolMenuSaveDb;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem ToolMenueExit;
        private ToolStripMenuItem ToolMenuEdit;
        private ToolStripMenuItem ToolMenuBuild;
        private ToolStripMenuItem ToolMenuUndo;
        private ToolStripMenuItem ToolMenuRedo;
        private ToolStripMenuItem ToolMenuView;
        private ToolStripMenuItem ToolMenuNav;
        private ToolStripMenuItem ToolMenuError;
        private ToolStripMenuItem ToolMenuHelps;
        private ToolStripMenuItem ToolMenuHelp;
        private ToolStripMenuItem ToolMenuAbout;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolOpen;
        private ToolStripButton toolSaveFile;
        private ToolStripButton toolSaveDb;
        private ToolStripButton toolHelp;
        private ToolStripButton toolAbout;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolExit;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolTableProp;
        private ToolStripButton toolDelTable;
        private ToolStripButton toolTdProp;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolInsertRow;
        private ToolStripButton toolDelRow;
        private ToolStripButton toolMergeRight;
        private ToolStripButton toolMergeDown;
        private ToolStripButton toolUndo;
        private ToolStripButton toolRedo;
        private ToolStripButton toolBuild;
        private ToolStripSeparator toolStripSeparator2;
        private ImageList ctrlImageList;
        /// <summary>
        /// Public rather than private like most controls here, so code outside MainForm can reach
        /// this tree view directly.
        /// </summary>
        public TreeView fieldTreeView;
        private ToolStripButton toolDemo;
        private ToolStripButton toolSingleText;
        private ToolStripButton toolmanyText;
        private ToolStripButton toolImage;
        private ToolStripButton toolDrapDown;
        private ToolStripButton toolPointer;
        private ImageList imageListTree;
        private TabPage tabDesin;
        private TabPage tabHTML;
        private TabPage tabPreView;
        private TabPage tabTableInfo;
        private TabPage tabRestriction;
        private Panel panelTable;
        private GroupBox groupBox1;
        /// <summary>
        /// Public, as are the grids, name text boxes and HTML editors below, so other classes can
        /// read or fill these controls directly.
        /// </summary>
        public TextBox tbSQL;
        private ToolStrip toolStripTable;
        private ToolStripButton toolDelete;
        private ToolStripButton toolApply;
        private ToolStripButton toolSQL;
        private ToolStripButton toolReload;
        private Panel panelFieldInfo;
        private GroupBox groupBox2;
        public DataGridView dgFieldInfo;
        private Panel panelTableInfo;
        public DataGridView dgIndexDefined;
        private GroupBox groupBox3;
        public DataGridView dgIndexName;
        /// <summary>
        /// Both editors are of the HTMLEditor type from norviNia.EForm.HTMLControl, which is a
        /// separate type from the HtmlEditor used by the _htmleditor field further down.
        /// </summary>
        public HTMLEditor htmlEditor;
        public HTMLEditor htmlEditorPreView;
        private ToolStripButton toolNew;
        private ToolStripButton toolInitForm;
        private ToolStripButton toolRelease;
        private ToolStripButton toolModForm;
        private ToolStripButton toolProp;
        private ToolStripButton toolDel;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ContextMenuStrip contextMenuStripHtmlShow;
        private ToolStripMenuItem CopyToolStripMenuItem;
        private ToolStripMenuItem CutToolStripMenuItem;
        private ToolStripMenuItem PastToolStripMenuItem;
        private ToolStripMenuItem DeltoolStripMenuItem;
        private ToolStripSeparator htmlMISP1;
        private ToolStripMenuItem CtrlToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItemForm;
        private ToolStripMenuItem FontToolStripMenuItem;
        public TextBox txtTableNameCn;
        private Label label3;
        private Label label4;
        public TextBox txtTableNameEng;
        public ToolStrip toolStripCtrl;
        public TabControl tabContainer;
        public GroupBox groupBox4;
        public ContextMenuStrip menuStripDelField;
        private ToolStripMenuItem ToolStripMenuItemDelField;
        public ContextMenuStrip menuStripDelUniqueName;
        private ToolStripMenuItem ToolStripMenuItemDelUniqueName;
        public ContextMenuStrip menuStripDelUniqueField;
        private ToolStripMenuItem ToolStripMenuItemDelUniqueField;
        private ToolStripButton toolTableCtrl;
        private ToolStripButton toolComputeTable;
        private ToolStripButton toolInsertColumn;
        private ToolStripButton toolDelColumn;
        private FontDialog fontDialogForm;
        public TextBox tbBuild;
        private ToolStripButton toolPrintView;
        private ToolStripStatusLabel toolStripSL1;
        private ContextMenuStrip contextMenuForm;
        private ToolStripMenuItem formMINew;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem formMIPrintPreview;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem formMIRevision;
        private ToolStripMenuItem formMIDelete;
        private ContextMenuStrip contextMenuTable;
        private ToolStripMenuItem formMIProperties;
        private ToolStripMenuItem formMIRelease;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tableMINew;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem formMIMoveToSelNode;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tableMIMoveToSelNode;
        private ToolStripMenuItem formMISave;
        private ToolStripSeparator htmlMISP2;
        private ToolStripMenuItem htmlMITextBorders;
        private ToolStripMenuItem htmlMISetAllTxtCtrlVals;
        private ToolStripMenuItem htmlMIClearAllTxtCtrlVals;
        private ToolStripMenuItem htmlMIAutoSetCtrlDomains;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderSolid;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderDotted;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderDashed;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderDouble;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderGroove;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderRidge;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderInset;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderOutset;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderNone;
        private ToolStripButton toolbtnAlignLeft;
        private ToolStripButton toolbtnAlignCenter;
        private ToolStripButton toolbtnAlignRight;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolbtnVAlignTop;
        private ToolStripButton toolbtnVAlignMiddle;
        private ToolStripButton toolbtnVAlignBottom;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem htmlMITABLEProps;
        private ToolStripSeparator htmlMISP3;
        private ToolStripMenuItem htmlMITABLEFont;
        private ToolStripMenuItem htmlMISetAllTxtCtrlValNames;
        private ToolStripMenuItem htmlMISetAllTxtCtrlValDomains;
        private ToolStripMenuItem htmlMIAutoAppendCtrlFieldNameToLeftTD;
        private ToolStripSeparator htmlMISP5;
        private ToolStripSeparator htmlMISP4;
        private ToolStripMenuItem htmlMISetTxtCtrlBorderRemove;
        private ToolStripMenuItem htmlMIPasteAsText;
        private ToolStripButton toolbtnViewSource;
        private ToolStripMenuItem htmlMIOverWrite;
        private ToolStripSeparator htmlMISP6;
        private ToolStripButton toolbtnMakeTDSameWidth;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolCheckBox;
        private ToolStripButton toolbtnPageBreak;
        /// <summary>
        /// Starts false by default, like every bool field here except the two set explicitly.
        /// </summary>
        private bool _buildPinSize;
        private string _login;
        /// <summary>
        /// Internal, so it is visible to other types in the same assembly, unlike the private
        /// _selTableNode that follows.
        /// </summary>
        internal TreeNode _selFormNode;
        private TreeNode _selTableNode;
        /// <summary>
        /// Both flags are set to false explicitly, the same value the runtime would give them by
        /// default.
        /// </summary>
        private bool _isCell = false;
        private bool _isTable = false;
        /// <summary>
        /// Declared as HtmlEditor, a different type from the public HTMLEditor controls above, so
        /// the two kinds of editor cannot be swapped for each other.
        /// </summary>
        private HtmlEditor _htmleditor;
        public TableEditor _tableeditor;
        /// <summary>
        /// These three fields hold mshtml COM interop references, to a generic element, a table
        /// cell and a table, so they point at live objects inside a loaded HTML document rather
        /// than at copies of their data.
        /// </summary>
        private mshtml.IHTMLElement _ctrlobject;
        private mshtml.HTMLTableCell _ctrlDownTd;
        private mshtml.HTMLTable _ctrlDownTable;
        /// <summary>
        /// Static, so one value is shared by every MainForm instance; it stays null until some code
        /// assigns it.
        /// </summary>
        public static norviNia.EForm.ServerMeta.IFormData IServer;
        public int _ecoDbType;
        public string _selFormNodeHTML;
        private string _licSN;
        private string _licUserName;
        /// <summary>
        /// Internal and static, so both URL strings are shared by all instances and can be read by
        /// other types in the assembly; they stay null until assigned.
        /// </summary>
        internal static string ecoWebRootUrl;
        internal static string formImagesRootUrl;
        /// <summary>
        /// Public flag that starts false.
        /// </summary>
        public bool HasForceQuit;

        /// <summary>
        ///     The callback handler object to redirect callback.
        /// </summary>
        internal ModuleCallBackHandler moduleCallBack;

        /// <summary>
        /// An int counter rather than a bool, so it starts at zero.
        /// </summary>
        private int _makingTDSameWidth;
        private object _old_tb_border;
        private bool _forceReload;

        /// <summary>
        /// CharSet.Auto lets the runtime pick the character set for the call. SendMessage delivers
        /// the message synchronously and returns only after the target window has processed it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Unlike SendMessage, PostMessage places the message in the target window's queue and
        /// returns without waiting for it to be processed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Standard dispose pattern: disposing is true when Dispose is called explicitly and false
        /// when the finalizer runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on an explicit dispose, because by the time a
            // finalizer runs they may already have been finalized.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called in both cases and after the component cleanup, so the base Form can release
            // its window handle and resources even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
