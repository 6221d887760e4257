/*
 * Hosts the WebBrowser ActiveX control as an editable HTML form designer and drives it through
 * MSHTML. BrowserCodeNavigate loads a page and pumps messages until DocumentComplete has stored
 * the new document and body and bound this control as their event handler. From then on, every
 * bound event reaches HTMLStandardEventHandler, which applies the read-only guards, runs the
 * custom cut, copy and paste, raises the host callbacks and drives drag-resizing of table cells.
 * All table editing relies on ParseTableCells, which builds a grid of cell slots in
 * _tableCellArray for the other table methods to search. The public table operations snapshot
 * DocumentHtml first and reload that snapshot when they fail.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using mshtml;
using AxSHDocVw;

namespace norviNia.EForm.HTMLControl
{
	/// <summary>
	/// The handler returns the menu to show at the event position, or null to show nothing; the
	/// browser's own menu is cancelled either way.
	/// </summary>
	public delegate ContextMenuStrip HTMLContextMenuEventHandler(object sender, HTMLStandardEventArgs e);

	/// <summary>
	/// Raised for dblclick in edit mode with the event's source element.
	/// </summary>
	public delegate void HTMLDoubleClickEventHandler(object sender, HTMLStandardEventArgs e);

	/// <summary>
	/// Raised from the mouseup branch with the table and cell found around the current selection;
	/// either can be null.
	/// </summary>
	public delegate void HTMLMouseDownEventHandler(object sender, HTMLTableEventArgs e);

	/// <summary>
	/// Receives the failing operation name and exception; when no handler is attached,
	/// OnHtmlException shows a message box instead.
	/// </summary>
	public delegate void HtmlExceptionEventHandler(object sender, HtmlExceptionEventArgs e);

	/// <summary>
	/// Receives a point computed in the mouseup branch and a message kind; the editor always passes
	/// 1 for it.
	/// </summary>
	public delegate void HTMLSendMouseClickEventHandler(object sender, Point clickPoint, int wmType);

	/// <summary>
	/// A user control that wraps an editable WebBrowser; it keeps one loaded document at a time
	/// plus the mouse-drag state used for resizing table cells.
	/// </summary>
	public class HTMLEditor: System.Windows.Forms.UserControl
	{
		#region 静态字段
		/// <summary>
		/// Compared case-insensitively with MSHTML selection.type by IsStatedTag; "control" means
		/// whole elements are selected, while "text" and "none" both yield a text range.
		/// </summary>
		private const string SELECT_TYPE_CONTROL = "control";
		private const string SELECT_TYPE_TEXT = "text";
		private const string SELECT_TYPE_NONE = "none";

		//table tag
		private const string TABLE_TAG = "TABLE";

		//插入水平直线命令
		private const string HTML_COMMAND_INSERT_LINE = "InsertHorizontalRule";

		//命令设置
		private const string HTML_COMMAND_INSERT_INPUTTEXT = "InsertInputText";
		private const string HTML_COMMAND_INSERT_TEXTAREA = "InsertTextArea"; 
		private const string HTML_COMMAND_INSERT_IMAGE = "InsertImage";

		/// <summary>
		/// MSHTML command identifiers passed to execCommand; the TextXxx and EditXxx methods use
		/// them at document level.
		/// </summary>
		private const string HTML_COMMAND_TEXT_CUT = "Cut";
		private const string HTML_COMMAND_TEXT_COPY = "Copy";
		private const string HTML_COMMAND_TEXT_PASTE = "Paste";
		private const string HTML_COMMAND_TEXT_DELETE = "Delete";
		private const string HTML_COMMAND_TEXT_UNDO = "Undo";
		private const string HTML_COMMAND_TEXT_REDO = "Redo";
		private const string HTML_COMMAND_TEXT_SELECT_ALL = "SelectAll";
		private const string HTML_COMMAND_TEXT_UNSELECT = "Unselect";

		//HTML字符转化缓冲尺寸
		private const int HTML_BUFFER_SIZE = 2048;

		//最小单元格宽度 / 高度（单位：像素）
		private const int TABLE_MIN_ROW_HEIGHT = 18;
		/// <summary>
		/// This and the row-height minimum above are floors: ChangeCellHeight and ChangeCellWidth
		/// shrink the drag delta so that the reference cell is not made smaller.
		/// </summary>
		private const int TABLE_MIN_COLUMN_WIDTH = 8;
		//默认（新插入的表格）高度 （单位：像素）
		private const int TABLE_DEFAULT_ROW_HEIGHT = 30;
		private const int TABLE_DEFAULT_COLUMN_WIDTH = 150;


		/// <summary>
		/// GW_CHILD asks GetWindow for the first child window; the two mouse messages are sent by
		/// OnResize.
		/// </summary>
		private const int GW_CHILD = 5;
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONUP = 0x202;
		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled by the designer code; its DocumentComplete handler is what makes _document and
		/// _body usable.
		/// </summary>
		private AxSHDocVw.AxWebBrowser theBrowser;
		private Label lbTip;

		/// <summary>
		/// Null until the first DocumentComplete; most methods read it directly and depend on their
		/// own try blocks when it is null.
		/// </summary>
		private HTMLDocument _document;
		private HTMLBody _body;
		/// <summary>
		/// Set by TextCut so that the next paste keeps the cut element ids instead of renewing
		/// them; TextCopy and TextPaste clear it.
		/// </summary>
		private bool isCut;
		private bool _readOnly;
		/// <summary>
		/// Missing.Value, passed by reference for the optional Navigate2 arguments.
		/// </summary>
		private object EMPTY_PARAMETER;
		/// <summary>
		/// True while BrowserCodeNavigate waits; cleared by DocumentComplete or NavigateError.
		/// </summary>
		private bool _loading;
		/// <summary>
		/// Set when a table raises resizeend; the next mouseup reads it to record SizingTablePoint
		/// and then clears it.
		/// </summary>
		private bool _isSizingTable;
		/// <summary>
		/// Drag state for resizing: the element pressed on an edge, whether a drag is running,
		/// whether the pointer hovers near an edge, the last pointer position used for per-move
		/// deltas, and whether the grid was parsed for this drag. OnMouseUp resets all of them.
		/// </summary>
		private IHTMLElement _selectedEle;
		private bool _haveSelectedEle;
		private bool _canSelectedEle;
		private int _clientX;
		private int _clientY;
		private bool _haveParseTable;
		/// <summary>
		/// Which edge the hover found: bottom edge resizes the row, right edge the column;
		/// SingleChange sets at most one of them.
		/// </summary>
		private bool _selectedRow;
		private bool _selectedCol;
		/// <summary>
		/// Table parts under the drag or the column command; SelectColumn and OnMouseDown fill
		/// them, and the Change methods read them.
		/// </summary>
		private IHTMLTable _table;
		private IHTMLTableRow _row;
		private IHTMLTableCell _cell;
		/// <summary>
		/// Set on a Ctrl+resize of a table; the following mouseup writes the measured cell sizes
		/// back through TableResized.
		/// </summary>
		private bool _tableIsResized;
		private IHTMLElement _lastClickedElement;
		/// <summary>
		/// Public flag that suppresses hover detection and cursor changes while it is true; almost
		/// every event branch clears it again.
		/// </summary>
		public bool IsMakingTDSameWidth;

		/// <summary>
		/// Designer layout: the browser fills the control, the tip label sits above it hidden, and
		/// three browser events are wired to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(HTMLEditor));
			this.theBrowser = new AxSHDocVw.AxWebBrowser();
			this.lbTip = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize) (this.theBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// theBrowser
			// 
			this.theBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theBrowser.Enabled = true;
			this.theBrowser.Location = new System.Drawing.Point(0, 0);
			this.theBrowser.Margin = new System.Windows.Forms.Padding(2);
			this.theBrowser.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("theBrowser.OcxState")));
			this.theBrowser.Size = new System.Drawing.Size(323, 206);
			this.theBrowser.TabIndex = 0;
			this.theBrowser.BeforeNavigate2 +=
				new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.theBrowser_BeforeNavigate2);
			this.theBrowser.NavigateError +=
				new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(this.theBrowser_NavigateError);
			this.theBrowser.DocumentComplete +=
				new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.theBrowser_DocumentComplete);
			// 
			// lbTip
			// 
			this.lbTip.AutoSize = true;
			this.lbTip.BackColor = System.Drawing.Color.FromArgb(255, 255, 231);
			this.lbTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbTip.Location = new System.Drawing.Point(23, 22);
			this.lbTip.Name = "lbTip";
			this.lbTip.Padding = new System.Windows.Forms.Padding(3);
			this.lbTip.Size = new System.Drawing.Size(61, 20);
			this.lbTip.TabIndex = 1;
			this.lbTip.Text = "提示信息";
			this.lbTip.Visible = false;
			// 
			// HTMLEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.lbTip);
			this.Controls.Add(this.theBrowser);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "HTMLEditor";
			this.Size = new System.Drawing.Size(323, 206);
			((System.ComponentModel.ISupportInitialize) (this.theBrowser)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// _copyHtml is the editor's own clipboard, holding markup from the last copy;
		/// _lastCopyHtml is the text put on the system clipboard, which TextPaste compares with the
		/// clipboard to tell whether it still holds that copy.
		/// </summary>
		private string _copyHtml = "";
		private string _lastCopyHtml = "";
		private Point _sizingTablePoint = Point.Empty;

		/// <summary>
		/// Temporary HTML files written by NewDocument(string); the same path is added on every
		/// call, so repeats are possible, and CleanTempFiles deletes them.
		/// </summary>
		private ArrayList _tempFileNames = new ArrayList();
		/// <summary>
		/// Grid of HtmlTableCellProparty entries rebuilt by ParseTableCells; each entry is one
		/// row/column slot covered by a cell.
		/// </summary>
		private ArrayList _tableCellArray = new ArrayList();


		/// <summary>
		/// The order matters: script and style files are copied first, EMPTY_PARAMETER must exist
		/// before Navigate2 receives it by reference, and ReadOnly is applied only after the blank
		/// page has produced a body.
		/// </summary>
		public HTMLEditor()
		{
			// 构造函数
			InitializeComponent();


			// HTML编辑器处理的初始化
			CreateJsFile();
			// Failures in both copy steps are swallowed, so a missing source file does not stop
			// construction.
			CreateCssFile();

			EMPTY_PARAMETER = Missing.Value;
			_readOnly = false;
			// Blocks until the blank page has loaded, so _document and _body are set when the
			// constructor returns.
			BrowserCodeNavigate("about:blank");

			// Writes the current flag into the new body's contentEditable attribute.
			ReadOnly = _readOnly;
		}

		#region 公共属性

		/// <summary>
		/// Document coordinates, from getElementLocation, of the table that was being resized when
		/// the last mouseup arrived; Point.Empty until then.
		/// </summary>
		public Point SizingTablePoint
		{
			get { return _sizingTablePoint; }
		}

		#endregion

		#region 事件定义

		/// <summary>
		/// Raised on right-click in edit mode; the returned menu is shown at the event position.
		/// </summary>
		public event HTMLContextMenuEventHandler HTMLContextMenu;

		public event HTMLDoubleClickEventHandler HTMLDoubleClick;

		public event HTMLMouseDownEventHandler HTMLMouseDown;

		public event HtmlExceptionEventHandler HtmlException;

		public event HTMLSendMouseClickEventHandler HTMLSendMouseClick;

		#endregion

		#region MSHTML 事件处理

		/// <summary>
		/// 文档的默认事件处理方法（DispId 0），接收文档和 BODY 上绑定的所有 MSHTML 事件。
		/// </summary>
		[DispId(0)]
		public void HTMLStandardEventHandler()
		{
			// MSHTML calls this DispId 0 member for every event bound in DocumentComplete; a
			// missing document means the page was replaced or removed, so only the flag is reset.
			if (_document == null)
			{
				IsMakingTDSameWidth = false; //有可能控件找不到了，如控件在此过程中被删了
				return;
			}

			// MSHTML passes no arguments to the default member, so the current event is read from
			// window.event of the document.
			IHTMLEventObj eventObject = ((DispHTMLDocument) _document).parentWindow.@event;
			if (eventObject == null)
			{
				IsMakingTDSameWidth = false;
				return;
			}

			var eventType = eventObject.type;

			// Recorded for every mousedown, including read-only mode, so LastClickedElement
			// follows the user's clicks in both modes.
			if (eventType == "mousedown")
			{
				_lastClickedElement = eventObject.srcElement;
			}

			//以下事件做统一处理; 只读状态下响应的事件，要处理的是：只读状态下防止:修改、删除、右击菜单等
			if (_readOnly)
			{
				// In read-only mode nothing below runs: the context menu and Backspace (keyCode 8)
				// are cancelled, and every other event, mousemove included, returns without
				// effect.
				IsMakingTDSameWidth = false;

				if (eventType == "mousemove")
				{
					return;
				}
				if (eventType == "contextmenu")
				{
					eventObject.returnValue = false;
					eventObject.cancelBubble = true;
				}
				if (eventType == "keydown" && eventObject.keyCode == 8)
				{
					eventObject.returnValue = false;
					eventObject.cancelBubble = true;
				}
				return;
			}

			//以下事件比较少使用，且功能比较独立
			if (eventType == "keypress" && eventObject.keyCode == 13)
			{
				// Enter (keyCode 13) on keypress goes to EnterKeyPress, which inserts a <br>
				// itself when the caret is in BODY or DIV.
				IsMakingTDSameWidth = false;
				EnterKeyPress(eventObject);
				return;
			}

			if (eventType == "contextmenu")
			{
				// The browser menu is always suppressed; the host decides which menu, if any, is
				// shown.
				IsMakingTDSameWidth = false;
				eventObject.returnValue = false;
				eventObject.cancelBubble = true;
				if (HTMLContextMenu != null)
				{
					var ea = new HTMLStandardEventArgs(eventObject.srcElement);
					ContextMenuStrip menu = HTMLContextMenu(this, ea);
					if (menu != null)
					{
						menu.Show(this, new Point(eventObject.x, eventObject.y));
					}
				}
				return;
			}
			if (eventType == "dblclick")
			{
				IsMakingTDSameWidth = false;

				if (HTMLDoubleClick != null)
				{
					var ea = new HTMLStandardEventArgs(eventObject.srcElement);
					HTMLDoubleClick(this, ea);
				}
				return;
			}

			//处理Edit菜单操作
			if (eventType == "cut")
			{
				// The browser's own cut, copy and paste are cancelled so that content goes through
				// _copyHtml and the custom routines; the same three branches follow one pattern.
				IsMakingTDSameWidth = false;
				eventObject.returnValue = false;
				eventObject.cancelBubble = true;
				TextCut();
				return;
			}
			if (eventType == "copy")
			{
				IsMakingTDSameWidth = false;
				eventObject.returnValue = false;
				eventObject.cancelBubble = true;
				TextCopy();
				return;
			}
			if (eventType == "paste")
			{
				IsMakingTDSameWidth = false;
				eventObject.returnValue = false;
				eventObject.cancelBubble = true;
				TextPaste();

				return;
			}
			if (eventType == "keydown" && eventObject.keyCode == 8)
			{
				// Backspace is cancelled only when whole elements are selected, so a selected
				// table or input is not removed by the key; with a text selection the event
				// continues down to the switch, which ignores it.
				IHTMLElement firstControl = GetFirstControl();
				if (firstControl != null)
				{
					IsMakingTDSameWidth = false;
					eventObject.returnValue = false;
					eventObject.cancelBubble = true;
					return;
				}
			}

			if (eventType == "resizeend" && eventObject.srcElement.tagName == TABLE_TAG)
			{
				// Only a Ctrl press with no other modifier matches the equality test; then the
				// explicit cell sizes are cleared now and rewritten from the browser layout on the
				// following mouseup.
				_isSizingTable = true;
				if (ModifierKeys == Keys.Control)
				{
					_tableIsResized = true;
					TableReSet((HTMLTable) eventObject.srcElement);
				}
				return;
			}

			//此处要求是最后进行判断的,因为在前面的事件中，已经过滤掉了分支中存在return语句
			switch (eventType)
			{
				// Reached only for events the branches above did not return from; mousemove and
				// mousedown feed the resize state machine.
				case "mousemove":
					OnMouseMove(eventObject);
					break;

				case "mousedown":
					OnMouseDown(eventObject);
					break;

				case "mouseup":
					{
						//mouseup 的执行代码
						IHTMLElement firstControl = GetFirstControl();
						// Whole-table selection ends any same-width mode before the callbacks run.
						if (firstControl != null && firstControl.tagName == TABLE_TAG)
						{
							IsMakingTDSameWidth = false;
						}
						if (HTMLMouseDown != null)
						{
							IHTMLTable table = null;
							IHTMLTableRow row = null;
							IHTMLTableCell cell = null;
							// Looks for the table, row and cell around the selection so the host
							// gets the element clicked inside; selected whole table gives only the
							// table.
							GetTableElement(out table, out row, out cell);

							HTMLTableEventArgs ea = new HTMLTableEventArgs((HTMLTable) table, (HTMLTableCell) cell);

							HTMLMouseDown(this, ea);
						}

						// Must run before OnMouseUp, and only when Ctrl+resize happened, so the
						// new layout sizes become width and height attributes.
						if (_tableIsResized && firstControl != null && firstControl.tagName == TABLE_TAG)
						{
							TableResized((HTMLTable) firstControl);
							_tableIsResized = false;
						}
						// Ends any drag on every mouseup, whether or not a table is selected.
						OnMouseUp();

						if (firstControl != null && firstControl.tagName == TABLE_TAG)
						{
							if (_isSizingTable)
							{
								_isSizingTable = false;
								_sizingTablePoint = getElementLocation(firstControl);
							}

							if (HTMLSendMouseClick != null)
							{
								// The click is reported only when the body has both scrollbars.
								// The point 10 pixels up and left of the click is probed first;
								// for example a click at (200,150) probes (190,140). If a table
								// lies there, a point 3 pixels inside its first cell is probed and
								// reported when no table is found there; otherwise the offset
								// click point itself is reported.
								var body = (HTMLBodyClass) (((DispHTMLDocument) _document).body);
								if (body.scrollWidth > body.clientWidth &&
									body.scrollHeight > body.clientHeight)
								{
									var clickPoint = new Point(eventObject.x, eventObject.y);
									clickPoint.X -= 10;
									clickPoint.Y -= 10;
									IHTMLElement evEle = ((DispHTMLDocument) _document).elementFromPoint(clickPoint.X,
										clickPoint.Y);
									if (evEle != null && evEle.tagName.ToUpper() == TABLE_TAG)
									{
										var table = (HTMLTable) evEle;
										if (((DispHTMLTable) table).rows.length > 0)
										{
											var row = (IHTMLTableRow) ((DispHTMLTable) table).rows.item(0, 0);
											if (row.cells.length > 0)
											{
												var cell = (IHTMLElement) row.cells.item(0, 0);
												clickPoint = getElementLocation(cell);
												clickPoint.X += 3;
												clickPoint.Y += 3;
												evEle = ((DispHTMLDocument) _document).elementFromPoint(clickPoint.X,
													clickPoint.Y);
												if (evEle == null || evEle.tagName.ToUpper() != TABLE_TAG)
												{
													HTMLSendMouseClick(this, clickPoint, 1);
													return;
												}
											}
										}
									}
									else
									{
										HTMLSendMouseClick(this, clickPoint, 1);
									}
								}
							}
						}
						break;
					}
			}
		}

		#endregion

		#region WebBrowser Event Manager

		/// <summary>
		/// Left empty; navigation is never cancelled here.
		/// </summary>
		private void theBrowser_BeforeNavigate2(object sender,
			DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			// 到达一个本文档任何其他位置时发生
		}

		/// <summary>
		/// Fires after each load; non-HTML documents are rejected with a warning and the previous
		/// references are kept.
		/// </summary>
		private void theBrowser_DocumentComplete(object sender,
			DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			// 加载HTML内容时发生;如果HTML包括FRAME，则在每个网页加载完成后，触发该事件
			if (!(theBrowser.Document is HTMLDocument))
			{
				MessageBox.Show("加载的文档无效。", "HTML编辑器",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			_document = (HTMLDocument) theBrowser.Document;
			// Each handler property below is given this control; MSHTML then calls its DispId 0
			// member, so all these events end in HTMLStandardEventHandler. Cut, copy, paste and
			// resizeend are bound on BODY, the others on the document.
			_body = (HTMLBody) ((DispHTMLDocument) _document).body;

			//在控件级捕获mshtml中的所有事件,参考MSDN2001的：<ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/c1008.htm?frame=true>
			((DispHTMLDocument) _document).onkeypress = this;
			((DispHTMLDocument) _document).oncontextmenu = this;
			((DispHTMLDocument) _document).ondblclick = this;
			((DispHTMLDocument) _document).onmousedown = this;
			((DispHTMLDocument) _document).onmousemove = this;
			((DispHTMLDocument) _document).onmouseup = this;

			((DispHTMLBody) _body).oncut = this;
			((DispHTMLBody) _body).oncopy = this;
			((DispHTMLBody) _body).onpaste = this;
			((DispHTMLBody) _body).onresizeend = this;
			((DispHTMLDocument) _document).onkeydown = this;

			// Releases the wait loop in BrowserCodeNavigate; it is cleared here, after the
			// document and handlers are in place, or by NavigateError. 2D-Position then lets absolutely positioned
			// elements be dragged while editing.
			_loading = false;

			//2D position页面布局支持，
			((DispHTMLDocument) _document).execCommand("2D-Position", false, true);
		}

		/// <summary>
		/// Cancels the browser's error page, releases the wait loop, and switches an existing
		/// document to read-only before warning the user.
		/// </summary>
		private void theBrowser_NavigateError(object sender,
			DWebBrowserEvents2_NavigateErrorEvent e)
		{
			e.cancel = true;
			_loading = false;
			if (_document != null)
			{
				ReadOnly = true;
				CoverDocument(_document);
			}
			MessageBox.Show("加载文档时发生错误！", "HTML编辑器",
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region Document Operate

		/// <summary>
		/// Drag state is cleared first, the blank page is loaded synchronously, and ReadOnly is
		/// applied again because the new page has a fresh body.
		/// </summary>
		public void NewDocument()
		{
			ResetFields();
			BrowserCodeNavigate("about:blank");
			ReadOnly = _readOnly;

			Focus();
		}

		/// <summary>
		/// 创建新文档。
		/// 警告:装入通过脚本输入的HTML可能不会被显示出来,因为IE会检测到安全性问题。
		/// 新方法：将 htmlSource 输出到临时文件中，然后再打开.
		/// </summary>
		public void NewDocument(string htmlSource)
		{
			// Null or blank input leaves the current document as it is.
			if (htmlSource == null || htmlSource.Trim() == "")
			{
				return;
			}

			htmlSource = htmlSource.Trim();
			ResetFields();

			System.IO.StreamWriter theWriter = null;
			try
			{
				// The same file name in the system temp folder is reused and overwritten by every
				// call, and the text is written in GB2312.
				string fname = Path.GetTempPath() + "tmptmp19852html" + "20071226" + ".htm";
				theWriter = new StreamWriter(fname, false, Encoding.GetEncoding("gb2312"));
				theWriter.Write(htmlSource);
				// The writer is closed before navigation so the browser reads a complete file; the
				// finally block repeats Close for the case where writing threw.
				theWriter.Close();
				_tempFileNames.Add(fname);

				BrowserCodeNavigate(fname);
				ReadOnly = _readOnly;

				Focus();
			}
			catch
			{
				MessageBox.Show("无法加载HTML文档。",
					"HTML编辑器",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			finally
			{
				if (theWriter != null)
				{
					theWriter.Close();
				}
			}
		}

		/// <summary>
		/// Loads a URL or file path synchronously through BrowserCodeNavigate, then reapplies
		/// ReadOnly to the new body.
		/// </summary>
		public void OpenDocument(string url)
		{
			ResetFields();
			BrowserCodeNavigate(url);
			ReadOnly = _readOnly;

			Focus();
		}

		/// <summary>
		/// Navigates synchronously: it pumps messages until DocumentComplete or NavigateError clears
		/// _loading, so after a successful load _document and _body belong to the new page. Other UI events can run
		/// during the wait through DoEvents.
		/// </summary>
		private void BrowserCodeNavigate(string url)
		{
			// The flag must be set before Navigate2, since DocumentComplete can clear it during
			// the call.
			_loading = true;

			object obj_url = url;
			//Navigate2有5个传出参数，但.NET中只传出第1个参数，其他的用Refelection.Missing.Value代替之
			theBrowser.Navigate2(ref obj_url, ref EMPTY_PARAMETER, ref EMPTY_PARAMETER, ref EMPTY_PARAMETER,
				ref EMPTY_PARAMETER);

			while (_loading)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(0);
			}
		}

		#endregion

		#region 公共方法

		/// <summary>
		/// The three Insert methods share one pattern: without a text range, that is with whole
		/// elements selected, an HtmlEditorException is raised and routed to OnHtmlException; the
		/// command itself is skipped silently when MSHTML reports it unsupported or disabled.
		/// </summary>
		public void InsertLine()
		{
			try
			{
				IHTMLTxtRange  hRange = GetTextRange();
                if (hRange != null)
                {
                    ExecuteCommandRange(hRange, HTML_COMMAND_INSERT_LINE, null);
                }
                else
                {
                    throw new HtmlEditorException("无法插入水平直线！", "InsertLine");
                }
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			Focus();
		}

		public void InsertInputText()
		{
			try
			{
				IHTMLTxtRange  hRange = GetTextRange();
                if (hRange != null)
                {
                    ExecuteCommandRange(hRange, HTML_COMMAND_INSERT_INPUTTEXT, null);
                }
                else
                {
                    throw new HtmlEditorException("无法插入文本框！", "InserText");
                }
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			Focus();
		}

		public void InsertTextArea()
		{
			try
			{
				IHTMLTxtRange  hRange = GetTextRange();
                if (hRange != null)
                {
                    ExecuteCommandRange(hRange, HTML_COMMAND_INSERT_TEXTAREA, null);
                }
                else
                {
                    throw new HtmlEditorException("无法插入文本框！", "InserText");
                }
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			Focus();
		}

		/// <summary>
		/// The chosen file's full path is passed as the InsertImage command value at the current
		/// text range; an HtmlEditorException from ExecuteCommandRange is not caught here and
		/// reaches the caller.
		/// </summary>
		public void InsertImage()
		{
			string imgFile = string.Empty;
			string imgPath = string.Empty;
			string imgFilter = string.Empty;

			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Title = "查找图片";
				openFileDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.CheckFileExists = true;

				if (imgFilter != string.Empty)
				{
					openFileDialog.InitialDirectory = imgFilter;
				}
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					imgFile = Path.GetFileName(openFileDialog.FileName);
					imgPath = Path.GetFullPath(openFileDialog.FileName);
					imgFilter = Path.GetDirectoryName(openFileDialog.FileName);
					if (imgFile != "")
					{
						ExecuteCommandRange(HTML_COMMAND_INSERT_IMAGE, imgPath);
					}
				}
			}
			Focus();
		}

		/// <summary>
		/// A null table tells ProcessTable to create a new table and place it at the selection.
		/// </summary>
		public void InsertTable(HtmlTableProperty tableProperties)
		{
			try
			{
				ProcessTable(null, tableProperties);
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			Focus();
		}

		/// <summary>
		/// Removes the table from its parent node; a null argument does nothing, and no snapshot is
		/// taken.
		/// </summary>
		public void DeleteTable(HTMLTable table)
		{
			if (table != null)
			{
				IHTMLDOMNode theNode = (IHTMLDOMNode) table;
				IHTMLDOMNode parentNode = theNode.parentNode;

				parentNode.removeChild(theNode);
			}
		}

		/// <summary>
		/// The four Table row and column methods share this pattern: the whole document HTML is
		/// saved first, and on failure it is reloaded through NewDocument, which rewrites the temp
		/// file, navigates and resets drag state. If saving the snapshot itself failed, the
		/// snapshot is null and nothing is restored.
		/// </summary>
		public bool TableInsertRow()
		{
			string oldSource = null;

			bool success = false;
			try
			{
				oldSource = DocumentHtml;
				InsertRow();
				success = true;
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			Focus();
			return success;
		}

		public bool TableDeleteRow()
		{
			string oldSource = null;
			bool success = false;

			try
			{
				oldSource = DocumentHtml;
				DeleteRow();

				success = true;
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			Focus();
			return success;
		}

		/// <summary>
		/// A merge is kept when Ctrl was held, or when it did not raise the number of empty
		/// &lt;TR&gt;&lt;/TR&gt; rows; for example, 0 before and 1 after throws, is reported and
		/// the snapshot is reloaded. ColNum is not read.
		/// </summary>
		public bool TableColSpan(int ColNum, bool ctrlKeyPressed)
		{
			string oldSource = null;
			bool success = false;

			try
			{
				oldSource = DocumentHtml;
				int invalidRowCountBeforeSpan = getInvalidTRCount();

				ColumnSpan(ColNum, ctrlKeyPressed);

				int invalidRowCountAfterSpan = getInvalidTRCount();

				if (ctrlKeyPressed)
				{
					//点击合并按钮时按住了 Ctrl 键，允许执行该操作，不管是否会导致产生无效的 TR 标记；
					success = true;
				}
				else if (invalidRowCountAfterSpan <= invalidRowCountBeforeSpan)
				{
					//未按住 Ctrl 键且该合并操作没有产生无效的 TR 标记
					success = true;
				}
				else
				{
					//不允许操作（直接还原到之前操作前）
					throw new Exception("未能合并单元格：当前合并会产生无效的行标记。\r\n若确认需要合并，请按住 Ctrl 键再点击合并按钮。");
				}
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			return success;
		}

		/// <summary>
		/// Same check as TableColSpan, applied to a vertical merge.
		/// </summary>
		public bool TableRowSpan(int RowNum, bool ctrlKeyPressed)
		{
			string oldSource = null;
			bool success = false;

			try
			{
				oldSource = DocumentHtml;
				int invalidRowCountBeforeSpan = getInvalidTRCount();

				RowSpan(RowNum, ctrlKeyPressed);

				int invalidRowCountAfterSpan = getInvalidTRCount();

				if (ctrlKeyPressed)
				{
					//点击合并按钮时按住了 Ctrl 键，允许执行该操作，不管是否会导致产生无效的 TR 标记；
					success = true;
				}
				else if (invalidRowCountAfterSpan <= invalidRowCountBeforeSpan)
				{
					//未按住 Ctrl 键且该合并操作没有产生无效的 TR 标记
					success = true;
				}
				else
				{
					//不允许操作（直接还原到之前操作前）
					throw new Exception("未能合并单元格：当前合并会产生无效的行标记。\r\n若确认需要合并，请按住 Ctrl 键再点击合并按钮。");
				}
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			return success;
		}
		
		/// <summary>
		/// SelectColumn(true) adds a column to the left of the caret's column; the false form below
		/// deletes that column.
		/// </summary>
		public bool TableInsertColumn()
		{
			string oldSource = null;

			bool success = false;
			try
			{
				oldSource = DocumentHtml;
				SelectColumn(true);
				success = true;
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			Focus();
			return success;
		}

		public bool TableDeleteColumn()
		{
			string oldSource = null;

			bool success = false;
			try
			{
				oldSource = DocumentHtml;
				SelectColumn(false);
				success = true;
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			if (!success)
			{
				restoreOldSource(oldSource);
			}

			Focus();
			return success;
		}

        //尝试还原HTML源
        private void restoreOldSource(string oldSource)
        {
            // Null or empty means no snapshot was taken, so the current document is kept.
            if (string.IsNullOrEmpty(oldSource))
            {
				return;
            }
			
            try
            {
                NewDocument(oldSource);
            }
            catch (Exception ex)
            {
                OnHtmlException(new HtmlExceptionEventArgs(null, new Exception("无法恢复 HTML 源。", ex)));
            }
        }

		//到目前为止，DocumentHtml 中无效的 <TR></TR> 总数。
		//注：合并单元格后可能会产生无效的 <TR></TR> 标记。
		//此情况下，虽然 innerHTML 和 outerHTML 没有变化，但如果在此位置插入表格，旧的表会错乱。
		private int getInvalidTRCount()
		{
			// DocumentHtml is read three times; without a document it is null and the call throws,
			// which callers catch in their try blocks. Only the exact upper-case text "<TR></TR>"
			// is counted.
			if (DocumentHtml.IndexOf("<TR></TR>") < 0)
			{
				return 0;
			}
			
			int oldLen = DocumentHtml.Length;
			int newLen = DocumentHtml.Replace("<TR></TR>", "").Length;
			
			// For example, HTML of 1000 characters with two empty rows gives 982 after removal, so
			// (1000 - 982) / 9 = 2.
			int count = (oldLen - newLen) / 9; //"<TR></TR>" 的长度为 9;
			if (count < 0)
			{
				return 0;
			}

			return count;
		}

		/// <summary>
		/// The selection is deleted only when the copy produced something, and isCut then tells the
		/// next paste to keep the original ids.
		/// </summary>
		public void TextCut()
		{
			TextCopy();
			if (_copyHtml != "")
			{
				isCut = true;
				TextDelete();
			}
		}

		/// <summary>
		/// With whole elements selected, only the outerHTML of the first one is kept; with text,
		/// the range's htmlText; any failure gives an empty copy.
		/// </summary>
		public void TextCopy()
		{
			isCut = false;

			try
			{
				IHTMLElement control = GetFirstControl();
				if (control != null)
				{
					_copyHtml = control.outerHTML;
				}
				else
				{
					IHTMLTxtRange range = GetTextRange();
					if (range == null)
					{
						_copyHtml = "";
					}
					else
					{
						_copyHtml = range.htmlText ?? "";
					}
				}
			}
			catch
			{
				_copyHtml = "";
			}
			// Remembered so TextPaste can tell whether the system clipboard still holds exactly
			// this copy.
			_lastCopyHtml = _copyHtml;

			//将 _copyHtml 复制到剪贴板
			if (_copyHtml != "")
			{
				try
				{
					// The markup is put on the clipboard as plain text; clipboard failures are
					// ignored and the internal copy stays.
					Clipboard.SetText(_copyHtml);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Chooses the source: when the clipboard is empty or still holds this editor's last copy,
		/// the stored markup is pasted as HTML; any other clipboard text is escaped and pasted as
		/// text. Every failure ends in the same warning box.
		/// </summary>
		public void TextPaste()
		{
			try
			{
				string cbText = "";
				try
				{
					cbText = Clipboard.GetText() ?? "";
				}
				catch
				{
				}

				// Nothing to paste in either place, so no range is requested and no warning
				// appears.
				if (cbText == "" && _copyHtml == "")
				{
					return;
				}

				IHTMLTxtRange range = GetTextRange();
				// Null when whole elements are selected, since GetTextRange only creates ranges
				// for text and empty selections.
				if (range == null)
				{
					MessageBox.Show("无法将剪贴板上的内容复制到当前选中区域！",
						"提示",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}

				if (cbText == "" || cbText == _lastCopyHtml)
				{
					//说明剪贴板中保存的是 _copyHtml（或不是文本）， 
					//注意：不能将其他 COPY 到剪贴板的文本变成表格再粘贴！
					int iTRpos = _copyHtml.IndexOf("<TR", 0);
					// The copy is refused when "<TR" starts at index 2 of the stored markup; the
					// thrown exception ends in the outer catch and its warning.
					if (iTRpos != 2)
					{
						if (!isCut)
						{
							// Rewrites the stored copy itself, so each further paste gets fresh
							// ids again, while the comparison above still uses _lastCopyHtml.
							ReplaceCopyHtml(ref _copyHtml);
						}
						isCut = false;
						range.pasteHTML(_copyHtml);
					}
					else
					{
						throw new HtmlEditorException("无法粘贴！", "TextPaste");
					}
				}
				else
				{
					// & is escaped first so the entities added after it are not escaped again, and
					// only CRLF becomes <BR>. For example, "a<b", CRLF, "c" becomes "a&lt;b<BR>c".
					cbText = cbText.Replace("&", "&amp;")
						.Replace("\"", "&quot;")
						.Replace("<", "&lt;")
						.Replace(">", "&gt;")
						.Replace("\r\n", "<BR>");

					range.pasteHTML(cbText);
				}
			}
			catch
			{
				MessageBox.Show("无法将剪贴板上的内容复制到当前选中区域！",
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 粘贴为文本。只取剪贴板中的文本。 
		/// </summary>
		public void PasteAsText()
		{
			// Ignores the stored markup and pastes only clipboard text, escaped the same way as in
			// TextPaste; an empty or unreadable clipboard does nothing.
			string cbText = "";
			try
			{
				cbText = Clipboard.GetText() ?? "";
			}
			catch
			{
			}

			if (cbText == "")
			{
				return;
			}

			try
			{
				IHTMLTxtRange range = GetTextRange();
				if (range == null)
				{
					MessageBox.Show("无法将剪贴板上的内容复制到当前选中区域！",
						"提示",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}

				cbText = cbText.Replace("&", "&amp;")
					.Replace("\"", "&quot;")
					.Replace("<", "&lt;")
					.Replace(">", "&gt;")
					.Replace("\r\n", "<BR>");

				range.pasteHTML(cbText);
			}
			catch
			{
				MessageBox.Show("无法将剪贴板上的内容复制到当前选中区域！",
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}

		public void TextDelete()
		{
			// These five wrappers run document-level commands; an HtmlEditorException from
			// ExecuteCommandDocument is not caught here, and unsupported commands are skipped.
			ExecuteCommandDocument(HTML_COMMAND_TEXT_DELETE);
		}

		public void TextSelectAll()
		{
			ExecuteCommandDocument(HTML_COMMAND_TEXT_SELECT_ALL);
		}

		public void TextClearSelect()
		{
			ExecuteCommandDocument(HTML_COMMAND_TEXT_UNSELECT);
		}

		public void EditUndo()
		{
			ExecuteCommandDocument(HTML_COMMAND_TEXT_UNDO);
		}

		public void EditRedo()
		{
			ExecuteCommandDocument(HTML_COMMAND_TEXT_REDO);
		}

		public void InsertHTML(string HtmlString)
		{
			try
			{
				// Goes through the SelectedHtml setter, which does nothing when there is no text
				// range, such as with whole elements selected.
				SelectedHtml = HtmlString;
			}
			catch (HtmlEditorException hEx)
			{
				OnHtmlException(new HtmlExceptionEventArgs(hEx.Operation, hEx));
			}
			catch (Exception ex)
			{
				OnHtmlException(new HtmlExceptionEventArgs(null, ex));
			}

			Focus();
		}

        /// <summary>
        /// 让该控件获取焦点
        /// </summary>
        /// <returns>为真返回 true，否则返回 false。</returns>
        public new bool Focus()
        {
            // Hides Control.Focus; the base result is returned even when focusing the browser or
            // body fails, and callers holding a plain Control reference reach only the base
            // method.
            bool ret = base.Focus();

            try
            {
                theBrowser.Focus();
                if (_body != null)
                {
                    _body.focus();
                }
            }
            catch
            {
            }
			
            return ret;
        }

		/// <summary>
		/// 清除所有临时产生的文件.
		/// </summary>
		public void CleanTempFiles()
		{
			// One try surrounds the whole loop, so the first failing delete stops the rest; the
			// list is not cleared afterwards.
			try
			{
				foreach (string filename in _tempFileNames)
				{
					File.Delete(filename);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the label inside the control. With the designer size 323x206 and a 61x20 label at
		/// (300,200): the bottom would be 220 &gt; 206, so Top becomes 186; the right would be 361
		/// &gt; 323, so the label flips to 300 - 61 = 239; a negative Left is then raised to 0.
		/// </summary>
		public void ShowTipLabel(int x, int y, string tipMsg)
		{
			this.lbTip.Text = tipMsg;
			this.lbTip.Left = x;
			this.lbTip.Top = y;

			//位置调整
			if (this.lbTip.Top + this.lbTip.Height > this.Height)
			{
				this.lbTip.Top = this.Height - this.lbTip.Height;
			}

			if (this.lbTip.Left + this.lbTip.Width > this.Width)
			{
				this.lbTip.Left = x - this.lbTip.Width;
			}

			//修正横向坐标
			if (this.lbTip.Left < 0)
			{
				this.lbTip.Left = 0;
			}

			this.lbTip.Visible = true;
		}

		public void ShowTipLabel(Point location, string tipMsg)
		{
			ShowTipLabel(location.X, location.Y, tipMsg);
		}

		public void ShowTipLabelInScreenCoordinate(int x, int y, string tipMsg)
		{
			// Converts screen coordinates to this control's client coordinates before the same
			// placement rules apply.
			Point location = this.PointToClient(new Point(x, y));
			ShowTipLabel(location.X, location.Y, tipMsg);
		}

		public void ShowTipLabelInScreenCoordinate(Point location, string tipMsg)
		{
			Point newLocation = this.PointToClient(location);
			ShowTipLabel(newLocation.X, newLocation.Y, tipMsg);
		}


		/// <summary>
		/// 显示 “标记文本”。
		/// 如在菜单 this.menuTable 上进行操作 this.ShowTipLabelForContextMenu(this.menuTable, this.menuTableInsertRow.Name, "测试");
		/// </summary>
		/// <param name="contextMenu">操作菜单。</param>
		/// <param name="miName">菜单项名称。</param>
		/// <param name="tipMsg">提示文本内容。</param>
		public void ShowTipLabelForContextMenu(ContextMenuStrip contextMenu, string miName, string tipMsg)
		{
			// Adds up the heights of the visible items above the named one, starting from the menu
			// top in client coordinates; hidden items add nothing. With three visible 22-pixel
			// items and the third named, the label goes 44 + 2 pixels below the menu top and just
			// right of the menu. No match shows nothing.
			if (contextMenu == null || string.IsNullOrEmpty(miName) || string.IsNullOrEmpty(tipMsg))
			{
				return;
			}

			Point menuTopLeft = this.PointToClient(new Point(contextMenu.Left, contextMenu.Top));
			int x = menuTopLeft.X;
			int y = menuTopLeft.Y;

			//进行累积计数，直到找到指定菜单项的位置
			bool isFounded = false;
			foreach (ToolStripItem mi in contextMenu.Items)
			{
				if (mi.Visible)
				{
					if (mi.Name == miName)
					{
						isFounded = true;
						break;
					}
					y += mi.Height;
				}
			}

			if (!isFounded)
			{
				return;
			}

			this.lbTip.Text = tipMsg;
			this.lbTip.Left = x + contextMenu.Width;
			this.lbTip.Top = y + 2; //+ 2 是为了使在菜单项正中显示

			//位置调整
			if (this.lbTip.Top + this.lbTip.Height > this.Height)
			{
				this.lbTip.Top = this.Height - this.lbTip.Height;
			}

			if (this.lbTip.Left + this.lbTip.Width > this.Width)
			{
				// Flips to the left of the menu when the right side would leave the control.
				this.lbTip.Left = x - this.lbTip.Width;
			}

			//修正横向坐标
			if (this.lbTip.Left < 0)
			{
				this.lbTip.Left = 0;
			}

			this.lbTip.Visible = true;
		}

		public void HideTipLabel()
		{
			this.lbTip.Visible = false;
		}

		/// <summary>
		/// Walks down the first-child chain from the browser window until a window's class name is
		/// "Internet Explorer_Server"; siblings are not examined. If the chain ends first,
		/// IntPtr.Zero is returned, and any exception also gives IntPtr.Zero.
		/// </summary>
		public IntPtr GetWebBrowserHandle()
		{
			try
			{
				IntPtr browserHandle = this.theBrowser.Handle;
				StringBuilder lpClassName = new StringBuilder(500);

				while (lpClassName.ToString() != "Internet Explorer_Server")
				{
					browserHandle = GetWindow(browserHandle, GW_CHILD);
					if (browserHandle == IntPtr.Zero)
					{
						break;
					}
					GetClassName(browserHandle, lpClassName, lpClassName.Capacity);
				}
				return browserHandle;
			}
			catch
			{
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// 插入分页符。
		/// </summary>
		/// <returns>插入成功返回 true。</returns>
		public bool InsertPageBreak()
		{
			// Without a text range a bare exception leads to the warning. Inside an existing page
			// break nothing is inserted; outside BODY or FORM the user must confirm first. The
			// inserted DIV carries the two style attributes that IsPageBreaker looks for, and its
			// label span is hidden.
			try
			{
				IHTMLTxtRange range = GetTextRange();

				//获取插入点元素
				if (range == null)
				{
					throw new Exception();
				}

				IHTMLElement parentElement = range.parentElement();

				//不是在一个分页符内部插入分页符
				if (parentElement != null && IsPageBreaker(parentElement))
				{
					MessageBox.Show("当前位置不能插入分页符。",
						"提示",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return false;
				}

				if (parentElement == null || (parentElement.tagName.ToUpper() != "FORM" &&
					parentElement.tagName.ToUpper() != "BODY"))
				{
					if (MessageBox.Show(
						"通常是在表格之间插入分页符，以使不同表格能够分页打印。\r\n确定在当前位置插入分页符吗？", "提示",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return false;
					}
				}

				range.pasteHTML(
					"<DIV style=\"HEIGHT: 15px; PAGE-BREAK-AFTER: always; TEXT-ALIGN: left; mso-special-character: line-break\"><SPAN style=\"FONT-SIZE: 9pt; DISPLAY: none\">----分页符----</SPAN></DIV>");
				return true;
			}
			catch (Exception)
			{
				MessageBox.Show("无法在当前位置插入分页符。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return false;
		}

		//是否是分页符元素
		public bool IsPageBreaker(IHTMLElement el)
		{
			// Checks the element and its direct parent: a DIV with a non-empty PAGE-BREAK-AFTER or
			// mso-special-character style counts. So the caret in the hidden span of an inserted
			// break is found through the parent; deeper nesting is not.
			if (el == null)
			{
				return false;
			}

			if (el.tagName.ToUpper() == "DIV")
			{
				object oPAGEBREAKAFTER = el.style.getAttribute("PAGE-BREAK-AFTER", 0);
				object omsoSpecialCharacter = el.style.getAttribute("mso-special-character", 0);

				string sPAGEBREAKAFTER = oPAGEBREAKAFTER == null ? "" : oPAGEBREAKAFTER.ToString();
				string smsoSpecialCharacter = omsoSpecialCharacter == null ? "" : omsoSpecialCharacter.ToString();

				if (sPAGEBREAKAFTER != "" || smsoSpecialCharacter != "")
				{
					return true;
				}
			}

			if (el.parentElement != null && el.parentElement.tagName.ToUpper() == "DIV")
			{
				object oPAGEBREAKAFTER = el.parentElement.style.getAttribute("PAGE-BREAK-AFTER", 0);
				object omsoSpecialCharacter = el.parentElement.style.getAttribute("mso-special-character", 0);

				string sPAGEBREAKAFTER = oPAGEBREAKAFTER == null ? "" : oPAGEBREAKAFTER.ToString();
				string smsoSpecialCharacter = omsoSpecialCharacter == null ? "" : omsoSpecialCharacter.ToString();

				if (sPAGEBREAKAFTER != "" || smsoSpecialCharacter != "")
				{
					return true;
				}
			}

			return false;
		}

		public string GetDocumentSource()
		{
			// Auto decodes with the document's own charset, falling back to UTF-8.
			return GetDocumentSource(EncodingType.Auto);
		}

		public void DrawLine(Graphics g, int x1, int y1, int x2, int y2)
		{
			// Draws one anti-aliased 1-pixel black line with a round start and an arrow end; it
			// does not touch the document.
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			var linePen = new Pen(Color.Black, 1)
			{
				StartCap = System.Drawing.Drawing2D.LineCap.RoundAnchor,
				EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor
			};
			Point startPoint = new Point();
			startPoint.X = x1;
			startPoint.Y = y1;
			Point endPoint = new Point();
			endPoint.X = x2;
			endPoint.Y = y2;
			g.DrawLine(linePen, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
			linePen.Dispose();
		}

		#endregion

		#region 私有方法

		#region 执行系统自带命令

		/// <summary>
		/// 执行文字范围的HTML命令
		/// </summary>
		/// <seealso cref="command">Command Identifiers <ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm></seealso>
		private void ExecuteCommandRange(string command, object data)
		{
			// GetTextRange can return null, in which case the overload below does nothing.
			IHTMLTxtRange range = GetTextRange();
			ExecuteCommandRange(range, command, data);
		}

		/// <summary>
		/// 在文字范围内执行HTML命令
		/// </summary>
		/// <seealso cref="command">Command Identifiers <ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm></seealso>
		private void ExecuteCommandRange(IHTMLTxtRange range, string command, object data)
		{
			// A null range or a command MSHTML reports unsupported or disabled is skipped without
			// error; COM failures are wrapped with the command name as the operation.
			try
			{
				if (range != null &&
					range.queryCommandSupported(command) &&
					range.queryCommandEnabled(command))
				{
					range.execCommand(command, false, data);
				}

			}
			catch (Exception ex)
			{
				throw new HtmlEditorException("未知的MSHTML错误！", command, ex);
			}
		}

		/// <summary>
		/// 获取当前选中区域的文字范围
		/// </summary>
		private IHTMLTxtRange GetTextRange()
		{
			// Returns a range only for text or empty selections; whole-element selections and any
			// exception, such as a missing document, give null.
			IHTMLSelectionObject theSelection;  
			IHTMLTxtRange range = null;

			try
			{
				theSelection = _document.selection;

				if (IsStatedTag(theSelection.type, SELECT_TYPE_TEXT) ||
					IsStatedTag(theSelection.type, SELECT_TYPE_NONE))
				{
					range = (IHTMLTxtRange) theSelection.createRange();
				}
			}
			catch (Exception)
			{
				range = null;

			}
			return range;
		}

		private IHTMLElement GetFirstControl()
		{
			IHTMLSelectionObject theSelection;
			IHTMLControlRange controlRange;
			IHTMLElement firstControl = null;

			try
			{
				theSelection = _document.selection;

				// Returns the first selected element only when the selection is a control
				// selection with at least one item; otherwise null.
				if (IsStatedTag(theSelection.type, SELECT_TYPE_CONTROL))
				{
					controlRange =
						(IHTMLControlRange) theSelection.createRange();

					if (controlRange.length > 0)
					{
						firstControl = controlRange.item(0);
					}
				}
			}
			catch (Exception)
			{
				firstControl = null;

			}
			return firstControl;
		}

		private IHTMLControlRange GetAllControls()
		{
			IHTMLSelectionObject theSelection;
			IHTMLControlRange allControls = null;

			try
			{
				theSelection = _document.selection;

				// The whole control range, or null for text selections and on failure.
				if (IsStatedTag(theSelection.type, SELECT_TYPE_CONTROL))
				{
					allControls =
						(IHTMLControlRange) theSelection.createRange();
				}
			}
			catch (Exception)
			{
				allControls = null;

			}
			return allControls;
		}

		/// <summary>
		/// 执行系统直接的HTML命令而不需要一个文字范围
		/// </summary>
		/// <seealso cref="command">Command Identifiers <ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm></seealso>
		private void ExecuteCommandDocument(string command)
		{
			// No UI is shown; the prompt overload passes true for commands that can open a dialog.
			ExecuteCommandDocument(command, false);
		}

		/// <summary>
		/// 执行系统直接的HTML命令而不需要文字范围,可能会弹出提示框
		/// </summary>
		/// <seealso cref="command">Command Identifiers <ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm></seealso>
		private void ExecuteCommandDocumentPrompt(string command)
		{
			ExecuteCommandDocument(command, true);
		}

		/// <summary>
		/// 执行系统直接的HTML命令而不需要文字范围
		/// </summary>
		/// <seealso cref="command">Command Identifiers <ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm></seealso>
		private void ExecuteCommandDocument(string command, bool prompt)
		{
			try
			{
				// Only support is checked here, not whether the command is enabled, unlike the
				// range variant; failures are wrapped with the command name.
				if (_document.queryCommandSupported(command))
				{
					_document.execCommand(command, prompt, null);
				}

			}
			catch (Exception ex)
			{
				throw new HtmlEditorException("未知的 MSHTML 错误！", command, ex);
			}
		}

		/// <summary>
		/// 查询一个只和文字范围相关的HTML命令的值
		/// </summary>
		/// <seealso cref="command"><ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm>Command Identifiers</seealso>
		/// <returns>如果命令执行失败则返回null 结果</returns>
		private object QueryCommandRange(string command)
		{
			// Null range, unsupported or disabled commands and COM errors all give null.
			IHTMLTxtRange range = GetTextRange();
			return QueryCommandRange(range, command);
		}

		/// <summary>
		/// 在指定的文字范围上查询HTML命令的值
		/// </summary>
		/// <seealso cref="command"><ms-help://MS.MSDNQTR.2001FEB.2052/htmlref/overview/mshtml_com_reference_identifiers.htm>Command Identifiers</seealso>
		/// <returns>如果命令执行失败则返回null 结果</returns>
		private object QueryCommandRange(IHTMLTxtRange range, string command)
		{
			object result = null;
			if (range != null)
			{
				try
				{
					if (range.queryCommandSupported(command) && range.queryCommandEnabled(command))
					{
						result = range.queryCommandValue(command);
					}

				}
				catch (Exception)
				{
					result = null;
				}
			}
			return result;
		}

		#endregion

		private void OnHtmlException(HtmlExceptionEventArgs args)
		{
			// Without a subscriber the message box shows the message and, on a second line, the
			// inner exception's message.
			if (HtmlException == null)
			{
				Exception e = args.ExceptionObject;
				string msg = e.Message;
				if (e.InnerException != null && e.InnerException.Message != null)
				{
					msg = String.Format("{0}\n{1}", msg, e.InnerException.Message);
				}
				MessageBox.Show(this, msg, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				HtmlException(this, args);
			}
		}

		/**
		 * 处理对表格属性的更改(此方法，既处理新建表格，也处理对已有表格的更改)
		 * @Table 需要更改属性的表格
		 * @TableProperties 表格属性
		 * */

		private void ProcessTable(HTMLTable table, HtmlTableProperty tableProperties)
		{
			// One method both creates and updates: table attributes are set, rows and cells are
			// added or removed to reach the requested counts, and a new table is placed at the
			// selection. Every failure is rethrown as an HtmlEditorException for "ProcessTable".
			try
			{
				var domAns = (IHTMLDOMNode) (_document.body);
				bool isCreate = false;
				if (table == null)
				{
					table = (HTMLTable) _document.createElement(TABLE_TAG);
					isCreate = true;
				}

				table.border = tableProperties.BorderSize;
				
				// A width of zero or less removes the width attribute, and alignment value 0
				// removes the align attribute; other values are written lower-case.
				if(tableProperties.TableWidth > 0)
				{
					table.width = String.Format("{0}", tableProperties.TableWidth);
				}
				else
				{
					table.width = string.Empty;
				}
					
				if ((int) tableProperties.TableAlignment != 0)
				{
					table.align = tableProperties.TableAlignment.ToString().ToLower();
				}
				else
				{
					table.align = string.Empty;
				}

				table.cellPadding = tableProperties.CellPadding.ToString();
				table.cellSpacing = tableProperties.CellSpacing.ToString();

				int deltaR;
				if (isCreate)
				{
					deltaR = Math.Max((int) tableProperties.TableRows, 1);					
				}
				else
				{
					// Counts are floored at 1. For example, 3 existing rows with TableRows 5 gives
					// deltaR 2 and two rows are appended; TableRows 0 gives 1 - 3 = -2 and the
					// last two rows are deleted.
					deltaR = Math.Max((int) tableProperties.TableRows, 1) - table.rows.length;
				}
				table.cols = (int) tableProperties.TableColumns;
				
				int deltaC;
				if (isCreate)
				{
					deltaC = Math.Max((int) tableProperties.TableColumns, 1);
					for (int r = 0; r < deltaR; r++)
					{
						HTMLTableRow row = (HTMLTableRow) (table.insertRow(-1));
						for (int c = 0; c < deltaC; c++)
						{
							row.insertCell(-1);
						}
					}
				}
				else
				{
					// Rows appended here start without cells; the loop below then fills every row
					// to the column count.
					if (deltaR > 0)
					{
						for (int r = 0; r < deltaR; r++)
						{
							table.insertRow(-1);
						}
					}
					else
					{
						for (int r = deltaR; r < 0; r++)
						{
							table.deleteRow(table.rows.length - 1);
						}
					}

                    IHTMLElementCollection rows = table.rows;
					foreach (HTMLTableRow row in rows)
					{
						// Each row is brought to max(TableColumns, 1) cells by adding or removing
						// cells at its end, so spans are not taken into account.
						deltaC = Math.Max((int) tableProperties.TableColumns, 1) - row.cells.length;
						if (deltaC > 0)
						{
							for (int c = 0; c < deltaC; c++)
							{
								row.insertCell(-1);
							}
						}
						else
						{
							for (int c = deltaC; c < 0; c++)
							{
								row.deleteCell(row.cells.length - 1);
							}
						}
					}
				}

				#region 对table进行对Document的插入处理
				//直接对table进行Document插入
				if (isCreate)
				{
					var d = (IHTMLDOMNode) table;
					var e = (IHTMLElement) table;

					var sel = _document.selection;

					IHTMLTxtRange range = GetTextRange();

					// With a text selection the selected text becomes the first cell's text and
					// the table markup is pasted over the range, so a copy of the markup is
					// inserted, not this element object.
					if (range != null)
					{
						try
						{
							string text = range.text;
							if (text != null)
							{
								var row = (HTMLTableRow) (table.rows.item(0, null));
								((IHTMLElement) (row.cells.item(0, null))).innerText = text;
							}

							range.pasteHTML(e.outerHTML);
						}
						catch (Exception ex)
						{
							throw new HtmlEditorException("不能在无效的区域插入表格！", "ProcessTable", ex);
						}
					}
					else
					{
						// With elements selected, the first one is replaced by the table markup;
						// with no selection the table is appended to the end of BODY.
						IHTMLControlRange allControls = GetAllControls();
						if (allControls != null)
						{
							try
							{
								for (int i = 1; i < allControls.length; i++)
								{
									allControls.remove(i);
								}
								allControls.item(0).outerHTML = e.outerHTML;
							}
							catch (Exception exf)
							{
								throw new HtmlEditorException("不能够删除已选的控件", "ProcessTable", exf);
							}
						}
						else
						{
							domAns.appendChild(d);
						}
					}
				}
				else
				{
					IHTMLControlRange allControls = GetAllControls();
					if (allControls != null)
					{
						for (int i = 1; i < allControls.length; i++)
						{
							allControls.remove(i);
						}
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				throw new HtmlEditorException("不能修改表格属性！", "ProcessTable", ex);
			}
		}

		private void ParseTableCells(IHTMLTable newTable)
		{
			// Cleared first, so a null table leaves an empty grid, which callers test with Count >
			// 0.
			_tableCellArray.Clear();

			if (newTable == null)
			{
				return;
			}

			// Builds 1-based grid slots: _x is the column and _y the row. Each cell adds one entry
			// per slot it covers (rowSpan × colSpan), each holding the cell's row index, cell
			// index and spans. cols is the total colspan of the first row. Example: first row A
			// (rowspan 2) and B, second row C: A takes (1,1) and (1,2), B is moved past A to
			// (2,1), C starts at (1,2), finds it taken, and lands at (2,2).
			int cols = 0;
			for (int i = 0; i < newTable.rows.length; i++)
			{
				var row = (HTMLTableRow) (newTable.rows.item(i, null));
				for (int j = 0; j < row.cells.length; j++)
				{
					var hr = new HtmlTableCellProparty
					{
						_x = 1,
						_y = 1
					};

					// On the first row, each taken slot at the candidate's position moves it one
					// column to the right.
					if (i == 0)
					{
						for (int k = 0; k < _tableCellArray.Count; k++)
						{
							if (hr._x == ((HtmlTableCellProparty) _tableCellArray[k])._x &&
								hr._y == ((HtmlTableCellProparty) _tableCellArray[k])._y)
							{
								hr._x = hr._x + 1;
							}
						}
					}
					else
					{
						// Later rows start at column 1, row 2 and step through taken slots: each
						// outer pass finds the first entry on the candidate slot and moves one
						// column right, wrapping to the next grid row after column cols. The
						// number of passes equals the entry count, which bounds how far a cell can
						// move.
						hr._x = 1;
						hr._y = 2;
						for (int k = 0; k < _tableCellArray.Count; k++)
						{
							for (int l = 0; l < _tableCellArray.Count; l++)
							{
								if (hr._x == ((HtmlTableCellProparty) _tableCellArray[l])._x &&
									hr._y == ((HtmlTableCellProparty) _tableCellArray[l])._y)
								{
									if (hr._x == cols)
									{
										hr._x = 1;
										hr._y = ((HtmlTableCellProparty) _tableCellArray[l])._y + 1;
										break;
									}
									hr._x = hr._x + 1;
									break;
								}
							}
						}
					}

					HTMLTableCell cell = (HTMLTableCell) (row.cells.item(j, null));
					int rowSpan = cell.rowSpan;
					int colSpan = cell.colSpan;
					if (i == 0)
					{
						cols = cols + colSpan;
					}

					for (int s = 0; s < rowSpan; s++)
					{
						for (int z = 0; z < colSpan; z++)
						{
							var p = new HtmlTableCellProparty
							{
								_x = hr._x + z,
								_y = hr._y + s,
								_cellIndex = j,
								_rowIndex = i,
								_rowSpan = rowSpan,
								_colSpan = colSpan
							};
							_tableCellArray.Add(p);
						}
					}
				}
			}
		}

		private IHTMLElement GetTableElement()
		{
			// Returns the nearest table cell enclosing the caret, or null; with a selected table
			// it stays null, since the walk only starts from a text range.
			IHTMLElement theElement = null;

			IHTMLTxtRange range = GetTextRange();

			IHTMLTable table = null;
			try
			{
				table = GetFirstControl() as IHTMLTable;
				if (table == null)
				{
					if (range != null)
					{
						theElement = range.parentElement();
						while (theElement != null && table == null)
						{
							if (theElement is IHTMLTableCell)
							{
								break;
							}
							theElement = theElement.parentElement;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return theElement;
		}

		/// <summary>
		/// The walk starts at the parent of the caret's element and stops at the first table,
		/// keeping the last row passed on the way. With a whole table selected, row stays null, so
		/// InsertRow and DeleteRow refuse to run.
		/// </summary>
		private void GetTableElement(out IHTMLTable table, out IHTMLTableRow row)
		{
			table = null;
			row = null;
			IHTMLTxtRange range = GetTextRange();
			try
			{
				table = GetFirstControl() as IHTMLTable;
				if (table == null)
				{
					if (range != null)
					{
						IHTMLElement theElement = range.parentElement();
						while (theElement != null && table == null)
						{
							theElement = theElement.parentElement;

							if (theElement is IHTMLTable)
							{
								table = (IHTMLTable) theElement;
							}
							if (theElement is IHTMLTableRow)
							{
								row = (IHTMLTableRow) theElement;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				table = null;
				row = null;
			}
		}

		/// <summary>
		/// Finds a cell only when the caret's direct parent element is that cell; a caret inside
		/// formatting markup in a cell gives two nulls, and a null range also ends in the catch.
		/// </summary>
		private void GetTableElement(out IHTMLTableRow row, out IHTMLTableCell cell)
		{
			row = null;
			cell = null;
			IHTMLTxtRange range = GetTextRange();
			try
			{
				IHTMLElement theElement = range.parentElement();

				if (theElement is IHTMLTableCell)
				{
					cell = (IHTMLTableCell) theElement;

					theElement = theElement.parentElement;
					if (theElement is IHTMLTableRow)
					{
						row = (IHTMLTableRow) theElement;
					}
				}
			}
			catch
			{
				row = null;
				cell = null;
			}
		}

		/// <summary>
		/// Like the two-output form, but the walk includes the caret's own element and also records
		/// the nearest cell.
		/// </summary>
		private void GetTableElement(out IHTMLTable table, out IHTMLTableRow row, out IHTMLTableCell cell)
		{
			table = null;
			row = null;
			cell = null;
			IHTMLTxtRange range = GetTextRange();
			try
			{
				table = GetFirstControl() as IHTMLTable;
				if (table == null)
				{
					if (range != null)
					{
						IHTMLElement theElement = range.parentElement();
						while (theElement != null && table == null)
						{
							if (theElement is IHTMLTable)
							{
								table = (IHTMLTable) theElement;
							}
							if (theElement is IHTMLTableRow)
							{
								row = (IHTMLTableRow) theElement;
							}
							if (theElement is IHTMLTableCell)
							{
								cell = (IHTMLTableCell) theElement;
							}

							theElement = theElement.parentElement;
						}
					}
				}
			}
			catch (Exception)
			{
				table = null;
				row = null;
			}
		}

		/// <summary>
		/// Walks up from the given element, for example the mousedown source, instead of the caret,
		/// but still needs a text range and no selected table.
		/// </summary>
		private void GetTableElement(IHTMLElement selectEle, out IHTMLTable table, out IHTMLTableRow row,
			out IHTMLTableCell cell)
		{
			table = null;
			row = null;
			cell = null;
			IHTMLTxtRange range = GetTextRange();
			try
			{
				table = GetFirstControl() as IHTMLTable;
				if (table == null)
				{
					if (range != null)
					{
						IHTMLElement theElement = selectEle;
						while (theElement != null && table == null)
						{
							if (theElement is IHTMLTable)
							{
								table = (IHTMLTable) theElement;
							}
							if (theElement is IHTMLTableRow)
							{
								row = (IHTMLTableRow) theElement;
							}
							if (theElement is IHTMLTableCell)
							{
								cell = (IHTMLTableCell) theElement;
							}

							theElement = theElement.parentElement;
						}
					}
				}
			}
			catch (Exception)
			{
				table = null;
				row = null;
			}
		}

		/// <summary>
		/// Adds a row above the caret's row. The grid is walked across the caret's grid row: cells
		/// that start in another row and span through it get rowSpan + 1 and lose their fixed
		/// height, while cells starting on this row are passed over. Example: a cell spanning rows
		/// 0 and 1 with the caret on row 1 grows to rowspan 3. The new row copies the caret row's
		/// cell count and colSpans. Every failure becomes the same HtmlEditorException.
		/// </summary>
		private void InsertRow()
		{
			try
			{
				IHTMLTable table = null;
				IHTMLTableRow row = null;
				GetTableElement(out table, out row);

				if (table != null && row != null)
				{
					int cols = 0;

					// The grid width is the total colspan of the first row.
					var row0 = (HTMLTableRow) (table.rows.item(0, null));
					int j;
					for (j = 0; j < row0.cells.length; j++)
					{
						cols = cols + ((HTMLTableCell) (row0.cells.item(j, null))).colSpan;
					}

					var cell = (HTMLTableCell) (row.cells.item(0, null));

					int k;
					ParseTableCells(table);
					var newcell = new HtmlTableCellProparty();
					for (k = 0; k < _tableCellArray.Count; k++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[k])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[k])._cellIndex == newcell._cellIndex)
						{
							newcell._x = 1;
							newcell._y = ((HtmlTableCellProparty) _tableCellArray[k])._y;
							break;
						}
					}
					IHTMLTableRow newrow = null;
					IHTMLTableCell newtablecell = null;
					while (newcell._x <= cols)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == newcell._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == newcell._y)
							{
								newrow = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) _tableCellArray[j]).
									_rowIndex, null));
								newtablecell = (IHTMLTableCell) (newrow.cells.item(((HtmlTableCellProparty) _tableCellArray[j]).
									_cellIndex, null));
								newcell._x = newcell._x + newtablecell.colSpan;
								if (newrow.rowIndex == row.rowIndex) //插入行跨过不动，插入行不跨过增加跨度
								{
									break;
								}
								newtablecell.rowSpan = newtablecell.rowSpan + 1;
								newtablecell.height = "";
								break;
							}
						}
					}

					int index = row.rowIndex;
					var theNewRow = (HTMLTableRow) (table.insertRow(index));
					int colNum = row.cells.length;

					for (j = 0; j < colNum; j++)
					{
						HTMLTableCell newcol = (HTMLTableCell) (theNewRow.insertCell(-1));
						newcol.colSpan = ((HTMLTableCell) (row.cells.item(j, null))).colSpan;
						newcol.height = TABLE_DEFAULT_ROW_HEIGHT;
					}

					// The table's height attribute and style height are set to its measured height
					// after the insertion.
					table.height = ((DispHTMLTable) (HTMLTable) table).offsetHeight;
					((DispHTMLTable) (HTMLTable) table).style.pixelHeight = ((DispHTMLTable) (HTMLTable) table).offsetHeight;
				}
				else
				{
					throw new HtmlEditorException("插入新行失败！", "InsertRow");
				}
			}
			catch
			{
				throw new HtmlEditorException("插入新行失败！", "InsertRow");
			}
		}

		/// <summary>
		/// Removes the caret's row; a one-row table is removed as a whole. While walking its grid
		/// row, cells spanning down from here lose one span, and when such a cell starts on this
		/// row a copy with the same spans and content is inserted into the next row at deleteIndex,
		/// which counts the cells passed so far.
		/// </summary>
		private void DeleteRow()
		{
			try
			{
				IHTMLTable table = null;
				IHTMLTableRow row = null;
				GetTableElement(out table, out row);

				if (table != null && row != null)
				{
					if (table.rows.length == 1)
					{
						var d = (IHTMLDOMNode) table;
						var da = d.parentNode;
						da.removeChild(d);
						return;
					}
					int cols = 0;

					var row0 = (HTMLTableRow) (table.rows.item(0, null));
					int j;
					for (j = 0; j < row0.cells.length; j++)
					{
						cols = cols + ((HTMLTableCell) (row0.cells.item(j, null))).colSpan;
					}

					var cell = (HTMLTableCell) (row.cells.item(0, null));

					// Despite the variable names, the loop keeps the smallest rowSpan and the
					// smallest measured height of the row's cells.
					int maxRowSpan = cell.rowSpan;
					int min_height = cell.offsetHeight;


					for (j = 0; j < row.cells.length; j++)
					{
						int rowSpan = ((HTMLTableCell) (row.cells.item(j, null))).rowSpan;
						if (maxRowSpan > rowSpan)
						{
							maxRowSpan = rowSpan;
						}


						int height = ((HTMLTableCell) (row.cells.item(j, null))).offsetHeight;
						if (min_height > height)
						{
							min_height = height;
						}
					}
					int k;
					ParseTableCells(table);
					var newcell = new HtmlTableCellProparty();
					for (k = 0; k < _tableCellArray.Count; k++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[k])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[k])._cellIndex == newcell._cellIndex)
						{
							newcell._x = 1;
							newcell._y = ((HtmlTableCellProparty) _tableCellArray[k])._y;
							break;
						}
					}
					IHTMLTableRow newrow = null;
					IHTMLTableCell newtablecell = null;
					int deleteIndex = 0;
					while (newcell._x <= cols)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == newcell._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == newcell._y)
							{
								newrow = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) _tableCellArray[j]).
									_rowIndex, null));
								newtablecell = (IHTMLTableCell) (newrow.cells.item(((HtmlTableCellProparty) _tableCellArray[j]).
									_cellIndex, null));
								if (newtablecell.rowSpan > 1)
								{
									newtablecell.rowSpan = newtablecell.rowSpan - 1;
									newtablecell.height = "";
									if (row.rowIndex == newrow.rowIndex)
									{
										newrow = (IHTMLTableRow) (table.rows.item((row.rowIndex + 1), null));
										var nexttablecell = (HTMLTableCell) (newrow.insertCell(deleteIndex));
										nexttablecell.rowSpan = newtablecell.rowSpan;
										nexttablecell.colSpan = newtablecell.colSpan;
										nexttablecell.innerHTML = ((HTMLTableCell) newtablecell).innerHTML;
										deleteIndex = deleteIndex + 1;
									}
								}
								else
								{
									deleteIndex = deleteIndex + 1;
								}
								newcell._x = newcell._x + newtablecell.colSpan;
								break;
							}
						}
					}
					// When every cell of the row spans further down, the row after it is deleted;
					// otherwise the caret's row itself is deleted.
					if (maxRowSpan > 1)
					{
						table.deleteRow(row.rowIndex + 1);
					}
					else if (maxRowSpan == 1)
					{
						table.deleteRow(row.rowIndex);
						if (((IHTMLTableRow) (table.rows.item(0, null))).cells.length > 1)
						{
							IHTMLTableCell firstCell = (IHTMLTableCell) (((IHTMLTableRow) (table.rows.item(0, null))).cells.
								item(0, null));
							// These steps set the first cell's colSpan to another value and back,
							// leaving its final value unchanged.
							if (firstCell.rowSpan == 1 && firstCell.colSpan == 1)
							{
								firstCell.colSpan = 2;
								firstCell.colSpan = 1;
							}
							else if (firstCell.rowSpan == 1 && firstCell.colSpan > 1)
							{
								int theColSpan = firstCell.colSpan;
								firstCell.colSpan = 1;
								firstCell.colSpan = theColSpan;
							}
						}
					}

					if (table.height == null)
					{
						table.height = ((DispHTMLTable) (HTMLTable) table).offsetHeight;
					}

					// The table shrinks by the smallest cell height, applied only when the result
					// is at least 10; for example 120 - 30 = 90. A height that is not a whole
					// number makes int.Parse throw, and the row deletion is reported as failed.
					int theHeight = int.Parse(table.height.ToString()) - min_height;
					if (theHeight >= 10)
					{
						((DispHTMLTable) (HTMLTable) table).style.pixelHeight = theHeight;
						table.height = theHeight;
					}
				}
				else
				{
					throw new HtmlEditorException("删除一行失败！", "DeleteRow");
				}
			}
			catch
			{
				throw new HtmlEditorException("删除一行失败！", "DeleteRow");
			}
		}

		//合并水平单元格
		private void ColumnSpan(int ColNum, bool ctrlKeyPressed)
		{
			// Merges the caret's cell with the cell to its right in the same row. The grid slot
			// right of the cell is located first; if it belongs to a cell starting in another row,
			// nothing changes. Equal rowSpans are merged directly; when the left cell spans more
			// rows, the cells stacked in the next column are collected and merged only if they
			// share one colSpan and their rowSpans add up exactly. The two parameters are not
			// read.
			bool IsCanRowSpan = false;
			try
			{
				IHTMLTable table = null;
				IHTMLTableRow row = null;
				IHTMLTableCell cell = null;
				GetTableElement(out table, out row, out cell);

				if (cell != null)
				{
					int cellIndex = cell.cellIndex;

					// The caret cell must have a right neighbour in its own row.
					if ((row.cells.length - (cellIndex + 1) > 0))
					{
						int k;

						ParseTableCells(table);
						var aCell = new HtmlTableCellProparty();
						for (k = 0; k < _tableCellArray.Count; k++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[k])._cellIndex == cell.cellIndex &&
								((HtmlTableCellProparty) _tableCellArray[k])._rowIndex == row.rowIndex)
							{
								aCell._x = ((HtmlTableCellProparty) _tableCellArray[k])._x;
								aCell._y = ((HtmlTableCellProparty) _tableCellArray[k])._y;
								aCell._x = aCell._x + cell.colSpan;
								break;
							}
						}
						for (int j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == aCell._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == aCell._y)
							{
								aCell = (HtmlTableCellProparty) _tableCellArray[j];
								break;
							}
						}
						if (row.rowIndex != aCell._rowIndex)
						{
							return;
						}
						IHTMLTableCell nextCell = (IHTMLTableCell) (row.cells.item((cellIndex + 1), null));
						string innerhtml = ((HTMLTableCell) (cell)).innerHTML;
						// Same height: colSpans add up, contents are appended left then right, and
						// the right cell is removed.
						if (cell.rowSpan == nextCell.rowSpan)
						{
							cell.colSpan = cell.colSpan + nextCell.colSpan;
							cell.width = "";

							innerhtml = innerhtml +
										((HTMLTableCell) (row.cells.item((cellIndex + 1), null))).innerHTML;
							((HTMLTableCell) (cell)).innerHTML = innerhtml;
							row.deleteCell(cellIndex + 1);
						}
						else if (cell.rowSpan > nextCell.rowSpan) // 一跨两行 or 一行两行
						{
							var aCells = new ArrayList();
							IHTMLTableRow aRow;
							bool theFirst = true;
							int totalRowSpan = 0;
							for (int i = 0; i < cell.rowSpan; i++)
							{
								for (k = 0; k < _tableCellArray.Count; k++)
								{
									if (theFirst)
									{
										if (((HtmlTableCellProparty) _tableCellArray[k])._cellIndex != nextCell.cellIndex ||
											((HtmlTableCellProparty) _tableCellArray[k])._rowIndex != row.rowIndex) continue;

										aCells.Add(nextCell);
										aCell._x = ((HtmlTableCellProparty) _tableCellArray[k])._x;
										aCell._y = ((HtmlTableCellProparty) _tableCellArray[k])._y;
										aCell._y = aCell._y + nextCell.rowSpan;
										totalRowSpan = nextCell.rowSpan;
										theFirst = false;
										break;
									}
									else if (((HtmlTableCellProparty) _tableCellArray[k])._x == aCell._x &&
											 ((HtmlTableCellProparty) _tableCellArray[k])._y == aCell._y)
									{
										aRow = (IHTMLTableRow) (table.rows.item(
											((HtmlTableCellProparty) _tableCellArray[k])._rowIndex, null));
										nextCell = (IHTMLTableCell) (aRow.cells.item(((HtmlTableCellProparty) _tableCellArray[k]).
											_cellIndex, null));
										aCell._y = aCell._y + nextCell.rowSpan;
										totalRowSpan = totalRowSpan + nextCell.rowSpan;
										aCells.Add(nextCell);
										break;
									}
								}
								if (((IHTMLTableCell) aCells[0]).colSpan != nextCell.colSpan) break;
								if (cell.rowSpan == totalRowSpan)
								{
									IsCanRowSpan = true;
									break;
								}
								if (cell.rowSpan < totalRowSpan)
									break;
							}
							if (IsCanRowSpan)
							{
								cell.colSpan = cell.colSpan + ((IHTMLTableCell) aCells[0]).colSpan;
								for (int i = 0; i < aCells.Count; i++)
								{
									innerhtml = innerhtml + ((HTMLTableCell) aCells[i]).innerHTML;
									((IHTMLTableRow) ((IHTMLElement) aCells[i]).parentElement).deleteCell(((IHTMLTableCell) aCells[i]).cellIndex);
								}
								((HTMLTableCell) (cell)).innerHTML = innerhtml;
								cell.width = "";
							}
						}
					}
				}
				else
				{
					throw new Exception("没有或未选中可合并的单元格。");
				}
			}
			catch (Exception ex)
			{
				throw new HtmlEditorException("未能合并单元格。", "ColumnSpan", ex);
			}
		}

		//合并垂直单元格
		private void RowSpan(int RowNum, bool ctrlKeyPressed)
		{
			// Merges the caret's cell with the cells directly below it. The slot just under the
			// cell is located in the grid; with no cell there the method returns unchanged. Cells
			// in that row are then taken rightwards until their colSpans equal the caret cell's
			// colSpan; all must share the first one's rowSpan. Example: a colspan-2 cell above two
			// 1-row, 1-column cells becomes rowspan 2 with all three contents.
			bool IsCanRowSpan = false;
			try
			{
				IHTMLTable table = null;
				IHTMLTableRow row = null;
				IHTMLTableCell cell = null;
				GetTableElement(out table, out row, out cell);

				if (cell != null)
				{
					int cellIndex = cell.cellIndex;
					int rowIndex = row.rowIndex;
					int rowSpan = cell.rowSpan;
					int k;
					IHTMLTableCell nextCell = cell;

					ParseTableCells(table);
					var aCell = new HtmlTableCellProparty();
					for (k = 0; k < _tableCellArray.Count; k++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[k])._cellIndex == nextCell.cellIndex &&
							((HtmlTableCellProparty) _tableCellArray[k])._rowIndex == row.rowIndex)
						{
							aCell._x = ((HtmlTableCellProparty) _tableCellArray[k])._x;
							aCell._y = ((HtmlTableCellProparty) _tableCellArray[k])._y;
							aCell._y = aCell._y + nextCell.rowSpan;
							break;
						}
					}
					IHTMLTableRow nextRow = null;
					for (int j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._x == aCell._x &&
							((HtmlTableCellProparty) _tableCellArray[j])._y == aCell._y)
						{
							nextRow = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) _tableCellArray[j])._rowIndex,
								null));
							nextCell = (IHTMLTableCell) (nextRow.cells.item(((HtmlTableCellProparty) _tableCellArray[j]).
								_cellIndex, null));
							break;
						}
						// Tested after the match, so a match on the last entry still counts;
						// reaching the end without a match leaves the table as it was.
						if (j == _tableCellArray.Count - 1)
						{
							return;
						}
					}
					var aCells = new ArrayList();
					int totalColSpan = 0;
					for (int j = nextCell.cellIndex; j < nextRow.cells.length; j++)
					{
						nextCell = (IHTMLTableCell) (nextRow.cells.item(j, null));
						totalColSpan = totalColSpan + nextCell.colSpan;
						aCells.Add(nextCell);
						if (((IHTMLTableCell) aCells[0]).rowSpan != nextCell.rowSpan)
						{
							break;
						}
						if (cell.colSpan == totalColSpan)
						{
							IsCanRowSpan = true;
							break;
						}
						if (cell.colSpan < totalColSpan)
							break;
					}

					if (IsCanRowSpan)
					{
						string innerhtml = ((HTMLTableCell) (cell)).innerHTML;
						cell.rowSpan = cell.rowSpan + ((IHTMLTableCell) aCells[0]).rowSpan;
						for (int i = 0; i < aCells.Count; i++)
						{
							innerhtml = innerhtml + ((HTMLTableCell) (aCells[i])).innerHTML;
							nextRow.deleteCell(((IHTMLTableCell) aCells[i]).cellIndex);
						}
						((HTMLTableCell) (cell)).innerHTML = innerhtml;
						cell.height = "";
					}
				}
				else
				{
					throw new Exception("没有或未选中可合并的单元格。");
				}
			}
			catch (Exception ex)
			{
				throw new HtmlEditorException("未能合并单元格。", "RowSpan", ex);
			}
		}

		/// <summary>
		/// Adds a grid column at the caret's column. Cells spanning several columns widen by one
		/// span; other cells get a new cell inserted before them with the same rowSpan. The new
		/// width is that of the narrowest-span cell in the column, and the table widens by it; for
		/// example 400 + 80 = 480.
		/// </summary>
		private void InsertColumn(IHTMLTable table, ArrayList leftCells, HtmlTableCellProparty leftMinCol)
		{
			IHTMLTableRow row = null;
			IHTMLTableCell cell = null;
			row = (IHTMLTableRow) (table.rows.item(leftMinCol._rowIndex, null));
			cell = (IHTMLTableCell) (row.cells.item(leftMinCol._cellIndex, null));
			int leftColSpanWidth = ((HTMLTableCell) (cell)).offsetWidth;

			if (cell.width == null)
			{
				cell.width = ((HTMLTableCell) (cell)).offsetWidth;
			}
			int.Parse(cell.width.ToString());

			HTMLTableCell newcell = null;
			for (int i = 0; i < leftCells.Count; i++)
			{
				row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) leftCells[i])._rowIndex, null));
				cell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) leftCells[i])._cellIndex, null));
				if (cell.colSpan > 1)
				{
					cell.colSpan = cell.colSpan + 1;
					cell.width = "";
				}
				else
				{
					newcell = (HTMLTableCell) (row.insertCell(cell.cellIndex));
					newcell.rowSpan = cell.rowSpan;
					newcell.width = leftColSpanWidth;
				}
			}

			if (table.width == null)
			{
				table.width = ((DispHTMLTable) (HTMLTable) table).offsetWidth;
			}

			((DispHTMLTable) (HTMLTable) table).style.pixelWidth = int.Parse(table.width.ToString()) + leftColSpanWidth;
			table.width = int.Parse(table.width.ToString()) + leftColSpanWidth;
		}

		/// <summary>
		/// Mirror of InsertColumn: spanning cells lose one span, other cells are removed, and the
		/// table narrows by the reference cell's width only when the result stays at least 10.
		/// </summary>
		private void DeleteColumn(IHTMLTable table, ArrayList leftCells, HtmlTableCellProparty leftMinCol)
		{
			IHTMLTableRow row = null;
			IHTMLTableCell cell = null;
			row = (IHTMLTableRow) (table.rows.item(leftMinCol._rowIndex, null));
			cell = (IHTMLTableCell) (row.cells.item(leftMinCol._cellIndex, null));
			int leftColSpanWidth = ((HTMLTableCell) (cell)).offsetWidth;

			if (cell.width == null)
			{
				cell.width = ((HTMLTableCell) (cell)).offsetWidth;
			}
			int.Parse(cell.width.ToString());

			for (int i = 0; i < leftCells.Count; i++)
			{
				row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) leftCells[i])._rowIndex, null));
				cell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) leftCells[i])._cellIndex, null));
				if (cell.colSpan > 1)
				{
					cell.colSpan = cell.colSpan - 1;
					cell.width = "";
				}
				else
				{
					row.deleteCell(cell.cellIndex);
				}
			}

			if (table.width == null)
			{
				table.width = ((DispHTMLTable) (HTMLTable) table).offsetWidth;
			}

			int theWidth = int.Parse(table.width.ToString()) - leftColSpanWidth;
			if (theWidth >= 10)
			{
				((DispHTMLTable) (HTMLTable) table).style.pixelWidth = theWidth;
				table.width = theWidth;
			}
		}

		/// <summary>
		/// Collects, from the first grid row down, the cell covering each slot of the caret's
		/// column, stepping by each cell's rowSpan; slots with no entry step by one. The entry with
		/// the smallest colSpan becomes the width reference. The parts found are stored in _table,
		/// _row and _cell. Deleting the only column removes the whole table.
		/// </summary>
		private void SelectColumn(bool isInsertCol)
		{
			try
			{
				GetTableElement(out _table, out _row, out _cell);
				IHTMLTable table = _table;
				IHTMLTableRow row1 = _row;
				IHTMLTableCell cell = _cell;
				ParseTableCells(table);

				if (table != null && row1 != null && cell != null && _tableCellArray.Count > 0)
				{
					int cols = 0;

					var rowFirst = (HTMLTableRow) (table.rows.item(0, null));
					int j;
					for (j = 0; j < rowFirst.cells.length; j++)
					{
						cols = cols + ((HTMLTableCell) (rowFirst.cells.item(j, null))).colSpan;
					}

					if (!isInsertCol)
					{
						if (cols == 1)
						{
							var d = (IHTMLDOMNode) table;
							var da = d.parentNode;
							da.removeChild(d);
							return;
						}
					}

					var temppoint = new HtmlTableCellProparty();
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._rowIndex == row1.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[j])._cellIndex == cell.cellIndex)
						{
							temppoint._y = 1;
							temppoint._x = ((HtmlTableCellProparty) _tableCellArray[j])._x;
							break;
						}
					}

					var leftCells = new ArrayList();
					var tempLeftMinCol = new HtmlTableCellProparty();
					while (temppoint._y <= table.rows.length)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppoint._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == temppoint._y)
							{
								if (temppoint._y == 1)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								if (tempLeftMinCol._colSpan > ((HtmlTableCellProparty) _tableCellArray[j])._colSpan)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								leftCells.Add((HtmlTableCellProparty) _tableCellArray[j]);
								temppoint._y = temppoint._y + ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan;
								break;
							}
						}
						// The inner loop ran to the end, so no cell covers this slot; stepping by
						// one keeps the walk moving.
						if (j == _tableCellArray.Count)
						{
							temppoint._y = temppoint._y + 1;
						}
					}

					if (isInsertCol)
					{
						InsertColumn(table, leftCells, tempLeftMinCol);
					}
					else
					{
						DeleteColumn(table, leftCells, tempLeftMinCol);
					}
				}
				else
				{
					if (isInsertCol)
					{
						throw new HtmlEditorException("增加新列失败！", "InsertCol");
					}
					else
					{
						throw new HtmlEditorException("删除一列失败！", "DeleteCol");
					}
				}
			}
			catch
			{
				if (isInsertCol)
				{
					throw new HtmlEditorException("增加新列失败！", "InsertCol");
				}
				else
				{
					throw new HtmlEditorException("删除一列失败！", "DeleteCol");
				}
			}
		}

		#region 获取行列数

		/// <summary>
		/// Counts rows and the largest number of cell elements in any row; spans are not added up,
		/// and a null table gives zeros.
		/// </summary>
		private void getRowAndColCount(IHTMLTable htmlTB, out int rowCount, out int colCount)
		{
			if (htmlTB == null)
			{
				rowCount = 0;
				colCount = 0;
				return;
			}

			rowCount = htmlTB.rows.length;
			colCount = 0;

			for (int i = 0; i < rowCount; i++)
			{
				var hRow = (IHTMLTableRow) (htmlTB.rows.item(i, 0));
				if (hRow.cells.length > colCount)
				{
					colCount = hRow.cells.length;
				}
			}
		}

		#endregion

		/// <summary>
		/// Ends the drag and hover state; called on mouseup and whenever a drag must be abandoned.
		/// </summary>
		private void OnMouseUp()
		{
			_clientX = 0;
			_clientY = 0;
			_selectedEle = null;
			_haveSelectedEle = false;
			_canSelectedEle = false;
			_haveParseTable = false;

			_selectedRow = false;
			_selectedCol = false;

			_table = null;
			_row = null;
			_cell = null;
		}

		/// <summary>
		/// Starts a drag only when the hover logic marked the pointer as near an edge; the starting
		/// point and pressed element are kept for the deltas, and the table parts are found from
		/// that element.
		/// </summary>
		private void OnMouseDown(IHTMLEventObj eventObject)
		{
			if (_canSelectedEle)
			{
				_clientX = eventObject.clientX;
				_clientY = eventObject.clientY;
				_selectedEle = eventObject.srcElement;

				GetTableElement(_selectedEle, out _table, out _row, out _cell);

				_haveSelectedEle = true;

				if (_selectedRow)
				{
					if (!IsMakingTDSameWidth)
					{
						Cursor = Cursors.SizeNS;
					}
				}
				else if (_selectedCol)
				{
					if (!IsMakingTDSameWidth)
					{
						Cursor = Cursors.SizeWE;
					}
				}
			}
		}

		/// <summary>
		/// Hover and drag logic runs only with no element selected or a DIV selected; any other
		/// selected element ends the drag and returns a resize cursor to the text cursor.
		/// </summary>
		private void OnMouseMove(IHTMLEventObj eventObject)
		{
			IHTMLElement firstCon = GetFirstControl();
			if (firstCon == null)
			{
				if (!IsMakingTDSameWidth)
				{
					SingleChange(eventObject);
				}
			}
			else if (firstCon.tagName == "DIV")
			{
				if (!IsMakingTDSameWidth)
				{
					SingleChange(eventObject);
				}
			}
			else
			{
				OnMouseUp();
				if (!IsMakingTDSameWidth)
				{
					if (Cursor == Cursors.SizeWE || Cursor == Cursors.SizeNS)
					{
						Cursor = Cursors.IBeam;
					}
				}
			}
		}

		/// <summary>
		/// Handles a corner drag: the bottom-right corner of the chosen element is located and,
		/// within 4 pixels of it, the right and bottom borders turn red and dotted and the pointer
		/// becomes a diagonal resize cursor. During a drag both the row height and the column width
		/// change by the pointer deltas.
		/// </summary>
		private void ChangeRowCol(IHTMLEventObj eventObject)
		{
			try
			{
				if (_haveSelectedEle == false)
				{
					if (_selectedEle == null)
					{
						return;
					}
					else
					{
						int selectedHight = 0;
						int selectedWidth = 0;

						IHTMLElement tempElement = _selectedEle;
						while (tempElement != null)
						{
							selectedHight = selectedHight + tempElement.offsetTop;
							selectedWidth = selectedWidth + tempElement.offsetLeft;
							tempElement = tempElement.offsetParent;
						}
						selectedHight = selectedHight - ((DispHTMLBody) (HTMLBody) _document.body).scrollTop;
						selectedWidth = selectedWidth - ((DispHTMLBody) (HTMLBody) _document.body).scrollLeft;

						selectedHight = selectedHight + _selectedEle.offsetHeight;
						selectedWidth = selectedWidth + _selectedEle.offsetWidth;

						string oldColor = "";

						if (Math.Abs(eventObject.clientY - selectedHight) < 4 && Math.Abs(eventObject.clientX - selectedWidth) < 4)
						{
							oldColor = _selectedEle.style.borderColor;
							_selectedEle.style.borderBottomColor = "#ff0000";
							_selectedEle.style.borderRightColor = "#ff0000";
							_selectedEle.style.borderRightStyle = "dotted";
							_selectedEle.style.borderBottomStyle = "dotted";
							_canSelectedEle = true;
							Cursor = Cursors.SizeNWSE;
						}
						else
						{
							_selectedEle.style.borderBottomColor = oldColor;
							_selectedEle.style.borderRightColor = oldColor;
							_selectedEle.style.borderRightStyle = "";
							_selectedEle.style.borderBottomStyle = "";
							_canSelectedEle = false;
							Cursor = Cursors.Default;
						}
					}
				}
				else
				{
					if (_selectedEle == null)
					{
						return;
					}
					else
					{
						Cursor = Cursors.SizeNWSE;

						int clientXchange = eventObject.clientX - _clientX;
						int clientYchange = eventObject.clientY - _clientY;
						_clientX = eventObject.clientX;
						_clientY = eventObject.clientY;

						if (_haveParseTable == false)
						{
							IHTMLTable table = null;
							IHTMLTableRow row = null;
							IHTMLTableCell cell = null;
							GetTableElement(out table, out row, out cell);
							ParseTableCells(table);

							_haveParseTable = true;
						}

						ChangeRowHeight(clientYchange);
						ChangeColWidth(clientXchange);
					}
				}
			}
			catch
			{
				OnMouseUp();
				Cursor = Cursors.IBeam;
			}
		}

		/// <summary>
		/// Without a drag, a TD under the pointer is measured by adding offsetTop/offsetLeft up the
		/// offsetParent chain, less the body scroll, plus its own size. Example: a cell at
		/// (100,50), 80x30, unscrolled, has its bottom edge at 80 and right edge at 180; clientY 81
		/// selects row mode. The bottom edge is tested first, so near the corner rows win.
		/// </summary>
		private void SingleChange(IHTMLEventObj eventObject)
		{
			try
			{
				if (_haveSelectedEle == false && eventObject.srcElement.tagName == "TD")
				{
					var selectedHight = 0;
					var selectedWidth = 0;

					IHTMLElement tempElement = eventObject.srcElement;
					while (tempElement != null)
					{
						selectedHight = selectedHight + tempElement.offsetTop;
						selectedWidth = selectedWidth + tempElement.offsetLeft;
						tempElement = tempElement.offsetParent;
					}
					selectedHight = selectedHight - ((DispHTMLBody) (HTMLBody) _document.body).scrollTop;
					selectedWidth = selectedWidth - ((DispHTMLBody) (HTMLBody) _document.body).scrollLeft;

					selectedHight = selectedHight + eventObject.srcElement.offsetHeight;
					selectedWidth = selectedWidth + eventObject.srcElement.offsetWidth;

					if (Math.Abs(eventObject.clientY - selectedHight) < 2)
					{
						_canSelectedEle = true;
						_selectedRow = true;
						_selectedCol = false;
						Cursor = Cursors.SizeNS;
					}
					else if (Math.Abs(eventObject.clientX - selectedWidth) < 2)
					{
						_canSelectedEle = true;
						_selectedRow = false;
						_selectedCol = true;
						Cursor = Cursors.SizeWE;
					}
					else
					{
						_canSelectedEle = false;
						_selectedRow = false;
						_selectedCol = false;
						Cursor = Cursors.IBeam;
					}
				}
				else if (_haveSelectedEle)
				{
					// Only a left-button move continues the drag; any other button state ends it,
					// which also covers a release outside the document.
					if (eventObject.button == 1)
					{
						if (_selectedEle == null)
						{
							return;
						}

						int clientXchange = eventObject.clientX - _clientX;
						int clientYchange = eventObject.clientY - _clientY;
						_clientX = eventObject.clientX;
						_clientY = eventObject.clientY;

						// The grid is parsed once per drag; later moves reuse it, since resizing
						// changes no spans.
						if (_haveParseTable == false)
						{
							ParseTableCells(_table);

							_haveParseTable = true;
						}

						if (_selectedRow)
						{
							Cursor = Cursors.SizeNS;
							ChangeRowHeight(clientYchange);
						}
						else if (_selectedCol)
						{
							Cursor = Cursors.SizeWE;
							ChangeColWidth(clientXchange);
						}
					}
					else
					{
						OnMouseUp();
						Cursor = Cursors.IBeam;
					}
				}
			}
			catch
			{
				OnMouseUp();
				Cursor = Cursors.IBeam;
			}
		}

		/// <summary>
		/// Finds the bottom grid row of the dragged cell, then collects across it the cell covering
		/// each column, stepping by colSpan; the one with the smallest rowSpan is the height
		/// reference passed to ChangeCellHeight.
		/// </summary>
		private void ChangeRowHeight(int Y)
		{
			try
			{
				IHTMLTable table = _table;
				IHTMLTableRow row = _row;
				IHTMLTableCell cell = _cell;

				if (table != null && row != null && cell != null && _tableCellArray.Count > 0)
				{
					var temppoint = new HtmlTableCellProparty();
					int j;
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[j])._cellIndex == cell.cellIndex)
						{
							temppoint._x = 1;
							temppoint._y = ((HtmlTableCellProparty) _tableCellArray[j])._y +
										  ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan - 1;
							break;
						}
					}

					int cols = 0;

					var tableRow = (HTMLTableRow) (table.rows.item(0, null));
					for (j = 0; j < tableRow.cells.length; j++)
					{
						cols = cols + ((HTMLTableCell) (tableRow.cells.item(j, null))).colSpan;
					}

					var downCells = new ArrayList();
					var tempDownMinRow = new HtmlTableCellProparty();
					while (temppoint._x <= cols)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppoint._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == temppoint._y)
							{
								if (temppoint._x == 1)
								{
									tempDownMinRow = (HtmlTableCellProparty) _tableCellArray[j];
								}
								if (tempDownMinRow._rowSpan > ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan)
								{
									tempDownMinRow = (HtmlTableCellProparty) _tableCellArray[j];
								}
								downCells.Add((HtmlTableCellProparty) _tableCellArray[j]);
								temppoint._x = temppoint._x + ((HtmlTableCellProparty) _tableCellArray[j])._colSpan;
								break;
							}
						}
					}
					ChangeCellHeight(table, downCells, tempDownMinRow, Y);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The delta is cut so the reference cell stays at least 18 pixels high: for a 25-pixel
		/// cell and Y = -10, 15 &lt; 18 gives Y = -7. Cells spanning several rows lose their fixed
		/// height, the others and the table grow by Y. Missing heights are first filled from the
		/// measured size, and non-numeric heights make int.Parse throw.
		/// </summary>
		private void ChangeCellHeight(IHTMLTable table, ArrayList cells, HtmlTableCellProparty minRow, int Y)
		{
			IHTMLTableRow row = null;
			IHTMLTableCell cell = null;

			row = (IHTMLTableRow) (table.rows.item(minRow._rowIndex, null));
			cell = (IHTMLTableCell) (row.cells.item(minRow._cellIndex, null));

			if (cell.height == null)
			{
				cell.height = ((HTMLTableCell) (cell)).offsetHeight;
			}
			int firstCellOriginalHeight = int.Parse(cell.height.ToString());

			if (table.height == null)
			{
				table.height = ((DispHTMLTable) (HTMLTable) table).offsetHeight;
			}
			int originalHeight = int.Parse(table.height.ToString());

			if (firstCellOriginalHeight + Y < TABLE_MIN_ROW_HEIGHT)
			{
				Y = TABLE_MIN_ROW_HEIGHT - firstCellOriginalHeight;
			}

			for (int i = 0; i < cells.Count; i++)
			{
				row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) cells[i])._rowIndex, null));
				cell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) cells[i])._cellIndex, null));
				if (cell.rowSpan > 1)
				{
					cell.height = "";
				}
				else
				{
					if (cell.height == null)
					{
						cell.height = ((HTMLTableCell) (cell)).offsetHeight;
					}
					int originalHeight1 = int.Parse(cell.height.ToString());
					cell.height = originalHeight1 + Y;
				}
			}
			((DispHTMLTable) (HTMLTable) table).style.pixelHeight = originalHeight + Y;
			table.height = originalHeight + Y;
		}

		/// <summary>
		/// The left set is the cell's rightmost grid column, the right set the next column, each
		/// gathered top to bottom with its narrowest-span cell as reference. A right set exists
		/// only when that next column is within the largest _x in the grid.
		/// </summary>
		private void ChangeColWidth(int X)
		{
			try
			{
				IHTMLTable table = _table;
				IHTMLTableRow row = _row;
				IHTMLTableCell cell = _cell;

				if (table != null && row != null && cell != null && _tableCellArray.Count > 0)
				{
					var temppoint = new HtmlTableCellProparty();
					var temppointc = new HtmlTableCellProparty();
					int j;
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[j])._cellIndex == cell.cellIndex)
						{
							temppoint._y = 1;
							temppoint._x = ((HtmlTableCellProparty) _tableCellArray[j])._x +
										  ((HtmlTableCellProparty) _tableCellArray[j])._colSpan - 1;
							temppointc._y = 1;
							temppointc._x = ((HtmlTableCellProparty) _tableCellArray[j])._x +
										   ((HtmlTableCellProparty) _tableCellArray[j])._colSpan;
							break;
						}
					}

					var leftCells = new ArrayList();
					var tempLeftMinCol = new HtmlTableCellProparty();
					while (temppoint._y <= table.rows.length)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppoint._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == temppoint._y)
							{
								if (temppoint._y == 1)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								if (tempLeftMinCol._colSpan > ((HtmlTableCellProparty) _tableCellArray[j])._colSpan)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								leftCells.Add((HtmlTableCellProparty) _tableCellArray[j]);
								temppoint._y = temppoint._y + ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan;
								break;
							}
						}
					}
					var rightCells = new ArrayList();
					var tempRightMinCol = new HtmlTableCellProparty();
					var maxwidth = 0;
					bool rightChange = false;
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._x >= maxwidth)
						{
							maxwidth = ((HtmlTableCellProparty) _tableCellArray[j])._x;
						}
					}
					if (temppointc._x <= maxwidth)
					{
						while (temppointc._y <= table.rows.length)
						{
							for (j = 0; j < _tableCellArray.Count; j++)
							{
								if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppointc._x &&
									((HtmlTableCellProparty) _tableCellArray[j])._y == temppointc._y)
								{
									if (temppointc._y == 1)
									{
										tempRightMinCol = (HtmlTableCellProparty) _tableCellArray[j];
									}
									if (tempRightMinCol._colSpan > ((HtmlTableCellProparty) _tableCellArray[j])._colSpan)
									{
										tempRightMinCol = (HtmlTableCellProparty) _tableCellArray[j];
									}
									rightCells.Add((HtmlTableCellProparty) _tableCellArray[j]);
									temppointc._y = temppointc._y + ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan;
									break;
								}
							}
						}
						rightChange = true;
					}

					ChangeCellWidth(table, leftCells, rightCells, tempLeftMinCol, tempRightMinCol, X, rightChange);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Without a right column, the left cells widen by X, clamped so the reference stays at
		/// least 8 pixels, and the table widens too. With one, the left grows and the right shrinks
		/// by X while the table width stays. Example: left 50, right 20, X = 15 gives 20 - 15 = 5
		/// &lt; 8, so X = 12, leaving 62 and 8.
		/// </summary>
		private void ChangeCellWidth(IHTMLTable table, ArrayList leftCells, ArrayList rightCells,
			HtmlTableCellProparty leftMinCol,
			HtmlTableCellProparty rightMinCol, int X, bool rightChange)
		{
			IHTMLTableRow row = null;
			IHTMLTableCell cell = null;
			IHTMLTableCell rightCell = null;

			row = (IHTMLTableRow) (table.rows.item(leftMinCol._rowIndex, null));
			cell = (IHTMLTableCell) (row.cells.item(leftMinCol._cellIndex, null));

			if (cell.width == null)
			{
				cell.width = ((HTMLTableCell) (cell)).offsetWidth;
			}
			int firstCellOriginalWidth = int.Parse(cell.width.ToString());

			if (!rightChange)
			{
				if (firstCellOriginalWidth + X < TABLE_MIN_COLUMN_WIDTH)
				{
					X = TABLE_MIN_COLUMN_WIDTH - firstCellOriginalWidth;
				}

				for (int i = 0; i < leftCells.Count; i++)
				{
					row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) leftCells[i])._rowIndex, null));
					cell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) leftCells[i])._cellIndex, null));
					if (cell.colSpan > 1)
					{
						cell.width = "";
					}
					else
					{
						if (cell.width == null)
						{
							cell.width = ((HTMLTableCell) (cell)).offsetWidth;
						}
						int originalWidth = int.Parse(cell.width.ToString());
						cell.width = originalWidth + X;
					}
				}

				if (table.width == null)
				{
					table.width = ((DispHTMLTable) (HTMLTable) table).offsetWidth;
				}

				((DispHTMLTable) (HTMLTable) table).style.pixelWidth = int.Parse(table.width.ToString()) + X;
				table.width = int.Parse(table.width.ToString()) + X;
			}
			else
			{
				row = (IHTMLTableRow) (table.rows.item(rightMinCol._rowIndex, null));
				rightCell = (IHTMLTableCell) (row.cells.item(rightMinCol._cellIndex, null));

				if (rightCell.width == null)
				{
					rightCell.width = ((HTMLTableCell) (rightCell)).offsetWidth;
				}
				int rightOriginalWidth = int.Parse(rightCell.width.ToString());

				if (firstCellOriginalWidth + X < TABLE_MIN_COLUMN_WIDTH)
				{
					X = -(firstCellOriginalWidth - TABLE_MIN_COLUMN_WIDTH);
				}

				if ((rightOriginalWidth - X) < TABLE_MIN_COLUMN_WIDTH)
				{
					X = rightOriginalWidth - TABLE_MIN_COLUMN_WIDTH;
				}

				for (int i = 0; i < leftCells.Count; i++)
				{
					row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) leftCells[i])._rowIndex, null));
					cell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) leftCells[i])._cellIndex, null));
					if (cell.colSpan > 1)
					{
						cell.width = "";
					}
					else
					{
						if (cell.width == null)
						{
							cell.width = ((HTMLTableCell) (cell)).offsetWidth;
						}
						int originalWidth = int.Parse(cell.width.ToString());
						cell.width = originalWidth + X;
					}
				}

				for (int i = 0; i < rightCells.Count; i++)
				{
					row = (IHTMLTableRow) (table.rows.item(((HtmlTableCellProparty) rightCells[i])._rowIndex, null));
					rightCell = (IHTMLTableCell) (row.cells.item(((HtmlTableCellProparty) rightCells[i])._cellIndex, null));
					if (rightCell.colSpan > 1)
					{
						rightCell.width = "";
					}
					else
					{
						if (rightCell.width == null)
						{
							rightCell.width = ((HTMLTableCell) (rightCell)).offsetWidth;
						}
						int rightOriginalWidth1 = int.Parse(rightCell.width.ToString());
						// A right cell that would drop below the minimum keeps its width.
						if ((rightOriginalWidth1 - X) >= TABLE_MIN_COLUMN_WIDTH)
						{
							rightCell.width = (rightOriginalWidth1 - X);
						}
					}
				}
			}
		}

		/// <summary>
		/// Changes only the narrowest-span cell in the dragged cell's column and only when it stays
		/// at least 8 pixels; when that cell is last in its row the table widens by the same
		/// amount.
		/// </summary>
		private void LeftColWidth(int X)
		{
			try
			{
				IHTMLTable table = _table;
				IHTMLTableRow row = _row;
				IHTMLTableCell cell = _cell;

				if (table != null && row != null && cell != null && _tableCellArray.Count > 0)
				{
					var temppoint = new HtmlTableCellProparty();
					int j;
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[j])._cellIndex == cell.cellIndex)
						{
							temppoint._y = 1;
							temppoint._x = ((HtmlTableCellProparty) _tableCellArray[j])._x +
										  ((HtmlTableCellProparty) _tableCellArray[j])._colSpan - 1;
							break;
						}
					}

					var tempLeftMinCol = new HtmlTableCellProparty();
					while (temppoint._y <= table.rows.length)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppoint._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == temppoint._y)
							{
								if (temppoint._y == 1)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								temppoint._y = temppoint._y + ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan;
								if (tempLeftMinCol._colSpan > ((HtmlTableCellProparty) _tableCellArray[j])._colSpan)
								{
									tempLeftMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								break;
							}
						}
					}
					row = (IHTMLTableRow) (table.rows.item(tempLeftMinCol._rowIndex, null));
					cell = (IHTMLTableCell) (row.cells.item(tempLeftMinCol._cellIndex, null));
					if (cell.width == null)
					{
						cell.width = ((HTMLTableCell) (cell)).offsetWidth;
					}
					int leftMinOriginalWidth = int.Parse(cell.width.ToString());
					if ((leftMinOriginalWidth + X) >= TABLE_MIN_COLUMN_WIDTH)
					{
						cell.width = leftMinOriginalWidth + X;

						if (cell.cellIndex == row.cells.length - 1)
						{
							if (table.width == null)
							{
								table.width = ((DispHTMLTable) (HTMLTable) table).offsetWidth;
							}

							((DispHTMLTable) (HTMLTable) table).style.pixelWidth = int.Parse(table.width.ToString()) + X;
							table.width = int.Parse(table.width.ToString()) + X;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void RightColWidth(int X)
		{
			try
			{
				IHTMLTable table = _table;
				IHTMLTableRow row = _row;
				IHTMLTableCell cell = _cell;

				// The selection overrides the drag fields, so this works on the table around the
				// caret; a cell last in its row has no right neighbour and is left alone.
				GetTableElement(out table, out row, out cell);

				if (table != null && row != null && cell != null && _tableCellArray.Count > 0)
				{
					if (cell.cellIndex == row.cells.length - 1)
					{
						return;
					}

					var temppoint = new HtmlTableCellProparty();
					int j;
					for (j = 0; j < _tableCellArray.Count; j++)
					{
						if (((HtmlTableCellProparty) _tableCellArray[j])._rowIndex == row.rowIndex &&
							((HtmlTableCellProparty) _tableCellArray[j])._cellIndex == cell.cellIndex)
						{
							temppoint._y = 1;
							temppoint._x = ((HtmlTableCellProparty) _tableCellArray[j])._x +
										  ((HtmlTableCellProparty) _tableCellArray[j])._colSpan;
							break;
						}
					}

					var tempRightMinCol = new HtmlTableCellProparty();
					while (temppoint._y <= table.rows.length)
					{
						for (j = 0; j < _tableCellArray.Count; j++)
						{
							if (((HtmlTableCellProparty) _tableCellArray[j])._x == temppoint._x &&
								((HtmlTableCellProparty) _tableCellArray[j])._y == temppoint._y)
							{
								if (temppoint._y == 1)
								{
									tempRightMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								temppoint._y = temppoint._y + ((HtmlTableCellProparty) _tableCellArray[j])._rowSpan;
								if (tempRightMinCol._colSpan > ((HtmlTableCellProparty) _tableCellArray[j])._colSpan)
								{
									tempRightMinCol = (HtmlTableCellProparty) _tableCellArray[j];
								}
								break;
							}
						}
					}
					row = (IHTMLTableRow) (table.rows.item(tempRightMinCol._rowIndex, null));
					cell = (IHTMLTableCell) (row.cells.item(tempRightMinCol._cellIndex, null));
					if (cell.width == null)
					{
						cell.width = ((HTMLTableCell) (cell)).offsetWidth;
					}
					int rightMinOriginalWidth = int.Parse(cell.width.ToString());
					if ((rightMinOriginalWidth - X) >= TABLE_MIN_COLUMN_WIDTH)
					{
						cell.width = rightMinOriginalWidth - X;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clears every cell's width and height so the browser lays them out for the new table
		/// size; a failure ends the Ctrl-resize mode.
		/// </summary>
		private void TableReSet(HTMLTable table)
		{
			HTMLTableCell cell = null;
			HTMLTableRow row = null;
			try
			{
				for (int i = 0; i < table.rows.length; i++)
				{
					row = (HTMLTableRow) (table.rows.item(i, null));
					for (int j = 0; j < row.cells.length; j++)
					{
						cell = (HTMLTableCell) (row.cells.item(j, null));

						cell.width = "";
						cell.height = "";
					}
				}
			}
			catch
			{
				_tableIsResized = false;
			}
		}

		/// <summary>
		/// Writes each cell's measured size back as width and height attributes; errors stop the
		/// loop silently.
		/// </summary>
		private void TableResized(HTMLTable table)
		{
			HTMLTableCell cell = null;
			HTMLTableRow row = null;
			try
			{
				for (int i = 0; i < table.rows.length; i++)
				{
					row = (HTMLTableRow) (table.rows.item(i, null));
					for (int j = 0; j < row.cells.length; j++)
					{
						cell = (HTMLTableCell) (row.cells.item(j, null));

						cell.width = ((DispHTMLTableCell) cell).offsetWidth;
						cell.height = ((DispHTMLTableCell) cell).offsetHeight;
					}
				}
			}
			catch
			{
			}
		}

		#region 文档源码

		private string GetDocumentSource(EncodingType theDocumentEncoding)
		{
			Encoding theEncoding;
			switch (theDocumentEncoding)
			{
				// Auto uses the document charset and falls back to UTF-8 if that name is unknown;
				// code page 0 means the system default encoding.
				case EncodingType.Auto:
					try
					{
						string charset = _document.charset;
						theEncoding = Encoding.GetEncoding(charset);
					}
					catch
					{
						theEncoding = Encoding.UTF8;
					}
					break;
				case EncodingType.ASCII:
					theEncoding = new ASCIIEncoding();
					break;
				case EncodingType.Unicode:
					theEncoding = new UnicodeEncoding();
					break;
				case EncodingType.UTF7:
					theEncoding = new UTF7Encoding();
					break;
				case EncodingType.UTF8:
					theEncoding = new UTF8Encoding();
					break;
				case EncodingType.WindowsCurrent:
					theEncoding = Encoding.GetEncoding(0);
					break;
				default:
					theEncoding = Encoding.GetEncoding(0);
					break;
			}
			return GetDocumentSource(theEncoding);
		}

		/// <summary>
		/// Decodes the UTF-8 bytes of the document HTML with the given encoding, without byte order mark detection.
		/// </summary>
		private string GetDocumentSourceByBuffer(Encoding theEncoding)
		{
			StringBuilder builder = new StringBuilder();
			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(stream);
			string html = _document.documentElement.outerHTML.Trim();
			writer.Write(html);
			writer.Flush();
			// Rewinding is needed because the writer leaves the position at the end; each
			// 2048-byte chunk is decoded on its own.
			if (stream.Length > 0)
			{
				stream.Position = 0;
			}

			byte[] buffer = new byte[HTML_BUFFER_SIZE];
			int readCount = 0;
			do
			{
				readCount = stream.Read(buffer, 0, HTML_BUFFER_SIZE);
				if (readCount > 0)
				{
					builder.Append(theEncoding.GetString(buffer, 0, readCount));
				}
			} while (readCount > 0);
			stream.Close();
			return builder.ToString();
		}

		//解码文档原始数据，未指定编码时根据字节序标记判断编码
		private string GetDocumentSource(Encoding enc)
		{
			StringBuilder builder = new StringBuilder();
			string html = "";
			try
			{
				if (_document == null)
				{
					// Without a document the result is null, not an empty string.
					return null;
				}

				bool encodingKnown = false;
				Encoding theEncoding = enc;
				if (theEncoding == null)
				{
					theEncoding = Encoding.GetEncoding(0);
				}
				// Only when an encoding other than the system default is given is the encoding
				// treated as known; then the bytes are read back with the same encoding.
				if (theEncoding != Encoding.GetEncoding(0))
				{
					encodingKnown = true;
				}

				// The HTML is written in the chosen encoding and decoded in chunks
				// of HTML_BUFFER_SIZE bytes.
				MemoryStream stream = new MemoryStream();
				StreamWriter writer = new StreamWriter(stream, theEncoding);
				html = _document.documentElement.outerHTML.Trim();
				writer.Write(html);
				writer.Flush();
				if (stream.Length > 0)
				{
					// StreamWriter puts the encoding's preamble at the start of the stream, so
					// exactly GetPreamble().Length bytes are skipped; an encoding with an empty
					// preamble skips none.
					stream.Position = encodingKnown ? theEncoding.GetPreamble().Length : 0;
				}

				int readCount = HTML_BUFFER_SIZE;
				byte[] buffer = new byte[HTML_BUFFER_SIZE];
				Decoder decoder = null;
				while (true)
				{
					int offset = 0;
					readCount = stream.Read(buffer, 0, buffer.Length);
					if (readCount <= 0)
					{
						break;
					}

					// The first chunk picks the encoding: FF FE means UTF-16 little-endian, FE FF
					// big-endian, EF BB BF UTF-8, and zero bytes at positions 1, 3, 5 and 7 also
					// mean UTF-16 little-endian. A found preamble is skipped.
					if (!encodingKnown)
					{
						bool isUnicode = false;
						bool isBigEndianUnicode = false;
						bool isUtf8 = false;
						bool hasPreamble = false;

						if (buffer[0] == 255 && buffer[1] == 254)
						{
							isUnicode = true;
							hasPreamble = true;
						}
						if (buffer[0] == 254 && buffer[1] == 255)
						{
							isBigEndianUnicode = true;
							hasPreamble = true;
						}
						if (buffer[0] == 239 && buffer[1] == 187 && buffer[2] == 191)
						{
							isUtf8 = true;
							hasPreamble = true;
						}
						if (!isUnicode && !isBigEndianUnicode && !isUtf8 &&
							buffer[1] == 0 && buffer[3] == 0 && buffer[5] == 0 && buffer[7] == 0)
						{
							isUnicode = true;
						}

						if (isUnicode)
						{
							theEncoding = Encoding.Unicode;
						}
						else if (isBigEndianUnicode)
						{
							theEncoding = Encoding.BigEndianUnicode;
						}
						else if (isUtf8)
						{
							theEncoding = Encoding.UTF8;
						}

						if (hasPreamble)
						{
							offset = theEncoding.GetPreamble().Length;
						}
						encodingKnown = true;
					}

					if (decoder == null)
					{
						// One decoder for all chunks keeps partial multi-byte characters between
						// reads, so a character split at a 2048-byte boundary still decodes.
						decoder = theEncoding.GetDecoder();
					}
					char[] chars = new char[decoder.GetCharCount(buffer, offset, readCount - offset)];
					decoder.GetChars(buffer, offset, readCount - offset, chars, 0);
					builder.Append(chars);
				}
				stream.Close();
			}
			catch
			{
				// On any failure the plain HTML string is appended, so a result is returned
				// whenever the HTML could be read.
				builder.Append(html);
			}
			return builder.ToString();
		}

		#endregion

		#region 样式和脚本文件

		//读取程序目录下 Temp 中的脚本文件
		private string ReadJsFile()
		{
			// Reads Temp\formscript.js beside the assembly with the system default encoding; a
			// missing file throws to the caller.
			StreamReader reader = null;
			string content = "";
			try
			{
				string fileName = new FileInfo(this.GetType().Assembly.Location).Directory + "\\Temp\\formscript.js";
				reader = new StreamReader(fileName, Encoding.Default);
				content = reader.ReadToEnd();
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return content;
		}

		//将脚本文件复制到系统临时目录
		private void CreateJsFile()
		{
			// Copies the script into the system temp folder; any failure, including a missing
			// source, is ignored.
			StreamWriter writer = null;
			try
			{
				string content = ReadJsFile();
				string fileName = Path.GetTempPath() + "formscript.js";
				writer = new StreamWriter(fileName, false, Encoding.Default);
				writer.Write(content);
			}
			catch
			{
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		//读取程序目录下 Temp 中的样式文件
		private string ReadCssFile()
		{
			// Same as ReadJsFile for Temp\formstyle.css.
			StreamReader reader = null;
			string content = "";
			try
			{
				string fileName = new FileInfo(this.GetType().Assembly.Location).Directory + "\\Temp\\formstyle.css";
				reader = new StreamReader(fileName, Encoding.Default);
				content = reader.ReadToEnd();
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return content;
		}

		//将样式文件复制到系统临时目录
		private void CreateCssFile()
		{
			// Same as CreateJsFile for the style sheet.
			StreamWriter writer = null;
			try
			{
				string content = ReadCssFile();
				string fileName = Path.GetTempPath() + "formstyle.css";
				writer = new StreamWriter(fileName, false, Encoding.Default);
				writer.Write(content);
			}
			catch
			{
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		#endregion

		/// <summary>
		/// Clears the hover and drag state before a new page is loaded; the table fields are left
		/// to OnMouseUp.
		/// </summary>
		private void ResetFields()
		{
			_selectedEle = null;
			_clientX = 0;
			_clientY = 0;
			_haveSelectedEle = false;
			_canSelectedEle = false;
			IsMakingTDSameWidth = false;
		}

		//在 BODY 或 DIV 中按回车时插入换行标记
		private void EnterKeyPress(IHTMLEventObj eventObject)
		{
			// With a text or empty selection whose event source is BODY or DIV, the browser's own
			// Enter handling is cancelled and a <br> is pasted instead, after clearing any
			// selected text. In other elements, such as table cells, the default handling stays.
			string selectionType = _document.selection.type.ToLower();
			string tagName = eventObject.srcElement.tagName.ToUpper();
			if (selectionType != SELECT_TYPE_CONTROL)
			{
				if (tagName == "BODY" || tagName == "DIV")
				{
					eventObject.returnValue = false;
					if (selectionType == SELECT_TYPE_TEXT)
					{
						_document.selection.clear();
					}
					IHTMLTxtRange range = (IHTMLTxtRange) _document.selection.createRange();
					range.pasteHTML("<br>");
				}
			}
		}

		private void CoverDocument(HTMLDocument doc)
		{
		}

		private bool IsStatedTag(string tagText, string tagType)
		{
			// Case-insensitive equality; a null text against a non-null type gives false.
			if (string.Compare(tagText, tagType, true) != 0)
			{
				return false;
			}
			return true;
		}

		//将复制内容中的 id 替换为新生成的值，避免粘贴后 id 重复
		private void ReplaceCopyHtml(ref string copyStr)
		{
			// For each "id=", the value runs to the next space when that comes before the next
			// '>', else to the '>'. Every occurrence of that value text in the string is replaced
			// with 11 hex characters from a new GUID. Example: in <INPUT id=txt1 value=a> the
			// value is "txt1". An exception stops the loop and keeps the replacements made so far.
			int index = 0;
			try
			{
				while (true)
				{
					index = copyStr.IndexOf("id=", index);
					if (index < 0)
					{
						break;
					}

					int endIndex;
					int spaceIndex = copyStr.IndexOf(" ", index);
					int closeIndex = copyStr.IndexOf(">", index);
					if (spaceIndex > 0 && spaceIndex < closeIndex)
					{
						endIndex = spaceIndex;
					}
					else
					{
						endIndex = closeIndex;
					}

					string newId = Guid.NewGuid().ToString().Substring(24, 11);
					copyStr = copyStr.Replace(copyStr.Substring(index + 3, endIndex - index - 3), newId);
					index = endIndex;
				}
			}
			catch
			{
			}
		}

		private string RandFromTime()
		{
			// Ticks cast to int can be negative, so the minus sign is removed; a random number
			// below that seed is followed by leading digits of the seed text until the result is
			// 11 characters.
			Random random = new Random();
			DateTime now = DateTime.Now;
			int seed = (int) now.Ticks;
			string seedText = seed.ToString();
			if (seedText.Substring(0, 1) == "-")
			{
				seedText = seedText.Substring(1, seedText.Length - 1);
				seed = Convert.ToInt32(seedText);
			}

			string result = random.Next(seed).ToString();
			int padLength = 11 - result.Length;
			string pad = "";
			if (padLength >= 1)
			{
				pad = seedText.Substring(0, padLength);
			}
			result += pad;
			return result;
		}

		//计算元素在文档中的位置
		private Point getElementLocation(IHTMLElement el)
		{
			// Adds offsetLeft and offsetTop up the offsetParent chain without subtracting the body
			// scroll; for example a cell at (5,5) in a table at (20,40) gives (25,45). An element
			// without an offsetParent gives (0,0).
			Point location = Point.Empty;
			if (el.offsetParent != null)
			{
				IHTMLElement current = el;
				do
				{
					location.X += current.offsetLeft;
					location.Y += current.offsetTop;
					current = current.offsetParent;
				} while (current != null);
			}
			return location;
		}

		#endregion

		#region 控件属性

		/// <summary>
		/// The trimmed outerHTML of the root element; the table operations save it as their undo
		/// snapshot.
		/// </summary>
		[Browsable(false)]
		public string DocumentHtml
		{
			get
			{
				if (_document == null)
				{
					return null;
				}

				return _document.documentElement.outerHTML.Trim();
			}
		}

		/// <summary>
		/// Returns the selected markup for a text selection and an empty string when whole elements
		/// are selected; the setter pastes at the range and does nothing without one.
		/// </summary>
		[Browsable(false)]
		public string SelectedHtml
		{
			get
			{
				IHTMLTxtRange textRange = GetTextRange();

				if (textRange != null && textRange.text != null)
				{
					return textRange.htmlText;
				}
				
                return string.Empty;
			}
			set
			{
				try
				{
					IHTMLTxtRange range = GetTextRange();

					if (range != null)
					{
						range.pasteHTML(value);
					}

				}
				catch (Exception ex)
				{
					throw new HtmlEditorException("在所选区域插入HTML失败！", "SetSelectedHtml", ex);
				}
			}
		}

		/// <summary>
		/// The flag is stored even before a body exists; new pages get it when NewDocument or
		/// OpenDocument assigns ReadOnly again. contentEditable receives the text "True" or
		/// "False".
		/// </summary>
		[Browsable(false)]
		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				if (_body != null)
				{
					_body.contentEditable = (!_readOnly).ToString();
				}
			}
		}

		/// <summary>
		/// Every element of the current document, or null before the first load.
		/// </summary>
		[Browsable(false)]
		public IHTMLElementCollection DocumentNodes
		{
			get
			{
				if (_document == null)
				{
					return null;
				}

				return _document.all;
			}
		}

		/// <summary>
		/// The live MSHTML document, null until the first DocumentComplete.
		/// </summary>
		[Browsable(false)]
		public HTMLDocument Document
		{
			get { return _document; }
		}

		/// <summary>
		/// 获取或设置最近点击的结点，该结点也要求是属于 _document 的结点。
		/// </summary>
		[Browsable(false)]
		public IHTMLElement LastClickedElement
		{
			// Set by every mousedown in HTMLStandardEventHandler; both accessors yield null while
			// no document exists.
			get
			{
				if (_document == null) return null;
				return _lastClickedElement;
			}
			set
			{
				if (_document == null)
				{
					_lastClickedElement = null;
				}
				else
				{

					_lastClickedElement = value;
				}
			}
		}

		#endregion

		#region 重载方法

		protected override void OnResize(EventArgs e)
		{
			// A left button down and up at point (0,0) is sent to the browser's document window on
			// every resize; the coordinates are packed as y in the high word and x in the low
			// word, which is 0 here.
			IsMakingTDSameWidth = false;
			try
			{
				IntPtr IEServer = GetWebBrowserHandle();
				if (IEServer != IntPtr.Zero)
				{
					int x = 0;
					int y = 0;
					var lParam = new IntPtr((y << 16) | x);
					IntPtr wParam = IntPtr.Zero;
					SendMessage(IEServer, (uint) WM_LBUTTONDOWN, wParam, lParam);
					SendMessage(IEServer, (uint) WM_LBUTTONUP, wParam, lParam);
				}
			}
			catch
			{
			}

			base.OnResize(e);
		}

		/// <summary>
		/// Native calls used by GetWebBrowserHandle to find the document window and by OnResize to
		/// send it mouse messages.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

		/// <summary>
		/// 获取一个窗体隶属的类名
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		/// <summary>
		/// 发送鼠标等系统消息到指定句柄
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Standard dispose pattern; only the designer container is disposed here.
		/// </summary>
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

		#endregion
	}
}
