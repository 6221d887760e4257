using System.Windows.Forms;


namespace norviNia.EProcess.Framework
{
	// Place all your actions defines(to call documentation) in this interface

	public interface IActions
	{
		/// <summary>
		/// Mouse handlers that receive the owning document, so an entity can act on it.
		/// </summary>
		void MouseDown(IDocument document, MouseEventArgs e);
		void MouseUp(IDocument document, MouseEventArgs e);
		void MouseClick(IDocument document, MouseEventArgs e);
		void MouseDoubleClick(IDocument document, MouseEventArgs e);
		void MouseMove(IDocument document, MouseEventArgs e);
		void MouseWheel(IDocument document, MouseEventArgs e);
	}
}
