/*
 * Shows the five dash styles as a fixed list and paints each entry as a sample line rather than as
 * text. The base class calls DrawComboItem for each item it paints, and this override parses the
 * item's text back into a DashStyle. On focus, any items beyond the original five are removed.
 * SelectedDashStyle converts between the selection and the enum by name.
 */
namespace norviNia.EProcess.Framework.Controls {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class DashStyleComboBox :OwnerDrawComboBoxBase {
        /// <summary>
        /// Item count right after InitializeItems; OnGotFocus trims the list back to this many.
        /// </summary>
        private int itemCount;
        public DashStyleComboBox() {
            InitializeItems();
            itemCount=Items.Count;
            this.SelectedIndex=0;
        }

        private void InitializeItems() {
            this.Items.Clear();
            this.Items.AddRange(new object[]{"Solid","Dash",
                                                "DashDot","DashDotDot","Dot"});
        }

        protected override void DrawComboItem(Rectangle drawingBound,
                                            bool highlight,DrawItemEventArgs e) {
            base.DrawComboItem (drawingBound,highlight,e);
            if(e.Index>=0 && e.Index<this.Items.Count) {
                Graphics g=e.Graphics;
                string aStrVal=(string)this.Items[e.Index];
                // Case-insensitive parse, so every item string must name a DashStyle member or
                // this throws.
                DashStyle aStyle=(DashStyle)Enum.Parse(typeof(DashStyle),aStrVal,true);
                Color aClr=(highlight==true)?this.selectionForeColor:this.ForeColor;
                if(this.Enabled==false) {
                        // A disabled control whose back colour is exactly gray uses silver, so the
                        // line stays visible.
                        aClr=(this.BackColor.ToArgb()==Color.Gray.ToArgb())?Color.Silver:Color.Gray;
                }
                Pen aPen=new Pen(aClr);
                aPen.DashStyle=aStyle;
                GraphicsContainer drawContainer=g.BeginContainer();
                // Scaling x by five stretches the dash pattern, so x is divided by five first:
                // bounds 2..98 become 0..19 and are drawn at 0..95.
                g.ScaleTransform(5f,1f);
                Point aPt1=new Point(drawingBound.Left/5,(drawingBound.Top+drawingBound.Height/2));
                Point aPt2=new Point(drawingBound.Right/5,(drawingBound.Top+drawingBound.Height/2));
                g.DrawLine(aPen,aPt1,aPt2);
                g.EndContainer(drawContainer);
            }
        }

        protected override void OnGotFocus(EventArgs e) {
            if(this.Items.Count>itemCount) {
                for(int idx=this.Items.Count-1;idx>=itemCount;idx--) {
                    this.Items.RemoveAt(idx);
                }
            }
            base.OnGotFocus(e);
        }

        public DashStyle SelectedDashStyle {
            get {
                if(this.SelectedIndex>=0) {
                    return (DashStyle)Enum.Parse(typeof(DashStyle),(string)this.Items[this.SelectedIndex],true);
                }
                // With nothing selected, Solid is reported.
                return DashStyle.Solid;
            }
            set {
                // A style not in the list, such as Custom, gives IndexOf -1, which clears the
                // selection.
                this.SelectedIndex=this.Items.IndexOf(value.ToString());
            }
        }
    }
}
