// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms host of the browser's ActiveX control (a Windows program
// these machines lack). It loads a page into the mshtml stand-in's document tree and raises the navigation events
// the HTML editor waits for. It draws no page: it lists the document's elements as a tree, and a click, a double
// click, a right click or a drop of HTML on an element of that list is passed to the document as the browser would
// pass it (the selection moves there, the document's handlers get the event, dropped HTML is pasted there).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object pDisp, uRL, flags, targetFrameName, postData, headers;
		public bool cancel;
		public DWebBrowserEvents2_BeforeNavigate2Event(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; }
	}

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
		public object pDisp, uRL;
		public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; }
	}

	public class DWebBrowserEvents2_NavigateErrorEvent
	{
		public object pDisp, uRL, frame, statusCode;
		public bool cancel;
		public DWebBrowserEvents2_NavigateErrorEvent(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; }
	}

	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
	public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);

	public class AxWebBrowser : UserControl, ISupportInitialize
	{
		private readonly TreeView _tree = new TreeView();
		private HTMLDocumentClass _doc;
		private bool _refreshPending;

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

		public AxWebBrowser()
		{
			_tree.Dock = DockStyle.Fill;
			_tree.HideSelection = false;
			_tree.AllowDrop = true;
			_tree.NodeMouseClick += (s, e) =>
			{
				_tree.SelectedNode = e.Node;
				var el = (IHTMLElement)e.Node.Tag;
				_doc.Select(el);
				if (e.Button == MouseButtons.Right) _doc.Fire("contextmenu", el, e.X, e.Y, 0);
				else _doc.Click(el);
			};
			_tree.NodeMouseDoubleClick += (s, e) => _doc.Fire("dblclick", (IHTMLElement)e.Node.Tag, e.X, e.Y, 0);
			_tree.DragOver += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.Html) ? DragDropEffects.Copy : DragDropEffects.None;
			_tree.DragDrop += (s, e) =>
			{
				TreeNode node = _tree.GetNodeAt(_tree.PointToClient(new Point(e.X, e.Y)));
				if (node != null) _doc.Select((IHTMLElement)node.Tag);
				var control = _doc.selection.createRange() as IHTMLControlRange;
				if (control != null) _doc.Select(control.item(0).parentElement);
				((IHTMLTxtRange)_doc.selection.createRange()).pasteHTML((string)e.Data.GetData(DataFormats.Html));
			};
			Controls.Add(_tree);
		}

		public object Document { get { return _doc; } }
		public AxHost.State OcxState { get; set; }
		public void BeginInit() { }
		public void EndInit() { }

		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string url = Convert.ToString(URL);
			var before = new DWebBrowserEvents2_BeforeNavigate2Event(this, URL);
			if (BeforeNavigate2 != null) BeforeNavigate2(this, before);
			if (before.cancel) return;
			string html;
			if (url == "about:blank") html = "";
			else if (File.Exists(url)) html = File.ReadAllText(url, PageEncoding());
			else
			{
				if (NavigateError != null) NavigateError(this, new DWebBrowserEvents2_NavigateErrorEvent(this, URL));
				return;
			}
			if (_doc != null) _doc.Changed -= DocumentChanged;
			_doc = new HTMLDocumentClass();
			_doc.Load(html);
			_doc.Changed += DocumentChanged;
			RefreshTree();
			if (DocumentComplete != null) DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, URL));
		}

		/// <summary>Pages without a declared charset are read in the system's Chinese code page, as the editor writes them.</summary>
		private static Encoding PageEncoding()
		{
			try { return Encoding.GetEncoding("gb2312"); }
			catch { return Encoding.UTF8; }
		}

		private void DocumentChanged(object sender, EventArgs e)
		{
			if (_refreshPending || !IsHandleCreated) return;
			_refreshPending = true;
			BeginInvoke(new MethodInvoker(RefreshTree));
		}

		private void RefreshTree()
		{
			_refreshPending = false;
			_tree.BeginUpdate();
			_tree.Nodes.Clear();
			if (_doc != null) AddNode(_tree.Nodes, (HTMLElementNode)_doc.body);
			_tree.ExpandAll();
			_tree.EndUpdate();
		}

		private void AddNode(TreeNodeCollection to, HTMLElementNode el)
		{
			var sb = new StringBuilder(el.tagName);
			if (el.id != "") sb.Append(" id=").Append(el.id);
			string type = el.getAttribute("type") as string;
			if (type != null) sb.Append(" type=").Append(type);
			string text = el.innerText.Trim();
			if (text != "" && el.children is IHTMLElementCollection && ((IHTMLElementCollection)el.children).length == 0) sb.Append("  \"").Append(text).Append('"');
			TreeNode node = to.Add(sb.ToString());
			node.Tag = el;
			if (el == _doc.SelectedElement) _tree.SelectedNode = node;
			foreach (HTMLElementNode c in (IHTMLElementCollection)el.children) AddNode(node.Nodes, c);
		}
	}
}
