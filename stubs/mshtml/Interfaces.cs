// Stand-in for mshtml (the browser's HTML document and editing interfaces, a COM library of Windows that these
// machines lack). The interfaces carry only the members the form designer and its HTML editing control
// call; the classes in Document.cs and Elements.cs keep the document as a plain element tree: what the designer
// inserts and edits is what they give back as HTML (in the browser's own manner: upper-case tag names, unquoted
// simple attribute values). Nothing is rendered, so there is no layout: sizes come from the width and height that
// the elements declare, and positions are 0.
using System.Collections;

namespace mshtml
{
	public interface IHTMLDOMNode
	{
		IHTMLDOMNode parentNode { get; }
		IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
		IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
	}

	public interface IHTMLElement
	{
		object getAttribute(string strAttributeName, int lFlags = 0);
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
		bool removeAttribute(string strAttributeName, int lFlags = 1);
		string id { get; set; }
		string tagName { get; }
		string innerHTML { get; set; }
		string innerText { get; set; }
		string outerHTML { get; set; }
		IHTMLElement parentElement { get; }
		IHTMLStyle style { get; }
		object children { get; }
		object all { get; }
		int offsetLeft { get; }
		int offsetTop { get; }
		int offsetWidth { get; }
		int offsetHeight { get; }
		IHTMLElement offsetParent { get; }
		object onmousedown { get; set; }
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
		object item(object name = null, object index = null);
		object tags(object tagName);
	}

	public interface IHTMLStyle
	{
		object getAttribute(string strAttributeName, int lFlags = 0);
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
		bool removeAttribute(string strAttributeName, int lFlags = 1);
		object color { get; set; }
		string position { get; set; }
		object width { get; set; }
		object height { get; set; }
		int pixelWidth { get; set; }
		int pixelHeight { get; set; }
		string textAlign { get; set; }
		string fontFamily { get; set; }
		object fontSize { get; set; }
		string fontWeight { get; set; }
		string fontStyle { get; set; }
		string textDecoration { get; set; }
		bool textDecorationUnderline { get; set; }
		bool textDecorationLineThrough { get; set; }
		string borderColor { get; set; }
		string borderStyle { get; set; }
		string borderWidth { get; set; }
		string borderTop { get; set; }
		string borderRight { get; set; }
		string borderBottom { get; set; }
		string borderLeft { get; set; }
		object borderTopColor { get; set; }
		object borderRightColor { get; set; }
		object borderBottomColor { get; set; }
		object borderLeftColor { get; set; }
		string borderTopStyle { get; set; }
		string borderRightStyle { get; set; }
		string borderBottomStyle { get; set; }
		string borderLeftStyle { get; set; }
		object borderTopWidth { get; set; }
		object borderRightWidth { get; set; }
		object borderBottomWidth { get; set; }
		object borderLeftWidth { get; set; }
	}

	public interface IHTMLTable
	{
		object border { get; set; }
		object bgColor { get; set; }
		object borderColor { get; set; }
		object cellPadding { get; set; }
		object cellSpacing { get; set; }
		object width { get; set; }
		object height { get; set; }
		string align { get; set; }
		int cols { get; set; }
		IHTMLElementCollection rows { get; }
		object insertRow(int index = -1);
		void deleteRow(int index = -1);
	}

	public interface IHTMLTableRow
	{
		IHTMLElementCollection cells { get; }
		int rowIndex { get; }
		string align { get; set; }
		string vAlign { get; set; }
		object bgColor { get; set; }
		object height { get; set; }
		object insertCell(int index = -1);
		void deleteCell(int index = -1);
	}

	public interface IHTMLTableCell
	{
		int cellIndex { get; }
		int colSpan { get; set; }
		int rowSpan { get; set; }
		object width { get; set; }
		object height { get; set; }
		string align { get; set; }
		string vAlign { get; set; }
		object bgColor { get; set; }
		object borderColor { get; set; }
	}

	public interface IHTMLInputElement
	{
		string type { get; set; }
		string value { get; set; }
		string name { get; set; }
		bool @checked { get; set; }
	}

	public interface IHTMLSelectElement
	{
		string type { get; }
		string value { get; set; }
		string name { get; set; }
		int length { get; set; }
		void add(IHTMLElement element, object before = null);
		void remove(int index = -1);
	}

	public interface IHTMLOptionElement
	{
		string text { get; set; }
		string value { get; set; }
		bool selected { get; set; }
	}

	public interface IHTMLEventObj
	{
		string type { get; }
		IHTMLElement srcElement { get; }
		bool returnValue { get; set; }
		bool cancelBubble { get; set; }
		int keyCode { get; set; }
		int button { get; }
		int x { get; }
		int y { get; }
		int clientX { get; }
		int clientY { get; }
	}

	public interface IHTMLWindow2
	{
		IHTMLEventObj @event { get; }
	}

