/*
 * Lets the user draw a CsAutoRoute rectangle with two left clicks. The first click fixes a corner,
 * and each mouse move then rebuilds a preview entity from that corner. The second click turns the
 * two corners into a top-left/bottom-right rectangle and adds a new CsAutoRoute to the document.
 * commandStep holds the state: 0 means waiting and 1 means one corner is placed. It returns to 0
 * after the add, on EntityCancel, or on any non-left click, which also drops the preview.
 */
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Framework;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EProcess.Core.Commands
{
  public class CsCreateAutoRoute : CsCommand
  {
    protected PointF leftTop;
    protected PointF rightBottom;
    /// <summary>
    /// The first click point, kept so leftTop and rightBottom can be recomputed from it on every
    /// move and on the second click.
    /// </summary>
    protected PointF firstpt;

    public CsCreateAutoRoute()
    {
    }

    public CsCreateAutoRoute(IDocument document)
      : base(document)
    {
      this.commandStep = 0;
      this.commandType = ECommandType.AutoRoute;
    }

    public override void EntityCancel(Graphics g)
    {
      this.commandStep = 0;
    }

    public override void OnMouseDown(float x, float y, MouseButtons button)
    {
      if (button == MouseButtons.Left)
      {
        // The step advances before the switch, so the first click runs case 1 and the second runs
        // case 2.
        ++this.commandStep;
        switch (this.commandStep)
        {
          case 1:
            // All three points start at the click, giving a zero-size rectangle before any
            // movement.
            this.firstpt.X = this.rightBottom.X = this.leftTop.X = x;
            this.firstpt.Y = this.rightBottom.Y = this.leftTop.Y = y;
            break;
          case 2:
            // The four quadrant tests choose which corner becomes top-left. Example: first click
            // (10,50), second (40,20) matches the x-greater, y-smaller branch, giving leftTop
            // (10,20) and rightBottom (40,50). If x or y equals the first point, no branch matches
            // and the corners from the last mouse move stay.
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
            // With the example corners, this gives a rectangle at (10,20) of size 30 by 30.
            rect = new RectangleF(this.leftTop.X, this.leftTop.Y, Math.Abs(this.rightBottom.X - this.leftTop.X), Math.Abs(this.rightBottom.Y - this.leftTop.Y));
            this.document.Add((IEntity) new CsAutoRoute(rect));
            // Resetting lets the next left click start a new rectangle.
            this.commandStep = 0;
            break;
        }
      }
      else
      {
        // Any other button abandons the drawing and clears the preview.
        this.entity = (IEntity) null;
        this.commandStep = 0;
      }
    }

    public override void OnMouseMove(float x, float y)
    {
      // Only step 1 has a preview; moves at step 0 are ignored.
      switch (this.commandStep)
      {
        case 1:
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
          // The preview is replaced on each move and is only kept in entity, not added to the
          // document.
          this.entity = (IEntity) new CsAutoRoute(rect);
          break;
      }
    }
  }
}
