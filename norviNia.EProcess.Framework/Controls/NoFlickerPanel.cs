/*
 * A panel with user painting, all painting in WM_PAINT and double buffering switched on to avoid
 * flicker. It also makes arrow, Home, End and page keys arrive as ordinary key input.
 */
using  System.Collections;
using  System.Windows.Forms;

namespace norviNia.EProcess.Framework.Controls
{
	/// <summary>
	/// 不内闪绘图容器
	/// </summary>
	public class NoFlickerPanel : System.Windows.Forms.Panel
    {
		private System.Collections.ArrayList inputKeys=new ArrayList();
		/// <summary>构造方法初始化 NoFlickerPanel 类的新实例</summary>
		public NoFlickerPanel()
        {
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			inputKeys.Add(Keys.Left);
			inputKeys.Add(Keys.Right);
			inputKeys.Add(Keys.Up);
			inputKeys.Add(Keys.Down);
			inputKeys.Add(Keys.Home);
			inputKeys.Add(Keys.End);
			inputKeys.Add(Keys.PageUp);
			inputKeys.Add(Keys.PageDown);
		}
		///<summary>
		/// 确定特定键是常规输入键还是执行您的控件直接识别的特殊输入键
		///</summary>
		///<param name="keyData">击键的值之一</param>
		///<returns>若键为常规输入键为 true，否则为 false</returns>
		protected  override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			foreach(Keys k in this.inputKeys)
			{
				// The match is exact, so the same key with Shift or Control held is not in the
				// list and falls back to the base rule.
				if (keyData==(Keys)k) 
					return true;
			}
			return base.IsInputKey(keyData);
		}
    }
}
