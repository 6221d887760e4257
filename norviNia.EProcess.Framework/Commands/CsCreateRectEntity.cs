/*
 * Lets the user draw a rectangle-based entity with two left clicks. commandStep counts the clicks:
 * 0 waits, and 1 holds an anchor from the first click. While it is 1, OnMouseMove rebuilds a
 * preview in the inherited entity field from the anchor and the cursor. The second click puts the
 * corners in order, builds the final rectangle, adds a CsRectEntity of the chosen kind to the
 * document and returns to 0. Any non-left click drops the preview and returns to 0.
 */
namespace norviNia.EProcess.Framework.Commands
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using norviNia.EProcess.Framework.Entities;
    using global::System.Diagnostics;

    /// <summary>
    /// CsCreateRectEntity 的摘要说明。
    /// </summary>
    public class CsCreateRectEntity : CsCommand
    {
        #region Instance field definition
        /// <summary>
        /// The ordered corners: once a branch below has matched, leftTop holds the smaller X and Y
        /// of the two points and rightBottom the larger, so the extents taken from them are not
        /// negative.
        /// </summary>
        protected PointF leftTop;
        protected PointF rightBottom;
        /// <summary>
        /// The first click, kept unchanged so that each later cursor position can be compared with
        /// it.
        /// </summary>
        protected PointF firstpt;
        protected RectEntityType metaType = RectEntityType.Rectangle;
        #endregion

        #region Construction
        public CsCreateRectEntity()
        { }

        /// <summary>
        /// Starts the command waiting for its first click. MetaType decides what kind of entity the
        /// finished command adds and whether its box is made square.
        /// </summary>
        public CsCreateRectEntity(IDocument document, RectEntityType MetaType)
            : base(document)
        {
            this.commandStep = 0;
            this.commandType = ECommandType.ctRectEntity;
            this.metaType = MetaType;
        }
        #endregion

        #region Methods

        #region Cancel
        public override void EntityCancel(Graphics g)
        {
            this.commandStep = 0;
        }
        #endregion

        #region OnMouseDown
        /// <summary>
        /// The left button advances the two-click sequence: the first click anchors a corner and
        /// the second adds the entity. Any other button cancels it.
        /// </summary>
        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {
                // The step is raised before the switch, so the first left click reaches case 1 and
                // the second reaches case 2.
                this.commandStep++;

                switch (this.commandStep)
                {
                    case 1: //引用第一点
                        // All three points start at the click, so the corners hold usable values
                        // before any mouse move.
                        this.firstpt.X = this.rightBottom.X = this.leftTop.X = x;
                        this.firstpt.Y = this.rightBottom.Y = this.leftTop.Y = y;
                        break;
                    // The four branches use strict comparisons. When x equals firstpt.X or y
                    // equals firstpt.Y, none of them runs, and the corners keep the values set by
                    // the last mouse move or the first click. For example, a first click at
                    // (40,30) and a second at (10,10) take the last branch, giving leftTop (10,10)
                    // and rightBottom (40,30).
                    case 2: //仪器第二点
                        //以第一点的左侧为基准判断第二点是上下位置关系
                        if (x > this.firstpt.X && y > this.firstpt.Y)
                        {
                            this.leftTop.X = this.firstpt.X;
                            this.leftTop.Y = this.firstpt.Y;
                            this.rightBottom.X = x;
                            this.rightBottom.Y = y;
                        }
                        if (x > this.firstpt.X && y < this.firstpt.Y)
                        {
                            this.leftTop.X = this.firstpt.X;
                            this.leftTop.Y = y;
                            this.rightBottom.X = x;
                            this.rightBottom.Y = this.firstpt.Y;
                        }
                        if (x < this.firstpt.X && y > this.firstpt.Y)
                        {
                            this.leftTop.X = x;
                            this.leftTop.Y = this.firstpt.Y;
                            this.rightBottom.X = this.firstpt.X;
                            this.rightBottom.Y = y;
                        }
                        if (x < this.firstpt.X && y < this.firstpt.Y)
                        {
                            this.leftTop.X = x;
                            this.leftTop.Y = y;
                            this.rightBottom.X = this.firstpt.X;
                            this.rightBottom.Y = this.firstpt.Y;
                        }
                        RectangleF rect = RectangleF.Empty;
                        //正方形或圆
                        if ((this.metaType == RectEntityType.Round || this.metaType == RectEntityType.Square))
                        {
                            // For Round and Square the side is the shorter of the two extents. For
                            // example, leftTop (10,10) and rightBottom (40,30) give a width of 30
                            // and a height of 20, so the box is 20 by 20 at (10,10). The box stays
                            // at leftTop, not at the first click.
                            float width = Math.Abs(this.rightBottom.X - this.leftTop.X);
                            float height = Math.Abs(this.rightBottom.Y - this.leftTop.Y);
                            float rectWidth;
                            if (width < height)
                            {
                                rectWidth = width;
                            }
                            else
                            {
                                rectWidth = height;
                            }
                            rect = new RectangleF(leftTop.X, leftTop.Y, rectWidth, rectWidth);
                        }
                        else //矩形
                        {
                            rect = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(this.rightBottom.X - this.leftTop.X), Math.Abs(this.rightBottom.Y - this.leftTop.Y));
                        }
                        this.document.Add(new CsRectEntity(this.metaType, rect));
                        // Back to step 0 so the next left click anchors a new entity; the switch
                        // has no case for a third step.
                        this.commandStep = 0 ;
                        break;
                }
            }
            else //按下鼠标右键取消
            {
                // Clearing the preview and the step abandons the half-drawn entity, and nothing is
                // added to the document.
                this.entity = null;
                this.commandStep = 0;
            }
        }
        #endregion

        #region OnMouseMove
        /// <summary>
        /// Between the two clicks, a preview entity is rebuilt on each move as a full rectangle,
        /// even for a square or circle.
        /// </summary>
        public override void OnMouseMove(float x, float y)
        {
            // Step 0 means there is no anchor yet, so moves are ignored until the first click.
            switch (this.commandStep)
            {
                case 0: //稍等
                    break;
                case 1: //绘制rectentity
                    //以第一点的左侧为基准判断第二点是上下位置关系
                    if (x > this.firstpt.X && y > this.firstpt.Y)
                    {
                        this.leftTop.X = this.firstpt.X;
                        this.leftTop.Y = this.firstpt.Y;
                        this.rightBottom.X = x;
                        this.rightBottom.Y = y;
                    }
                    if (x > this.firstpt.X && y < this.firstpt.Y)
                    {
                        this.leftTop.X = this.firstpt.X;
                        this.leftTop.Y = y;
                        this.rightBottom.X = x;
                        this.rightBottom.Y = this.firstpt.Y;
                    }
                    if (x < this.firstpt.X && y > this.firstpt.Y)
                    {
                        this.leftTop.X = x;
                        this.leftTop.Y = this.firstpt.Y;
                        this.rightBottom.X = this.firstpt.X;
                        this.rightBottom.Y = y;
                    }
                    if (x < this.firstpt.X && y < this.firstpt.Y)
                    {
                        this.leftTop.X = x;
                        this.leftTop.Y = y;
                        this.rightBottom.X = this.firstpt.X;
                        this.rightBottom.Y = this.firstpt.Y;
                    }
                    RectangleF rect = new RectangleF(this.leftTop.X, this.leftTop.Y, Math.Abs(this.rightBottom.X - this.leftTop.X), Math.Abs(this.rightBottom.Y - this.leftTop.Y));
                    // Each move replaces the preview entity with a new one rather than resizing
                    // the old one.
                    this.entity = new CsRectEntity(this.metaType, rect);
                    break;
            }
        }
        #endregion

        #endregion
    }
}
