/*
 * Base for combo boxes that paint their own items in a fixed-height, non-editable drop-down.
 * OnDrawItem fills the background and draws the dotted selection frame. It then passes an inset
 * rectangle to the virtual DrawComboItem, which subclasses override to draw the content. The focus
 * overrides keep isFocused current and force a repaint, and the selection colours are read on
 * every paint.
 */
namespace norviNia.EProcess.Framework.Controls {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.ComponentModel.Design;

    public abstract class OwnerDrawComboBoxBase:System.Windows.Forms.ComboBox {
        /// <summary>
        /// Set and cleared only by the focus overrides; OnDrawItem reads it to choose the selection
        /// fill.
        /// </summary>
        protected bool isFocused=false;
        protected Color	selectionForeColor=SystemColors.HighlightText;
        protected Color	selectionBkColor=SystemColors.Highlight;
        protected Color	selectionBorderColor=SystemColors.HighlightText;

        public OwnerDrawComboBoxBase():base() {
            DrawMode=DrawMode.OwnerDrawFixed;
            DropDownStyle=ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            base.OnDrawItem(e);
            Pen bPen=new Pen(selectionBorderColor);
            bPen.DashStyle=DashStyle.Dot;
            Graphics g=e.Graphics;
            Rectangle r=e.Bounds;
            // One pixel narrower because DrawRectangle covers width plus one pixel, so the right
            // edge of the frame would otherwise be clipped.
            r.Width-=1;

            if(this.ShowFocusCues && isFocused) {
                g.FillRectangle(new SolidBrush(selectionBkColor),r);
                g.DrawRectangle(bPen,r);
            }

            if(e.Index>=0 && e.Index<this.Items.Count) {
                if (true==this.DroppedDown || 
                    (this.ShowFocusCues && isFocused)) {
                        g.FillRectangle(new SolidBrush(selectionBkColor),r);
                        g.DrawRectangle(bPen,r);
                } else {
                    g.FillRectangle(new SolidBrush(this.BackColor),r);
                    g.DrawRectangle(new Pen(this.BackColor),r);
                }
                Rectangle itemDrawingBound=r;

                itemDrawingBound.X+=2;
                // Inset by two pixels on each side so item content stays clear of the frame.
                itemDrawingBound.Y+=2;
                itemDrawingBound.Width-=4;
                itemDrawingBound.Height-=4;

                // The item is first drawn highlighted. If its state lacks Focus, it is wiped to
                // the back colour and redrawn plain, so only the focused item keeps the highlight.
                DrawComboItem(itemDrawingBound,true,e);

                if((e.State & DrawItemState.Focus) == 0) {
                    g.FillRectangle(new SolidBrush(this.BackColor),r);
                    g.DrawRectangle(new Pen(this.BackColor),r);
                    DrawComboItem(itemDrawingBound,false,e);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e) {
            isFocused=true;
            // Refresh repaints at once so the focus fill appears or disappears straight away.
            this.Refresh();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e) {
            isFocused=false;
            this.Refresh();
            base.OnLostFocus (e);
        }

        protected bool IsDesignMode() {
            // A sited control reports its site's DesignMode directly.
            if(this.Site!=null) {
                return this.Site.DesignMode;
            }
            System.Diagnostics.StackTrace aStackTrace = new System.Diagnostics.StackTrace();
            // Without a site, every frame except the last is checked. Any declaring type that
            // implements IDesignerHost counts as design mode.
            int numberOfFrames = aStackTrace.FrameCount - 1;
            for (int f = 0; f < numberOfFrames; f++) {
                Type type = aStackTrace.GetFrame(f).GetMethod().DeclaringType;
                if (typeof(IDesignerHost).IsAssignableFrom(type)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Empty by default. It gets the inset bounds and whether to use selection colours.
        /// </summary>
        protected virtual void DrawComboItem(Rectangle drawingBound,bool highlight,DrawItemEventArgs e) {
        }

        public Color SelectionForeColor {
            get {
                return selectionForeColor;
            }
            // The colour setters only store the value, and it takes effect at the next paint.
            set {
                selectionForeColor=value;
            }
        }

        public Color SelectionBkColor {
            get {
                return selectionBkColor;
            }
            set {
                selectionBkColor=value;
            }
        }

        public Color SelectionBorderColor {
            get {
                return selectionBorderColor;
            }
            set {
                selectionBorderColor=value;
            }
        }
    }

}
