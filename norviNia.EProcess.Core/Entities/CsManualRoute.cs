/*
 * Draws and stores a manual-route activity shape: a box with tiny rounded corners, a small
 * top-left icon, optional flow-pattern and join-mode badges, and text centred by default. Text,
 * font, text colour and alignment live in private fields. Draw reads these fields, GetObjectData
 * writes them, the protected constructor reads them back, and ShowPropertyDialog edits them
 * through a dialog. The public constructors and RectCopy set the entity type to
 * CS_ENTITY_NON_MAPPED and the activity type to ManualRoute.
 */
#region Namespace
using System;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Serialization;

using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.Properties;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Forms;
#endregion
namespace norviNia.EProcess.Core.Entities
{
    [Serializable]
    public class CsManualRoute : CsFlowEntity
    {

        #region Variables
        private string text = "";
        /// <summary>
        /// The text colour is held in brush, so TextForeColor and the serialized TextForeColor key
        /// both read and write brush.Color.
        /// </summary>
        private Font font = new Font("Arial", 9f);
        private SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Carries both text alignments; the public constructors centre it on both axes.
        /// </summary>
        private StringFormat stringFormat = new StringFormat();
        #endregion

        #region Constructors and Destructors
        public CsManualRoute()
            : base()
        {
            this.CsEtityType = EntityType.CS_ENTITY_NON_MAPPED;
            this.stringFormat.Alignment = StringAlignment.Center;
            this.stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.ManualRoute;
        }
        /// <summary>
        /// Takes the rectangle by ref but only copies it into boundRectangle, so it behaves like
        /// the by-value overload.
        /// </summary>
        public CsManualRoute(ref RectangleF rect)
        {
            this.boundRectangle = rect;
            this.CsEtityType = EntityType.CS_ENTITY_NON_MAPPED;
            this.stringFormat.Alignment = StringAlignment.Center;
            this.stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.ManualRoute;
        }
        public CsManualRoute(RectangleF rect)
        {
            this.boundRectangle = rect;
            this.CsEtityType = EntityType.CS_ENTITY_NON_MAPPED;
            this.stringFormat.Alignment = StringAlignment.Center;
            this.stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.ManualRoute;
        }

        /// <summary>
        /// The copy is a CsManualRoute built from these bounds with this shape's text and style;
        /// the type and activity settings below are applied to the copy.
        /// </summary>
        public IEntity RectCopy()
        {
            CsManualRoute newRect = new CsManualRoute(this.boundRectangle);
            newRect.text = this.text;
            // The copy shares this Font instance, while the text colour is copied into the copy's
            // own brush.
            newRect.font = this.font;
            newRect.brush.Color = this.brush.Color;
            newRect.stringFormat.Alignment = this.stringFormat.Alignment;
            newRect.stringFormat.LineAlignment = this.stringFormat.LineAlignment;
            newRect.BackColor = this.BackColor;
            newRect.GradientBackColor = this.GradientBackColor;
            newRect.CsEtityType = EntityType.CS_ENTITY_NON_MAPPED;
            newRect.ActivityItemInfo.ActivityTypeItem = ActivityType.ManualRoute;
            return newRect;
        }

        protected CsManualRoute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Key names must match the ones GetObjectData writes, including alignMent and
            // valignMent; a missing key makes GetString or GetValue throw.
            this.text = info.GetString("Text");
            this.font = (Font)info.GetValue("Font", typeof(Font));
            this.brush.Color = (Color)info.GetValue("TextForeColor", typeof(Color));
            this.stringFormat.Alignment = (StringAlignment)info.GetValue("alignMent", typeof(StringAlignment));
            this.stringFormat.LineAlignment = (StringAlignment)info.GetValue("valignMent", typeof(StringAlignment));
        }

        #endregion

