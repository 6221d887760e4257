/*
 * Defines a workflow-diagram node for a joint-review activity that paints a gradient-filled,
 * round-cornered box with a caption and status icons. The three public constructors and RectCopy
 * set the entity type to Event and the activity type to JointExamine. Caption text, font, text
 * colour and alignment are kept in private fields. GetObjectData and the deserialization
 * constructor carry those fields alongside the base data, using the same keys in both directions.
 * ShowPropertyDialog edits those fields together with the activity info.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using norviNia.EProcess.Core.Forms;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Properties;

namespace norviNia.EProcess.Core.Entities
{
    /// <summary>
    /// 节点 - 联合会签
    /// </summary>
    [Serializable()]
    public class CsJoinAuditing : CsFlowEntity
    {
        /// <summary>
        /// Caption drawn in the box; it starts empty, and SetText ignores blank input, so only the
        /// property dialog or deserialization can set it to blank.
        /// </summary>
        private string text = "";
        private Font font = new Font("Arial", 9);
        /// <summary>
        /// The brush object is kept for the node's lifetime; TextForeColor, serialization and the
        /// dialog change only its Color.
        /// </summary>
        private SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Field initializers run before every constructor body, so the deserialization constructor
        /// overwrites only the alignment values of this object.
        /// </summary>
        private StringFormat stringFormat = new StringFormat();

        /// <summary>
        /// Constructor
        /// </summary>
        public CsJoinAuditing()
        {
            // The three public constructors repeat the same setup; a change to the entity type,
            // centring or activity type must be made in each of them.
            this.CsEtityType = norviNia.EProcess.Framework.EntityType.Event;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.JointExamine;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rect"></param>
        public CsJoinAuditing(ref RectangleF rect)
        {
            // RectangleF is a struct, so the value is copied in, and later changes to the caller's
            // variable do not move this node.
            this.boundRectangle = rect;
            this.CsEtityType = norviNia.EProcess.Framework.EntityType.Event;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.JointExamine;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rect"></param>
        public CsJoinAuditing(RectangleF rect)
        {
            this.boundRectangle = rect;
            this.CsEtityType = norviNia.EProcess.Framework.EntityType.Event;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            this.ActivityItemInfo.ActivityTypeItem = ActivityType.JointExamine;
        }

        /// <summary>
        /// Create a new entity with this object's bounds and return it
        /// </summary>
        /// <returns>New entity</returns>
        public norviNia.EProcess.Framework.IEntity RectCopy()
        {
            // The returned entity is a CsJoinAuditing that shares only these bounds. The two
            // assignments that follow act on the copy.
            CsJoinAuditing entity = new CsJoinAuditing(boundRectangle);
            entity.CsEtityType = norviNia.EProcess.Framework.EntityType.Event;
            entity.ActivityItemInfo.ActivityTypeItem = ActivityType.JointExamine;
            return entity;
        }

        #region Serializable
        // Deserialization Constructor
        protected CsJoinAuditing(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match GetObjectData exactly, including the spellings "alignMent" and
            // "valignMent"; renaming one side stops saved diagrams from loading.
            text = info.GetString("Text");
            font = (Font)info.GetValue("Font", typeof(Font));
            brush.Color = (Color)info.GetValue("TextForeColor", typeof(Color));
            stringFormat.Alignment = (StringAlignment)info.GetValue("alignMent", typeof(StringAlignment));
            stringFormat.LineAlignment = (StringAlignment)info.GetValue("valignMent", typeof(StringAlignment));
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base values go in first, and entries are looked up by key, so the order of the
            // AddValue calls below does not matter.
            base.GetObjectData(info, context);
            info.AddValue("Text", text);
            info.AddValue("Font", font);
            info.AddValue("TextForeColor", brush.Color);
            info.AddValue("alignMent", stringFormat.Alignment);
            info.AddValue("valignMent", stringFormat.LineAlignment);
        }
        #endregion
        /// <summary>
        /// Draw this object on the panel
        /// </summary>
        /// <param name="g">Panel Graphics</param>        
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // The fill is skipped for an empty box or one with zero width or height, so a
            // degenerate rectangle never reaches the gradient brush.
            if ((this.boundRectangle != Rectangle.Empty)
                && (this.boundRectangle.Width != 0) && (this.boundRectangle.Height != 0))
            {
                // The fill is skipped only when both colours are transparent; the vertical
                // gradient runs from GradientBackColor at the top to BackColor at the bottom.
                if (this.BackColor != Color.Transparent || this.GradientBackColor != Color.Transparent)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush tempBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                        this.boundRectangle, this.GradientBackColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                    gp.AddRectangle(this.boundRectangle);
                    g.FillPath(tempBrush, gp);
                    gp.Dispose();
                    tempBrush.Dispose();
                }
            }
            // Each corner gets a 2×2 square, and a 90° arc inside it forms a rounded corner. For a
            // box at (10,20) sized 100×40, the squares sit at (10,20), (108,20), (10,58) and
            // (108,58).
            RectangleF rc1 = RectangleF.Empty;
            rc1.X = this.boundRectangle.X;
            rc1.Y = this.boundRectangle.Y;
            rc1.Width = 2.0f;
            rc1.Height = 2.0f;
            RectangleF rc2 = RectangleF.Empty;
            rc2.X = this.boundRectangle.Right - 2.0f;
            rc2.Y = this.boundRectangle.Y;
            rc2.Width = 2.0f;
            rc2.Height = 2.0f;
            RectangleF rc3 = RectangleF.Empty;
            rc3.X = this.boundRectangle.X;
            rc3.Y = this.boundRectangle.Bottom - 2.0f;
            rc3.Width = 2.0f;
            rc3.Height = 2.0f;
            RectangleF rc4 = RectangleF.Empty;
            rc4.X = this.boundRectangle.Right - 2.0f;
            rc4.Y = this.boundRectangle.Bottom - 2.0f;
            rc4.Width = 2.0f;
            rc4.Height = 2.0f;
            // The start angles 180, 270, 90 and 0 pick the top-left, top-right, bottom-left and
            // bottom-right quarter of each corner circle.
            g.DrawArc(this.pen, rc1, 180, 90);
            g.DrawArc(this.pen, rc2, 270, 90);
            g.DrawArc(this.pen, rc3, 90, 90);
            g.DrawArc(this.pen, rc4, 0, 90);
            // Left empty here; it is filled in only by the text branch at the end.
            RectangleF rc = RectangleF.Empty;
            // The straight edges stop one unit short of the corners so that they join the arcs;
            // the left and right sides are each drawn at the edge and one unit inside it.
            g.DrawLine(this.pen, this.boundRectangle.X + 1, this.boundRectangle.Y, this.boundRectangle.X + 1, this.boundRectangle.Bottom);
            g.DrawLine(this.pen, this.boundRectangle.Right - 1, this.boundRectangle.Y, this.boundRectangle.Right - 1, this.boundRectangle.Bottom);
            g.DrawLine(this.pen, this.boundRectangle.X + 1, this.boundRectangle.Y, this.boundRectangle.Right - 1, this.boundRectangle.Y);
            g.DrawLine(this.pen, this.boundRectangle.Right, this.boundRectangle.Y + 1, this.boundRectangle.Right, this.boundRectangle.Bottom - 1);
            g.DrawLine(this.pen, this.boundRectangle.Right - 1, this.boundRectangle.Bottom, this.boundRectangle.X + 1, this.boundRectangle.Bottom);
            g.DrawLine(this.pen, this.boundRectangle.X, this.boundRectangle.Bottom - 1, this.boundRectangle.X, this.boundRectangle.Y + 1);
            // The 5×5 icon is drawn at the top-left, one unit in, only when the box is wider than
            // 6. The bitmap is fetched from ResMng for CulInfo and disposed after each paint.
            if (this.boundRectangle.Width > 6)
            {
                Bitmap bmpJoin = (Bitmap)ResMng.GetObject("JA", CulInfo);
                RectangleF rcJoin = new RectangleF();
                rcJoin.X = this.boundRectangle.X + 1;
                rcJoin.Y = this.boundRectangle.Y;
                rcJoin.Height = 5;
                rcJoin.Width = 5;
                g.DrawImage(bmpJoin, rcJoin);
                bmpJoin.Dispose();
            }
            // The legend icon appears only when the shared IsDrawLegend flag is on and the box is
            // wider than 11, which leaves room beside the left icon. A submit mode outside the
            // four cases leaves the bitmap null, and nothing is drawn.
            if (CsFlowEntity.IsDrawLegend  && this.boundRectangle.Width > 11)
            {
                Bitmap bmpJoin = null ;
                switch (this.ActivityItemInfo.SubmitMode)
                {
                    case JointExaminationSubmitMode.Default:
                        bmpJoin = Resources.JointAll;
                        break;
                    case JointExaminationSubmitMode.AnyOne:
                        bmpJoin = Resources.JointAny;
                        break;
                    case JointExaminationSubmitMode.HalfOrMajority:
                        bmpJoin = Resources.JointHal;
                        break;
                    case JointExaminationSubmitMode.Majority:
                        bmpJoin = Resources.JointMaj;
                        break;
                }
                if (bmpJoin != null)
                {
                    // The image is anchored 5.5 units in from the right edge and 0.5 below the
                    // top; for X=10 and width 100 it is drawn at (104.5, 20.5).
                    g.DrawImage(bmpJoin, this.boundRectangle.X + this.boundRectangle.Width - 5.5f, this.boundRectangle.Y + 0.5f);
                    bmpJoin.Dispose();
                }
            }
            // When the box is wider than 2, the text area is inset by one unit on each side; a
            // width of 100 gives a 98-wide area starting at X+1. Narrower boxes use the full
            // rectangle.
            if (this.boundRectangle.Width > 2)
            {
                rc.X = this.boundRectangle.X + 1;
                rc.Y = this.boundRectangle.Y;
                rc.Width = this.boundRectangle.Width - 2;
                rc.Height = this.boundRectangle.Height;
                g.DrawString(this.text, this.font, this.brush, rc, stringFormat);
            }
            else
                g.DrawString(this.text, this.font, this.brush, this.boundRectangle, stringFormat);
        }
        /// <summary>
        /// Show this activity's property dialog
        /// </summary>
        /// <returns>Dialog result</returns>
        public override DialogResult ShowPropertyDialog()
        {
            // The dialog is loaded with the current style values. ActivityItemInfo is passed as a
            // clone, so a cancelled dialog leaves the node's own info unchanged.
            DlgActivityProp dlg = new DlgActivityProp();
            dlg.ActivityName = this.text;
            dlg.TextFont = this.font;
            dlg.TextForeColor = this.brush.Color;
            dlg.TextBackColor1 = this.BackColor;
            dlg.TextBackColor2 = this.GradientBackColor;
            dlg.TextAlignMent = this.stringFormat.Alignment;
            dlg.TextValignMent = this.stringFormat.LineAlignment;
            dlg.ActivityItemInfo = ActivityItemInfo.Clone();
            DialogResult dr = dlg.ShowDialog();
            // Values are copied back only on OK; any other result leaves the node untouched and is
            // still returned to the caller.
            if (dr == DialogResult.OK)
            {
                this.text = dlg.ActivityName;
                this.font = dlg.TextFont;
                this.brush.Color = dlg.TextForeColor;
                this.BackColor = dlg.TextBackColor1;
                this.GradientBackColor = dlg.TextBackColor2;
                this.stringFormat.Alignment = dlg.TextAlignMent;
                this.stringFormat.LineAlignment = dlg.TextValignMent;
                // The edited clone replaces the node's activity info as a whole.
                this.ActivityItemInfo = dlg.ActivityItemInfo;
            }
            return dr;
        }
        /// <summary>
        /// Set activity (text字型尺寸)
        /// </summary>
        /// <param name="s">text</param>
        /// <param name="f">字体</param>
        /// <param name="g">Graphics对象</param>
        public void SetText(string s, Font f, Graphics g)
        {
            // A null string throws here; an empty or whitespace-only string returns early and
            // leaves both the text and the font unchanged.
            if (s.Trim() == "")
            {
                return;
            }
            this.text = s;
            this.font = f;
        }

        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            // Text is read-only here; it changes through SetText, the property dialog or
            // deserialization.
            get
            {
                return this.text;
            }
        }
        /// <summary>
        /// Font
        /// </summary>
        public Font Font
        {
            // Returns the stored Font instance itself, the same object the dialog may have
            // supplied.
            get
            {
                return this.font;
            }
        }
        /// <summary>
        /// Text Fore Color
        /// </summary>
        public Color TextForeColor
        {
            get
            {
                return this.brush.Color;
            }
            set
            {
                // The colour is changed on the existing brush, so Draw and GetObjectData pick it
                // up at once.
                this.brush.Color = value;
            }
        }
        /// <summary>
        /// String Alignment
        /// </summary>
        public StringAlignment StringAlignment
        {
            // Exposes only the horizontal alignment; the vertical one changes through the dialog
            // or deserialization.
            get
            {
                return this.stringFormat.Alignment;
            }
            set
            {
                this.stringFormat.Alignment = value;
            }
        }
    }
}
