/*
 * Defines a manual-transaction flow symbol: a rectangle with rounded corners, an optional vertical
 * gradient fill, a small corner icon, optional legend icons for the activity's flow pattern and
 * join mode, and text laid out by its StringFormat. The text, font, text color and alignments live
 * in the text, font, brush and stringFormat fields. The serialization constructor and
 * GetObjectData store and restore these under matching keys, next to what the base class stores.
 * ShowPropertyDialog is the editing path: it copies the current values into DlgActivityProp and
 * writes them back only when the dialog returns OK.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Data;

using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Forms;
using norviNia.EProcess.Core.Properties;

namespace norviNia.EProcess.Core.Entities
{
	[Serializable]
	public class CsManualTrans:CsFlowEntity
	{
		private  string text="";
		private  Font font=new Font("Arial",9);
		/// <summary>
		/// These initializers run before any constructor body, so every constructor, the
		/// serialization one included, sets properties on existing brush and StringFormat objects.
		/// </summary>
		private  SolidBrush brush=new SolidBrush(Color.Black);
		private  StringFormat stringFormat=new StringFormat();

		/// <summary>
		/// Each public constructor sets the same symbol type, centered alignment both ways and the
		/// ManualTransaction activity type. The two taking a rectangle also set the bounds, and the
		/// ref form only reads the caller's rectangle.
		/// </summary>
		public CsManualTrans()
		{
			CsEtityType=EntityType.BasicSymbol;
			stringFormat.Alignment=StringAlignment.Center;
			stringFormat.LineAlignment=StringAlignment.Center;
			this.ActivityItemInfo.ActivityTypeItem=ActivityType.ManualTransaction;
		}

		public CsManualTrans(ref RectangleF rect)
		{
			this.boundRectangle=rect;
			CsEtityType=EntityType.BasicSymbol;
			stringFormat.Alignment=StringAlignment.Center;
			stringFormat.LineAlignment=StringAlignment.Center;
			this.ActivityItemInfo.ActivityTypeItem=ActivityType.ManualTransaction;
		}

		public CsManualTrans(RectangleF rect)
		{
			this.boundRectangle=rect;
			CsEtityType=EntityType.BasicSymbol;
			stringFormat.Alignment=StringAlignment.Center;
			stringFormat.LineAlignment=StringAlignment.Center;
			this.ActivityItemInfo.ActivityTypeItem=ActivityType.ManualTransaction;
		}
		/// <summary>
		/// The returned symbol is built from boundRectangle alone, so text, font, colors and the
		/// rest of the activity info are not carried over.
		/// </summary>
		public IEntity RectCopy()
		{
			CsManualTrans e=new CsManualTrans(this.boundRectangle);
			this.CsEtityType=EntityType.BasicSymbol;
			this.ActivityItemInfo.ActivityTypeItem=ActivityType.ManualTransaction;
			return e;
		}
	
		/// <summary>
		/// This reads back exactly the keys that GetObjectData writes. SerializationInfo throws
		/// when a key is missing, so both sides must be renamed together.
		/// </summary>
		protected CsManualTrans(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			text=info.GetString("Text");
			font=(Font)info.GetValue("Font",typeof(Font));
			brush.Color=(Color)info.GetValue("TextForeColor",typeof(Color));
			stringFormat.Alignment=(StringAlignment)info.GetValue("alignMent",typeof(StringAlignment));
			stringFormat.LineAlignment=(StringAlignment)info.GetValue("valignMent",typeof(StringAlignment));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, so the base class fields are stored alongside the
			// ones added here.
			base.GetObjectData (info, context);
			info.AddValue("Text",text);
			info.AddValue("Font",font);
			info.AddValue("TextForeColor",brush.Color);
			info.AddValue("alignMent",stringFormat.Alignment);
			info.AddValue("valignMent",stringFormat.LineAlignment);
		}
		public override void Draw(Graphics g)
		{		
			base.Draw (g);
			// The fill runs only for a non-empty rectangle and when either color is not
			// transparent. The size check also keeps LinearGradientBrush from getting a zero-size
			// rectangle, which it rejects. In Vertical mode, the fill runs from GradientBackColor
			// at the top to BackColor at the bottom.
			if(this.boundRectangle!=Rectangle.Empty
				&& this.boundRectangle.Width!=0 && this.boundRectangle.Height!=0)
			{
			if (this.BackColor!=Color.Transparent || this.GradientBackColor!=Color.Transparent)
			{
				LinearGradientBrush br=new LinearGradientBrush(this.boundRectangle,
					this.GradientBackColor,this.BackColor,
					LinearGradientMode.Vertical);
				
				GraphicsPath regionPath = new GraphicsPath(); 
				regionPath.AddRectangle(boundRectangle); 
				g.FillPath(br,regionPath);
				regionPath.Dispose();
				br.Dispose();
			}
			}
			// The outline is made of four 2-by-2 corner arcs plus straight edges. For bounds
			// (10,20,40,30), the arc boxes sit at (10,20), (48,20), (10,48) and (48,48).
			RectangleF rectTopLeft=RectangleF.Empty;
			rectTopLeft.X=boundRectangle.X;
			rectTopLeft.Y=boundRectangle.Y;					
			rectTopLeft.Width=2f;
			rectTopLeft.Height=2f;
			RectangleF rectTopRight=RectangleF.Empty;	
			rectTopRight.X=boundRectangle.Right-2;
			rectTopRight.Y=boundRectangle.Y;
			rectTopRight.Width=2f;	
			rectTopRight.Height=2f;
			RectangleF rectBottomLeft=RectangleF.Empty;
			rectBottomLeft.X=boundRectangle.X;
			rectBottomLeft.Y=boundRectangle.Bottom-2;
			rectBottomLeft.Width=2f;
			rectBottomLeft.Height=2f;
			RectangleF rectBottomRight=RectangleF.Empty;
			rectBottomRight.X=boundRectangle.Right-2;
			rectBottomRight.Y=boundRectangle.Bottom-2;
			rectBottomRight.Width=2f;
			rectBottomRight.Height=2f; 
			// GDI+ measures angles clockwise from the positive x axis with y pointing down. So the
			// sweep from 180 covers the top-left quarter, from 270 the top-right, from 90 the
			// bottom-left and from 0 the bottom-right.
			g.DrawArc(pen,rectTopLeft,180f,90f);
			g.DrawArc(pen,rectTopRight,270f,90f);
			g.DrawArc(pen,rectBottomLeft,90f,90f);
			g.DrawArc(pen,rectBottomRight,0f,90f);   
			// These two vertical strokes sit one unit inside the left and right edges. They come
			// on top of the outer left and right edges drawn below, which doubles the sides.
			g.DrawLine(pen,boundRectangle.X+1,boundRectangle.Y,boundRectangle.X+1,boundRectangle.Bottom);
			g.DrawLine(pen,boundRectangle.Right-1,boundRectangle.Y,boundRectangle.Right-1,boundRectangle.Bottom);			
			// These four strokes trace the outer edge, and each stops one unit short of the
			// corners covered by the arcs.
			g.DrawLine(pen,boundRectangle.X+1,boundRectangle.Y,boundRectangle.Right-1,boundRectangle.Y);
			g.DrawLine(pen,boundRectangle.Right,boundRectangle.Y+1,boundRectangle.Right,boundRectangle.Bottom-1);			
			g.DrawLine(pen,boundRectangle.Right-1,boundRectangle.Bottom,boundRectangle.X+1,boundRectangle.Bottom);
			g.DrawLine(pen,boundRectangle.X,boundRectangle.Bottom-1,boundRectangle.X,boundRectangle.Y+1);
            // The 5-by-5 corner icon is drawn one unit in from the top-left corner, and only when
            // the symbol is wider than 6 units.
            if (this.boundRectangle.Width > 6)
            {
               Bitmap bmp = (Bitmap)ResMng.GetObject("MT", CulInfo);

                 RectangleF rectLabel;
                rectLabel = new RectangleF();
                rectLabel.X = this.boundRectangle.X + 1;
                rectLabel.Y = this.boundRectangle.Y;
                rectLabel.Height = 5;
                rectLabel.Width = 5;
                g.DrawImage(bmp, rectLabel);
                bmp.Dispose();
                
            }
            // Legend icons need a width above 11 units. A pattern icon near the top-right is
            // chosen by ActivityPattern and IsParallelPathOptional. For the two synchronous-join
            // patterns, a second icon near the bottom-right is chosen by JointMode. Any pattern or
            // mode without a matching case draws nothing.
            if (CsFlowEntity.IsDrawLegend)
			{
                if (this.boundRectangle.Width > 11)
                {
                    Bitmap bmp = null;
                    if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Sequential)
                    {
                        bmp = Resources.cx;
                    }
                    else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel && !this.ActivityItemInfo.IsParallelPathOptional)
                    {
                        bmp = Resources.bx;
                    }
                    else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel && this.ActivityItemInfo.IsParallelPathOptional)
                    {
                        bmp = Resources.dtbx;
                    }
                    else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoin)
                    {
                        bmp = Resources.tbjh;
                    }
                    else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel && !this.ActivityItemInfo.IsParallelPathOptional)
                    {
                        bmp = Resources.jhbx;
                    }
                    else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel && this.ActivityItemInfo.IsParallelPathOptional)
                    {
                        bmp = Resources.jhdtbx;
                    }

                    if (bmp != null)
                    {
                        // The icon goes 5.5 units left of the right edge and half a unit below the
                        // top. For X 10 and width 40, that is (44.5, Y + 0.5).
                        g.DrawImage(bmp, (this.boundRectangle.X + this.boundRectangle.Width) - 5.5F, this.boundRectangle.Y + 0.5F);
                        
                        bmp.Dispose();
                    }

                    // The join-mode icon is checked for both join patterns, whether or not a
                    // pattern icon was drawn above.
                    if ((this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoin || this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel))
                    {
                        bmp = null;
                        switch (this.ActivityItemInfo.JointMode)
                        {
                            case SynchronousJoinJointMode.Default:
                                bmp = Resources.JointAll;
                                break;
                            case SynchronousJoinJointMode.AnyOne:
                                bmp = Resources.JointAny;
                                break;
                            case SynchronousJoinJointMode.HalfOrMajority:
                                bmp = Resources.JointHal;
                                break;
                            case SynchronousJoinJointMode.Majority:
                                bmp = Resources.JointMaj;
                                break;
                        }

                        if (bmp != null)
                        {
                            g.DrawImage(bmp, (this.boundRectangle.X + this.boundRectangle.Width) - 5.5F, (this.boundRectangle.Y + Height) - 4.5F);
                            bmp.Dispose();
                        }
                    }
                }
			}

			RectangleF rectlabelout=RectangleF.Empty;
            // Text is laid out in the bounds narrowed by one unit on each side, so width 40 gives
            // a 38-wide box at X + 1. At width 2 or less, the bounds are used unchanged, so the
            // layout width never drops to zero or below.
            if (this.boundRectangle.Width > 2)
            {
                rectlabelout.X = boundRectangle.X + 1;
                rectlabelout.Y = boundRectangle.Y;
                rectlabelout.Width = boundRectangle.Width - 2;
                rectlabelout.Height = boundRectangle.Height;
                g.DrawString(text, font, brush, rectlabelout, stringFormat);
            }
            else
                g.DrawString(text, font, brush, boundRectangle, stringFormat);

		}
		public override DialogResult ShowPropertyDialog()
		{
			DlgActivityProp dlg=new DlgActivityProp();
			dlg.ActivityName=text;
			dlg.TextFont=font;
			dlg.TextForeColor=brush.Color;
			dlg.TextBackColor1=this.BackColor;
			dlg.TextBackColor2=this.GradientBackColor;
			dlg.TextAlignMent=stringFormat.Alignment;
			dlg.TextValignMent=stringFormat.LineAlignment;
			// The dialog edits a clone, so a cancelled dialog leaves this entity's activity info
			// as it was. On OK, the edited clone replaces it.
			dlg.ActivityItemInfo=this.ActivityItemInfo.Clone();
			
			DialogResult res=dlg.ShowDialog(); 
			
			// For any result other than OK, no field is changed, and the result is passed back to
			// the caller.
			if(res==DialogResult.OK)
			{
				text=dlg.ActivityName;
				font=dlg.TextFont;
				brush.Color=dlg.TextForeColor;
				this.BackColor=dlg.TextBackColor1;
				this.GradientBackColor=dlg.TextBackColor2;
				stringFormat.Alignment=dlg.TextAlignMent;
				stringFormat.LineAlignment=dlg.TextValignMent;
				this.ActivityItemInfo=dlg.ActivityItemInfo;
			}
			return res;
		}
		public void SetText(string s,Font f,Graphics g)
		{			
			// Blank or whitespace-only text is ignored, and both the old text and the old font are
			// kept.
			if (s.Trim()=="")
				return;
			text=s;
			font=f;
			
			}
		public string Text
		{
			get{return text;}
		}
		
		public Font Font
		{
			get{return font;}
		}

		/// <summary>
		/// The color lives in the brush that Draw uses for the text, so a new value shows on the
		/// next repaint.
		/// </summary>
		public Color TextForeColor
		{
			get{return this.brush.Color;}
			set{this.brush.Color=value;}
		}
		/// <summary>
		/// Only the horizontal alignment is exposed here. The vertical one changes only through the
		/// dialog or deserialization.
		/// </summary>
		public StringAlignment StringAlignment
		{
			get{return this.stringFormat.Alignment;}
			set{this.stringFormat.Alignment=value;}
		}
	}
}
