/*
 * Implements a drawing command that lets the user place a joint-audit box with two left clicks.
 * The first click fixes the anchor. Mouse moves while commandStep is 1 rebuild a preview
 * CsJoinAuditing in the inherited entity field. The second click adds a final CsJoinAuditing to
 * the document and resets commandStep to 0. Both handlers turn the anchor and the current point
 * into top-left and bottom-right corners, so the rectangle has non-negative size whichever way the
 * mouse was dragged, and any other button drops the preview and restarts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Commands
{
    public class CsCreateJoinAuditing : CsCommand
    {
        /// <summary>
        /// These hold the normalised corners of the rectangle being drawn; firstpt is the anchor
        /// from the first click and is not changed by mouse moves.
        /// </summary>
        protected PointF leftTop;
        protected PointF rightBottom;
        protected PointF firstpt;
        #region 构造函数
        public CsCreateJoinAuditing()
            : base()
        {
        }
        public CsCreateJoinAuditing(IDocument document)
            : base(document)
        {
            commandStep = 0;
            commandType = ECommandType.JointExamine;
        }
        #endregion

        #region 函数
        public override void EntityCancel(Graphics g)
        {
            // Only the step counter is reset; the preview held in entity stays until the next move
            // or non-left click.
            commandStep = 0;
            return;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {

            if (button == MouseButtons.Left)
            {
                // commandStep counts left clicks: 1 records the anchor and 2 finishes. Resetting
                // it to 0 after case 2 keeps the counter within that range.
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

                            // Example: anchor (10, 20) and a second click at (4, 30) match the
                            // third branch, giving leftTop (4, 20), rightBottom (10, 30) and a 6
                            // by 10 rectangle. If x or y equals the anchor, no branch matches and
                            // the corners keep their values from the last move.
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
                            document.Add(new CsJoinAuditing(activityRect));
                            commandStep = 0;
                        }
                        break;
                }
            }
            else
            {
                // Any non-left button clears the preview and returns to waiting for an anchor.
                entity = null;
                commandStep = 0;
            }
        }

        public override void OnMouseMove(float x, float y)
        {
            switch (commandStep)
            {
                // Before the first click there is no anchor, so moves are ignored.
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
                        RectangleF clsInter = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                        // A new preview entity is built on every move; it is held only in entity
                        // and is not added to the document.
                        entity = new CsJoinAuditing(clsInter);

                    }
                    break;

            }
        }
        #endregion

    }
}
