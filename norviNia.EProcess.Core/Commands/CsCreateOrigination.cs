/*
 * Implements the drawing command that places a flow origination box. A left click sets the anchor,
 * moving the mouse updates a preview CsOrigination in the inherited entity field, and a second
 * left click adds a CsOrigination to the document. commandStep goes from 0 (idle) to 1 (anchor
 * set) and is put back to 0 after the box is added, on cancel, or when a non-left button is
 * pressed. The same corner normalisation runs on move and on the final click, so the box is
 * correct in any drag direction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Commands
{
    public class CsCreateOrigination : CsCommand
    {
        /// <summary>
        /// leftTop and rightBottom hold the normalised corners, and firstpt keeps the first-click
        /// point used as the fixed corner.
        /// </summary>
        protected PointF leftTop;
        protected PointF rightBottom;
        protected PointF firstpt;

        #region 构造函数
        public CsCreateOrigination()
            : base()
        {
        }
        public CsCreateOrigination(IDocument document)
            : base(document)
        {
            // The document passed here is the one the finished CsOrigination is added to.
            commandStep = 0;
            commandType = ECommandType.ctFlowOriginate;
        }
        #endregion

        #region 函数
        public override void EntityCancel(Graphics g)
        {
            commandStep = 0;
            return;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {

            if (button == MouseButtons.Left)
            {
                // The step is raised before the switch, so the first click is handled as case 1
                // and the second as case 2.
                commandStep++;
                switch (commandStep)
                {
                    case 1:
                        {
                            firstpt.X = rightBottom.X = leftTop.X = x;
                            firstpt.Y = rightBottom.Y = leftTop.Y = y;

                        }
                        break;
                    case 2:
                        {

                            // Example: anchor (50, 40) and a second click at (80, 10) take the
                            // second branch, giving leftTop (50, 10), rightBottom (80, 40) and a
                            // 30 by 30 box. A click level with the anchor on either axis matches
                            // no branch and reuses the corners left by the last mouse move.
                            if (x > firstpt.X && y > firstpt.Y)
                            {
                                leftTop.X = firstpt.X;
                                leftTop.Y = firstpt.Y;
                                rightBottom.X = x;
                                rightBottom.Y = y;
                            }
                            if (x > firstpt.X && y < firstpt.Y)
                            {
                                leftTop.X = firstpt.X;
                                leftTop.Y = y;
                                rightBottom.X = x;
                                rightBottom.Y = firstpt.Y;
                            }
                            if (x < firstpt.X && y > firstpt.Y)
                            {
                                leftTop.X = x;
                                leftTop.Y = firstpt.Y;
                                rightBottom.X = firstpt.X;
                                rightBottom.Y = y;
                            }
                            if (x < firstpt.X && y < firstpt.Y)
                            {
                                leftTop.X = x;
                                leftTop.Y = y;
                                rightBottom.X = firstpt.X;
                                rightBottom.Y = firstpt.Y;
                            }
                            RectangleF activityRect = RectangleF.Empty;
                            activityRect = new RectangleF(leftTop.X, leftTop.Y, Math.Abs
                                (rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                            document.Add(new CsOrigination(activityRect));
                            // Resetting to 0 lets the next left click start a new box with this
                            // same command.
                            commandStep = 0;
                        }
                        break;

                }
            }
            else
            {
                // A non-left click abandons the box in progress and clears the preview.
                entity = null;
                commandStep = 0;
            }
        }

        public override void OnMouseMove(float x, float y)
        {
            switch (commandStep)
            {
                case 0:
                    break;
                case 1:
                    {
                        if (x > firstpt.X && y > firstpt.Y)
                        {
                            leftTop.X = firstpt.X;
                            leftTop.Y = firstpt.Y;
                            rightBottom.X = x;
                            rightBottom.Y = y;
                        }
                        if (x > firstpt.X && y < firstpt.Y)
                        {
                            leftTop.X = firstpt.X;
                            leftTop.Y = y;
                            rightBottom.X = x;
                            rightBottom.Y = firstpt.Y;
                        }
                        if (x < firstpt.X && y > firstpt.Y)
                        {
                            leftTop.X = x;
                            leftTop.Y = firstpt.Y;
                            rightBottom.X = firstpt.X;
                            rightBottom.Y = y;
                        }
                        if (x < firstpt.X && y < firstpt.Y)
                        {
                            leftTop.X = x;
                            leftTop.Y = y;
                            rightBottom.X = firstpt.X;
                            rightBottom.Y = firstpt.Y;
                        }
                        // Width and height come from the difference between the corners. The
                        // preview is replaced on each move and is not put in the document until
                        // the second click.
                        RectangleF clsInter = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                        entity = new CsOrigination(clsInter);

                    }
                    break;

            }
        }
        #endregion

    }
}
