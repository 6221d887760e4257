/*
 * Turns two left clicks on the board into a CsEnd box. The first click fixes an anchor, each mouse
 * move keeps a preview CsEnd in the inherited entity field, and the second click adds the finished
 * box to the document. commandStep carries the state between calls: each left click increments it,
 * and the switch acts on the BeginDrawRectangle and EndDrawRectangle steps. Finishing, cancelling
 * or a non-left click sets it back to 0. Both handlers sort the anchor and the current point into
 * top-left and bottom-right corners, so a drag in any direction gives a box of positive size.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Properties;
using norviNia.EProcess.Framework;



namespace norviNia.EProcess.Core.Commands
{
	/// <summary>
	/// 创建矩形框结束活动。
	/// </summary>
    public class CsCreateEnd : CsCommand
    {
        /// <summary>
        /// firstpt is the anchor from the first click; leftTop and rightBottom hold the sorted
        /// corners from the latest move or click.
        /// </summary>
        protected PointF leftTop, rightBottom, firstpt;
        public CsCreateEnd()
        {
        }

        public CsCreateEnd(IDocument document)
            : base(document)
        {
            // Starting at 0 means the next left click begins a new rectangle.
            this.commandStep = 0;
            this.commandType = ECommandType.EndNode;
        }

        #region ICommand Members


        /// <summary>
        /// Resetting the step drops any half-drawn rectangle, so the next left click takes a new
        /// anchor.
        /// </summary>
        public override void EntityCancel(Graphics g)
        {
            this.commandStep = 0;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {
                commandStep++;
                switch (commandStep)
                {
                    // All three points start at the click, so a move made before any drag gives a
                    // zero-size box.
                    case (int)(CreateEnd.BeginDrawRectangle):
                        firstpt.X = rightBottom.X = leftTop.X = x;
                        firstpt.Y = rightBottom.Y = leftTop.Y = y;
                        break;

                    case (int)(CreateEnd.EndDrawRectangle):
                        // The four branches cover each quadrant of the second point relative to
                        // the anchor. Example: anchor (10,10) and a click at (4,20) take the third
                        // branch, giving leftTop (4,10) and rightBottom (10,20). If x or y equals
                        // the anchor's coordinate, no branch runs and the corners keep their
                        // values from the last mouse move.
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

                        //Create Activity on Board.

                        RectangleF rectangle = RectangleF.Empty;
                        // The corners are already sorted, so Math.Abs only guards the size; the
                        // example above gives a box at (4,10) of width 6 and height 10.
                        rectangle = new RectangleF(leftTop.X, leftTop.Y,
                            Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                        document.Add(new CsEnd(rectangle));
                        // Back to 0 so the next left click starts a fresh box.
                        this.commandStep = 0;
                        break;
                }
            }
            else
            {
                // Any other button drops the preview and the pending anchor.
                this.entity = null;
                this.commandStep = 0;
            }
        }

        public override void OnMouseMove(float x, float y)
        {
            switch (commandStep)
            {
                // Before the first click there is no anchor, so moves do nothing.
                case 0:
                    break;
                case (int)(CreateEnd.BeginDrawRectangle):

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

                    RectangleF rectangle = new RectangleF(leftTop.X, leftTop.Y,
                        Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                    // A new preview replaces the old one on every move; it reaches the document
                    // only on the second click.
                    entity = new CsEnd(rectangle);
                    break;
            }
        }

        #endregion
    }
}
