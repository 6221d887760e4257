// Stand-in for mshtml (see Interfaces.cs): the nodes of the document tree. One class per kind of element that the
// code tells apart by casting (tables, rows, cells, inputs, selects, options, spans, the body); every element
// property is an attribute of the node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace mshtml
{
	public abstract class HTMLDOMNodeBase : IHTMLDOMNode
	{
		internal HTMLElementNode parent;
		internal HTMLDocumentClass doc;

		public IHTMLDOMNode parentNode { get { return parent; } }
		public virtual IHTMLDOMNode appendChild(IHTMLDOMNode newChild) { throw new InvalidOperationException("appendChild"); }
		public virtual IHTMLDOMNode removeChild(IHTMLDOMNode oldChild) { throw new InvalidOperationException("removeChild"); }
		internal abstract void Write(StringBuilder sb);
		internal abstract void WriteText(StringBuilder sb);
	}

	public class HTMLDOMTextNode : HTMLDOMNodeBase
	{
		internal string data;
		internal bool raw;
		internal HTMLDOMTextNode(string data, bool raw) { this.data = data; this.raw = raw; }
		internal override void Write(StringBuilder sb) { sb.Append(raw ? data : HTMLDocumentClass.Escape(data, false)); }
		internal override void WriteText(StringBuilder sb) { if (!raw) sb.Append(data); }
	}

	public class HTMLElementNode : HTMLDOMNodeBase, IHTMLElement
	{
		internal static readonly string[] VoidTags = { "INPUT", "IMG", "BR", "HR", "META", "LINK", "COL", "AREA", "BASE", "PARAM" };
		internal string tag;
		internal readonly List<KeyValuePair<string, string>> attrs = new List<KeyValuePair<string, string>>();
		internal readonly List<HTMLDOMNodeBase> nodes = new List<HTMLDOMNodeBase>();
		private HTMLStyleClass _style;

		internal static HTMLElementNode Create(string tagName, HTMLDocumentClass doc)
		{
			string t = tagName.Trim().TrimStart('<').TrimEnd('>').ToUpperInvariant();
			HTMLElementNode e;
			switch (t)
			{
				case "TABLE": e = new HTMLTableClass(); break;
				case "TR": e = new HTMLTableRowClass(); break;
				case "TD": case "TH": e = new HTMLTableCellClass(); break;
				case "INPUT": e = new HTMLInputElementClass(); break;
				case "TEXTAREA": e = new HTMLTextAreaElementClass(); break;
				case "SELECT": e = new HTMLSelectElementClass(); break;
				case "OPTION": e = new HTMLOptionElementClass(); break;
				case "SPAN": e = new HTMLSpanElementClass(); break;
				case "BODY": e = new HTMLBodyClass(); break;
				default: e = new HTMLElementNode(); break;
			}
			e.tag = t;
			e.doc = doc;
			return e;
		}

		#region attributes
		internal int AttrIndex(string name)
		{
			for (int i = 0; i < attrs.Count; i++)
				if (string.Equals(attrs[i].Key, name, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}

		internal string Attr(string name)
		{
			int i = AttrIndex(name);
			return i < 0 ? null : attrs[i].Value;
		}

		internal void SetAttr(string name, object value)
		{
			string v = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is bool) v = (bool)value ? "true" : "false";
			int i = AttrIndex(name);
			if (v == null) { if (i >= 0) attrs.RemoveAt(i); }
			else if (i >= 0) attrs[i] = new KeyValuePair<string, string>(attrs[i].Key, v);
			else attrs.Add(new KeyValuePair<string, string>(name, v));
			if (doc != null) doc.Touch();
		}

		internal int IntAttr(string name, int def)
		{
			int n;
			return int.TryParse(Attr(name), out n) ? n : def;
		}

		internal object ObjAttr(string name) { return Attr(name) ?? ""; }

		public object getAttribute(string strAttributeName, int lFlags = 0)
		{
			if (string.Equals(strAttributeName, "style", StringComparison.OrdinalIgnoreCase)) return style;
			return Attr(strAttributeName);
		}

		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
		{
			// lFlags is ignored, so names always match regardless of case; MSHTML matches
			// case-sensitively when flag 1 is passed.
			SetAttr(strAttributeName, AttributeValue ?? "");
		}

		public bool removeAttribute(string strAttributeName, int lFlags = 1)
		{
			bool had = AttrIndex(strAttributeName) >= 0;
			SetAttr(strAttributeName, null);
			return had;
		}
		#endregion

		#region IHTMLElement
		public string id { get { return Attr("id") ?? ""; } set { SetAttr("id", value); } }
		public string tagName { get { return tag; } }
		public string name { get { return Attr("name") ?? ""; } set { SetAttr("name", value); } }
		public string title { get { return Attr("title") ?? ""; } set { SetAttr("title", value); } }

		public string innerHTML
		{
			get { var sb = new StringBuilder(); foreach (var n in nodes) n.Write(sb); return sb.ToString(); }
			set
			{
				foreach (var n in nodes) n.parent = null;
				nodes.Clear();
				foreach (var n in HTMLDocumentClass.ParseFragment(value ?? "", doc)) Append(n);
				if (doc != null) doc.Touch();
			}
		}

		public string innerText
		{
			get { var sb = new StringBuilder(); foreach (var n in nodes) n.WriteText(sb); return sb.ToString(); }
			set
			{
				foreach (var n in nodes) n.parent = null;
				nodes.Clear();
				Append(new HTMLDOMTextNode(value ?? "", false) { doc = doc });
				if (doc != null) doc.Touch();
			}
		}

		public string outerHTML
		{
			get { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }
			set
			{
				if (parent == null) return;
				int i = parent.nodes.IndexOf(this);
				HTMLElementNode p = parent;
				p.nodes.RemoveAt(i);
				parent = null;
				foreach (var n in HTMLDocumentClass.ParseFragment(value ?? "", doc)) { n.parent = p; p.nodes.Insert(i++, n); }
				if (doc != null) doc.Touch();
			}
		}

		public IHTMLElement parentElement { get { return parent; } }
		public IHTMLStyle style { get { return _style ?? (_style = new HTMLStyleClass(this)); } }
		public object children { get { return new HTMLElementCollection(nodes.OfType<HTMLElementNode>()); } }
		public object all { get { return new HTMLElementCollection(Descendants()); } }
		/// <summary>
		/// Always 0 here, as no layout is done; MSHTML gives the laid-out position relative to
		/// offsetParent.
		/// </summary>
		public int offsetLeft { get { return 0; } }
		public int offsetTop { get { return 0; } }
		public int offsetWidth { get { return Size("width"); } }
		public int offsetHeight { get { return Size("height"); } }
		/// <summary>
		/// The direct parent here; MSHTML gives the nearest positioned ancestor, table cell or the
		/// body.
		/// </summary>
		public IHTMLElement offsetParent { get { return parent; } }
		public object onmousedown { get { return Attr("onmousedown"); } set { SetAttr("onmousedown", value); } }

		public override IHTMLDOMNode appendChild(IHTMLDOMNode newChild)
		{
			var n = (HTMLDOMNodeBase)newChild;
			if (n.parent != null) n.parent.nodes.Remove(n);
			Append(n);
			if (doc != null) doc.Touch();
			return newChild;
		}

		public override IHTMLDOMNode removeChild(IHTMLDOMNode oldChild)
		{
			var n = (HTMLDOMNodeBase)oldChild;
			if (nodes.Remove(n)) n.parent = null;
			if (doc != null) doc.Touch();
			return oldChild;
		}
		#endregion

		#region properties shared by the element kinds
		public object width { get { return ObjAttr("width"); } set { SetAttr("width", value); } }
		public object height { get { return ObjAttr("height"); } set { SetAttr("height", value); } }
		public string align { get { return Attr("align") ?? ""; } set { SetAttr("align", value); } }
		public string vAlign { get { return Attr("vAlign") ?? ""; } set { SetAttr("vAlign", value); } }
		public object bgColor { get { return ObjAttr("bgColor"); } set { SetAttr("bgColor", value); } }
		public object borderColor { get { return ObjAttr("borderColor"); } set { SetAttr("borderColor", value); } }
		public string contentEditable { get { return Attr("contentEditable") ?? "inherit"; } set { SetAttr("contentEditable", value); } }
		public void focus() { if (doc != null) doc.activeElement = this; }
		#endregion

		#region tree helpers
		internal void Append(HTMLDOMNodeBase n) { n.parent = this; n.doc = doc; nodes.Add(n); }
		internal void InsertAt(HTMLDOMNodeBase n, int i) { n.parent = this; n.doc = doc; nodes.Insert(i, n); }
		internal void InsertBefore(HTMLDOMNodeBase n, HTMLDOMNodeBase before) { InsertAt(n, nodes.IndexOf(before)); }
		internal void InsertAfter(HTMLDOMNodeBase n, HTMLDOMNodeBase after) { InsertAt(n, nodes.IndexOf(after) + 1); }

		internal IEnumerable<HTMLElementNode> Descendants()
		{
			foreach (var c in nodes.OfType<HTMLElementNode>())
			{
				yield return c;
				foreach (var d in c.Descendants()) yield return d;
			}
		}

		internal bool IsInside(HTMLElementNode other)
		{
			for (var p = this; p != null; p = p.parent) if (p == other) return true;
			return false;
		}

		/// <summary>Declared size in pixels (attribute or style), as no layout is done.</summary>
		private int Size(string which)
		{
			string v = ((HTMLStyleClass)style).Get(which) ?? Attr(which);
			int n;
			return v != null && int.TryParse(new string(v.Trim().TakeWhile(char.IsDigit).ToArray()), out n) ? n : 0;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('<').Append(tag);
			foreach (var a in attrs)
			{
				bool isStyle = a.Key.Equals("style", StringComparison.OrdinalIgnoreCase);
				string v = isStyle ? HTMLStyleClass.Normalize(a.Value) : a.Value;
				if (isStyle && v == "") continue;
				sb.Append(' ').Append(a.Key).Append('=').Append(HTMLDocumentClass.QuoteAttr(v));
			}
			sb.Append('>');
			if (Array.IndexOf(VoidTags, tag) >= 0) return;
			foreach (var n in nodes) n.Write(sb);
			sb.Append("</").Append(tag).Append('>');
		}

		internal override void WriteText(StringBuilder sb)
		{
			// Only BR adds a line break in this stub; MSHTML also breaks lines around block
			// elements such as P, DIV and table rows.
			if (tag == "BR") { sb.Append("\r\n"); return; }
			if (tag == "SCRIPT" || tag == "STYLE") return;
			foreach (var n in nodes) n.WriteText(sb);
		}
		#endregion
	}

	public class HTMLBodyClass : HTMLElementNode, HTMLBody
	{
		public object oncut { get; set; }
		public object oncopy { get; set; }
		public object onpaste { get; set; }
		public object onresizeend { get; set; }
		public int scrollLeft { get; set; }
		public int scrollTop { get; set; }
		/// <summary>
		/// These four sizes are always 0 here; MSHTML gives the body's content and visible sizes
		/// from layout, so code that scrolls or centres by them gets 0.
		/// </summary>
		public int scrollWidth { get { return 0; } }
		public int scrollHeight { get { return 0; } }
		public int clientWidth { get { return 0; } }
		public int clientHeight { get { return 0; } }
	}

	public class HTMLTableClass : HTMLElementNode, IHTMLTable, HTMLTable
	{
		public object border { get { return ObjAttr("border"); } set { SetAttr("border", value); } }
		public object cellPadding { get { return ObjAttr("cellPadding"); } set { SetAttr("cellPadding", value); } }
		public object cellSpacing { get { return ObjAttr("cellSpacing"); } set { SetAttr("cellSpacing", value); } }
		public int cols { get { return IntAttr("cols", 0); } set { SetAttr("cols", value); } }

		internal List<HTMLElementNode> Rows()
		{
			var rows = new List<HTMLElementNode>();
			foreach (var c in nodes.OfType<HTMLElementNode>())
			{
				if (c.tag == "TR") rows.Add(c);
				else if (c.tag == "THEAD" || c.tag == "TBODY" || c.tag == "TFOOT") rows.AddRange(c.nodes.OfType<HTMLElementNode>().Where(r => r.tag == "TR"));
			}
			return rows;
		}

		public IHTMLElementCollection rows { get { return new HTMLElementCollection(Rows()); } }

		/// <summary>
		/// Any index past the last row appends the row here; the DOM raises an index error for it
		/// instead.
		/// </summary>
		public object insertRow(int index = -1)
		{
			var rows = Rows();
			var row = Create("TR", doc);
			if (index >= 0 && index < rows.Count) rows[index].parent.InsertBefore(row, rows[index]);
			else if (rows.Count > 0) rows[rows.Count - 1].parent.InsertAfter(row, rows[rows.Count - 1]);
			else
			{
				var body = nodes.OfType<HTMLElementNode>().FirstOrDefault(n => n.tag == "TBODY");
				if (body == null) { body = Create("TBODY", doc); Append(body); }
				body.Append(row);
			}
			if (doc != null) doc.Touch();
			return row;
		}

		public void deleteRow(int index = -1)
		{
			var rows = Rows();
			if (index < 0) index = rows.Count - 1;
			if (index < 0 || index >= rows.Count) throw new ArgumentOutOfRangeException("index");
			rows[index].parent.removeChild(rows[index]);
		}
	}

	public class HTMLTableRowClass : HTMLElementNode, IHTMLTableRow, HTMLTableRow
	{
		internal List<HTMLElementNode> Cells() { return nodes.OfType<HTMLElementNode>().Where(c => c.tag == "TD" || c.tag == "TH").ToList(); }
		public IHTMLElementCollection cells { get { return new HTMLElementCollection(Cells()); } }

		public int rowIndex
		{
			get
			{
				for (var p = parent; p != null; p = p.parent)
					if (p is HTMLTableClass) return ((HTMLTableClass)p).Rows().IndexOf(this);
				return -1;
			}
		}

		public object insertCell(int index = -1)
		{
			var cells = Cells();
			var cell = Create("TD", doc);
			if (index >= 0 && index < cells.Count) InsertBefore(cell, cells[index]);
			else if (cells.Count > 0) InsertAfter(cell, cells[cells.Count - 1]);
			else Append(cell);
			if (doc != null) doc.Touch();
			return cell;
		}

		public void deleteCell(int index = -1)
		{
			var cells = Cells();
			if (index < 0) index = cells.Count - 1;
			if (index < 0 || index >= cells.Count) throw new ArgumentOutOfRangeException("index");
			removeChild(cells[index]);
		}
	}

	public class HTMLTableCellClass : HTMLElementNode, IHTMLTableCell, HTMLTableCell
	{
		public int cellIndex { get { return parent is HTMLTableRowClass ? ((HTMLTableRowClass)parent).Cells().IndexOf(this) : -1; } }
		public int colSpan { get { return IntAttr("colSpan", 1); } set { SetAttr("colSpan", value); } }
		public int rowSpan { get { return IntAttr("rowSpan", 1); } set { SetAttr("rowSpan", value); } }
	}

	public class HTMLInputElementClass : HTMLElementNode, IHTMLInputElement
	{
		public string type { get { return (Attr("type") ?? "text").ToLowerInvariant(); } set { SetAttr("type", value); } }
		public string value { get { return Attr("value") ?? ""; } set { SetAttr("value", value); } }
		public bool @checked { get { return Attr("checked") != null; } set { SetAttr("checked", value ? "" : null); } }
	}

	public class HTMLTextAreaElementClass : HTMLElementNode
	{
		public string value { get { return innerText; } set { innerText = value; } }
	}

	public class HTMLSelectElementClass : HTMLElementNode, IHTMLSelectElement
	{
		private List<HTMLElementNode> Options() { return Descendants().Where(o => o.tag == "OPTION").ToList(); }
		public string type { get { return Attr("multiple") != null ? "select-multiple" : "select-one"; } }
		public int length
		{
			get { return Options().Count; }
			set { var o = Options(); for (int i = o.Count - 1; i >= value; i--) o[i].parent.removeChild(o[i]); }
		}

		private int selectedIndex
		{
			get { var o = Options(); int i = o.FindIndex(x => x.Attr("selected") != null); return i < 0 && o.Count > 0 ? 0 : i; }
			set { var o = Options(); for (int i = 0; i < o.Count; i++) o[i].SetAttr("selected", i == value ? "" : null); }
		}

		public string value
		{
			get { var o = Options(); int i = selectedIndex; return i < 0 ? "" : ((HTMLOptionElementClass)o[i]).value; }
			set { var o = Options(); selectedIndex = o.FindIndex(x => ((HTMLOptionElementClass)x).value == value); }
		}

		/// <summary>
		/// The before argument is ignored and the option always goes last; MSHTML inserts it ahead
		/// of the given option or index.
		/// </summary>
		public void add(IHTMLElement element, object before = null) { appendChild((IHTMLDOMNode)element); }
		public void remove(int index = -1) { var o = Options(); if (index >= 0 && index < o.Count) o[index].parent.removeChild(o[index]); }
	}

	public class HTMLOptionElementClass : HTMLElementNode, IHTMLOptionElement
	{
		public string text { get { return innerText; } set { innerText = value; } }
		public string value { get { return Attr("value") ?? innerText; } set { SetAttr("value", value); } }
		public bool selected { get { return Attr("selected") != null; } set { SetAttr("selected", value ? "" : null); } }
	}

	public class HTMLSpanElementClass : HTMLElementNode, HTMLSpanElement { }

	public class HTMLElementCollection : IHTMLElementCollection
	{
		private readonly List<HTMLElementNode> _list;
		internal HTMLElementCollection(IEnumerable<HTMLElementNode> list) { _list = list.ToList(); }
		public int length { get { return _list.Count; } }

		/// <summary>An element by position, or by id or name (the index-th of those that carry it).</summary>
		public object item(object name = null, object index = null)
		{
			if (name is int || name is long || name is short) return Nth(_list, Convert.ToInt32(name));
			string key = name == null || name is System.Reflection.Missing ? null : name.ToString();
			// A name carried by several elements gives a collection in MSHTML when no index is
			// passed; here it always gives the first match.
			if (key == null) return Nth(_list, index is int ? (int)index : 0);
			var found = _list.Where(e => e.Attr("id") == key || e.Attr("name") == key).ToList();
			return Nth(found, index is int ? (int)index : 0);
		}

		private static object Nth(List<HTMLElementNode> l, int i) { return i >= 0 && i < l.Count ? l[i] : null; }

		public object tags(object tagName)
		{
			string t = (tagName ?? "").ToString().ToUpperInvariant();
			return new HTMLElementCollection(_list.Where(e => e.tag == t));
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	/// <summary>The style of an element: the declarations of its style attribute, read and written in place.</summary>
	public class HTMLStyleClass : IHTMLStyle
	{
		private readonly HTMLElementNode _el;
		internal HTMLStyleClass(HTMLElementNode el) { _el = el; }

		internal static List<KeyValuePair<string, string>> Parse(string css)
		{
			var list = new List<KeyValuePair<string, string>>();
			foreach (string part in (css ?? "").Split(';'))
			{
				int i = part.IndexOf(':');
				if (i <= 0) continue;
				list.Add(new KeyValuePair<string, string>(part.Substring(0, i).Trim().ToLowerInvariant(), part.Substring(i + 1).Trim()));
			}
			return list;
		}

		/// <summary>The browser writes style declarations as "NAME: value; ...".</summary>
		internal static string Normalize(string css)
		{
			return string.Join("; ", Parse(css).Select(p => p.Key.ToUpperInvariant() + ": " + p.Value));
		}

		/// <summary>A style's CSS name: camel case is hyphenated (borderTopColor), a name in capitals keeps its letters (POSITION).</summary>
		private static string CssName(string prop)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < prop.Length; i++) { if (i > 0 && char.IsUpper(prop[i]) && char.IsLower(prop[i - 1])) sb.Append('-'); sb.Append(prop[i]); }
			return sb.ToString().ToLowerInvariant();
		}

		internal string Get(string prop)
		{
			string n = CssName(prop);
			foreach (var p in Parse(_el.Attr("style"))) if (p.Key == n) return p.Value;
			return null;
		}

		internal void Set(string prop, object value)
		{
			string n = CssName(prop);
			string v = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			var list = Parse(_el.Attr("style"));
			int i = list.FindIndex(p => p.Key == n);
			if (v == "") { if (i >= 0) list.RemoveAt(i); }
			else if (i >= 0) list[i] = new KeyValuePair<string, string>(n, v);
			else list.Add(new KeyValuePair<string, string>(n, v));
			_el.SetAttr("style", list.Count == 0 ? null : string.Join("; ", list.Select(p => p.Key + ": " + p.Value)));
		}

		private string S(string prop) { return Get(prop) ?? ""; }
		private int Px(string prop) { int n; return int.TryParse(new string(S(prop).TakeWhile(char.IsDigit).ToArray()), out n) ? n : 0; }

		public object getAttribute(string strAttributeName, int lFlags = 0) { return S(strAttributeName); }
		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1) { Set(strAttributeName, AttributeValue); }
		public bool removeAttribute(string strAttributeName, int lFlags = 1) { bool had = Get(strAttributeName) != null; Set(strAttributeName, null); return had; }
		public object color { get { return S("color"); } set { Set("color", value); } }
		/// <summary>Null when the element has no position, as the browser answers (the property dialogs tick 绝对定位 on a non-null one).</summary>
		public string position { get { return Get("position"); } set { Set("position", value); } }
		public object width { get { return S("width"); } set { Set("width", value); } }
		public object height { get { return S("height"); } set { Set("height", value); } }
		public int pixelWidth { get { return Px("width"); } set { Set("width", value + "px"); } }
		public int pixelHeight { get { return Px("height"); } set { Set("height", value + "px"); } }
		public string textAlign { get { return S("textAlign"); } set { Set("textAlign", value); } }
		public string fontFamily { get { return S("fontFamily"); } set { Set("fontFamily", value); } }
		public object fontSize { get { return S("fontSize"); } set { Set("fontSize", value); } }
		public string fontWeight { get { return S("fontWeight"); } set { Set("fontWeight", value); } }
		public string fontStyle { get { return S("fontStyle"); } set { Set("fontStyle", value); } }
		public string textDecoration { get { return S("textDecoration"); } set { Set("textDecoration", value); } }
		public bool textDecorationUnderline { get { return S("textDecoration").Contains("underline"); } set { Decoration("underline", value); } }
		public bool textDecorationLineThrough { get { return S("textDecoration").Contains("line-through"); } set { Decoration("line-through", value); } }
		public string borderColor { get { return S("borderColor"); } set { Set("borderColor", value); } }
		public string borderStyle { get { return S("borderStyle"); } set { Set("borderStyle", value); } }
		public string borderWidth { get { return S("borderWidth"); } set { Set("borderWidth", value); } }
		public string borderTop { get { return S("borderTop"); } set { Set("borderTop", value); } }
		public string borderRight { get { return S("borderRight"); } set { Set("borderRight", value); } }
		public string borderBottom { get { return S("borderBottom"); } set { Set("borderBottom", value); } }
		public string borderLeft { get { return S("borderLeft"); } set { Set("borderLeft", value); } }
		public object borderTopColor { get { return S("borderTopColor"); } set { Set("borderTopColor", value); } }
		public object borderRightColor { get { return S("borderRightColor"); } set { Set("borderRightColor", value); } }
		public object borderBottomColor { get { return S("borderBottomColor"); } set { Set("borderBottomColor", value); } }
		public object borderLeftColor { get { return S("borderLeftColor"); } set { Set("borderLeftColor", value); } }
		public string borderTopStyle { get { return S("borderTopStyle"); } set { Set("borderTopStyle", value); } }
		public string borderRightStyle { get { return S("borderRightStyle"); } set { Set("borderRightStyle", value); } }
		public string borderBottomStyle { get { return S("borderBottomStyle"); } set { Set("borderBottomStyle", value); } }
		public string borderLeftStyle { get { return S("borderLeftStyle"); } set { Set("borderLeftStyle", value); } }
		public object borderTopWidth { get { return S("borderTopWidth"); } set { Set("borderTopWidth", value); } }
		public object borderRightWidth { get { return S("borderRightWidth"); } set { Set("borderRightWidth", value); } }
		public object borderBottomWidth { get { return S("borderBottomWidth"); } set { Set("borderBottomWidth", value); } }
		public object borderLeftWidth { get { return S("borderLeftWidth"); } set { Set("borderLeftWidth", value); } }

		private void Decoration(string word, bool on)
		{
			var words = S("textDecoration").Split(' ').Where(w => w != "" && w != "none" && w != word).ToList();
			if (on) words.Add(word);
			Set("textDecoration", words.Count == 0 ? "none" : string.Join(" ", words));
		}
	}
}
