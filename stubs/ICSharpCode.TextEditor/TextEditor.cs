// Stand-in for ICSharpCode.TextEditor (a source text editor control; no registry serves it): only what the form
// designer's HTML source dialog uses. The text is shown and edited in a multi-line TextBox; positions are offsets
// into that text; markers (search hits) are kept as a list and shown by selecting the last one added; no syntax
// colouring.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	public struct TextLocation
	{
		public int Offset;
		public TextLocation(int offset) { Offset = offset; }
	}

	public class TextEditorProperties
	{
		private readonly TextBox _box;
		internal TextEditorProperties(TextBox box) { _box = box; }
		public Font Font { get { return _box.Font; } set { _box.Font = value; } }
	}

	public class TextEditorControl : UserControl
	{
		internal readonly TextBox Box = new TextBox();

		public TextEditorControl()
		{
			Box.Multiline = true;
			Box.ScrollBars = ScrollBars.Both;
			Box.WordWrap = false;
			Box.HideSelection = false;
			Box.Dock = DockStyle.Fill;
			Controls.Add(Box);
			ActiveTextAreaControl = new TextAreaControl(this);
			Document = new TextDocument(this);
			TextEditorProperties = new TextEditorProperties(Box);
		}

		public TextAreaControl ActiveTextAreaControl { get; private set; }
		public TextDocument Document { get; private set; }
		public TextEditorProperties TextEditorProperties { get; private set; }
		public bool ConvertTabsToSpaces { get; set; }
		public bool IsReadOnly { get { return Box.ReadOnly; } set { Box.ReadOnly = value; } }
		public override string Text { get { return Box.Text; } set { Box.Text = value; } }
		/// <summary>
		/// Does nothing in this stub; the real editor loads the named syntax-highlighting strategy
		/// and colours the text.
		/// </summary>
		public void SetHighlighting(string name) { }
	}

	public class TextAreaControl
	{
		internal TextAreaControl(TextEditorControl editor)
		{
			TextArea = new TextArea(editor);
			SelectionManager = new SelectionManager(editor);
			Caret = new Caret(editor);
		}

		public TextArea TextArea { get; private set; }
		public SelectionManager SelectionManager { get; private set; }
		public Caret Caret { get; private set; }
	}

	public class TextArea
	{
		private readonly TextEditorControl _editor;
		internal TextArea(TextEditorControl editor) { _editor = editor; }

		public event KeyEventHandler KeyDown
		{
			add { _editor.Box.KeyDown += value; }
			remove { _editor.Box.KeyDown -= value; }
		}

		public void InsertString(string text) { _editor.Box.SelectedText = text; }
	}

	public class Caret
	{
		private readonly TextEditorControl _editor;
		internal Caret(TextEditorControl editor) { _editor = editor; }
		public int Offset { get { return _editor.Box.SelectionStart; } }

		public TextLocation Position
		{
			get { return new TextLocation(_editor.Box.SelectionStart); }
			set { _editor.Box.SelectionStart = value.Offset; _editor.Box.ScrollToCaret(); }
		}
	}

	public class SelectionManager
	{
		private readonly TextEditorControl _editor;
		internal SelectionManager(TextEditorControl editor) { _editor = editor; }
		public string SelectedText { get { return _editor.Box.SelectedText; } }

		public List<ISelection> SelectionCollection
		{
			get
			{
				var list = new List<ISelection>();
				if (_editor.Box.SelectionLength > 0)
					list.Add(new DefaultSelection(new TextLocation(_editor.Box.SelectionStart), new TextLocation(_editor.Box.SelectionStart + _editor.Box.SelectionLength)));
				return list;
			}
		}

		public void SetSelection(TextLocation start, TextLocation end) { _editor.Box.Select(start.Offset, end.Offset - start.Offset); }
		public void ClearSelection() { _editor.Box.SelectionLength = 0; }
	}
}

namespace ICSharpCode.TextEditor.Document
{
	public interface ISelection
	{
		TextLocation StartPosition { get; }
		TextLocation EndPosition { get; }
	}

	public class DefaultSelection : ISelection
	{
		public DefaultSelection(TextLocation start, TextLocation end) { StartPosition = start; EndPosition = end; }
		public TextLocation StartPosition { get; private set; }
		public TextLocation EndPosition { get; private set; }
	}

	public enum TextMarkerType { SolidBlock }

	public class TextMarker
	{
		/// <summary>
		/// The marker type and both colours are ignored here; the real SolidBlock marker paints
		/// those colours behind the text.
		/// </summary>
		public TextMarker(int offset, int length, TextMarkerType type, Color color, Color foreColor)
		{
			Offset = offset; Length = length;
		}

		public int Offset { get; private set; }
		public int Length { get; private set; }
	}

	public class MarkerStrategy
	{
		private readonly TextEditorControl _editor;
		private readonly List<TextMarker> _markers = new List<TextMarker>();
		internal MarkerStrategy(TextEditorControl editor) { _editor = editor; }
		public void ClearMarkers() { _markers.Clear(); }

		public void AddMarker(TextMarker marker)
		{
			_markers.Add(marker);
			_editor.Box.Select(marker.Offset, marker.Length);
		}

		public bool ContainsMarker(int offset) { return _markers.Exists(m => m.Offset == offset); }
	}

	public class UndoStack
	{
		/// <summary>
		/// Both are empty here, so no edits are grouped; the real undo stack undoes a group as one
		/// step.
		/// </summary>
		public void StartUndoGroup() { }
		public void EndUndoGroup() { }
	}

	public class TextDocument
	{
		private readonly TextEditorControl _editor;

		internal TextDocument(TextEditorControl editor)
		{
			_editor = editor;
			MarkerStrategy = new MarkerStrategy(editor);
			UndoStack = new UndoStack();
		}

		public MarkerStrategy MarkerStrategy { get; private set; }
		public UndoStack UndoStack { get; private set; }
		/// <summary>
		/// Gives the plain offset here; the real editor turns an offset into a line and column.
		/// </summary>
		public TextLocation OffsetToPosition(int offset) { return new TextLocation(offset); }
	}
}
