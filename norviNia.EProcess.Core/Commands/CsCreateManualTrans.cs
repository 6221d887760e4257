/*
 * Lets the user draw a manual transaction box on the flow document with two left clicks. The first
 * click fixes one corner. Mouse moves then rebuild a preview CsManualTrans from the normalized
 * rectangle between that corner and the pointer. The second click adds a final CsManualTrans to
 * the document and returns to step 0. A click with any other button, or EntityCancel, also drops
 * back to step 0, so the next left click starts a new box. The three point fields carry state
 * between OnMouseDown and OnMouseMove across the clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Commands
{
    /// <summary>
    /// 人工负责点命令类，用于在流程文档中生成一个人工负责点实体对象并显示在文档上
    /// </summary>
    public class CsCreateManualTrans : CsCommand
    {
        #region members
        /// <summary>
        /// Normalized corners of the box: leftTop holds the smaller X and Y and rightBottom the
        /// larger, whichever way the user dragged.
        /// </summary>
        protected PointF leftTop;
        protected PointF rightBottom;
        /// <summary>
        /// Corner fixed by the first click; the other corner is wherever the pointer is.
        /// </summary>
        protected PointF firstpt;
        #endregion
        #region constructor
        /// <summary>
        /// 构造一个人工负责点命令对象
        /// </summary>
        public CsCreateManualTrans()
        {
        }
        /// <summary>
        /// 根据指定流程文档构造一个人工负责点命令对象
        /// </summary>
        /// <param name="document">指定流程文档</param>
        public CsCreateManualTrans(IDocument document)
            : base(document)
        {
            // Step 0 means no click yet; OnMouseDown moves it to 1 and then 2.
            base.commandStep = 0;
            base.commandType = ECommandType.ManualTransaction;
        }
        #endregion

        #region methods override
        /// <summary>
        /// 在鼠标OnMouseDown事件中调用
        /// </summary>
        /// <param name="x">鼠标点击处x坐标</param>
        /// <param name="y">鼠标点击处y坐标</param>
        /// <param name="button">鼠标左、右键</param>
        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {
                // Each left click advances the step before the switch, so 0 becomes 1 on the first
                // click and 1 becomes 2 on the second.
                base.commandStep++;
                switch (commandStep)
                {
                    case 1:
                        {
                            // All three points start at the click, so the box has zero size until
                            // the mouse moves.
                            firstpt.X = rightBottom.X = leftTop.X = x;
                            firstpt.Y = rightBottom.Y = leftTop.Y = y;
                            break;
                        }
                    case 2:
                        {
                            // The four quadrant tests sort the two points into corners. Example: a
                            // first click at (50,40) and a second at (20,90) take the third
                            // branch, giving leftTop (20,40) and rightBottom (50,90), so the
                            // rectangle is at 20,40 with width 30 and height 50. When x or y
                            // equals the first point's coordinate, no branch applies and the
                            // corners keep the values last set by OnMouseMove.
                            if ((x > firstpt.X) && (y > firstpt.Y))
                            {
                                leftTop.X = firstpt.X;
                                leftTop.Y = firstpt.Y;
                                rightBottom.X = x;
                                rightBottom.Y = y;
                            }

                            if ((x > firstpt.X) && (y < firstpt.Y))
                            {
                                leftTop.X = firstpt.X;
                                leftTop.Y = y;
                                rightBottom.X = x;
                                rightBottom.Y = firstpt.Y;
                            }

                            if ((x < firstpt.X) && (y > firstpt.Y))
                            {
                                leftTop.X = x;
                                leftTop.Y = firstpt.Y;
                                rightBottom.X = firstpt.X;
                                rightBottom.Y = y;
                            }

                            if ((x < firstpt.X) && (y < firstpt.Y))
                            {
                                leftTop.X = x;
                                leftTop.Y = y;
                                rightBottom.X = firstpt.X;
                                rightBottom.Y = firstpt.Y;
                            }
                            RectangleF rect = RectangleF.Empty;
                            rect = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                            document.Add(new CsManualTrans(rect));
                            // Resetting to 0 lets the next left click begin a new box and stops
                            // OnMouseMove from updating the preview.
                            commandStep = 0;
                            break;
                        }
                }
            }
            else
            {
                // Any non-left button abandons the box in progress: the preview entity is dropped
                // and the step returns to 0.
                entity = null;
                commandStep = 0;
            }
        }
        /// <summary>
        /// 在鼠标OnMouseMove事件中调用
        /// </summary>
        /// <param name="x">鼠标点击处x坐标</param>
        /// <param name="y">鼠标点击处y坐标</param>
        public override void OnMouseMove(float x, float y)
        {
            // Only step 1, between the two clicks, updates the preview; moves at step 0 are
            // ignored.
            switch (commandStep)
            {
                case 0:
                    break;
                case 1:
                    {
                        if ((x > firstpt.X) && (y > firstpt.Y))
                        {
                            leftTop.X = firstpt.X;
                            leftTop.Y = firstpt.Y;
                            rightBottom.X = x;
                            rightBottom.Y = y;
                        }

                        if ((x > firstpt.X) && (y < firstpt.Y))
                        {
                            leftTop.X = firstpt.X;
                            leftTop.Y = y;
                            rightBottom.X = x;
                            rightBottom.Y = firstpt.Y;
                        }

                        if ((x < firstpt.X) && (y > firstpt.Y))
                        {
                            leftTop.X = x;
                            leftTop.Y = firstpt.Y;
                            rightBottom.X = firstpt.X;
                            rightBottom.Y = y;
                        }

                        if ((x < firstpt.X) && (y < firstpt.Y))
                        {
                            leftTop.X = x;
                            leftTop.Y = y;
                            rightBottom.X = firstpt.X;
                            rightBottom.Y = firstpt.Y;
                        }
                        // A new CsManualTrans is built on every move and stored in the inherited
                        // entity field as the preview; its corners follow the same quadrant rules
                        // as OnMouseDown.
                        RectangleF rect = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                        entity = new CsManualTrans(rect);
                        break;
                    }
            }
        }
        /// <summary>
        /// 放弃在未完成过程中绘制的图形
        /// </summary>
        /// <param name="g"></param>
        public override void EntityCancel(Graphics g)
        {
            // Only the step is reset here; the entity field and the stored points are left as they
            // are, and the next first click overwrites the points.
            commandStep = 0;
        }
        #endregion
    }
}