	public interface IHTMLSelectionObject
	{
		string type { get; }
		object createRange();
		void clear();
		void empty();
	}

	public interface IHTMLTxtRange
	{
		string htmlText { get; }
		string text { get; set; }
		IHTMLElement parentElement();
		void pasteHTML(string html);
		void select();
		bool execCommand(string cmdID, bool showUI = false, object value = null);
		bool queryCommandSupported(string cmdID);
		bool queryCommandEnabled(string cmdID);
		object queryCommandValue(string cmdID);
	}

	public interface IHTMLControlRange
	{
		int length { get; }
		IHTMLElement item(int index);
		void add(IHTMLElement element);
		void remove(int index);
		void select();
	}

	public interface IHTMLDocument { }

	public interface IHTMLDocument2 : IHTMLDocument
	{
		IHTMLElementCollection all { get; }
		IHTMLElement body { get; }
		IHTMLElement activeElement { get; }
		IHTMLSelectionObject selection { get; }
		string title { get; set; }
		string designMode { get; set; }
		string charset { get; set; }
		IHTMLWindow2 parentWindow { get; }
		IHTMLElement createElement(string eTag);
		void write(params object[] psarray);
		void close();
		bool execCommand(string cmdID, bool showUI = false, object value = null);
		bool queryCommandSupported(string cmdID);
		IHTMLElement elementFromPoint(int x, int y);
	}

	public interface IHTMLDocument3
	{
		IHTMLElementCollection all { get; }
		IHTMLElement documentElement { get; }
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByTagName(string v);
	}

	/// <summary>The document's dispatch interface: every member the code calls on the document.</summary>
	public interface DispHTMLDocument
	{
		IHTMLElementCollection all { get; }
		IHTMLElement body { get; }
		IHTMLElement activeElement { get; }
		IHTMLElement documentElement { get; }
		IHTMLSelectionObject selection { get; }
		string title { get; set; }
		string designMode { get; set; }
		string charset { get; set; }
		IHTMLWindow2 parentWindow { get; }
		IHTMLElement createElement(string eTag);
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByTagName(string v);
		IHTMLElement elementFromPoint(int x, int y);
		void write(params object[] psarray);
		void close();
		bool execCommand(string cmdID, bool showUI = false, object value = null);
		bool queryCommandSupported(string cmdID);
		object onkeypress { get; set; }
		object onkeydown { get; set; }
		object oncontextmenu { get; set; }
		object ondblclick { get; set; }
		object onmousedown { get; set; }
		object onmousemove { get; set; }
		object onmouseup { get; set; }
	}

	public interface HTMLDocument : DispHTMLDocument { }

	/// <summary>Members the code calls on the body, on tables, cells, rows and spans through their coclass interfaces.</summary>
	public interface DispHTMLBody
	{
		object oncut { get; set; }
		object oncopy { get; set; }
		object onpaste { get; set; }
		object onresizeend { get; set; }
		int scrollLeft { get; set; }
		int scrollTop { get; set; }
		int scrollWidth { get; }
		int scrollHeight { get; }
		int clientWidth { get; }
		int clientHeight { get; }
		string contentEditable { get; set; }
		string innerHTML { get; set; }
		void focus();
	}

	public interface HTMLBody : DispHTMLBody { }

	public interface DispHTMLTable
	{
		IHTMLStyle style { get; }
		IHTMLElementCollection rows { get; }
		int offsetWidth { get; }
		int offsetHeight { get; }
		object border { get; set; }
		object bgColor { get; set; }
		object borderColor { get; set; }
		object cellPadding { get; set; }
		object cellSpacing { get; set; }
		object width { get; set; }
		object height { get; set; }
		string align { get; set; }
		int cols { get; set; }
		string id { get; set; }
		object insertRow(int index = -1);
		void deleteRow(int index = -1);
	}

	public interface HTMLTable : DispHTMLTable { }

	public interface DispHTMLTableRow
	{
		IHTMLElementCollection cells { get; }
		int rowIndex { get; }
		object insertCell(int index = -1);
		void deleteCell(int index = -1);
	}

	public interface HTMLTableRow : DispHTMLTableRow { }

	public interface DispHTMLTableCell
	{
		IHTMLStyle style { get; }
		int cellIndex { get; }
		int colSpan { get; set; }
		int rowSpan { get; set; }
		object width { get; set; }
		object height { get; set; }
		string align { get; set; }
		string vAlign { get; set; }
		object bgColor { get; set; }
		string innerHTML { get; set; }
		string innerText { get; set; }
		int offsetWidth { get; }
		int offsetHeight { get; }
	}

	public interface HTMLTableCell : DispHTMLTableCell { }

	public interface DispHTMLSpanElement
	{
		IHTMLStyle style { get; }
		string innerText { get; set; }
		string innerHTML { get; set; }
		string id { get; set; }
	}

	public interface HTMLSpanElement : DispHTMLSpanElement { }
}
