/*
 * Hosts a document on a scrollable, zoomable canvas measured in millimetres. The panel's client
 * size is the canvas size times the current scale, converted to pixels, so a scrolling parent can
 * offer scroll bars. Painting shifts by the scroll offset and scales, then draws the back colour,
 * an optional grid, the document and the active command's preview. Mouse events run the inverse
 * mapping to get canvas coordinates and go to the current command when one is set, otherwise to
 * the document. Keys and double clicks reach the document only while no command is set. Reset and
 * the zoom methods change the scaleX/scaleY state that painting and the mouse mapping both read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;
using norviNia.EProcess.Framework.Utilities;

namespace norviNia.EProcess.Framework.Controls
{
	/// <summary>
	/// 可缩放、带网格的绘图面板
	/// </summary>
	public class CsDrawingPanel : NoFlickerPanel
	{
		/// <summary>
		/// Document being shown; while it is null the zoom methods return at once and painting
		/// draws only the command preview.
		/// </summary>
		private CsDocument currentDocument;
		/// <summary>
		/// Active drawing command; while set, it receives every mouse event instead of the
		/// document, and key and double-click input is not forwarded at all.
		/// </summary>
		private CsCommand currentCommand;
		/// <summary>
		/// Amount added to or taken from both axes by ZoomIn and ZoomOut; with the defaults, one
		/// ZoomIn turns 1.0 into 1.1.
		/// </summary>
		private float scaleStep=0.1F;
		/// <summary>
		/// Bounds for scaleX and scaleY; a zoom that would leave this range is undone and answered
		/// with a beep.
		/// </summary>
		private float minScale=0.1F;
		private float maxScale=10F;
		/// <summary>
		/// Current horizontal and vertical zoom factors; ZoomToSize can make them differ, while
		/// ZoomIn, ZoomOut and Restore move them together.
		/// </summary>
		private float scaleX=1F;
		private float scaleY=1F;
		
		/// <summary>
		/// Grid settings are read on every paint; the property setters repaint at once and the grid
		/// dialog replaces all of them together.
		/// </summary>
		private  bool showGrid=true;
		private  Color gridForeColor=Color.Gray;
		private  Color gridBackColor=Color.White;
		/// <summary>
		/// Grid line spacing in canvas units, which are millimetres at scale 1.
		/// </summary>
		private  float gridInterval=5;
		private  DashStyle gridPenStyle=DashStyle.Dot;
		/// <summary>初始化CsDrawingPanel类的新实例</summary>
		public CsDrawingPanel()
		{
			this.Paint +=new PaintEventHandler(CsWorkFlowPanel_Paint);
			this.MouseDown +=new MouseEventHandler(CsWorkFlowPanel_MouseDown);
			this.MouseMove +=new MouseEventHandler(CsWorkFlowPanel_MouseMove);
			this.MouseUp +=new MouseEventHandler(CsWorkFlowPanel_MouseUp);
			this.MouseWheel +=new MouseEventHandler(CsWorkFlowPanel_MouseWheel);
			this.DoubleClick+=new System.EventHandler(CsWorkFlowPanel_DoubleClick);
			// The key handlers see arrow, Home, End and page keys because NoFlickerPanel marks
			// them as input keys; the panel must have focus, which MouseDown takes.
			this.KeyDown+=new KeyEventHandler(this.CsWorkFlowPanel_KeyDown);
			this.KeyUp+=new KeyEventHandler(this.CsWorkFlowPanel_KeyUp);

		}
		#region 公共方法成员
		/// <summary>重新设置绘图面板 </summary>
		///<param name="document">绘图文件</param>
		///<param name="command">当前的命令</param>
		///<param name="scaleX">横向缩放倍数</param>
		///<param name="scaleY">纵向缩放倍数</param>
		public void Reset(CsDocument document,CsCommand command,float scaleX,float scaleY)
		{
			// Replaces document, command and both scales in one step, then sizes the client area
			// to canvas times scale; with a null document the old size stays but the panel still
			// repaints.
			this.currentDocument=document;
			this.currentCommand=command;		
			this.scaleX=scaleX;
			this.scaleY=scaleY;
			if(currentDocument!=null)
			{
				// A temporary Graphics set to millimetres lets PageUnitConvert turn the scaled
				// canvas into pixels; for example, a 200 x 100 canvas at scale 1.5 becomes 300 x
				// 150 mm before conversion.
				Graphics g=Graphics.FromHwnd(this.Handle);
				g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
				this.ClientSize=PageUnitConvert.PageToPixel(new SizeF(this.currentDocument.CanvasSize.Width *scaleX,this.currentDocument.CanvasSize.Height * scaleY),g);
			}
			this.Invalidate();			
		}
		/// <summary>设置当前使用的命令</summary>
		public void SetCommand(CsCommand command)
		{
			this.currentCommand=command;		
		}
		/// <summary>放大正在查看的绘图</summary>
		public void ZoomIn()
		{
			if(currentDocument==null)
				return;

			// Both axes grow by the same step, so any difference left by ZoomToSize is kept.
			this.scaleX+=this.scaleStep;
			this.scaleY+=this.scaleStep;
			//超过放大的最大倍数的时候给出提示
			if(this.scaleX>this.maxScale||this.scaleY>this.maxScale)
			{
				// Rolling back restores the previous scale with no resize: 10.0 + 0.1 = 10.1
				// exceeds maxScale and returns to 10.0.
				this.scaleX-=this.scaleStep;
				this.scaleY-=this.scaleStep;
				//发出嘟-嘟的比较声音
				Kernel32.Beep(500,100);
				return ;
			}

			// The client size is recomputed from the canvas and the new scale so the parent's
			// scroll range follows the zoom.
			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			this.ClientSize=PageUnitConvert.PageToPixel(new SizeF(this.currentDocument.CanvasSize.Width *scaleX,this.currentDocument.CanvasSize.Height * scaleY),g);
			this.Invalidate();
							
		}

		/// <summary>缩小正在查看的绘图</summary>
		public void ZoomOut()
		{
			if(currentDocument==null)
				return;

			// Mirrors ZoomIn: both axes shrink by scaleStep, and a result below minScale on either
			// axis is undone.
			this.scaleX-=this.scaleStep;
			this.scaleY-=this.scaleStep;
			//超过缩小的最小倍数的时候给出提示
			if(this.scaleX<this.minScale||this.scaleY<this.minScale)
			{
				this.scaleX+=this.scaleStep;
				this.scaleY+=this.scaleStep;
				//发出嘟-嘟的比较声音
				Kernel32.Beep(500,100);
				return ;
			}

			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			this.ClientSize=PageUnitConvert.PageToPixel(new SizeF(this.currentDocument.CanvasSize.Width *scaleX,this.currentDocument.CanvasSize.Height * scaleY),g);
			this.Invalidate();					
		}

		/// <summary>强制缩放视图大小到指定的尺寸</summary>
		///<param name="size">尺寸，单位为毫米millimeter</param>
		public void ZoomToSize(SizeF size)
		{
			if(currentDocument==null)
				return;

			// Sizes under 1 mm on either side are refused before any division.
			if (size.Width<1||size.Height<1)
			{
				//太小代表不能操作
				Kernel32.Beep(500,100);
				return;
			}
			
				
			// Each axis scale is requested size over canvas size, so the aspect can change: a 200
			// x 100 canvas with size 400 x 100 gives scaleX 2 and scaleY 1. Both must lie in the
			// inclusive range minScale to maxScale or nothing changes.
			float x=size.Width/currentDocument.CanvasSize.Width;
			float y=size.Height/currentDocument.CanvasSize.Height;
			//超过缩放范围的时候给出提示
			if(x>=this.minScale&&x<=this.maxScale&&y >=this.minScale&&y<=this.maxScale)
			{
				scaleX=x;
				scaleY=y;
				Graphics g=Graphics.FromHwnd(this.Handle);
				g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
				this.ClientSize=PageUnitConvert.PageToPixel(new SizeF(this.currentDocument.CanvasSize.Width *scaleX,this.currentDocument.CanvasSize.Height * scaleY),g);
				this.Invalidate();
			}
			else
			{
				//发出嘟-嘟的比较声音
				Kernel32.Beep(500,100);
			}		
		}

		/// <summary>把视图缩放到原始比例</summary>
		public void Restore()
		{
			if(currentDocument==null)
				return;
			this.scaleX=1F;
			this.scaleY=1F;
			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			// At scale 1 the client size is just the canvas size in pixels.
			this.ClientSize=PageUnitConvert.PageToPixel(currentDocument.CanvasSize,g);
			this.Invalidate();				
		}
		/// <summary>显示网格设定的对话框</summary>
		public void ShowGridSetupDialog()
		{
			// Requires a loaded document, since the dialog is built from its canvas size; the
			// dialog starts from the current grid settings, which are copied back only when it
			// returns OK.
			norviNia.EProcess.Framework.Forms.DlgGridSetup dlg=new norviNia.EProcess.Framework.Forms.DlgGridSetup(this.currentDocument.CanvasSize);
			dlg.GridInterval=this.gridInterval;
			dlg.GridLineColor=this.gridForeColor;
			dlg.GridBackColor=this.gridBackColor;
			dlg.GridPenStyle=this.gridPenStyle;
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				this.gridInterval=dlg.GridInterval;
				this.gridForeColor=dlg.GridLineColor;
				this.gridBackColor=dlg.GridBackColor;
				this.gridPenStyle=(DashStyle)dlg.GridPenStyle;
				this.Invalidate();
			}
		}
		#endregion

		#region 鼠标，键盘，绘图事件的响应
		/// <summary>
		/// Builds the page transform, then draws in layers so later ones cover earlier ones:
		/// document back colour, grid background, lines and border, document contents, and last the
		/// command preview.
		/// </summary>
		private  void CsWorkFlowPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			//把坐标系原点移动到滚动容器的左上角
			g.PageUnit=GraphicsUnit.Millimeter;
			PointF topptr=new PointF();
			
			// AutoScrollPosition is negative once scrolled; converted to millimetres it moves the
			// origin so canvas (0,0) follows the scrolled content.
			Point offset=this.AutoScrollPosition;
			topptr.X =  PageUnitConvert.PixelToPageX(offset.X,g);
			topptr.Y =  PageUnitConvert.PixelToPageY(this.AutoScrollPosition.Y,g);
			// Translate comes before Scale, and with the default prepend order points are scaled
			// first and shifted afterwards, so the scroll offset is not multiplied by the zoom;
			// the mouse handlers undo the two steps in reverse order.
			g.TranslateTransform(topptr.X,topptr.Y);
			g.ScaleTransform(scaleX,scaleY);
			//绘图代码
			if(currentDocument!=null)
			{
				//绘制填充图.
				if(currentDocument.BackColor!=Color.Transparent)
				{
					// When the grid is shown, its background fill is painted over this colour.
					g.FillRectangle(new SolidBrush(currentDocument.BackColor),0F,0F,currentDocument.CanvasSize.Width,currentDocument.CanvasSize.Height);
				}
				//绘制网格
				if(this.showGrid)
				{
					SolidBrush gridBackBrush=new SolidBrush(gridBackColor);
					Pen gridPen=new Pen(gridForeColor,1/g.DpiY);
					gridPen.DashStyle=this.gridPenStyle;
					g.FillRectangle(gridBackBrush,0F,0F,currentDocument.CanvasSize.Width,currentDocument.CanvasSize.Height);
					//绘制网格线
					float ptr=gridInterval;
					while(ptr<currentDocument.CanvasSize.Width)
					{
						g.DrawLine(gridPen,ptr,0,ptr,currentDocument.CanvasSize.Height);
						ptr+=gridInterval;
					}
					ptr=gridInterval;
					while(ptr<currentDocument.CanvasSize.Height)
					{
						g.DrawLine(gridPen,0F,ptr,currentDocument.CanvasSize.Width,ptr);
						ptr+=gridInterval;
					}
					//绘制边框
					Pen rectpen=new Pen(Color.Black,1/g.DpiY);
					g.DrawRectangle(rectpen,0F,0F,currentDocument.CanvasSize.Width,currentDocument.CanvasSize.Height);
				}
				//绘制设备
				currentDocument.Draw(g);
			}

			//绘制临时辅助绘图
			if(currentCommand!=null)
			{
				// Drawn last with the same transform, so the command's temporary shapes appear
				// above the document.
				currentCommand.Draw(g);
			}
		}

		private  void CsWorkFlowPanel_MouseDown(object sender,MouseEventArgs e)
		{
			// Taking focus on a click lets the key handlers receive later keystrokes.
			this.Focus();
			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			float x,y,x1,y1;
			Point offset=this.AutoScrollPosition;
			x= PageUnitConvert.PixelToPageX(offset.X,g);
			y=  PageUnitConvert.PixelToPageY(this.AutoScrollPosition.Y,g);
			//把元素坐标转换为页面坐标
			x1= (PageUnitConvert.PixelToPageX(e.X,g) - x)/this.scaleX;
			y1= (PageUnitConvert.PixelToPageY(e.Y,g) - y)/this.scaleY;
			g.Dispose();
			if(currentCommand!=null)
			{
				// The document selection is cleared when a document is loaded.
				if(currentDocument!=null)
					currentDocument.ClearSelection();
				// Commands take priority: the document sees no mouse input while a command is set,
				// and its selection has just been cleared.
				currentCommand.OnMouseDown(x1,y1,e.Button);
				this.Invalidate();
			}
			else
			{
				if(currentDocument!=null)
				{
					// Without a command, the document handles the press and also receives the
					// panel itself.
					currentDocument.OnMouseDown(x1,y1,e.Button,this);
					this.Invalidate();
				}
			}
		}

		private  void CsWorkFlowPanel_MouseMove(object sender,MouseEventArgs e)
		{
			
			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			float x,y,x1,y1;
			Point offset=this.AutoScrollPosition;
			x=  PageUnitConvert.PixelToPageX(offset.X,g);
			y=  PageUnitConvert.PixelToPageY(this.AutoScrollPosition.Y,g);
			// Same mapping as MouseDown, recomputed on each event because scroll position and
			// scale may have changed.
			x1= (PageUnitConvert.PixelToPageX(e.X,g) - x)/this.scaleX;
			y1= (PageUnitConvert.PixelToPageY(e.Y,g) - y)/this.scaleY;
			g.Dispose();
			if(currentCommand!=null)
			{
				currentCommand.OnMouseMove(x1,y1);	
				// Each move repaints the whole panel so previews and dragged items follow the
				// pointer.
				this.Invalidate();
			}
			else
			{
				if(currentDocument!=null)	
				{
					currentDocument.OnMouseMove(x1,y1,e.Button,this);
					this.Invalidate();
				}
			}
		}

		private  void CsWorkFlowPanel_MouseUp(object sender,MouseEventArgs e)
		{
			Graphics g=Graphics.FromHwnd(this.Handle);
			g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
			float x,y,x1,y1;
			Point offset=this.AutoScrollPosition;
			x=  PageUnitConvert.PixelToPageX(offset.X,g);
			y=  PageUnitConvert.PixelToPageY(this.AutoScrollPosition.Y,g);
			x1= (PageUnitConvert.PixelToPageX(e.X,g) - x)/this.scaleX;
			y1= (PageUnitConvert.PixelToPageY(e.Y,g) - y)/this.scaleY;
			g.Dispose();
			//结束绘制
			if(currentCommand!=null)
			{
				// The command gets the release position and button; the document's OnMouseUp
				// receives only the panel, with no coordinates.
				currentCommand.OnMouseUp(x1,y1,e.Button);
				this.Invalidate();
			}
			else
			{
				if(currentDocument!=null)	
				{
					currentDocument.OnMouseUp(this);
					this.Invalidate();
				}

			}
		}
		
		private  void CsWorkFlowPanel_MouseWheel(object sender,MouseEventArgs e)
		{
			// The wheel scrolls the parent rather than zooming; nothing happens unless the
			// parent's type derives from ScrollableControl.
			Control parentCtrl=this.Parent;
			if(parentCtrl!=null)
				if(parentCtrl.GetType().IsSubclassOf(typeof(System.Windows.Forms.ScrollableControl)))
				{
					System.Windows.Forms.ScrollableControl ctrl=(ScrollableControl)parentCtrl;
					Point offsetPos=ctrl.AutoScrollPosition;
					// AutoScrollPosition reads back negative but is set with positive values,
					// hence the sign flip before adjusting.
					offsetPos.X=-offsetPos.X;
					offsetPos.Y=-offsetPos.Y;
					// Integer arithmetic: one notch (Delta 120) with 3 scroll lines gives
					// 120*3/120 = 3 pixels, upward for a forward turn.
					offsetPos.Y += -e.Delta  * System.Windows.Forms.SystemInformation.MouseWheelScrollLines / 120;
					ctrl.AutoScrollPosition = offsetPos;								
				}
		}
				
		private  void CsWorkFlowPanel_DoubleClick(object sender,EventArgs e)
		{
			Control parentCtrl=this.Parent;
			ScrollableControl scrollCtrl=null;
			Point offsetPos=Point.Empty;
			if(parentCtrl!=null)
				if(parentCtrl.GetType().IsSubclassOf(typeof(System.Windows.Forms.ScrollableControl)))
				{
					scrollCtrl=(System.Windows.Forms.ScrollableControl)parentCtrl;
					// The parent's scroll position is saved before the document handles the double
					// click.
					offsetPos=scrollCtrl.AutoScrollPosition;
					offsetPos.X=-offsetPos.X;
					offsetPos.Y=-offsetPos.Y;
				}
			if(currentCommand==null&&currentDocument!=null)
			{
				currentDocument.OnDoubleClick();
				this.Invalidate();
				// Restoring it afterwards keeps the view where it was; an unscrolled parent
				// (Point.Empty) needs no restore.
				if(scrollCtrl!=null&&offsetPos!=Point.Empty)
					scrollCtrl.AutoScrollPosition=offsetPos;
				
			}
		}

		private void CsWorkFlowPanel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys reach the document only when no command is active, together with a Graphics set
			// to millimetres.
			if(currentCommand==null&&currentDocument!=null)
			{
				Graphics g=Graphics.FromHwnd(this.Handle);
				g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
				currentDocument.OnKeyDown(e,g);
				this.Invalidate();
			}
		}

		private void CsWorkFlowPanel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(currentCommand==null&&currentDocument!=null)
			{
				Graphics g=Graphics.FromHwnd(this.Handle);
				g.PageUnit=System.Drawing.GraphicsUnit.Millimeter;
				currentDocument.OnKeyUp(e,g);
				this.Invalidate();
			}
		}
		#endregion
		#region 公共属性成员
		/// <summary>获取或设置是否显示网格值，true为显示，false为不显示网格。</summary>
		public  bool ShowGrid
		{
			get{return showGrid ;}
			set
			{
				showGrid=value;
				this.Invalidate();
			}
		}
		/// <summary>获取或设置网格前景色.</summary>
		public  Color GridForeColor
		{
			get{return gridForeColor;}
			set
			{
				gridForeColor=value;
				this.Invalidate();
			}
		}
		/// <summary>获取或设置网格的背景色.</summary>
		public  Color GridBackColor
		{
			get{return gridBackColor;}
			set
			{
				gridBackColor=value;
				this.Invalidate();
			}
		}
		/// <summary>获取或设置前景色的线条样式</summary>
		public  DashStyle GridPenStyle
		{
			get{return gridPenStyle;}
			set
			{
				gridPenStyle=value;
				this.Invalidate();
			}
		}
		/// <summary>获取或设置网格的线条间距</summary>
		public  float GridInterval
		{
			get{return gridInterval;}
			set
			{
				// Values below 0.001 are ignored silently; a zero or negative interval would keep
				// the grid loops in the paint handler from ever advancing.
				if(value<0.001)
					return ;
				this.gridInterval=value;
				this.Invalidate();
			}
		}

		/// <summary>获取或设置用于显示的文件</summary>
		public CsDocument CurrentDocument
		{
			get{return this.currentDocument;}
			// Unlike Reset, assigning here neither resizes the panel nor repaints it.
			set{this.currentDocument=value;}
		}

		/// <summary>获取当前使用的命令</summary>
		public CsCommand CurrentCommand
		{
			// Read-only; the command is changed through SetCommand or Reset.
			get{return this.currentCommand;}
		}
		/// <summary>获取当前横向缩放的倍数</summary>
		public float CurrentScaleX
		{
			get{return this.scaleX;}
		}
		/// <summary>获取当前纵向缩放的倍数</summary>
		public float CurrentScaleY
		{
			get{return this.scaleY;}
		}
		#endregion
	}
}