        #region Functions
        #region Overrid Region
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Text", this.text);
            info.AddValue("Font", this.font);
            info.AddValue("TextForeColor", this.brush.Color);
            info.AddValue("alignMent", this.stringFormat.Alignment);
            info.AddValue("valignMent", this.stringFormat.LineAlignment);
        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // The box is filled only when its bounds are non-empty with nonzero size and at least
            // one of the two colours is not transparent.
            if (boundRectangle != Rectangle.Empty && boundRectangle.Width != 0 && boundRectangle.Height != 0)
            {
                if (this.BackColor != Color.Transparent || this.GradientBackColor != Color.Transparent)
                {
                    // Vertical mode starts the gradient with GradientBackColor at the top and ends
                    // with BackColor at the bottom.
                    LinearGradientBrush Brush = new LinearGradientBrush(this.boundRectangle, this.GradientBackColor, this.BackColor, LinearGradientMode.Vertical);
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(boundRectangle);
                    g.FillPath(Brush, path);
                    path.Dispose();
                    Brush.Dispose();
                }
            }


            //Draw four arcs at four corners
            RectangleF arcRect = RectangleF.Empty;
            arcRect.X = boundRectangle.X;
            arcRect.Y = boundRectangle.Y;
            arcRect.Width = 2;
            arcRect.Height = 2;
            RectangleF arcRect2 = RectangleF.Empty;
            arcRect2.X = boundRectangle.Right - 2;
            arcRect2.Y = boundRectangle.Y;
            arcRect2.Width = 2;
            arcRect2.Height = 2;
            RectangleF arcRect3 = RectangleF.Empty;
            arcRect3.X = boundRectangle.X;
            arcRect3.Y = boundRectangle.Bottom - 2;
            arcRect3.Width = 2;
            arcRect3.Height = 2;
            RectangleF arcRect4 = RectangleF.Empty;
            arcRect4.X = boundRectangle.Right - 2;
            arcRect4.Y = boundRectangle.Bottom - 2;
            arcRect4.Width = 2;
            arcRect4.Height = 2;

            g.DrawArc(this.pen, arcRect, 180F, 90F);
            g.DrawArc(this.pen, arcRect2, 270F, 90F);
            g.DrawArc(this.pen, arcRect3, 90F, 90F);
            g.DrawArc(this.pen, arcRect4, 0F, 90F);

            RectangleF tRect = RectangleF.Empty;
            // The edges are inset one unit at the corners so that they meet the arcs.
            g.DrawLine(this.pen, boundRectangle.X + 1, boundRectangle.Y, boundRectangle.X + 1, boundRectangle.Bottom);
            g.DrawLine(this.pen, boundRectangle.Right - 1, boundRectangle.Y, boundRectangle.Right - 1, boundRectangle.Bottom);
            g.DrawLine(this.pen, boundRectangle.X + 1, boundRectangle.Y, boundRectangle.Right - 1, boundRectangle.Y);
            g.DrawLine(this.pen, boundRectangle.Right, boundRectangle.Y + 1, boundRectangle.Right, boundRectangle.Bottom - 1);
            g.DrawLine(this.pen, boundRectangle.Right - 1, boundRectangle.Bottom, boundRectangle.X + 1, boundRectangle.Bottom);
            g.DrawLine(this.pen, boundRectangle.X, boundRectangle.Bottom - 1, boundRectangle.X, boundRectangle.Y + 1);


