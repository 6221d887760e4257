/*
 * Two drawable entities built on CsEntity: a shape held in a bounding rectangle, and a straight
 * segment held as two end points. The shape draws a rectangle, ellipse or one sine period,
 * depending on its meta type, and then puts centered caption text over it. The line rebuilds the
 * inherited boundRectangle from its points after a point edit, and the bound setters move the
 * points to match. Both persist through ISerializable, with the same named keys written in
 * GetObjectData and read back in the protected constructor. GetSpecialOperations returns an
 * operation label that DoSpecialWork later compares against.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Framework.Forms;
namespace norviNia.EProcess.Framework.Entities
{
    [Serializable]
    public class CsRectEntity : CsEntity, ISerializable
    {
        /// <summary>
        /// Read only by DrawSinLine, where it adds a last segment to the right edge. It is exposed
        /// as IsClosePoly and serialized under "isclose".
        /// </summary>
        protected bool isClosePath;
        /// <summary>
        /// Chooses the branch taken in Draw and the operations offered in GetSpecialOperations. The
        /// parameterless constructor keeps this default of Rectangle.
        /// </summary>
        protected RectEntityType metaType=RectEntityType.Rectangle;
        /// <summary>
        /// Caption drawn inside the bounds. SetText skips blank input, so this can't be cleared
        /// back to empty through SetText.
        /// </summary>
        private string text="";
        private Font font= new Font("Arial",9);
        /// <summary>
        /// Only its Color is used, as the caption color. TextForeColor, the dialog and
        /// serialization all go through brush.Color.
        /// </summary>
        private SolidBrush brush= new SolidBrush(Color.Black);
        /// <summary>
        /// Alignment and LineAlignment place the caption within boundRectangle. Both are serialized
        /// and edited in the dialog.
        /// </summary>
        System.Drawing.StringFormat stringFormat= new System.Drawing.StringFormat();

        #region  constructors
        /// <summary>
        /// boundRectangle is left as the base class sets it. Only the caption centering is set
        /// here.
        /// </summary>
        public CsRectEntity()
        {
            stringFormat.Alignment= System.Drawing.StringAlignment.Center;
            stringFormat.LineAlignment= System.Drawing.StringAlignment.Center;
        }

        /// <summary>
        /// RectangleF is a struct, so the field gets a copy. Later changes to the caller's variable
        /// don't move the entity.
        /// </summary>
        public CsRectEntity(RectEntityType metatype,ref RectangleF rect)
        {
            this.boundRectangle =rect; 
            this.metaType =metatype;
            stringFormat.Alignment= System.Drawing.StringAlignment.Center;
            stringFormat.LineAlignment= System.Drawing.StringAlignment.Center;
        }

        public CsRectEntity(RectEntityType metatype,RectangleF rect)
        {
            this.boundRectangle =rect; 
            this.metaType =metatype;
            stringFormat.Alignment= System.Drawing.StringAlignment.Center;
            stringFormat.LineAlignment= System.Drawing.StringAlignment.Center;
        }
        #endregion

        #region  ISerializable Members
        /// <summary>
        /// The keys must match those written in GetObjectData. brush and stringFormat already exist
        /// from the field initializers, so their color and alignments can be set in place; font is
        /// replaced outright.
        /// </summary>
        protected CsRectEntity(SerializationInfo info, StreamingContext context):base(info,context)
        {
            this.metaType =(RectEntityType)info.GetValue("metatype",typeof(RectEntityType));
            this.isClosePath=(bool)info.GetValue("isclose",typeof(bool));

            this.text=info.GetString("Text");
            this.font=(Font)info.GetValue("Font",typeof(Font));
            this.brush.Color =(Color)info.GetValue("TextForeColor",typeof(Color));
            this.stringFormat.Alignment=(System.Drawing.StringAlignment)info.GetValue("alignMent",typeof(System.Drawing.StringAlignment));
            this.stringFormat.LineAlignment =(System.Drawing.StringAlignment)info.GetValue("valignMent",typeof(System.Drawing.StringAlignment));
        }

        /// <summary>
        /// Base data is written first, then the same seven keys the protected constructor reads.
        /// </summary>
        public override void  GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData (info,context);
            info.AddValue("metatype",this.metaType);
            info.AddValue("isclose",this.isClosePath);

            info.AddValue("Text", this.text);
            info.AddValue("Font",this.font);
            info.AddValue("TextForeColor",this.brush.Color);
            info.AddValue("alignMent",this.stringFormat.Alignment);
            info.AddValue("valignMent",this.stringFormat.LineAlignment);
        }
      
        #endregion
        #region  public methods
        /// <summary>
        /// Only the meta type and bounds are carried over. Text, font, caption color, alignment and
        /// isClosePath take the constructor defaults.
        /// </summary>
        public CsEntity RectCopy()
        {
            CsRectEntity entity =new CsRectEntity(this.metaType,this.boundRectangle);
            return entity;
        }

        public PointF GetLeftTopPt()
        {
            return new PointF(this.boundRectangle.X,this.boundRectangle.Y);
        }

        public PointF GetRightBottomPt()
        {
            // Example: bounds at (10,20) with size 30x40 give (40,60).
            return new PointF(this.boundRectangle.X+ this.boundRectangle.Width,this.boundRectangle.Y+this.boundRectangle.Height);
        }
        
        public override void Draw(System.Drawing.Graphics g)
        {
            // For unknow the method returns before the caption step, so nothing at all is drawn.
            // Every other case draws the caption after the shape, so the text sits on top.
            switch( this.metaType)
            {
                case RectEntityType.unknow:
                    return;
                case RectEntityType.Rectangle:
                    base.Draw(g);
                    g.DrawRectangle(this.pen,this.boundRectangle.X,this.boundRectangle.Y,boundRectangle.Width,boundRectangle.Height);
                    break;
                case RectEntityType.Square: 
                    base.Draw(g);
                    g.DrawRectangle(this.pen,this.boundRectangle.X,this.boundRectangle.Y,boundRectangle.Width,boundRectangle.Height);
                    break;
                case RectEntityType.Round:  
                    // The fill is drawn before the outline so the outline stays visible. Round and
                    // Ellipse run the same code, so Round is only a circle when its bounds are
                    // square.
                    if(this.FillMode ==EntityFillMode.Solid||this.FillMode== EntityFillMode.Hatch)
                    {
                        if(this.FillMode ==EntityFillMode.Solid)
                        {
                            g.FillEllipse(new SolidBrush(this.BackColor),this.boundRectangle);
                        }
                        else
                        {
                            g.FillEllipse(new System.Drawing.Drawing2D.HatchBrush(this.HatchStyle,this.HatchColor,this.BackColor),this.boundRectangle);
                        }
                    }
                    g.DrawEllipse(this.pen,this.boundRectangle);
                    break;
                case RectEntityType.Ellipse:
                    if(this.FillMode ==EntityFillMode.Solid||this.FillMode== EntityFillMode.Hatch)
                    {
                        if(this.FillMode ==EntityFillMode.Solid)
                        {
                            g.FillEllipse(new SolidBrush(this.BackColor),boundRectangle);
                        }
                        else
                        {
                            g.FillEllipse(new System.Drawing.Drawing2D.HatchBrush(this.HatchStyle,this.HatchColor,this.BackColor),boundRectangle);
                        }
                    }
                    g.DrawEllipse(this.pen,boundRectangle);
                  
                    break;
                case RectEntityType.SinLine:
                    DrawSinLine(pen,boundRectangle,g,true);
                    break;
                case RectEntityType.DownSinLine:
                    DrawSinLine(pen,boundRectangle,g,false);
                    break;
            }
          
            g.DrawString(text,font,brush,boundRectangle,stringFormat);
        }

        /// <summary>
        /// Draws one full sine period across the width, with amplitude height/2 around the vertical
        /// middle. Example: width 100, top 0, height 40 gives a midline at y 20. At i 25 the sine
        /// is 1, so newY is 20 and the rising form puts the point at y 0. The amplitude follows
        /// the height, so the wave stays within the bounds.
        /// </summary>
        private void DrawSinLine(Pen pen, RectangleF rect, Graphics g,bool sintype)
        {
            PointF firstPoint = PointF.Empty;
            PointF prevPoint = PointF.Empty;
            PointF curPoint = PointF.Empty;
            firstPoint.X = rect.X;
            // The midline is half the height below the top. Every sample is measured from this y.
            firstPoint.Y = rect.Y + rect.Height / 2f;
            ArrayList aList = new ArrayList();
            prevPoint = firstPoint;
            // With a zero width the start point is not added, and neither loop below adds
            // anything.
            if (rect.Width > 0)
            {
                aList.Add(prevPoint);
            }
            // The fill polygon uses the samples at whole-unit x steps. The polygon is closed from
            // the last sample back to the start, so the filled area is bounded by the wave and
            // that chord.
            if (this.FillMode == EntityFillMode.Solid || this.FillMode == EntityFillMode.Hatch)
            {
                for (int i = 1; i < rect.Width; i++)
                {
                    PointF point = PointF.Empty;
                    point.X = firstPoint.X + i;
                    // The angle runs over one period across the width. Example: width 100 and i 50
                    // give π, sine 0, so the point lies on the midline.
                    float value = (float)System.Math.Sin(Math.PI * 2 / rect.Width * i);
                    float newY = (float)(rect.Height / 2 * value);
                    if (sintype)
                    {
                        // GDI+ y grows downward, so subtracting makes the rising form go up first.
                        point.Y = firstPoint.Y - newY;
                    }
                    else
                    {
                        point.Y = firstPoint.Y + newY;
                    }
                    aList.Add(point);
                }
                PointF[] pts = new PointF[aList.Count];
                for (int i = 0; i < aList.Count; i++)
                {
                    pts[i] = (PointF)aList[i];
                }
                if (this.FillMode == EntityFillMode.Solid)
                {
                    g.FillPolygon(new SolidBrush(this.BackColor), pts);
                }
                else
                {
                    g.FillPolygon(new System.Drawing.Drawing2D.HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), pts);
                }
            }
            // i starts at 0, so the first segment runs from firstPoint to itself. Each later
            // segment spans one unit of the current page unit.
            for (int i = 0; i < rect.Width; i++)
            {
                curPoint.X = firstPoint.X + i;
                float value = (float)System.Math.Sin(Math.PI * 2 / rect.Width * i);
                float newY = (float)(rect.Height / 2 * value);
                if (sintype)
                {
                    curPoint.Y = firstPoint.Y - newY;
                }
                else
                {
                    curPoint.Y = firstPoint.Y + newY;
                }
                g.DrawLine(pen, prevPoint, curPoint);
                prevPoint = curPoint;
            }
            // The sine of 2π is about 0, so the end point lies on the midline at X + Width. This
            // joins the last sample, at Width - 1 or less, to the right edge.
            if (rect.Width > 1 && this.isClosePath)
            {
                PointF startPoint = prevPoint;
                PointF endPoint = PointF.Empty;
                endPoint.X = firstPoint.X + rect.Width;
                float value = (float)System.Math.Sin(Math.PI * 2 / rect.Width * rect.Width);
                float newY = (float)(rect.Height / 2 * value);
                if (sintype)
                {
                    endPoint.Y = firstPoint.Y - newY;
                }
                else
                {
                    endPoint.Y = firstPoint.Y + newY;
                }
                g.DrawLine(this.pen, startPoint, endPoint);
            }
        }


        /// <summary>
        /// The conversion is offered only for Rectangle and Ellipse whose sides differ. Square,
        /// Round and already-square shapes get the base list.
        /// </summary>
        public override string[] GetSpecialOperations(float x, float y)
        {
            switch (metaType)
            {
                case RectEntityType.Rectangle:
                    if (this.boundRectangle.Height != this.boundRectangle.Width)
                        return new string[] { "矩形转为正方形" };
                    break;
                case RectEntityType.Ellipse:
                    if (this.boundRectangle.Height != this.boundRectangle.Width)
                        return new string[] { "椭圆转为圆" };
                    break;
            }
            return base.GetSpecialOperations(x, y);
        }

        /// <summary>
        /// Either label is accepted whatever the meta type. The larger side shrinks to the smaller
        /// and X, Y stay put. Example: 30x50 becomes 30x30 anchored at the same top-left. Other
        /// strings return false without reaching the base class.
        /// </summary>
        public override bool DoSpecialWork(string s)
        {
            if (s == "矩形转为正方形" || s == "椭圆转为圆")
            {
                if (this.boundRectangle.Height >= this.boundRectangle.Width)
                    this.boundRectangle.Height = this.boundRectangle.Width;
                else
                    this.boundRectangle.Width = this.boundRectangle.Height;
                return true;
            }
            return false;
        }

      
        /// <summary>
        /// The dialog is loaded from the current values, and values are written back only on OK.
        /// The dialog's result is returned whichever button closed it.
        /// </summary>
        public override DialogResult ShowPropertyDialog()
        {
            DlgEntityProps dlg = new DlgEntityProps();
           
            dlg.LabelText =this.text;
            dlg.LabelFont =this.font;
            dlg.LabelForeColor =this.brush.Color;
            dlg.LabelAlignMent =this.stringFormat.Alignment;
            dlg.LabelValignMent =this.stringFormat.LineAlignment;
        
            dlg.EntityForeColor =this.ForeColor;
            dlg.EntityPenStyle =this.PenDashStyle;
            dlg.EntityPenWidth =this.PenWidth;
            dlg.EntityEntityFillMode =this.FillMode;
            dlg.EntityBackColor =this.BackColor;
            dlg.EntityHatchStyle =this.HatchStyle;
            dlg.EntityHatchForeColor =this.HatchColor;
            if( dlg.ShowDialog()== DialogResult.OK)
            {
                this.brush.Color=dlg.LabelForeColor ;
                this.stringFormat.Alignment=dlg.LabelAlignMent;
                this.stringFormat.LineAlignment=dlg.LabelValignMent ;

                // font is set directly here. SetText below also replaces it, but only when the new
                // text is not blank.
                this.font =dlg.LabelFont ;
                // A Graphics in millimeter units is built from the dialog's handle and passed to
                // SetText as its third argument.
                Graphics g=Graphics.FromHwnd(dlg.Handle);
                g.PageUnit=GraphicsUnit.Millimeter ;
                this.SetText(dlg.LabelText,dlg.LabelFont,g);

                // The pen and fill values are written after the caption values. Any side effects
                // of these base setters are not shown here.
                this.ForeColor=(Color)dlg.EntityForeColor ;
                this.PenDashStyle=(DashStyle)dlg.EntityPenStyle ;
                this.PenWidth=(float)dlg.EntityPenWidth ;
                this.FillMode=(EntityFillMode)dlg.EntityEntityFillMode ;
                this.BackColor=(Color)dlg.EntityBackColor ;
                this.HatchStyle=(HatchStyle)dlg.EntityHatchStyle ;
                this.HatchColor=(Color)dlg.EntityHatchForeColor ;
            }
            return dlg.DialogResult;
        }
        #endregion

        #region  properties
        /// <summary>
        /// Backs the isClosePath flag used when closing the sine shape.
        /// </summary>
        public bool IsClosePoly
        {
            get{ return isClosePath;}
            set{isClosePath=value;}
        }

        public void SetText(string s,Font f, Graphics g)
        {
            // Whitespace-only input returns early, leaving both text and font unchanged. A null s
            // throws on Trim. g is not read in this method.
            if( s.Trim()=="")
                return;
            this.text =s;
            this.font =f;
        }
        /// <summary>
        /// Read-only. Text changes only through SetText, the dialog or deserialization.
        /// </summary>
        public string Text{ get{ return this.text;}}
        public Font Font{ get{ return this.font;}}

        public System.Drawing.Color TextForeColor
        {
            get{ return this.brush.Color;}
            set{ this.brush.Color=value;}
        }

        /// <summary>
        /// Exposes only the horizontal alignment. Vertical alignment changes through the dialog or
        /// deserialization.
        /// </summary>
        public System.Drawing.StringAlignment StringAlignment
        {
            get{ return this.stringFormat.Alignment;}
            set{this.stringFormat.Alignment=value;}
        }
        #endregion
    }
    #region CsLine
    /// <summary>
    /// A segment whose boundRectangle is the box spanned by its two points. Point edits recompute
    /// that box, and bound edits map begin to the top-left and end to the bottom-right.
    /// </summary>
    [Serializable]
    public class CsLine : CsEntity
    {
        protected PointF beginPt;
        protected PointF endPt;

        #region  constructors

        /// <summary>
        /// Both points start Empty. boundRectangle is not computed here.
        /// </summary>
        public CsLine()
        {
            this.beginPt=PointF.Empty;
            this.endPt =PointF.Empty;
        }

        /// <summary>
        /// Copies only the two points and derives the bounds from them.
        /// </summary>
        public CsLine(ref CsLine line)
        {
            this.beginPt=line.beginPt;
            this.endPt=line.endPt;
            boundRectangle=ConstructRect(this.beginPt, this.endPt);
        }

        public CsLine(PointF beginPoint, PointF endPoint)
        {
            this.beginPt=beginPoint;
            this.endPt =endPoint;
            boundRectangle=ConstructRect(this.beginPt, this.endPt);
        }
           #endregion

        #region  ISerializable Members
        /// <summary>
        /// Only the points are read here. The bounds come from the base data and are not recomputed
        /// from the points.
        /// </summary>
        protected CsLine(SerializationInfo info, StreamingContext context):base(info,context)
        {
            beginPt = (PointF)info.GetValue("ptbegin",typeof(PointF));
            endPt = (PointF)info.GetValue("ptend",typeof(PointF));
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData (info,context);
            info.AddValue("ptbegin",this.beginPt);
            info.AddValue("ptend",this.endPt);
        }
        #endregion 

        #region  public methods
        /// <summary>
        /// Only the two points are copied, so pen and fill settings take the constructor defaults.
        /// </summary>
        public CsEntity LineCopy()
        {
            CsLine entity =new CsLine(this.beginPt,this.endPt);
            return entity;
        }

        public PointF GetBeginPoint()
        {
            return  this.beginPt;
        }

        public PointF GetEndPoint()
        {
            return  this.endPt;
        }

        public override void Draw(Graphics g)
        {
            g.DrawLine(this.pen,this.beginPt,this.endPt);
        }
        public override bool Pickup(PointF point)
        {
            // A point counts as a hit when PointLine puts it within 0.8 page units of the segment.
            if(this.PointLine(point.X,point.Y,beginPt.X,beginPt.Y,endPt.X,endPt.Y)<0.8f)
            { 
                return true;
            }		
            else
            {
                return false;
            }
        }
        /// <summary>
        /// A rubber-band selection picks the line only when the whole bounding box lies inside
        /// rect.
        /// </summary>
        public override bool Pickup(RectangleF rect)
        {
            return rect.Contains(this.boundRectangle);
        }
        /// <summary>
        /// Two 4x4 pixel handles are centered on the end points and converted back to page units,
        /// so they keep one screen size at any scale. Example: an end at pixel (100,50) gets a
        /// handle from (98,48) to (102,52).
        /// </summary>
        protected override void SetSelectionBlockRectangles(Graphics g)
        {
            this.selectionRects= new RectangleF[2];
            PageUnitConvert.PageToPixel(boundRectangle,g);
            Point pixelBeginPt=Point.Empty;
            pixelBeginPt.X = PageUnitConvert.PageToPixelX(beginPt.X, g);
            pixelBeginPt.Y = PageUnitConvert.PageToPixelY(beginPt.Y, g); 
            Point pixelEndPt=Point.Empty;
            pixelEndPt.X=PageUnitConvert.PageToPixelX(endPt.X, g);
            pixelEndPt.Y=PageUnitConvert.PageToPixelY(endPt.Y, g); 
            this.selectionRects[0]= PageUnitConvert.PixelToPage(new Rectangle(new Point(pixelBeginPt.X-2,pixelBeginPt.Y-2),new Size(4,4)),g);
            this.selectionRects[1]= PageUnitConvert.PixelToPage(new Rectangle(new Point(pixelEndPt.X-2,pixelEndPt.Y-2),new Size(4,4)),g);
        }

        /// <summary>
        /// sizingEdge is 0 for begin, 1 for end and -1 for none, and Inflate reads it. The begin
        /// handle is tested first, so where the handles overlap the begin point wins.
        /// </summary>
        public override Cursor TrySizing(PointF point)
        {
            if( this.selectionRects==null||selectionRects.GetLength(0)<2)
            {
                sizingEdge=-1;
                return Cursors.Default;
            }
           else
           {
               if(this.selectionRects[0].Contains(point))
               {
                   sizingEdge=0;
                   return Cursors.SizeAll; 
               }
               if(this.selectionRects[1].Contains(point))
               {
                   sizingEdge=1;
                   return Cursors.SizeAll;
               }
               sizingEdge=-1;
               return Cursors.Default;
            }
        }

        /// <summary>
        /// Moves only the grabbed end point. If both sides of the new bounds are below 2, the
        /// previous points and bounds are restored. The return value is always the bounds from
        /// before the change.
        /// </summary>
        public override RectangleF Inflate(float x, float y)
        {
            RectangleF newRect= this.boundRectangle;
            PointF oldBegin= this.beginPt;
            PointF oldEnd= this.endPt;
            switch(this.sizingEdge)
            {
                case 0:
                    this.beginPt.X +=x;
                    this.beginPt.Y +=y;
                    break;
                case 1:
                    this.endPt.X +=x;
                    this.endPt.Y +=y;
                    break;
            }
            this.boundRectangle=ConstructRect(this.beginPt,this.endPt);
            if( this.boundRectangle.Width <2 &&this.boundRectangle.Height <2)
            {
                this.beginPt = oldBegin;
                this.endPt = oldEnd;
                this.boundRectangle = newRect;
            }
            return newRect;
        }

        /// <summary>
        /// Both points shift together, so the recomputed bounds keep their size.
        /// </summary>
        public override void  Move(float offsetX, float offsetY)
        {
            this.beginPt.X +=offsetX;
            this.beginPt.Y +=offsetY;
            this.endPt.X +=offsetX;
            this.endPt.Y +=offsetY; 
            this.boundRectangle=ConstructRect(this.beginPt,this.endPt);
        }
        /// <summary>
        /// Begin goes to the top-left corner and end to the bottom-right. Example: begin (0,10),
        /// end (10,0), bounds (0,0,10,10); MoveTo(5,5) gives begin (5,5) and end (15,15).
        /// </summary>
        public override void MoveTo(float x, float y)
        {
            this.boundRectangle.X =x;
            this.boundRectangle.Y =y;
            this.beginPt.X =this.boundRectangle.X;
            this.beginPt.Y =this.boundRectangle.Y;
            this.endPt.X=this.boundRectangle.Right;
            this.endPt.Y=this.boundRectangle.Bottom;
        }

        /// <summary>
        /// Uses the same corner mapping as MoveTo: begin at the top-left, end at the bottom-right.
        /// </summary>
        protected override void SetBoundRect(RectangleF rect)
        {
            this.boundRectangle =rect;
            this.beginPt.X =rect.X;
            this.beginPt.Y =rect.Y;
            this.endPt.X=rect.Right;
            this.endPt.Y=rect.Bottom;
        }

        /// <summary>
        /// Only the end point moves. It is set to the bottom-right of the resized bounds.
        /// </summary>
        protected override void SetBoundWidth(float width)
        {
            this.boundRectangle.Width =width;
            this.endPt.X=this.boundRectangle.Right;
            this.endPt.Y=this.boundRectangle.Bottom;
        }

        protected override void SetBoundHeight(float height)
        {
            this.boundRectangle.Height =height;
            this.endPt.X=this.boundRectangle.Right;
            this.endPt.Y=this.boundRectangle.Bottom;
        }
        
        /// <summary>
        /// The branch is picked by where the end point lies relative to the begin point. When the
        /// points share an x or y, several branches match and all of them give the same box.
        /// Example: begin (10,5), end (4,9) gives X 4, Y 5, width 6, height 4.
        /// </summary>
        private RectangleF ConstructRect(PointF pointB,PointF pointE)
        {
            RectangleF rect= RectangleF.Empty;
            if(pointE.X >= pointB.X && pointE.Y >=pointB.Y)
            {
                rect.X =pointB.X;
                rect.Y =pointB.Y;
                rect.Width =(float)Math.Abs(pointE.X -pointB.X );
                rect.Height=(float)Math.Abs(pointE.Y -pointB.Y);
            }
            if(pointE.X >= pointB.X && pointE.Y <=pointB.Y)
            {
                rect.X =pointB.X;
                rect.Y =pointE.Y;
                rect.Width =(float)Math.Abs(pointE.X -pointB.X );
                rect.Height=(float)Math.Abs(pointE.Y -pointB.Y);
            }
            if(pointE.X <= pointB.X && pointE.Y >=pointB.Y)
            {
                rect.X=pointE.X;
                rect.Y=pointB.Y;
                rect.Width =(float)Math.Abs(pointE.X -pointB.X );
                rect.Height=(float)Math.Abs(pointE.Y -pointB.Y );
            }
            if(pointE.X <= pointB.X && pointE.Y <= pointB.Y)
            {
                rect.X =pointE.X;
                rect.Y =pointE.Y;
                rect.Width =(float)Math.Abs(pointE.X -pointB.X );
                rect.Height=(float)Math.Abs(pointE.Y -pointB.Y );
            }
            return rect;
        }
        /// <summary>
        /// The offset must be taken before boundRectangle.X is overwritten. Both points shift by
        /// the offset, whichever of them is on the left.
        /// </summary>
        protected override void SetBoundX(float x)
        {
            float offset = x - this.BoundRectangle.X;
            this.beginPt.X +=offset;
            this.endPt.X +=offset;
            this.boundRectangle.X =x; 
        }
        protected override void SetBoundY(float y)
        {
            // As in SetBoundX, the offset is taken before the field is overwritten, and both
            // points shift by it.
            float offset = y - this.BoundRectangle.Y;
            this.beginPt.Y +=offset;
            this.endPt.Y +=offset;
            this.boundRectangle.Y =y; 
        }
        #endregion 
       
        #region  private method

        /// <summary>
        /// The result is rounded to two decimals. So the zero checks in PointLine also hold for
        /// points closer than about 0.005.
        /// </summary>
        private float Distance(float x1, float y1, float x2, float y2)
        {
            float tempD = (float)System.Math.Sqrt((x1-x2)*(x1-x2) + (y1-y2)*(y1-y2));
            return (float)Math.Round(tempD,2);
        }
        private float Distance(PointF pnt1, PointF pnt2)
        {
            float tempD = (float)System.Math.Sqrt(
                (pnt1.X - pnt2.X) * (pnt1.X - pnt2.X) +
                (pnt1.Y - pnt2.Y) * (pnt1.Y - pnt2.Y));
            return (float)Math.Round(tempD,2);
        }

        /// <summary>
        /// Gives the distance from (xx,yy) to the segment, using the nearer end as the vertex. If
        /// the angle there between the segment and the point exceeds 90°, the point lies past that
        /// end and the distance to the end is returned. Otherwise dist·sin(angle) gives the
        /// perpendicular distance. Example: segment (0,0)-(10,0) and point (3,4) give 5·0.8 = 4,
        /// while (-3,4) gives 5.
        /// </summary>
        private float PointLine(float xx, float yy,float x1,float y1,float x2,float y2)
        {
            float fDist0= Distance(x1,y1,xx,yy);
            if(fDist0==0)
            {
                return 0;
            }
            float fDist1=Distance(x2,y2,xx,yy);
            if(fDist1==0)
            {
                return 0;
            }
            float fDist2=Distance(x1,y1,x2,y2);
            if(fDist2==0)
            {
                return fDist0;
            }
            float B,k,fAngKLine;
            if (fDist0<fDist1)
            {
                // A y difference under 0.3 is treated as horizontal. The direction toward the far
                // end is then 0 or π.
                if( y1 == y2 || Math.Abs(y1 - y2) < 0.3f)
                {
                    if(x1 <x2)
                    {
                        B= 0;
                    }
                    else
                    {
                        B=(float)Math.PI;
                    }
                }
                else
                {
                    // The cosine ratio is clamped to [-1,1], since rounding can push it just
                    // outside and Acos would then return NaN. Acos gives 0 to π, and the
                    // reflection when y1 > y2 extends the angle to the full circle.
                    B= (float) Math.Acos(Math.Max(-1f, Math.Min(1f, (x2-x1)/fDist2)));
                    if( y1> y2)
                    {
                        B= (float)(2*Math.PI-B);
                    }
                }
                k=(float)Math.Acos(Math.Max(-1f, Math.Min(1f, (xx-x1)/fDist0)));
                if( y1>yy)
                {
                    k=(float)(2*Math.PI-k);
                }
                // The difference is folded into 0 to π. Example: angles 0 and 3π/2 differ by 3π/2,
                // which folds to π/2.
                fAngKLine =(float)(k-B);
                if( fAngKLine <0)
                {
                    fAngKLine = -fAngKLine;
                    
                }
                if( fAngKLine > Math.PI )
                {
                    fAngKLine=(float)(2*Math.PI-fAngKLine);
                }
                if( fAngKLine > Math.PI/2.0)
                {
                    return fDist0;
                }
                else
                {
                    return (float)((float)fDist0*Math.Sin(fAngKLine ));
                }
               
            }
            else
            {
                // This mirrors the first branch with the end point as the vertex. The direction is
                // measured toward the begin point, hence π when x1 < x2.
                if( y1 == y2 || Math.Abs(y1 - y2) < 0.3f)
                {
                    if( x1 < x2)
                    {
                        B= (float)Math.PI;
                    }
                    else
                    {
                        B= 0;
                    }
                }
                else
                {
                    B= (float)Math.Acos(Math.Max(-1f, Math.Min(1f, (x1-x2)/fDist2)));
                    if( y2> y1)
                    {
                        B= (float)(2*Math.PI-B);
                    }
                }
                k=(float)Math.Acos(Math.Max(-1f, Math.Min(1f, (xx-x2)/fDist1)));
                if( y2>yy)
                {
                    k=(float)(2*Math.PI-k);
                }
                fAngKLine =(float)(k-B);
                if( fAngKLine <0)
                {
                    fAngKLine = -fAngKLine;
                   
                }
                if( fAngKLine > Math.PI )
                {
                    fAngKLine=(float)(2*Math.PI-fAngKLine);
                }
                if( fAngKLine > Math.PI/2.0)
                {
                    return fDist1;
                }
                else
                {
                    return (float)((float)fDist1*Math.Sin(fAngKLine ));
                }
            }
        }
        #endregion

        /// <summary>
        /// Read-only views of the two points. They are changed through Move, Inflate and the bound
        /// setters.
        /// </summary>
        public PointF beginPoint{ get{ return this.beginPt;}}
        public PointF endPoint{ get{ return this.endPt;}}
    }
    #endregion
}
