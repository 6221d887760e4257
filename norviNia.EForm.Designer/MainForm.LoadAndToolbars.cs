/*
 * Hosts the designer window's startup, toolbar dispatch, closing prompt and source viewer. The
 * constructor reads login and web root URLs from the caller's hashtable, connects to the server,
 * and then reads licence values whose keys are decoded at run time. MainForm_Load builds the
 * editors, trims the tab pages and adds the table-border items to the HTML context menu; their
 * clicks go to contextMenuStripHtmlShow_ItemClicked. htmlEditor_HTMLSendMouseClick arms a shared
 * timer, and _timerSendMsg_Elapsed later replays left clicks into the browser window using the
 * point, count and handle stored in fields. Both toolbars dispatch on the clicked item's Tag
 * string and finish with RefreshButtonState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using mshtml;
using System.Collections.Generic;
using System.Timers;

using norviNia.EForm.ServerMeta;
using norviNia.EForm.Comm;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.Designer.Helper;
using norviNia.EForm.Designer.Forms;

namespace norviNia.EForm.Designer 
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region 全局变量

        private bool _navPinSize = true;
        /// <summary>
        /// Holds every tab page of tabContainer, captured once in MainForm_Load, so pages can be
        /// removed and later re-added by their original index.
        /// </summary>
        private IList<TabPage> _pageList = new List<TabPage>();//_formList
        private bool _canEditHtml = true;

        /// <summary>
        /// Used as the caption of the confirmation boxes in formToolStrip_ItemClicked.
        /// </summary>
        const string projectName = "表单设计器";//project必须是英文字母

        private string _machineIp = "";
        /// <summary>
        /// Starts as true and changes only when the constructor finds the trial key in kps; the
        /// value is then shown by DlgAbout.
        /// </summary>
        private bool _isTrial = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm(string url, Hashtable kps, Studio.ModuleMeta.ModuleCallBackHandler moduleCallBack)
        {
            InitializeComponent();

            // Stored before any step that can throw, although a throw below still aborts
            // construction.
            this.moduleCallBack = moduleCallBack;
            try
            {
                // Hashtable returns null for a missing key, so a missing "userOID" or
                // "webRootFullUrl" makes ToString throw. The message is shown and the exception
                // rethrown, so the form is not created.
                this.Login = kps["userOID"].ToString();

                MainForm.ecoWebRootUrl = kps["webRootFullUrl"].ToString();
                // The config value is lowercased and used as a format string, with {0} replaced by
                // the file-server root, which is not lowercased. Trailing slashes are trimmed and
                // exactly one is appended. For example, a setting "{0}/Img//" with root "r" gives
                // "r/img//", then "r/img", then "r/img/".
                MainForm.formImagesRootUrl = string.Format(Common.Config(this.GetType()).AppSettings.Settings["ImageLocationOnWebServer"].Value.ToLower(), kps["webFSRootFullUrl"]).TrimEnd('/') + "/";
            }
            catch (Exception ex) { Common.MessageShow(ex.Message); throw ex; }

            try
            {
                // Must succeed before MainForm_Load, which queries IServer. A failure is shown and
                // rethrown like the block above.
                this.Connect(url, true);
            }
            catch (Exception ex) { Common.MessageShow(ex.Message); throw ex; }

            // Each key name comes from an int array converted to bytes through a converter
            // delegate and decoded with the system default encoding. Each delegate is created on
            // first use and cached in its field. Any error here is swallowed, so the licence
            // fields keep their defaults and construction goes on.
            try
            {
                if (f == null)
                {
                    f = new Converter<int, byte>(j);
                }
                string keySn = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 165, 194, 188, 172, 167 }, f));
                if (g == null)
                {
                    g = new Converter<int, byte>(k);
                }
                string keyUserName = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 122, 151, 145, 131, 161, 147, 160, 124, 143, 155, 147 }, g));
                if (h == null)
                {
                    h = new Converter<int, byte>(l);
                }
                string keyIsTrial = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 135, 177, 146, 176, 167, 159, 170 }, h));
                if (kps != null)
                {
                    // Each present value is trimmed before it is stored. A key that is absent
                    // leaves the matching field unchanged.
                    if (kps.Contains(keySn))
                    {
                        _licSN = kps[keySn].ToString().Trim();
                    }
                    if (kps.Contains(keyUserName))
                    {
                        _licUserName = kps[keyUserName].ToString().Trim();
                    }
                    if (kps.Contains(keyIsTrial))
                    {
                        // Only the exact text "1" after trimming sets trial mode. For example, " 1
                        // " gives true, while "0", "true" or "" give false.
                        _isTrial = kps[keyIsTrial].ToString().Trim() == "1" ? true : false;
                    }
                }
            }
            catch { }
        }

        /// 初始化设计器
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The timer fires 100 ms after it is armed. System.Timers.Timer raises Elapsed on a
            // thread-pool thread, not the UI thread.
            _timerSendMsg.Interval = 100;
            _timerSendMsg.Elapsed += new System.Timers.ElapsedEventHandler(_timerSendMsg_Elapsed);

            ToolMenuEdit.Visible = false;

            // All of the setup shares one try block. If any step fails, its message is shown and
            // every later step is skipped, including the border menu items.
            try
            {
                // Relies on the server connection opened in the constructor.
                _ecoDbType = IServer.GetECODbType();
                _htmleditor = new HtmlEditor(this);
                toolPointer.Checked = true;
                BindTopNode();

                //窗体设置初始化
                foreach (TabPage tPage in tabContainer.TabPages)
                {
                    // Every page is copied out before the collection is cleared; otherwise
                    // clearing would lose the references.
                    _pageList.Add(tPage);
                }
                tabContainer.TabPages.Clear();
                // Only the pages originally at index 0 and 2 stay visible, so tabContainer needs
                // at least three designed pages. Afterwards, SelectedIndex 1 refers to the page
                // that was at index 2.
                tabContainer.TabPages.Add(this._pageList[0]);
                tabContainer.TabPages.Add(this._pageList[2]);
                tabContainer.SelectedIndex = 0;

                _tableeditor = new TableEditor(this);


                // The editor's HTML-level events are routed here. HTMLSendMouseClick drives the
                // delayed click replay below.
                htmlEditor.HTMLContextMenu += new HTMLContextMenuEventHandler(htmlEditor_HTMLContextMenu);

                ((Control)htmlEditor).MouseDown += new MouseEventHandler(htmlEditor_MouseDown);
                htmlEditor.HTMLMouseDown += new HTMLMouseDownEventHandler(htmlEditor_HTMLMouseDown);
                htmlEditor.HTMLSendMouseClick += new HTMLSendMouseClickEventHandler(htmlEditor_HTMLSendMouseClick);

                buildPanel.Visible = false;
                SetPinImage();

                this.panelTable.Height = 28;

                mainPanelContainer.Visible = false;

                RefreshButtonState();
                
                GetClientIP();


                // The border items are built in code. Each DropDownItemClicked goes to the same
                // handler as the context menu, which tells the actions apart by item Name and Tag.
                htmlMITDBorders.Text = "当前表格所有单元格的边框设置为";
                htmlMITDBorders.Name = "htmlMITDBorders";
                htmlMITDBorders.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
                // TD and TR items get the full All/Left/Top/Right/Bottom/Remove tree. The
                // left-side and right-side items below get only a flat list of styles plus a
                // "remove" entry.
                appendTDBordersSubMI(htmlMITDBorders, "htmlMITDBorders", "htmlMISetTDBorders");

                htmlMILeftTDLeftBorders.Text = "当前表格左侧单元格左边框设置为";
                htmlMILeftTDLeftBorders.Name = "htmlMILeftTDLeftBorders";
                htmlMILeftTDLeftBorders.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
                appendTDBordersSubSubMI(htmlMILeftTDLeftBorders, "htmlMISetLeftTDLeftBorders_Left", true);

                htmlMIRightTDRightBorders.Text = "当前表格右侧单元格右边框设置为";
                htmlMIRightTDRightBorders.Name = "htmlMIRightTDRightBorders";
                htmlMIRightTDRightBorders.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
                appendTDBordersSubSubMI(htmlMIRightTDRightBorders, "htmlMISetRightTDRightBorders_Right", true);

                htmlMITRBorders.Text = "当前行所有单元格的边框设置为";
                htmlMITRBorders.Name = "htmlMITRBorders";
                htmlMITRBorders.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
                appendTDBordersSubMI(htmlMITRBorders, "htmlMITRBorders", "htmlMISetTRBorders");

                htmlMIClearAllTDWidths.Text = "重置当前表格所有列宽度";
                htmlMIClearAllTDWidths.Name = "htmlMIClearAllTDWidths";
                // This item has no submenu. Its Tag is the only action key it carries.
                htmlMIClearAllTDWidths.Tag = "ClearAllTDWidths";

                // IndexOf(htmlMISP5) is evaluated again for each insert, so each new item lands
                // just before that separator and after the items inserted earlier. The final order
                // is TD, left, right, TR, clear widths, then htmlMISP5.
                this.contextMenuStripHtmlShow.Items.Insert(this.contextMenuStripHtmlShow.Items.IndexOf(this.htmlMISP5), htmlMITDBorders);
                this.contextMenuStripHtmlShow.Items.Insert(this.contextMenuStripHtmlShow.Items.IndexOf(this.htmlMISP5), htmlMILeftTDLeftBorders);
                this.contextMenuStripHtmlShow.Items.Insert(this.contextMenuStripHtmlShow.Items.IndexOf(this.htmlMISP5), htmlMIRightTDRightBorders);
                this.contextMenuStripHtmlShow.Items.Insert(this.contextMenuStripHtmlShow.Items.IndexOf(this.htmlMISP5), htmlMITRBorders);
                this.contextMenuStripHtmlShow.Items.Insert(this.contextMenuStripHtmlShow.Items.IndexOf(this.htmlMISP5), htmlMIClearAllTDWidths);

                // The four border items share one hover tip about using Ctrl and Shift to widen
                // borders. Leaving the item hides the tip.
                htmlMITDBorders.MouseHover += new EventHandler(htmlMITDBorders_MouseHover);
                htmlMITDBorders.MouseLeave += new EventHandler(htmlMITDBorders_MouseLeave);

                htmlMILeftTDLeftBorders.MouseHover += new EventHandler(htmlMITDBorders_MouseHover);
                htmlMILeftTDLeftBorders.MouseLeave += new EventHandler(htmlMITDBorders_MouseLeave);

                htmlMIRightTDRightBorders.MouseHover += new EventHandler(htmlMITDBorders_MouseHover);
                htmlMIRightTDRightBorders.MouseLeave += new EventHandler(htmlMITDBorders_MouseLeave);

                htmlMITRBorders.MouseHover += new EventHandler(htmlMITDBorders_MouseHover);
                htmlMITRBorders.MouseLeave += new EventHandler(htmlMITDBorders_MouseLeave);

                htmlMITABLEFont.MouseHover += new EventHandler(htmlMITABLEFont_MouseHover);
                htmlMITABLEFont.MouseLeave += new EventHandler(htmlMITABLEFont_MouseLeave);


                // The font items share one handler, which anchors the tip at the sender's own
                // name.
                FontToolStripMenuItem.MouseHover += new EventHandler(htmlMITABLEFont_MouseHover);
                FontToolStripMenuItem.MouseLeave += new EventHandler(htmlMITABLEFont_MouseLeave);

                // Hides any tip still showing when the menu closes without a MouseLeave.
                this.contextMenuStripHtmlShow.Closing += new ToolStripDropDownClosingEventHandler(contextMenuStripHtmlShow_Closing);

                // Supplies default cell values when the user starts a new row in dgFieldInfo.
                dgFieldInfo.DefaultValuesNeeded += new DataGridViewRowEventHandler(dgFieldInfo_DefaultValuesNeeded);
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }


        /// <summary>
        /// These four fields are shared by htmlEditor_HTMLSendMouseClick, which fills them and arms
        /// the timer, and _timerSendMsg_Elapsed, which reads them.
        /// </summary>
        private System.Timers.Timer _timerSendMsg = new System.Timers.Timer();
        private System.Drawing.Point _ptSendMsg = Point.Empty;
        private IntPtr _webBrowserHandle = IntPtr.Zero;
        private int _ctSendMsg = 1;

        /// <summary>
        /// Created as field initializers so MainForm_Load can configure and insert them. They are
        /// not part of the designer-generated menu.
        /// </summary>
        private ToolStripMenuItem htmlMITDBorders = new ToolStripMenuItem();
        private ToolStripMenuItem htmlMILeftTDLeftBorders = new ToolStripMenuItem();
        private ToolStripMenuItem htmlMIRightTDRightBorders = new ToolStripMenuItem();
        private ToolStripMenuItem htmlMITRBorders = new ToolStripMenuItem();
        private ToolStripMenuItem htmlMIClearAllTDWidths = new ToolStripMenuItem();

        /// <summary>
        /// WebBroswer的HTML文档区域中左键单击时，获取该HTML文档的句柄，以备延时触发，以避开WebBroswer自身的浏览器首次左键单击只激活后进程的特殊机制。即WebBroswer接受的第一次点击默认是激活WebBrowser。
        /// 要让该方法有效，必须先在该句柄中模拟发送一次鼠标左键的点击和抬起，用于提前激活WebBroswer。方法之一是发送鼠标移动消息。
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="ct">左键点击的次数</param>
        void htmlEditor_HTMLSendMouseClick(object sender, Point pt, int ct)
        {
            // While the timer is enabled, an earlier request is still waiting to be replayed. The
            // new one is dropped instead of overwriting the stored point and count.
            if (_timerSendMsg.Enabled)
            {
                // 上次用的WebBroswer的HTML文档句柄已使用过，还没结束之前，接到技术新的请求，放弃处理。
                return;
            }
            // Reset first, so a failed or throwing lookup leaves Zero and nothing gets armed.
            _webBrowserHandle = IntPtr.Zero;
            try
            {
                _webBrowserHandle = this.htmlEditor.GetWebBrowserHandle();
            }
            catch { }
            if (_webBrowserHandle == IntPtr.Zero)
            {
                return;
            }
            // Point and count are stored before the timer is enabled, so Elapsed always reads the
            // values of this request.
            _ptSendMsg = pt; _ctSendMsg = ct;
            _timerSendMsg.Enabled = true;
        }

        /// <summary>
        /// 延时模拟鼠标左键发送，以激活WebBrowser。
        /// </summary>
        void _timerSendMsg_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling at once makes the timer one-shot despite AutoReset. From this point a new
            // request can re-arm it, even while the sends below are still running.
            _timerSendMsg.Enabled = false;
            try
            {
                if (_webBrowserHandle == IntPtr.Zero)
                {
                    return;
                }
                IntPtr wParam, lParam;

                // In the mouse-message convention, lParam carries the client Y in the high 16 bits
                // and X in the low 16 bits. For example, X=30 and Y=5 give (5<<16)|30 = 327710. A
                // zero wParam reports no keys or other buttons held.
                lParam = (IntPtr)((_ptSendMsg.Y << 16) | _ptSendMsg.X);
                wParam = IntPtr.Zero;

                // A count of 2 sends down, up, down, up. A count of 0 or less sends nothing.
                for (int i = 0; i < _ctSendMsg; i++)//有的时候（在生成表格后直接设置表格属性时）发一次左键点击和抬起消息还激活不了。
                {
                    // WM_LBUTTONDOWN and WM_LBUTTONUP are the Win32 left-button-down and left-button-up
                    // messages, sent as pairs so the browser sees one full click per iteration.
                    SendMessage(_webBrowserHandle, (uint)WM_LBUTTONDOWN, wParam, lParam);
                    // SendMessage is synchronous, so each message is handled before the next is
                    // sent. Any exception is swallowed because nothing on this timer thread could
                    // report it.
                    SendMessage(_webBrowserHandle, (uint)WM_LBUTTONUP, wParam, lParam);
                }
            }
            catch
            {
            }

        }


        void htmlMITDBorders_MouseLeave(object sender, EventArgs e)
        {
            // Hides the hover tip shown by the shared border-item handler.
            this.htmlEditor.HideTipLabel();
        }

        void htmlMITDBorders_MouseHover(object sender, EventArgs e)
        {
            // The tip is anchored at DeltoolStripMenuItem's name, whichever of the four border
            // items raised the event.
            this.htmlEditor.ShowTipLabelForContextMenu(this.contextMenuStripHtmlShow, this.DeltoolStripMenuItem.Name, "设置时按住Ctrl,Shift,Ctrl+Shift将依次增加边框宽度");
        }

        void htmlMITABLEFont_MouseLeave(object sender, EventArgs e)
        {
            this.htmlEditor.HideTipLabel();
        }

        void htmlMITABLEFont_MouseHover(object sender, EventArgs e)
        {
            this.htmlEditor.ShowTipLabelForContextMenu(this.contextMenuStripHtmlShow, ((ToolStripMenuItem)sender).Name, "按住Ctrl键点击可移除字体设置");
        }

        void contextMenuStripHtmlShow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Hides the tip when the whole menu closes.
            this.htmlEditor.HideTipLabel();
        }

        /// <summary>
        /// 追加设置表格单元格边框MI
        /// </summary>
        /// <param name="parentMI"></param>
        private void appendTDBordersSubMI(ToolStripMenuItem parentMI, string namePreSub, string namePreSubSub)
        {
            // Names are built from the two prefixes. With "htmlMITDBorders" and
            // "htmlMISetTDBorders", the All item is "htmlMITDBordersAll" and its styles are
            // "htmlMISetTDBorders_All_Solid" and so on. The Left item's styles include
            // "htmlMISetTDBorders_Left_Remove".
            ToolStripMenuItem mi;
            mi = new ToolStripMenuItem();
            mi.Text = "全部边框"; mi.Name = namePreSub + "All";
            mi.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
            // The All list gets the five styles without a "remove" entry. Each of the four side
            // lists below gets six entries.
            appendTDBordersSubSubMI(mi, namePreSubSub + "_All", false);

            ToolStripMenuItem miLeft, miTop, miRight, miBottom, miRemove;
            miLeft = new ToolStripMenuItem();
            miLeft.Text = "左边框"; miLeft.Name = namePreSub + "Left";
            miLeft.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
            appendTDBordersSubSubMI(miLeft, namePreSubSub + "_Left", true);

            miTop = new ToolStripMenuItem();
            miTop.Text = "上边框"; miTop.Name = namePreSub + "Top";
            miTop.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
            appendTDBordersSubSubMI(miTop, namePreSubSub + "_Top", true);

            miRight = new ToolStripMenuItem();
            miRight.Text = "右边框"; miRight.Name = namePreSub + "Right";
            miRight.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
            appendTDBordersSubSubMI(miRight, namePreSubSub + "_Right", true);

            miBottom = new ToolStripMenuItem();
            miBottom.Text = "下边框"; miBottom.Name = namePreSub + "Bottom";
            miBottom.DropDownItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripHtmlShow_ItemClicked);
            appendTDBordersSubSubMI(miBottom, namePreSubSub + "_Bottom", true);

            // This item has no submenu and no handler of its own. Its click reaches the
            // DropDownItemClicked handler hooked on parentMI, which MainForm_Load wires to
            // contextMenuStripHtmlShow_ItemClicked.
            miRemove = new ToolStripMenuItem();//父菜单的移除
            miRemove.Text = "移除边框设置";
            miRemove.Name = namePreSubSub + "_RemoveAll";
            miRemove.Tag = "RemoveAll";

            // Sets the submenu order the user sees: All, Left, Top, Right, Bottom, then Remove.
            parentMI.DropDownItems.AddRange(new ToolStripItem[]
            {
                mi, miLeft, miTop, miRight, miBottom, miRemove
            });
        }
        /// <summary>
        /// 追加设置单元格的某条边的边框的ＭＩ
        /// </summary>
        /// <param name="parentMI"></param>
        /// <param name="namePreSubSub"></param>
        /// <param name="addRemoveItem"></param>
        private void appendTDBordersSubSubMI(ToolStripMenuItem parentMI, string namePreSubSub, bool addRemoveItem)
        {
            ToolStripMenuItem mi;

            // Each Tag holds a CSS border-style keyword for the handler to apply, and each Name is
            // the prefix plus a suffix, for example "_Solid".
            mi = new ToolStripMenuItem();
            mi.Text = "实线";
            mi.Name = namePreSubSub + "_Solid";
            mi.Tag = "solid";
            parentMI.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "虚线";
            mi.Name = namePreSubSub + "_Dotted";
            mi.Tag = "dotted";
            parentMI.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "破折线";
            mi.Name = namePreSubSub + "_Dashed";
            mi.Tag = "dashed";
            parentMI.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "双线";
            mi.Name = namePreSubSub + "_Double";
            mi.Tag = "double";
            parentMI.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "无";
            mi.Name = namePreSubSub + "_None";
            mi.Tag = "none";
            parentMI.DropDownItems.Add(mi);

            // Adds a sixth entry tagged "remove". It is not a CSS keyword, so the handler can
            // treat it as clearing that side's setting.
            if (addRemoveItem)
            {
                mi = new ToolStripMenuItem();
                mi.Text = "未设置";
                mi.Name = namePreSubSub + "_Remove";
                mi.Tag = "remove";
                parentMI.DropDownItems.Add(mi);
            }

        }


        /// <summary>
        ///退出是返回提示，并保存html
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)//刚进入设计的表单就退出，_selFormNodeHTML有值，然后退出报错，设计器假死。20160830
        {
            // Marks whether an exception came from the save itself, which cancels the close, or
            // from the change check, which is ignored so the form still closes.
            bool saving = false;
            try
            {
                // The prompt appears only when a form is open, the form is not released, an HTML
                // snapshot exists and the snapshot differs from the editor's current HTML.
                if (!this.HasForceQuit//是从模块中强制关闭。则关闭时不再提示，因为模块强制退出时已经处理过了。
                    && _selFormNode != null
                    && ((NodeInfo)_selFormNode.Tag).FormState != BizFormState.Release
                    && _selFormNodeHTML != null
                    && _selFormNodeHTML != htmlEditor.DocumentHtml)
                {
                    string s = this.getCurrentFormNameAndVer();

                    if (MessageBox.Show("表单\"" + s + "\"已被修改，是否保存？", "表单设计器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        saving = true;
                        // Runs before the save, so the reload check can act on the source before
                        // it is written.
                        this.tryCheckAndReloadHTMLSource();
                        _htmleditor.SaveToolStripMenuItemClick(htmlEditor);
                    }
                }
            }
            catch (Exception ex)
            {
                if (saving)
                {
                    Common.MessageShow(ex.Message);
                    // Cancelling keeps the window open after a failed save so no edits are lost.
                    // Answering No closes without saving.
                    e.Cancel = true;
                }
            }
        }

        private void mainToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag are ignored, and RefreshButtonState is not called for them.
            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            // Any tagged toolbar click leaves the same-width cell mode started from the form
            // toolbar.
            htmlEditor.IsMakingTDSameWidth = false;

            switch (e.ClickedItem.Tag.ToString())
            {
                case "NavHind":
                    navPanelContainer.Visible = !navPanelContainer.Visible;
                    this.SetPinImage();
                    break;
                case "Open":
                    break;
                case "SaveFile":
                    break;
                case "SaveDb":
                    // While the UI is locked, the save is refused with a message, but the buttons
                    // are still refreshed.
                    if (this.isUILocked())
                    {
                        Common.MessageShow("系统已锁定，请解锁系统后再操作。");
                        break;
                    }
                    this.SaveDB();
                    break;
                case "Build":
                    buildPanel.Visible = !buildPanel.Visible;
                    this.SetPinImage();
                    break;
                case "Undo":
                    break;
                case "Redo":
                    break;
                case "Help":
                    break;
                case "About":
                    // Shows the licence values read in the constructor.
                    Forms.DlgAbout dlg = new Forms.DlgAbout(_licSN, _licUserName, _isTrial);
                    dlg.ShowDialog();
                    break;
                case "Exit":
                    this.Close();
                    break;
                case "BuildInfo":
                    buildPanel.Visible = !buildPanel.Visible;
                    this.SetPinImage();
                    break;
                default:
                    break;
            }
            // Runs after every tagged item, including the cases that do nothing.
            this.RefreshButtonState();
        }

        //表单设计界面的编辑菜单,控件树上点击的右键菜单上最上方的那排按钮上的按钮
        private void formToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Uses an equality test, so Ctrl+Shift or Ctrl+Alt do not count as Ctrl held.
            bool isCtrl = ModifierKeys == Keys.Control;

            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            switch (e.ClickedItem.Tag.ToString())
            {
                // Before the properties dialog opens, the border color is reset to black and the
                // saved border value, if any, is put back.
                case "TableProp":
                    if (_ctrlDownTable != null)
                    {
                        _ctrlDownTable.borderColor = "#000000";
                        if (_old_tb_border != null)
                            _ctrlDownTable.border = _old_tb_border;
                        _htmleditor.CtrlToolStripMenuItemClick((IHTMLElement)_ctrlDownTable);
                    }
                    break;
                case "DelTable":
                    if (_ctrlDownTable != null)
                    {
                        if (MessageBox.Show("确认要删除表格？", projectName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // After the table is deleted, every cached reference to the selection
                            // is cleared, since those elements are no longer in the document.
                            htmlEditor.DeleteTable(_ctrlDownTable);
                            _ctrlobject = null;
                            _ctrlDownTable = null;
                            _ctrlDownTd = null;
                            _isTable = false;
                            _isCell = false;
                        }
                    }
                    break;
                case "TdProp":
                    if (_ctrlDownTd != null)
                    {
                        SetColor((IHTMLElement)_ctrlDownTd, "td", "", "");
                        _htmleditor.CtrlToolStripMenuItemClick((IHTMLElement)_ctrlDownTd);
                    }
                    break;
                case "InsertRow":
                    // The same pattern repeats for each table edit: if the editor reports false,
                    // the cached table, cell and selection flags are cleared, so later actions do
                    // not work on stale elements.
                    if (!htmlEditor.TableInsertRow())
                    {
                        _ctrlobject = null;
                        _ctrlDownTable = null;
                        _ctrlDownTd = null;
                        _isTable = false;
                        _isCell = false;
                    }
                    break;
                case "DelRow":
                    // A false result stops the deletion. The message shown says head and tail rows
                    // together already equal the total row count.
                    if (_htmleditor.SetTableHeadAndTail((IHTMLElement)_ctrlDownTable, _ctrlDownTable, 0))
                    {
                        // Holding Ctrl skips the confirmation box.
                        if (isCtrl || MessageBox.Show("确认要删除行？\r\n(请按住 Ctrl 键再点击按钮将不弹出此确认框)", projectName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (!htmlEditor.TableDeleteRow())
                            {
                                _ctrlobject = null;
                                _ctrlDownTable = null;
                                _ctrlDownTd = null;
                                _isTable = false;
                                _isCell = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("设计的表格头和表格尾行数等于表格总行数，不能删除表格行。", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                case "InsertColumn":
                    if (!htmlEditor.TableInsertColumn())
                    {
                        _ctrlobject = null;
                        _ctrlDownTable = null;
                        _ctrlDownTd = null;
                        _isTable = false;
                        _isCell = false;
                    }
                    break;
                case "DelColumn":
                    if (isCtrl || MessageBox.Show("确认要删除列？\r\n(请按住 Ctrl 键再点击按钮将不弹出此确认框)", projectName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (!htmlEditor.TableDeleteColumn())
                        {
                            _ctrlobject = null;
                            _ctrlDownTable = null;
                            _ctrlDownTd = null;
                            _isTable = false;
                            _isCell = false;
                        }
                    }
                    break;
                case "Table":
                    _htmleditor.ToolItemDrag(6);
                    break;
                case "ComputeTable":
                    _htmleditor.ToolItemDrag(7);
                    break;
                case "MergeRight":
                    // Both merges pass a span of 1 and forward the Ctrl state to the editor.
                    if (!htmlEditor.TableColSpan(1, isCtrl))
                    {
                        _ctrlobject = null;
                        _ctrlDownTable = null;
                        _ctrlDownTd = null;
                        _isTable = false;
                        _isCell = false;
                    }
                    break;
                case "MergeDown":
                    if (!htmlEditor.TableRowSpan(1, isCtrl))
                    {
                        _ctrlobject = null;
                        _ctrlDownTable = null;
                        _ctrlDownTd = null;
                        _isTable = false;
                        _isCell = false;
                    }
                    break;

                case "New":
                    // New and Del act on the tab selected in tabCtrl.
                    this.Add(tabCtrl.SelectedIndex);
                    break;
                case "InitForm":
                    this.InitReleaseForms();
                    break;
                case "Release":
                    ReleaseFormData();
                    break;
                case "ModForm":
                    this.ModForm();
                    break;
                case "ViewSource":
                    this.viewSourceHtml(isCtrl);
                    break;
                case "Build":
                    buildPanel.Visible = true;
                    _htmleditor.TranslateForm(htmlEditor);
                    break;
                case "Prop":
                    ShowFormProp();
                    break;
                case "PrintView":
                    ShowPrintView();
                    break;
                case "Del":
                    Delete(tabCtrl.SelectedIndex);
                    break;
                // The alignment buttons write straight to the last clicked cell and do nothing
                // when no cell is cached.
                case "AlignLeft":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.align = "left";
                    }
                    break;
                case "AlignCenter":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.align = "center";
                    }
                    break;
                case "AlignRight":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.align = "right";
                    }
                    break;
                case "VAlignTop":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.vAlign = "top";
                    }
                    break;
                case "VAlignMiddle":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.vAlign = "middle";
                    }
                    break;
                case "VAlignBottom":
                    if (_ctrlDownTd != null)
                    {
                        _ctrlDownTd.vAlign = "bottom";
                    }
                    break;
                case "MakeTDSameWidth":
                    // A second click on this button leaves the mode.
                    if (htmlEditor.IsMakingTDSameWidth)
                    {
                        htmlEditor.IsMakingTDSameWidth = false;
                    }
                    else
                    {
                        if (_ctrlDownTd == null)
                        {
                            break;
                        }
                        // Only a plain integer width parses. For example, "120" gives 120, while
                        // "50%", "120px" or a missing width leave 0 and show the message.
                        int nWidth = 0;
                        if (_ctrlDownTd.width != null)
                        {
                            int.TryParse(_ctrlDownTd.width.ToString(), out nWidth);
                        }
                        if (nWidth <= 0)
                        {
                            Common.MessageShow("当前单元格的宽度未设置。");
                            htmlEditor.Focus(); 
                            break;
                        }
                        // Holding Ctrl skips the explanation dialog.
                        if (!isCtrl)
                        {
                            string s = "将进入修正单元格宽度模式：\r\n用鼠标左键点击要修正的单元格，其宽度将被置为您刚才选中的单元格的宽度(" + nWidth.ToString() + "px)。\r\n再次点击该按钮，或点击鼠标右键，或选中其它控件将退出修正模式。\r\n(注意：请只修正位于同一列的单元格)\r\n继续吗？";
                            if (MessageBox.Show(this, s, projectName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                htmlEditor.Focus(); 
                                // Uses return rather than break, so RefreshButtonState is skipped
                                // when the user declines.
                                return;
                            }
                            htmlEditor.Focus(); 
                        }
                        ((Control)this.htmlEditor).Cursor = Cursors.Hand;
                        // The stored width is applied to each cell clicked later, until the mode
                        // is turned off.
                        _makingTDSameWidth = nWidth;
                        this.htmlEditor.IsMakingTDSameWidth = true;
                    }
                    break;
                 case "PageBreak":
                    htmlEditor.InsertPageBreak();
                    break;
                default:
                    break;
            }
            // Runs after every tagged item, except when the same-width dialog is declined.
            RefreshButtonState();
        }

        private void viewSourceHtml(bool ctrlKeyPressed)
        {
            // The method needs a selected form node whose parent carries a NodeInfo Tag. If any
            // part is missing, it returns without a message.
            if (_selFormNode == null)
            {
                return;
            }
            try
            {
                NodeInfo formNodeInfo = (NodeInfo)_selFormNode.Tag;
                TreeNode pNode = _selFormNode.Parent;
                if (pNode == null)
                {
                    return;
                }
                NodeInfo pNodeInfo = (NodeInfo)pNode.Tag;
                if (pNodeInfo == null)
                {
                    return;
                }
                if (formNodeInfo == null)
                {
                    return;
                }
                if (formNodeInfo.NodeType == TreeNodeType.Form)
                {
                    string source = null;
                    // For a released form, Ctrl reads the stored initializeddata row by OID;
                    // otherwise the preview editor's HTML is shown. A missing OID, missing row or
                    // query error becomes the text shown, so the dialog still opens.
                    if (formNodeInfo.FormState == BizFormState.Release)
                    {
                        if (ctrlKeyPressed)
                        {
                            try
                            {
                                if (formNodeInfo.Oid > 0)
                                {
                                    DataTable dt = IServer.ExecuteDataTable(string.Format("select initializeddata from eng_formdefinition where oid = {0}", formNodeInfo.Oid));
                                    if (dt.Rows.Count == 0)
                                    {
                                        source = "找不到表单" + formNodeInfo.Oid.ToString() + "。";
                                    }
                                    else
                                    {
                                        source = dt.Rows[0][0].ToString();
                                    }
                                }
                                else
                                {
                                    source = "无表单OID。";
                                }
                            }
                            catch (Exception ex)
                            {
                                source = ex.Message;
                            }
                        }
                        else
                        {
                            source = htmlEditorPreView.DocumentHtml;
                        }
                    }
                    else if (tabContainer.SelectedIndex == 1)
                    {
                        source = htmlEditorPreView.DocumentHtml;
                    }
                    else if (tabContainer.SelectedIndex == 0)
                    {
                        source = htmlEditor.DocumentHtml;
                    }
                    else
                    {
                        return;
                    }
                    string titleLabel;
                    if (formNodeInfo.FormState == BizFormState.Release)
                    {
                        // A released form's title adds its version in brackets, for example
                        // "Name【2】".
                        titleLabel = string.Format("{0}【{1}】", formNodeInfo.Name, formNodeInfo.Version);
                    }
                    else
                    {
                        titleLabel = formNodeInfo.Name;
                    }
                    Forms.DlgHtmlSource dlg = new Forms.DlgHtmlSource(formNodeInfo.Oid, titleLabel, source, formNodeInfo.FormState == BizFormState.Release, ctrlKeyPressed, this);
                    dlg.ShowDialog();
                    // After a save-back, the form is reopened by simulating a tree double-click
                    // with _forceReload set. The finally block clears the flag even if the reload
                    // throws, and the outer catch then shows that error.
                    if (dlg.HasSavedBack)
                    {
                        _forceReload = true;
                        try
                        {
                            formTreeView_DoubleClick(null, EventArgs.Empty);
                        }
                        catch (Exception ex) { throw ex; }
                        finally { _forceReload = false; }
                    }
                }
            }
            catch (Exception ex) { Common.MessageShow(ex.Message); }
        }
        #endregion
    }
}
