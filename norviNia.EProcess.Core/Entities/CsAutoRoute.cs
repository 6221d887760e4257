/*
 * Draws an automatic-routing workflow activity as a box with rounded corners. The box gets an
 * optional vertical gradient fill, a small automatic mark, an optional legend icon and a label.
 * The label text, font, text colour and both alignments live in private fields. These fields are
 * written and read by name in GetObjectData and the serialization constructor on top of the base
 * data. They are edited through DlgActivityProp or the setters below. Every constructor marks the
 * entity as a workflow activity of type AutoRoute and centres the text both ways.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.WfActivityModel;

using norviNia.EProcess.Core.Forms;

namespace norviNia.EProcess.Core.Entities
{
	/// <summary>
	/// 普通自动路由活动。
	/// </summary>
	[Serializable]
	public class CsAutoRoute:CsFlowEntity
	{
		private string text = "";
		private Font font = new Font("Arial",9);
		/// <summary>
		/// The brush colour is the label's text colour; Draw, the dialog and serialization all read
		/// it from here.
		/// </summary>
		SolidBrush brush = new SolidBrush(Color.Black);	
		StringFormat stringFormat = new StringFormat();

		public CsAutoRoute():base()
		{
			this.CsEtityType = EntityType.WfActivity;
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;
			this.ActivityItemInfo.ActivityTypeItem = ActivityType.AutoRoute;
		}

		/// <summary>
		/// rect is only read, so this behaves like the constructor that takes the rectangle by
		/// value.
		/// </summary>
		public CsAutoRoute(ref RectangleF rect):base()
		{
			this.boundRectangle = rect;
			this.CsEtityType = EntityType.WfActivity;
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;

			this.ActivityItemInfo.ActivityTypeItem = ActivityType.AutoRoute;
		}

		public CsAutoRoute(RectangleF rect):base()
		{
			this.boundRectangle = rect;
			this.CsEtityType = EntityType.WfActivity;
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;

			this.ActivityItemInfo.ActivityTypeItem = ActivityType.AutoRoute;
		}

		/// <summary>
		/// 克隆当前活动
		/// </summary>
		/// <returns>克隆出来的活动对象</returns>
		public IEntity RectCopy()
		{
			// Returns a CsAutoRoute with the same bounds, text, font, colours and alignment; the
			// two assignments after it reset this box's own type fields.
			CsAutoRoute node=new CsAutoRoute(this.boundRectangle);
			// The copy shares this Font object, while the colour and alignments are written into
			// the copy's own brush and StringFormat.
			node.text=this.text;
			node.font=this.font;
			node.brush.Color=this.brush.Color;
			node.BackColor=this.BackColor;
			node.GradientBackColor=this.GradientBackColor;
			node.stringFormat.Alignment=this.stringFormat.Alignment;
			node.stringFormat.LineAlignment=this.stringFormat.LineAlignment;
			this.CsEtityType=EntityType.WfActivity;
			this.ActivityItemInfo.ActivityTypeItem=ActivityType.AutoRoute;
			return node;
		}

		/// <summary>
		/// 序列化构造器
		/// </summary>
		/// <param name="info">序列化信息对象</param>
		/// <param name="context">序列化数据流</param>
		protected CsAutoRoute(SerializationInfo info,StreamingContext context):
			base(info,context)
		{
			// Keys must match those written in GetObjectData exactly, including the casing of
			// "alignMent" and "valignMent"; the base constructor restores the inherited part
			// first.
			this.text=info.GetString("Text");
			this.font=(Font)info.GetValue("Font",typeof(Font));
			this.brush.Color=(Color)info.GetValue("TextForeColor",typeof(Color));
			this.stringFormat.Alignment=(StringAlignment)info.GetValue("alignMent",typeof(StringAlignment));
			this.stringFormat.LineAlignment=(StringAlignment)info.GetValue("valignMent",typeof(StringAlignment));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("Text",this.text);
			info.AddValue("Font",this.font);
			info.AddValue("TextForeColor",this.brush.Color);
			info.AddValue("alignMent",this.stringFormat.Alignment);
			info.AddValue("valignMent",this.stringFormat.LineAlignment);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);

			//如果设置了背景色
            if (boundRectangle != Rectangle.Empty && boundRectangle.Width != 0 && boundRectangle.Height != 0 &&
                ((this.BackColor != Color.Transparent) || (this.GradientBackColor != Color.Transparent)))
			{
				// In vertical mode GradientBackColor sits at the top edge and BackColor at the
				// bottom. The fill is skipped when the box is empty or has zero width or height,
				// or when both colours are transparent.
				LinearGradientBrush lgBrush = new LinearGradientBrush(this.boundRectangle,this.GradientBackColor,this.BackColor,LinearGradientMode.Vertical);
				GraphicsPath gPath = new GraphicsPath();
				gPath.AddRectangle(this.boundRectangle);
                g.FillPath(lgBrush, gPath);
                gPath.Dispose();
                lgBrush.Dispose();
			}

			//绘制四个圆角
			RectangleF roundRect1=RectangleF.Empty;//半径为2的圆角矩形
			// Each corner gets a 2x2 box. The 90-degree arcs start at 180 for top-left, 270 for
			// top-right, 90 for bottom-left and 0 for bottom-right, so each arc bends around its
			// own corner.
			roundRect1.X=this.boundRectangle.X;
			roundRect1.Y=this.boundRectangle.Y;
			roundRect1.Width=2;
			roundRect1.Height=2;

			RectangleF roundRect2=RectangleF.Empty;//半径为2的圆角矩形
			roundRect2.X=this.boundRectangle.Right-2;
			roundRect2.Y=this.boundRectangle.Y;
			roundRect2.Width=2;
			roundRect2.Height=2;
			 
			RectangleF roundRect3=RectangleF.Empty;//半径为2的圆角矩形
			roundRect3.X=this.boundRectangle.X;
			roundRect3.Y=this.boundRectangle.Bottom-2;
			roundRect3.Width=2;
			roundRect3.Height=2;

			RectangleF roundRect4=RectangleF.Empty;//半径为2的圆角矩形
			roundRect4.X=this.boundRectangle.Right-2;
			roundRect4.Y=this.boundRectangle.Bottom-2;
			roundRect4.Width=2;
			roundRect4.Height=2;

			g.DrawArc(pen,roundRect1,180,90);
			g.DrawArc(pen,roundRect2,270,90);
			g.DrawArc(pen,roundRect3,90,90);
			g.DrawArc(pen,roundRect4,0,90);			

			//绘制活动矩形
			g.DrawLine(pen,this.boundRectangle.X+1,this.boundRectangle.Y,
				this.boundRectangle.X+1,this.boundRectangle.Bottom);
			// Like the edge above, each edge stops 1 unit short of the corners to meet the arc
			// ends. Example: X=10 and Width=20 give a top edge from 11 to 29.
			g.DrawLine(pen,this.boundRectangle.Right-1,this.boundRectangle.Y,
				this.boundRectangle.Right-1,this.boundRectangle.Bottom);
			g.DrawLine(pen,this.boundRectangle.X+1,this.boundRectangle.Y,
				this.boundRectangle.Right-1,this.boundRectangle.Y);
			g.DrawLine(pen,this.boundRectangle.Right,this.boundRectangle.Y+1,
				this.boundRectangle.Right,this.boundRectangle.Bottom-1);
			g.DrawLine(pen,this.boundRectangle.Right-1,this.boundRectangle.Bottom,
				this.boundRectangle.X+1,this.boundRectangle.Bottom);
			g.DrawLine(pen,this.boundRectangle.X,this.boundRectangle.Bottom-1,
				this.boundRectangle.X,this.boundRectangle.Y+1);
			
			//如果矩形有一定的大小，才显示自动标志
			if(boundRectangle.Width > 6)
			{
				// The 5x5 automatic mark sits at X+1 on the top edge and appears only when the box
				// is wider than 6. It is disposed right after drawing.
				Bitmap bmp=(Bitmap)ResMng.GetObject("AR",CulInfo);
				RectangleF pathRect;
				pathRect = new RectangleF();
				pathRect.X = this.boundRectangle.X+1;
				pathRect.Y = this.boundRectangle.Y;
				pathRect.Height = 5f;
				pathRect.Width = 5f;
				g.DrawImage(bmp,pathRect);
				bmp.Dispose();
			}

            if (CsFlowEntity.IsDrawLegend)
            {
                // Shown only when the static IsDrawLegend flag is set and the box is wider than
                // 11. Its top-left sits 5.5 left of the right edge and 0.5 below the top, so a box
                // at X=10, Width=20 places it at 24.5.
                if (boundRectangle.Width > 11)
                {
                    Bitmap legeng = Properties.Resources.cx;
                    if (legeng != null)
                    {
                        g.DrawImage(legeng, boundRectangle.X + boundRectangle.Width - 5.5F, boundRectangle.Y + 0.5F);
                        legeng.Dispose();
                    }
                }
            }

			//绘制文字
			if(this.boundRectangle.Width > 2)
			{
				//文字区域
				RectangleF textBounds = RectangleF.Empty;
				// The text area is inset 1 on each side to clear the outline; the width check
				// keeps that area positive, and narrower boxes use the bounds as they are.
				textBounds.X = this.boundRectangle.X+1;
				textBounds.Y = this.boundRectangle.Y;
				textBounds.Width = this.boundRectangle.Width-2;
				textBounds.Height = this.boundRectangle.Height;

				g.DrawString(this.text,this.font,this.brush,textBounds,this.stringFormat);
			}
			else
				g.DrawString(this.text,this.font,this.brush,this.boundRectangle,this.stringFormat);
		}

		public override DialogResult ShowPropertyDialog()
		{
			// The dialog gets the current values and a clone of ActivityItemInfo, so Cancel leaves
			// the entity unchanged. OK copies every value back, including the dialog's
			// ActivityItemInfo.
			DlgActivityProp dlg=new DlgActivityProp();
			dlg.ActivityName=this.text;
			dlg.TextFont=this.font;
			dlg.TextForeColor=this.brush.Color;
			dlg.TextBackColor1=this.BackColor;
			dlg.TextBackColor2=this.GradientBackColor;
			dlg.TextAlignMent=this.stringFormat.Alignment;
			dlg.TextValignMent=this.stringFormat.LineAlignment;
            dlg.ActivityItemInfo = this.ActivityItemInfo.Clone();
            DialogResult dr = dlg.ShowDialog();
			if(dr == DialogResult.OK)
			{
                text = dlg.ActivityName;
                font = dlg.TextFont;
                brush.Color = dlg.TextForeColor;
                BackColor = dlg.TextBackColor1;
                GradientBackColor = dlg.TextBackColor2;
                this.stringFormat.Alignment = dlg.TextAlignMent;
                this.stringFormat.LineAlignment = dlg.TextValignMent;
			    
                this.ActivityItemInfo = dlg.ActivityItemInfo;
			}

			return dr;
		}

		/// <summary>
		/// 设置活动文字及字体
		/// </summary>
		/// <param name="s">活动文字</param>
		/// <param name="f">文字字体</param>
		/// <param name="g">GDI作图对象</param>
		public void SetText(string s,Font f,Graphics g)
		{
			// Blank or whitespace-only text is ignored, and in that case the font is left as it
			// was too.
			if(s.Trim() == "")
				return;

			this.text = s;
            this.font = f;
		}
		

		public string Text
		{
			get{return this.text;}
		}

		public Font Font
		{
			get{return this.font;	}
		}

		public Color TextForeColor
		{
			get{return this.brush.Color;}
			set
			{
				// The next Draw shows this colour, since it changes the brush that draws the
				// label.
				this.brush.Color = value;
			}
		}

		public StringAlignment StringAlignment
		{	
			get{return this.stringFormat.Alignment;}
			set{this.stringFormat.Alignment = value;}		
		}
	}
}
