using System;
using mshtml;

namespace norviNia.EForm.HTMLControl
{
	/// <summary>
	/// 编辑器操作失败时抛出的异常，Operation 为失败的操作
	/// </summary>
	public class HtmlEditorException : Exception
	{
		/// <summary>
		/// Operation is set only by the constructors and cannot be changed afterwards.
		/// </summary>
		public string Operation { get; private set; }

		public HtmlEditorException(string message, string operation) : base(message)
		{
			Operation = operation;
		}

		public HtmlEditorException(string message, string operation, Exception innerException) : base(message, innerException)
		{
			Operation = operation;
		}
	}

	/// <summary>
	/// 编辑器异常事件的参数
	/// </summary>
	public class HtmlExceptionEventArgs : EventArgs
	{
		public string Operation { get; private set; }
		public Exception ExceptionObject { get; private set; }

		public HtmlExceptionEventArgs(string operation, Exception exceptionObject)
		{
			Operation = operation;
			ExceptionObject = exceptionObject;
		}
	}

	/// <summary>
	/// 文档事件（右键菜单、双击）的参数：事件源元素
	/// </summary>
	public class HTMLStandardEventArgs : EventArgs
	{
		public IHTMLElement SrcElement { get; private set; }

		public HTMLStandardEventArgs(IHTMLElement srcElement)
		{
			SrcElement = srcElement;
		}
	}

	/// <summary>
	/// 鼠标事件的参数：光标所在的表格与单元格，不在表格中时为 null
	/// </summary>
	public class HTMLTableEventArgs : EventArgs
	{
		public HTMLTable Table { get; private set; }
		public HTMLTableCell Cell { get; private set; }

		public HTMLTableEventArgs(HTMLTable table, HTMLTableCell cell)
		{
			Table = table;
			Cell = cell;
		}
	}

	/// <summary>
	/// 读取文档源码时使用的编码
	/// </summary>
	public enum EncodingType
	{
		/// <summary>
		/// Auto is the first member, so it is the value (0) an unassigned EncodingType field holds.
		/// </summary>
		Auto,
		ASCII,
		Unicode,
		UTF7,
		UTF8,
		WindowsCurrent
	}

	/// <summary>
	/// 表格的水平对齐方式，Default 为不设置
	/// </summary>
	public enum HorizontalAlignOption
	{
		Default,
		Left,
		Center,
		Right
	}

	/// <summary>
	/// 插入或修改表格时的表格属性
	/// </summary>
	public class HtmlTableProperty
	{
		/// <summary>
		/// The byte properties limit border size, padding, spacing, rows and columns to 0 to 255.
		/// </summary>
		public byte BorderSize { get; set; }
		public int TableWidth { get; set; }
		public HorizontalAlignOption TableAlignment { get; set; }
		public byte CellPadding { get; set; }
		public byte CellSpacing { get; set; }
		public byte TableRows { get; set; }
		public byte TableColumns { get; set; }
	}

	/// <summary>
	/// 表格网格中一个单元格的位置（_x 列、_y 行，从 1 起）、所在行与单元格的序号及跨行跨列数
	/// </summary>
	public class HtmlTableCellProparty
	{
		/// <summary>
		/// Grid position (_x, _y) and markup position (_rowIndex, _cellIndex) are stored separately
		/// because cells that span rows or columns make the two differ.
		/// </summary>
		public int _x;
		public int _y;
		public int _rowIndex;
		public int _cellIndex;
		public int _rowSpan;
		public int _colSpan;
	}
}
