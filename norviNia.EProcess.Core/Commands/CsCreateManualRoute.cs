/*
 * Lets the user drag out a manual-route rectangle on the document with two left clicks. The first
 * click fixes an anchor point and moves the command to step 1. While in step 1, OnMouseMove builds
 * a normalized rectangle from the anchor and the cursor and keeps it in the inherited entity field
 * as a preview. The second click normalizes the same way, adds a new CsManualRoute for that
 * rectangle to the document and returns to step 0. Any other mouse button, or EntityCancel, also
 * drops back to step 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Commands
{
    public class CsCreateManualRoute : CsCommand
    {
        /// <summary>
        /// leftTop and rightBottom hold the normalized corners worked out from firstpt, the anchor
        /// of the first click, and the latest point.
        /// </summary>
        protected PointF leftTop;
        protected PointF rightBottom;
        protected PointF firstpt;
        public CsCreateManualRoute()
        {
        }
        public CsCreateManualRoute(IDocument document)
            : base(document)
        {
            // Step 0 means the command is waiting for its first click.
            this.commandStep = 0;
            this.commandType = ECommandType.ManualRoute;

    

        }

        public override void EntityCancel(Graphics g)
        {
            this.commandStep = 0;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {

                // The step is raised before the switch, so the first click is handled as case 1
                // and the second as case 2. Case 2 resets the step to 0, so the next click starts
                // a new rectangle.
                commandStep++;
                switch (commandStep)
                {
                    case 1:
                        // All three points start at the click, so the corners hold no values from
                        // an earlier rectangle.
                        this.firstpt.X = this.rightBottom.X = this.leftTop.X = x;
                        this.firstpt.Y = this.rightBottom.Y = this.leftTop.Y = y;
                        break;


                    case 2:
                        // Each branch handles one quadrant of the click relative to the anchor.
                        // For example, anchor (50,40) and click (20,70) take the third branch,
                        // giving leftTop (20,40), rightBottom (50,70) and size 30 by 30. If the
                        // click shares an X or Y with the anchor, no branch runs, and the corners
                        // from the last mouse move are used.
                        if (x > this.firstpt.X && y > this.firstpt.Y)
                        {
                            leftTop.X = this.firstpt.X;
                            leftTop.Y = this.firstpt.Y;
                            rightBottom.X = x;
                            rightBottom.Y = y;
                        }
                        if (x > this.firstpt.X && y < this.firstpt.Y)
                        {
                            leftTop.X = this.firstpt.X;
                            leftTop.Y = y;
                            rightBottom.X = x;
                            rightBottom.Y = this.firstpt.Y;
                        }
                        if (x < this.firstpt.X && y > this.firstpt.Y)
                        {
                            leftTop.X = x;
                            leftTop.Y = this.firstpt.Y;
                            rightBottom.X = this.firstpt.X;
                            rightBottom.Y = y;
                        }
                        if (x < this.firstpt.X && y < this.firstpt.Y)
                        {
                            leftTop.X = x;
                            leftTop.Y = y;
                            rightBottom.X = this.firstpt.X;
                            rightBottom.Y = this.firstpt.Y;
                        }
                        RectangleF r = RectangleF.Empty;
                        // After normalization, both differences are already zero or positive.
                        r = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                        this.document.Add(new CsManualRoute(r));
                        this.commandStep = 0;

                        break;
                    default: break;

                }
            }
            else
            {
                // A right or middle click discards the preview and abandons the drag at whatever
                // step it reached.
                this.entity = null;
                this.commandStep = 0;
            }
        }


        public override void OnMouseMove(float x, float y)
        {
            switch (this.commandStep)
            {
                case 0: break;

                case 1:
                    // The same quadrant normalization runs on every move so the preview follows
                    // the cursor. The same edge rule applies: on an equal X or Y, the previous
                    // corners stay.
                    if (x > this.firstpt.X && y > this.firstpt.Y)
                    {
                        leftTop.X = this.firstpt.X;
                        leftTop.Y = this.firstpt.Y;
                        rightBottom.X = x;
                        rightBottom.Y = y;
                    }
                    if (x > this.firstpt.X && y < this.firstpt.Y)
                    {
                        leftTop.X = this.firstpt.X;
                        leftTop.Y = y;
                        rightBottom.X = x;
                        rightBottom.Y = this.firstpt.Y;
                    }
                    if (x < this.firstpt.X && y > this.firstpt.Y)
                    {
                        leftTop.X = x;
                        leftTop.Y = this.firstpt.Y;
                        rightBottom.X = this.firstpt.X;
                        rightBottom.Y = y;
                    }
                    if (x < this.firstpt.X && y < this.firstpt.Y)
                    {
                        leftTop.X = x;
                        leftTop.Y = y;
                        rightBottom.X = this.firstpt.X;
                        rightBottom.Y = this.firstpt.Y;
                    }
                    RectangleF r = new RectangleF(leftTop.X, leftTop.Y, Math.Abs(rightBottom.X - leftTop.X), Math.Abs(rightBottom.Y - leftTop.Y));
                    // A fresh preview entity is made on each move and is only kept in entity, not
                    // added to the document.
                    entity = new CsManualRoute(r);
                    break;
                default: break;
            }
        }

    }
}
