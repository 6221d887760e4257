// Stand-in for mshtml (see Interfaces.cs): the document. HTML is read with HtmlAgilityPack (a served package) into
// the element tree of Elements.cs and written back from it. The editing state is a selection (a caret in an element,
// or a selected control), set by the browser stand-in (AxSHDocVw) where a user would click; the events that the
// editor listens to (mousedown, mouseup, dblclick, contextmenu, ...) are raised to the handlers set on the document
// and the body, through their member with DispId 0 as the browser calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLDocumentClass : HTMLDocument, IHTMLDocument2, IHTMLDocument3
	{
		private HTMLElementNode _html;
		private string _written = "";
		internal string selType = "None";
		internal HTMLElementNode selElement;
		private readonly HTMLWindowClass _window = new HTMLWindowClass();

		/// <summary>Raised after every change of the tree.</summary>
		public event EventHandler Changed;

		static HTMLDocumentClass()
		{
			// A form holds its controls (the parser's default treats FORM as an empty element).
			HtmlNode.ElementsFlags.Remove("form");
		}

		public HTMLDocumentClass() { Load(""); }

		internal void Touch() { if (Changed != null) Changed(this, EventArgs.Empty); }

		#region reading and writing HTML
		public void Load(string html)
		{
			var hdoc = new HtmlAgilityPack.HtmlDocument();
			hdoc.LoadHtml(html ?? "");
			var htmlNode = hdoc.DocumentNode.ChildNodes.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.Name == "html");
			_html = HTMLElementNode.Create("HTML", this);
			HTMLElementNode head = HTMLElementNode.Create("HEAD", this), body = null;
			if (htmlNode != null) CopyAttrs(htmlNode, _html);
			var top = htmlNode != null ? htmlNode.ChildNodes : hdoc.DocumentNode.ChildNodes;
			var bodyNode = top.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.Name == "body");
			var headNode = top.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.Name == "head");
			if (headNode != null) foreach (var n in Convert(headNode.ChildNodes)) head.Append(n);
			if (bodyNode != null)
			{
				body = (HTMLElementNode)Convert(new[] { bodyNode }).First();
				foreach (var n in top.Where(n => n != bodyNode && n != headNode && n.NodeType == HtmlNodeType.Element))
					if (headNode == null && (n.Name == "title" || n.Name == "meta" || n.Name == "style" || n.Name == "script" || n.Name == "link"))
						head.Append(Convert(new[] { n }).First());
			}
			else
			{
				body = HTMLElementNode.Create("BODY", this);
				foreach (var n in Convert(top.Where(n => n != headNode))) body.Append(n);
			}
			_html.Append(head);
			_html.Append(new HTMLDOMTextNode("\r\n", true));
			_html.Append(body);
			SetDoc(_html, this);
			selType = "None";
			selElement = body;
			Touch();
		}

		internal static List<HTMLDOMNodeBase> ParseFragment(string html, HTMLDocumentClass doc)
		{
			var hdoc = new HtmlAgilityPack.HtmlDocument();
			hdoc.LoadHtml(html);
			var list = Convert(hdoc.DocumentNode.ChildNodes);
			foreach (var n in list) SetDoc(n, doc);
			return list;
		}

		private static void SetDoc(HTMLDOMNodeBase n, HTMLDocumentClass doc)
		{
			n.doc = doc;
			var e = n as HTMLElementNode;
			if (e != null) foreach (var c in e.nodes) SetDoc(c, doc);
		}

		private static void CopyAttrs(HtmlNode from, HTMLElementNode to)
		{
			foreach (var a in from.Attributes) to.attrs.Add(new KeyValuePair<string, string>(a.OriginalName, HtmlEntity.DeEntitize(a.Value ?? "")));
		}

		private static List<HTMLDOMNodeBase> Convert(IEnumerable<HtmlNode> nodes)
		{
			var list = new List<HTMLDOMNodeBase>();
			foreach (var n in nodes)
			{
				if (n.NodeType == HtmlNodeType.Comment) list.Add(new HTMLDOMTextNode(n.OuterHtml, true));
				else if (n.NodeType == HtmlNodeType.Text)
				{
					bool raw = n.ParentNode != null && (n.ParentNode.Name == "script" || n.ParentNode.Name == "style");
					list.Add(new HTMLDOMTextNode(raw ? n.InnerHtml : HtmlEntity.DeEntitize(n.InnerHtml), raw));
				}
				else if (n.NodeType == HtmlNodeType.Element)
				{
					var e = HTMLElementNode.Create(n.Name, null);
					CopyAttrs(n, e);
					HTMLElementNode tbody = null;
					foreach (var c in Convert(n.ChildNodes))
					{
						// The browser puts the rows written straight into a table into its body.
						var ce = c as HTMLElementNode;
						if (e.tag == "TABLE" && ce != null && ce.tag == "TR")
						{
							if (tbody == null) { tbody = HTMLElementNode.Create("TBODY", null); e.Append(tbody); }
							tbody.Append(c);
						}
						else if (e.tag == "TABLE" && ce == null && tbody != null) tbody.Append(c);
						else e.Append(c);
					}
					list.Add(e);
				}
			}
			return list;
		}

		internal static string Escape(string s, bool attr)
		{
			var sb = new StringBuilder();
			foreach (char c in s)
			{
				switch (c)
				{
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '\u00a0': sb.Append("&nbsp;"); break;
					case '"': sb.Append(attr ? "&quot;" : "\""); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>The browser leaves simple attribute values unquoted (id=t1) and quotes the others.</summary>
		internal static string QuoteAttr(string v)
		{
			if (v.Length > 0 && v.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == ':' || c == '#')) return v;
			return "\"" + Escape(v, true) + "\"";
		}
		#endregion

		#region document members
		public IHTMLElement documentElement { get { return _html; } }
		public IHTMLElement body { get { return _html.nodes.OfType<HTMLElementNode>().First(n => n.tag == "BODY"); } }
		public IHTMLElementCollection all { get { return new HTMLElementCollection(new[] { _html }.Concat(_html.Descendants())); } }
		public IHTMLElement activeElement { get; internal set; }
		public IHTMLSelectionObject selection { get { return new HTMLSelectionClass(this); } }
		/// <summary>The text of the head's TITLE element, which the browser creates when a title is set.</summary>
		public string title
		{
			get { var t = _html.Descendants().FirstOrDefault(e => e.tag == "TITLE"); return t == null ? "" : t.innerText; }
			set
			{
				var t = _html.Descendants().FirstOrDefault(e => e.tag == "TITLE");
				if (t == null) { t = HTMLElementNode.Create("TITLE", this); _html.nodes.OfType<HTMLElementNode>().First(n => n.tag == "HEAD").Append(t); }
				t.innerText = value;
			}
		}
		public string designMode { get; set; }
		public string charset { get; set; } = "gb2312";
		public IHTMLWindow2 parentWindow { get { return _window; } }

		public IHTMLElement createElement(string eTag) { return HTMLElementNode.Create(eTag, this); }

		public IHTMLElement getElementById(string v)
		{
			return new[] { _html }.Concat(_html.Descendants()).FirstOrDefault(e => e.Attr("id") == v);
		}

		public IHTMLElementCollection getElementsByTagName(string v) { return (IHTMLElementCollection)all.tags(v); }

		/// <summary>No layout is done, so no element stands at a point.</summary>
		public IHTMLElement elementFromPoint(int x, int y) { return null; }

		public void write(params object[] psarray)
		{
			foreach (object o in psarray) _written += o;
			Load(_written);
		}

		public void close() { _written = ""; }

		/// <summary>Editing commands are not carried out by this stand-in: none is reported as supported.</summary>
		public bool execCommand(string cmdID, bool showUI = false, object value = null) { return false; }
		public bool queryCommandSupported(string cmdID) { return false; }

		public object onkeypress { get; set; }
		public object onkeydown { get; set; }
		public object oncontextmenu { get; set; }
		public object ondblclick { get; set; }
		public object onmousedown { get; set; }
		public object onmousemove { get; set; }
		public object onmouseup { get; set; }
		#endregion

		#region what a user does in the browser
		/// <summary>The element that holds the caret, or the selected control.</summary>
		public IHTMLElement SelectedElement { get { return selElement; } }

		/// <summary>Puts the caret into an element, or selects it when it is a control (input, image, table ...).</summary>
		public void Select(IHTMLElement element)
		{
			var e = (HTMLElementNode)element ?? (HTMLElementNode)body;
			string[] controls = { "INPUT", "TEXTAREA", "SELECT", "IMG", "TABLE", "HR", "BUTTON" };
			selType = Array.IndexOf(controls, e.tag) >= 0 ? "Control" : "None";
			selElement = e;
		}

		/// <summary>A left click on an element: the selection moves to it, then mousedown and mouseup are raised.</summary>
		public void Click(IHTMLElement element)
		{
			Select(element);
			Fire("mousedown", element, 0, 0, 0);
			Fire("mouseup", element, 0, 0, 0);
		}

		public IHTMLEventObj Fire(string type, IHTMLElement src, int x, int y, int keyCode)
		{
			var ev = new HTMLEventObjClass(type, src ?? body, x, y, keyCode);
			var bodyEl = (HTMLBodyClass)body;
			object handler = null;
			switch (type)
			{
				case "cut": handler = bodyEl.oncut; break;
				case "copy": handler = bodyEl.oncopy; break;
				case "paste": handler = bodyEl.onpaste; break;
				case "resizeend": handler = bodyEl.onresizeend; break;
				case "keypress": handler = onkeypress; break;
				case "keydown": handler = onkeydown; break;
				case "contextmenu": handler = oncontextmenu; break;
				case "dblclick": handler = ondblclick; break;
				case "mousedown": handler = onmousedown; break;
				case "mousemove": handler = onmousemove; break;
				case "mouseup": handler = onmouseup; break;
			}
			if (handler == null || handler is string) return ev;
			MethodInfo m = handler.GetType().GetMethods().FirstOrDefault(mi =>
			{
				var d = (DispIdAttribute)Attribute.GetCustomAttribute(mi, typeof(DispIdAttribute));
				return d != null && d.Value == 0 && mi.GetParameters().Length == 0;
			});
			if (m == null) return ev;
			_window.@event = ev;
			try { m.Invoke(handler, null); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
			finally { _window.@event = null; }
			return ev;
		}
		#endregion
	}

	public class HTMLWindowClass : IHTMLWindow2
	{
		public IHTMLEventObj @event { get; internal set; }
	}

	public class HTMLEventObjClass : IHTMLEventObj
	{
		internal HTMLEventObjClass(string type, IHTMLElement src, int x, int y, int keyCode)
		{
			this.type = type; srcElement = src; this.x = x; this.y = y; this.keyCode = keyCode; returnValue = true;
		}

		public string type { get; private set; }
		public IHTMLElement srcElement { get; private set; }
		public bool returnValue { get; set; }
		public bool cancelBubble { get; set; }
		public int keyCode { get; set; }
		public int button { get { return 1; } }
		public int x { get; private set; }
		public int y { get; private set; }
		public int clientX { get { return x; } }
		public int clientY { get { return y; } }
	}

	public class HTMLSelectionClass : IHTMLSelectionObject
	{
		private readonly HTMLDocumentClass _doc;
		internal HTMLSelectionClass(HTMLDocumentClass doc) { _doc = doc; }
		public string type { get { return _doc.selType; } }

		public object createRange()
		{
			if (_doc.selType == "Control") return new HTMLControlRangeClass(_doc, _doc.selElement);
			return new HTMLTxtRangeClass(_doc, _doc.selElement ?? (HTMLElementNode)_doc.body);
		}

		/// <summary>Deletes a selected control; the caret moves to where it stood.</summary>
		public void clear()
		{
			if (_doc.selType != "Control" || _doc.selElement == null || _doc.selElement.parent == null) return;
			var p = _doc.selElement.parent;
			p.removeChild(_doc.selElement);
			_doc.Select(p);
		}

		public void empty() { _doc.selType = "None"; }
	}

	public class HTMLControlRangeClass : IHTMLControlRange
	{
		private readonly HTMLDocumentClass _doc;
		private readonly List<HTMLElementNode> _items = new List<HTMLElementNode>();
		internal HTMLControlRangeClass(HTMLDocumentClass doc, HTMLElementNode first) { _doc = doc; if (first != null) _items.Add(first); }
		public int length { get { return _items.Count; } }
		public IHTMLElement item(int index) { return _items[index]; }
		public void add(IHTMLElement element) { _items.Add((HTMLElementNode)element); }
		public void remove(int index) { _items.RemoveAt(index); }
		public void select() { if (_items.Count > 0) _doc.Select(_items[0]); }
	}

	/// <summary>A caret in an element: pasted HTML is added at its end.</summary>
	public class HTMLTxtRangeClass : IHTMLTxtRange
	{
		private readonly HTMLDocumentClass _doc;
		private HTMLElementNode _container;
		internal HTMLTxtRangeClass(HTMLDocumentClass doc, HTMLElementNode container) { _doc = doc; _container = container; }
		public string htmlText { get { return ""; } }
		public string text { get { return ""; } set { pasteHTML(HTMLDocumentClass.Escape(value ?? "", false)); } }
		public IHTMLElement parentElement() { return _container; }

		public void pasteHTML(string html)
		{
			foreach (var n in HTMLDocumentClass.ParseFragment(html ?? "", _doc)) _container.Append(n);
			_doc.Touch();
		}

		public void select() { _doc.Select(_container); }
		public bool execCommand(string cmdID, bool showUI = false, object value = null) { return false; }
		public bool queryCommandSupported(string cmdID) { return false; }
		public bool queryCommandEnabled(string cmdID) { return false; }
		public object queryCommandValue(string cmdID) { return null; }
	}
}