            // The 5-by-5 icon is drawn only when the box is wider than 6, and the bitmap is
            // disposed right after drawing.
            if (boundRectangle.Width > 6)
            {
                Bitmap b = (Bitmap)ResMng.GetObject("MR", CulInfo);
                RectangleF r = new RectangleF();
                r.X = boundRectangle.X + 1;
                r.Y = boundRectangle.Y;
                r.Height = 5;
                r.Width = 5;
                g.DrawImage(b, r);
                b.Dispose();
            }
            // Badges need legends enabled and a width above 11. The flow-pattern badge sits at the
            // top right; a pattern not listed below leaves legend null and draws no badge.
            if (IsDrawLegend == true && boundRectangle.Width > 11)
            {
                Bitmap legend = null;
                if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Sequential)
                    legend = Resources.cx;
                else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel && !ActivityItemInfo.IsParallelPathOptional)
                    legend = Resources.bx;
                else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel && ActivityItemInfo.IsParallelPathOptional)
                    legend = Resources.dtbx;
                else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoin)
                    legend = Resources.tbjh;
                else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel && !ActivityItemInfo.IsParallelPathOptional)
                    legend = Resources.jhbx;
                else if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel && ActivityItemInfo.IsParallelPathOptional)
                    legend = Resources.jhdtbx;

                if (legend != null)
                {
                    g.DrawImage(legend, boundRectangle.X + boundRectangle.Width - 5.5f, boundRectangle.Y + 0.5f);
                    legend.Dispose();
                }

                // Join patterns also get a join-mode badge at the bottom right.
                if (this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoin || this.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel)
                {
                    Bitmap b = null;

                    // A JointMode outside these four cases leaves b null, so no badge is drawn.
                    switch (this.ActivityItemInfo.JointMode)
                    {
                        case SynchronousJoinJointMode.Default:
                            b = Resources.JointAll;
                            break;
                        case SynchronousJoinJointMode.AnyOne:
                            b = Resources.JointAny;
                            break;
                        case SynchronousJoinJointMode.HalfOrMajority:
                            b = Resources.JointHal;
                            break;
                        case SynchronousJoinJointMode.Majority:
                            b = Resources.JointMaj;
                            break;
                    }

                    if (b != null)
                    {
                        g.DrawImage(b, boundRectangle.X + boundRectangle.Width - 5.5f, boundRectangle.Y + this.Height - 4.5f);
                        b.Dispose();
                    }

                }
            }
            // Text is laid out in the box inset one unit on each side; a box 2 wide or less uses
            // the full bounds.
            if (boundRectangle.Width > 2)
            {
                tRect.X = boundRectangle.X + 1;
                tRect.Y = boundRectangle.Y;
                tRect.Width = boundRectangle.Width - 2;
                tRect.Height = boundRectangle.Height;
                g.DrawString(text, this.font, brush, tRect, this.stringFormat);
            }
            else
            {
                g.DrawString(text, this.font, brush, boundRectangle, this.stringFormat);
            }
        }

        /// <summary>
        /// The dialog gets a clone of ActivityItemInfo, so Cancel leaves this entity's activity
        /// data untouched. On OK, every edited value, including the activity info, is copied back.
        /// </summary>
        public override DialogResult ShowPropertyDialog()
        {
            DlgActivityProp prover = new DlgActivityProp();
            prover.ActivityName = this.text;
            prover.TextFont = this.font;
            prover.TextForeColor = this.brush.Color;
            prover.TextBackColor1 = this.BackColor;
            prover.TextBackColor2 = this.GradientBackColor;
            prover.TextAlignMent = this.stringFormat.Alignment;
            prover.TextValignMent = this.stringFormat.LineAlignment;
            prover.ActivityItemInfo = this.ActivityItemInfo.Clone();
            DialogResult dr = prover.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.text = prover.ActivityName;
                this.font = prover.TextFont;
                this.brush.Color = prover.TextForeColor;
                this.BackColor = prover.TextBackColor1;
                this.GradientBackColor = prover.TextBackColor2;
                this.stringFormat.Alignment = prover.TextAlignMent;
                this.stringFormat.LineAlignment = prover.TextValignMent;

                this.ActivityItemInfo = prover.ActivityItemInfo;
            }
            return dr;
        }

        #endregion

        /// <summary>
        /// Whitespace-only text leaves both text and font unchanged, and a null s throws on Trim.
        /// </summary>
        public void SetText(string s, Font f, Graphics g)
        {
            if (s.Trim() == "")
            {
                return;
            }
            this.text = s;
            this.font = f;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only; the text changes through SetText, ShowPropertyDialog or deserialization.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
        }

        /// <summary>
        /// Writes go to the brush that Draw uses, so the next Draw shows the new colour.
        /// </summary>
        public Color TextForeColor
        {
            get
            {
                return brush.Color;
            }
            set
            {
                brush.Color = value;
            }
        }

        /// <summary>
        /// Sets the horizontal alignment only; the vertical alignment changes through the dialog or
        /// deserialization.
        /// </summary>
        public StringAlignment StringAlignment
        {
            get
            {
                return stringFormat.Alignment;
            }
            set
            {
                stringFormat.Alignment = value;
            }
        }
        #endregion

    }
}
