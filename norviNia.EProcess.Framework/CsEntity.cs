/*
 * Base shape entity: it keeps a bounding rectangle, a pen holding the outline style and fill
 * settings, and it provides drawing, hit-testing, moving, grip-based resizing, a property dialog,
 * cloning and custom binary serialization. Draw runs PreDraw, NormalDraw and PostDraw in that
 * order so subclasses can override the steps. Every position and size setter goes through the
 * virtual SetBound* methods, which Inflate also uses. Resizing needs a call order:
 * DrawSelectionBlocks builds the eight grip squares, TrySizing records the grip under the cursor
 * in sizingEdge, and Inflate then moves the edges that grip controls. The mouse methods forward to
 * any subscribed handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Drawing.Drawing2D;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Framework.Forms;

namespace norviNia.EProcess.Framework
{
    /// <summary>
    /// Each delegate receives the entity raising it, the document passed to the matching method,
    /// and the mouse arguments.
    /// </summary>
    public delegate void MouseDownOnEntity(object entity, IDocument document, MouseEventArgs e);
    public delegate void MouseUpOnEntity(object entity, IDocument document, MouseEventArgs e);
    public delegate void MouseClickOnEntity(object entity, IDocument document, MouseEventArgs e);
    public delegate void MouseDoubleClickOnEntity(object entity, IDocument document, MouseEventArgs e);
    public delegate void MouseMoveOnEntity(object entity, IDocument document, MouseEventArgs e);
    public delegate void MouseWheel(object entity, IDocument document, MouseEventArgs e);
    public delegate void PaintOnEntity(Graphics g, object entity, IDocument document, PaintEventArgs e);

    /// <summary>
    /// CsEntity 的摘要说明。
    /// </summary>
    [Serializable()]
    public class CsEntity : IEntity, IActions, ISerializable
    {

        #region 构造函数
        /// <summary>
        /// A new entity takes its style from EntityDefaultProperty, except the gradient color,
        /// which is fixed here.
        /// </summary>
        public CsEntity()
        {
            this.ForeColor = EntityDefaultProperty.EntityForeColor;
            this.PenDashStyle = EntityDefaultProperty.EntityPenStyle;
            this.PenWidth = EntityDefaultProperty.EntityPenWidth;

            this.BackColor = EntityDefaultProperty.EntityBackColor;
            this.GradientBackColor = Color.LemonChiffon;
            this.FillMode = EntityDefaultProperty.EntityEntityFillMode;
            this.HatchStyle = EntityDefaultProperty.EntityHatchStyle;
            this.HatchColor = EntityDefaultProperty.EntityHatchForeColor;
        }

        /// <summary>
        /// Reads the values in the same order GetObjectData writes them. The empty catch means a
        /// missing or mistyped key stops reading at that point, and every later field keeps its
        /// field-initializer value (black pen of width 0.26, fill None, transparent colors) rather
        /// than the EntityDefaultProperty values the public constructor uses.
        /// </summary>
        protected CsEntity(SerializationInfo info, StreamingContext context)
        {
            try
            {
                boundRectangle = (RectangleF)info.GetValue("BoundRectangle", typeof(RectangleF));
                // The color, width and dash style go straight into the pen, which is where the
                // ForeColor, PenWidth and PenDashStyle properties keep them.
                pen.Color = (Color)info.GetValue("ForeColor", typeof(Color));
                pen.Width = info.GetSingle("PenWidth");
                pen.DashStyle = (DashStyle)info.GetValue("PenDashStyle", typeof(DashStyle));
                this.FillMode = (EntityFillMode)info.GetValue("FillMode", typeof(EntityFillMode));
                this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
                this.GradientBackColor = (Color)info.GetValue("GradientBackColor", typeof(Color));
                this.HatchColor = (Color)info.GetValue("HatchColor", typeof(Color));
                this.HatchStyle = (HatchStyle)info.GetValue("HatchStyle", typeof(HatchStyle));
                this.CsEtityType = (EntityType)info.GetValue("CsEtityType", typeof(EntityType));
                this.NavStartActivityID = (string)info.GetString("NavStartActivityID");
                this.NavEndActivityID = (string)info.GetString("NavEndActivityID");
            }
            catch
            {

            }
        }
        #endregion

        #region protected成员

        /// <summary>
        /// GetObjectData never writes this field, so any entity that is deserialized or produced by
        /// Clone has it null.
        /// </summary>
        [NonSerializedAttribute()]
        public NavRectangleBound GetNavRectangleBound;
        /// <summary>
        /// The single source of geometry for pickup, moving, resizing, filling and the grips; it
        /// stays Empty until a caller or subclass sets it.
        /// </summary>
        protected RectangleF boundRectangle = RectangleF.Empty;
        /// <summary>
        /// -1 means no grip is active; 0 to 7 index selectionRects in the order
        /// SetSelectionBlockRectangles builds them.
        /// </summary>
        protected int sizingEdge = -1;
        protected Pen pen = new Pen(Color.Black, 0.26F);//0.26
        /// <summary>
        /// Stays null until DrawSelectionBlocks runs, and TrySizing treats that as "no grip".
        /// </summary>
        protected RectangleF[] selectionRects = null;
        #endregion

        #region 对图元的操作方法
        /// <summary>
        /// The keys must match the ones the serialization constructor reads. Subclasses call this
        /// first and then add their own keys, as CsArc does.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("BoundRectangle", boundRectangle);
            info.AddValue("ForeColor", pen.Color);
            info.AddValue("PenWidth", pen.Width);
            info.AddValue("PenDashStyle", pen.DashStyle);
            info.AddValue("FillMode", this.FillMode);
            info.AddValue("BackColor", this.BackColor);
            info.AddValue("GradientBackColor", this.GradientBackColor);
            info.AddValue("HatchColor", this.HatchColor);
            info.AddValue("HatchStyle", this.HatchStyle);
            info.AddValue("CsEtityType", this.CsEtityType);
            info.AddValue("NavStartActivityID", this.NavStartActivityID);
            info.AddValue("NavEndActivityID", this.NavEndActivityID);
        }

        /// <summary>
        /// 绘制图元
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            // Set on every call because the same Graphics may have been changed by other drawing.
            g.SmoothingMode = SmoothingMode.HighQuality;
            pen.LineJoin = LineJoin.Round;
            PreDraw(g);
            NormalDraw(g);
            PostDraw(g);
        }

        public virtual void DrawSelectionBlocks(Graphics g, bool isRef)
        {
            // The grips are rebuilt on every call so they follow the current bounds and the
            // device's pixel scale.
            SetSelectionBlockRectangles(g);
            foreach (RectangleF rect in selectionRects)
            {
                // A reference selection gets filled squares; otherwise outlines are drawn with a
                // pen 1/DpiX wide.
                if (isRef)
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else
                {
                    g.DrawRectangle(new Pen(SystemColors.Highlight, 1 / g.DpiX), rect.X, rect.Y, rect.Width, rect.Height);
                }

            }
        }

        /// <summary>
        /// 图元拾取
        /// </summary>
        public virtual bool Pickup(PointF point)
        {
            // A point hit counts anywhere inside the bounding rectangle, whatever shape a subclass
            // draws.
            return boundRectangle.Contains(point);
        }

        public virtual bool Pickup(RectangleF rect)
        {
            // A rubber-band selection picks the entity only when the rectangle fully encloses its
            // bounds, not when it merely overlaps them.
            return rect.Contains(boundRectangle);
        }

        /// <summary>
        /// 图元拖动
        /// </summary>
        public virtual void Move(float offsetX, float offsetY)
        {
            boundRectangle.X += offsetX;
            boundRectangle.Y += offsetY;
        }

        public virtual void MoveTo(float x, float y)
        {
            // Moves the top-left corner to (x, y) and keeps the size.
            boundRectangle.X = x;
            boundRectangle.Y = y;
        }


        /// <summary>
        /// 图元拖放尺寸调整
        /// </summary>
        public virtual Cursor TrySizing(PointF point)
        {
            // Until selection blocks have been drawn there are no grips, so no edge can be picked.
            if ((selectionRects == null) || (selectionRects.GetLength(0) < 8))
            {
                sizingEdge = -1;
                return Cursors.Default;
            }

            // Grips are tested in index order and the first match wins, which matters when the
            // squares overlap on a very small shape.
            if (selectionRects[0].Contains(point))
            {
                sizingEdge = 0;
                return Cursors.SizeNWSE;
            }
            else if (selectionRects[1].Contains(point))
            {
                sizingEdge = 1;
                return Cursors.SizeNS;
            }
            else if (selectionRects[2].Contains(point))
            {
                sizingEdge = 2;
                return Cursors.SizeNESW;
            }
            else if (selectionRects[3].Contains(point))
            {
                sizingEdge = 3;
                return Cursors.SizeWE;
            }
            else if (selectionRects[4].Contains(point))
            {
                sizingEdge = 4;
                return Cursors.SizeWE;
            }
            else if (selectionRects[5].Contains(point))
            {
                sizingEdge = 5;
                return Cursors.SizeNESW;
            }
            else if (selectionRects[6].Contains(point))
            {
                sizingEdge = 6;
                return Cursors.SizeNS;
            }
            else if (selectionRects[7].Contains(point))
            {
                sizingEdge = 7;
                return Cursors.SizeNWSE;
            }
            else
            {
                sizingEdge = -1;
                return Cursors.Default;
            }
        }

        /// <summary>
        /// Applies a mouse offset to the edges owned by the active grip. Example: with bounds
        /// (10,10,50,40), grip 0 (top-left) and offset (5,3), X and Y become 15 and 13 while Width
        /// and Height shrink to 45 and 37, so the bottom-right corner stays where it is. With no
        /// active grip nothing changes.
        /// </summary>
        public virtual RectangleF Inflate(float x, float y)
        {
            // rect is a copy of the bounds before the change; it is both the rollback value and
            // the return value.
            RectangleF rect = boundRectangle;
            switch (sizingEdge)
            {
                case 0://边上的端点，拉伸这条边
                    // These go through the X, Y, Width and Height setters, so a subclass that
                    // overrides SetBound* sees every step of the resize.
                    X += x;
                    Y += y;
                    Width -= x;
                    Height -= y;
                    break;
                case 1://边上的端点，拉伸这条边
                    Y += y;
                    Height -= y;
                    break;
                case 2://边上的端点，拉伸这条边
                    Width += x;
                    Y += y;
                    Height -= y;
                    break;
                case 3://边上的端点，拉伸这条边
                    X += x;
                    Width -= x;
                    break;
                case 4://边上的端点，拉伸这条边
                    Width += x;
                    break;
                case 5://边上的端点，拉伸这条边
                    X += x;
                    Width -= x;
                    Height += y;
                    break;
                case 6://边上的端点，拉伸这条边
                    Height += y;
                    break;
                case 7://边上的端点，拉伸这条边
                    Width += x;
                    Height += y;
                    break;
            }//switch

            // A result narrower or shorter than 2 units is undone, so a drag cannot collapse or
            // flip the shape.
            if (boundRectangle.Width < 2 || boundRectangle.Height < 2)
                boundRectangle = rect;//使图元保存现状

            // Returns the bounds as they were before this call, not the new ones.
            return rect;
        }

        /// <summary>
        /// 外观调整
        /// </summary>
        public virtual DialogResult ShowPropertyDialog()
        {
            // The dialog opens pre-filled with the current style, and the values are copied back
            // only when it closes with OK. GradientBackColor is not passed to it.
            DlgEntityProps dlg = new DlgEntityProps();
            dlg.EntityForeColor = this.ForeColor;
            dlg.EntityPenStyle = this.PenDashStyle;
            dlg.EntityPenWidth = this.PenWidth;

            dlg.EntityEntityFillMode = this.FillMode;
            dlg.EntityBackColor = this.BackColor;
            dlg.EntityHatchStyle = this.HatchStyle;
            dlg.EntityHatchForeColor = this.HatchColor;

            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.ForeColor = (Color)dlg.EntityForeColor;
                this.PenDashStyle = (DashStyle)dlg.EntityPenStyle;
                this.PenWidth = (float)dlg.EntityPenWidth;

                this.FillMode = (EntityFillMode)dlg.EntityEntityFillMode;
                this.BackColor = (Color)dlg.EntityBackColor;
                this.HatchStyle = (HatchStyle)dlg.EntityHatchStyle;
                this.HatchColor = (Color)dlg.EntityHatchForeColor;
            }

            return result;
        }

        public virtual IEntity Clone()
        {
            // Makes a deep copy by serializing into memory and deserializing, so the copy holds
            // only what GetObjectData writes and the serialization constructors read back. On any
            // exception it shows the message in a box and returns null.
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            try
            {
                bf.Serialize(ms, this);
                // GetBuffer returns the stream's internal array, which is reused as the source for
                // deserialization.
                byte[] buffer = ms.GetBuffer();
                ms.Close();

                ms = new MemoryStream(buffer);

                IEntity entity = (IEntity)bf.Deserialize(ms);
                return entity;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
            finally
            {
                // Closes whichever stream ms refers to at that point: the second one after a
                // successful reassignment, or the first if serialization failed.
                ms.Close();
            }
            return null;
        }

        public virtual string[] GetSpecialOperations(float x, float y)
        {
            // By default an entity offers no extra context operations, and DoSpecialWork below
            // refuses any of them.
            return new string[0];
        }

        public virtual bool DoSpecialWork(string s)
        {
            return false;
        }

        /// <summary>
        /// 绘制图元操作使用的结点
        /// </summary>
        protected virtual void PreDraw(Graphics g)
        {
        }
        /// <summary>
        /// 绘制图元
        /// </summary>
        protected virtual void NormalDraw(Graphics g)
        {
            //绘制图形实体
            if (boundRectangle.IsEmpty)
                return;

            // With FillMode None nothing is filled; with Solid a transparent BackColor is skipped;
            // every other mode uses a hatch of HatchColor on BackColor.
            if (this.FillMode == EntityFillMode.None)
                return;
            if (this.FillMode == EntityFillMode.Solid)
            {
                if (this.BackColor != Color.Transparent)
                    g.FillRectangle(new SolidBrush(this.BackColor), boundRectangle.X, boundRectangle.Y, boundRectangle.Width, boundRectangle.Height);
            }
            else
            {
                g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor),
                    boundRectangle.X, boundRectangle.Y, boundRectangle.Width, boundRectangle.Height);
            }
        }
        protected virtual void PostDraw(Graphics g)
        {
        }

        #endregion

        #region private成员

        protected virtual void SetSelectionBlockRectangles(Graphics g)
        {
            // Grip order: 0 top-left, 1 top-middle, 2 top-right, 3 middle-left, 4 middle-right, 5
            // bottom-left, 6 bottom-middle, 7 bottom-right. Each is a 4×4 square centred on its
            // spot.
            selectionRects = new RectangleF[8];
            // The bounds are converted with PageToPixel so each grip can be laid out as 4 by 4
            // units in that space, then converted back with PixelToPage.
            Rectangle rect = PageUnitConvert.PageToPixel(boundRectangle, g);
            selectionRects[0] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[1] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left + rect.Width / 2 - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[2] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[3] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Top + rect.Height / 2 - 2), new Size(4, 4)), g);
            selectionRects[4] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Top + rect.Height / 2 - 2), new Size(4, 4)), g);
            selectionRects[5] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Bottom - 2), new Size(4, 4)), g);
            selectionRects[6] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left + rect.Width / 2 - 2, rect.Bottom - 2), new Size(4, 4)), g);
            selectionRects[7] = PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Bottom - 2), new Size(4, 4)), g);
        }

        /// <summary>
        /// These setters are the only write path used by the public geometry properties and
        /// Inflate, so overriding them lets a subclass keep dependent points in step with the
        /// bounds.
        /// </summary>
        protected virtual void SetBoundRect(RectangleF rect)
        {
            boundRectangle = rect;
        }

        protected virtual void SetBoundX(float x)
        {
            boundRectangle.X = x;
        }

        protected virtual void SetBoundY(float y)
        {
            boundRectangle.Y = y;
        }

        protected virtual void SetBoundWidth(float width)
        {
            boundRectangle.Width = width;
        }

        protected virtual void SetBoundHeight(float height)
        {
            boundRectangle.Height = height;
        }
        #endregion

        #region 属性

        public RectangleF BoundRectangle
        {
            get
            {
                return boundRectangle;
            }
            set
            {
                SetBoundRect(value);
            }
        }
        public float X
        {
            get
            {
                return boundRectangle.X;
            }
            set
            {
                SetBoundX(value);
            }
        }
        public float Y
        {
            get
            {
                return boundRectangle.Y;
            }
            set
            {
                SetBoundY(value);
            }
        }
        public float Width
        {
            get
            {
                return boundRectangle.Width;
            }
            set
            {
                SetBoundWidth(value);
            }
        }
        public float Height
        {
            get
            {
                return boundRectangle.Height;
            }
            set
            {
                SetBoundHeight(value);
            }
        }

        public float Left
        {
            get
            {
                return boundRectangle.Left;
            }
        }
        public float Top
        {
            get
            {
                return boundRectangle.Top;
            }
        }
        public float Right
        {
            get
            {
                return boundRectangle.Right;
            }
        }
        public float Bottom
        {
            get
            {
                return boundRectangle.Bottom;
            }
        }
        /// <summary>
        /// Horizontal midpoint of the bounds; for bounds (10,20,40,30), Center is 30 and Middle
        /// below is 35.
        /// </summary>
        public float Center
        {
            get
            {
                return boundRectangle.Left + boundRectangle.Width / 2;
            }
        }
        public float Middle
        {
            get
            {
                return boundRectangle.Top + boundRectangle.Height / 2;
            }
        }
        public int SizingEdge
        {
            get
            {
                return sizingEdge;
            }
        }

        /// <summary>
        /// The outline style lives in the pen rather than in separate fields, which is why
        /// serialization reads and writes pen.Color, pen.Width and pen.DashStyle.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return pen.Color;
            }
            set
            {
                pen.Color = value;
            }
        }
        public float PenWidth
        {
            get
            {
                return pen.Width;
            }
            set
            {
                pen.Width = value;
            }
        }
        public DashStyle PenDashStyle
        {
            get
            {
                return pen.DashStyle;
            }
            set
            {
                pen.DashStyle = value;
            }
        }
        #endregion

        #region 填充颜色
        /// <summary>
        /// These initial values apply to the serialization constructor; the public constructor
        /// overwrites them with EntityDefaultProperty values and LemonChiffon.
        /// </summary>
        private EntityFillMode fillMode = EntityFillMode.None;
        private Color backColor = Color.Transparent;
        private Color gradientBackColor = Color.Transparent;
        private Color hatchColor = Color.Black;
        private HatchStyle hatchStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;

        public EntityFillMode FillMode
        {
            get { return fillMode; }
            set { fillMode = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color GradientBackColor
        {
            get { return gradientBackColor; }
            set { gradientBackColor = value; }
        }

        public Color HatchColor
        {
            get { return hatchColor; }
            set { hatchColor = value; }
        }

        public HatchStyle HatchStyle
        {
            get { return hatchStyle; }
            set { hatchStyle = value; }
        }
        #endregion

        #region csdesigner的字段
        /// <summary>
        /// The type and the two activity IDs are written and read by the serialization code, so
        /// they survive Clone.
        /// </summary>
        private EntityType csEtityType = EntityType.psUnknown;
        public EntityType CsEtityType
        {
            get { return csEtityType; }
            set { csEtityType = value; }
        }

        private string navStartActivityID;

        public string NavStartActivityID
        {
            get { return navStartActivityID; }
            set { navStartActivityID = value; }
        }
        private string navEndActivityID;

        public string NavEndActivityID
        {
            get { return navEndActivityID; }
            set { navEndActivityID = value; }
        }
        #endregion

        #region 图元事件
        public virtual event EntityChangingHandler EntityChanged;

        public virtual event MouseDownOnEntity EntityMouseDown;

        public virtual event MouseUpOnEntity EntityMouseUp;

        public virtual event MouseClickOnEntity EntityMouseClick;

        public virtual event MouseDoubleClickOnEntity EntityMouseDoubleClick;

        public virtual event MouseMoveOnEntity EntityMouseMove;

        public virtual event MouseWheel EntityMouseWheel;

        public virtual event PaintOnEntity EntityPaint;

        /// <summary>
        /// Each raiser does nothing when no handler is attached, and passes this entity as the
        /// first argument.
        /// </summary>
        public virtual void MouseDown(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseDown != null)
                EntityMouseDown(this, document, e);
        }
        public virtual void MouseUp(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseUp != null)
                EntityMouseUp(this, document, e);
        }
        public virtual void MouseClick(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseClick != null)
                EntityMouseClick(this, document, e);
        }
        public virtual void MouseDoubleClick(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseDoubleClick != null)
                EntityMouseDoubleClick(this, document, e);
        }
        public virtual void MouseMove(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseMove != null)
                EntityMouseMove(this, document, e);
        }
        public virtual void MouseWheel(IDocument document, MouseEventArgs e)
        {
            if (EntityMouseWheel != null)
                EntityMouseWheel(this, document, e);
        }
        #endregion
    }
}
