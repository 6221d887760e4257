/*
 * Contract for an interactive drawing command: it takes float-coordinate mouse events and key
 * events, draws its preview, reports its ECommandType and resets on EntityCancel.
 */
using System.Drawing;
using System.Windows.Forms;
namespace norviNia.EProcess.Framework
{
	/// <summary>
	/// ICommand 命令接口
	/// </summary>
	public interface ICommand
	{
		void Draw(Graphics g);
		ECommandType GetEntityType();
		void EntityCancel(Graphics g);
		void OnMouseDown(float x, float y, MouseButtons button);
		void OnMouseUp(float x, float y, MouseButtons button);
		void OnMouseMove(float x, float y);
		void OnKeyDown(KeyEventArgs e);
		void OnKeyUp(KeyEventArgs e);
	}
}
