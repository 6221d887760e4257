/*
 * Arc entity defined by a center, a begin point and an end point, serialized as extra keys after
 * the base values. Draw takes the radius from the center-to-begin distance, builds the square
 * bounding that circle and measures the degree angles of both points. It then draws from the
 * smaller angle, sweeping their difference. Draw replaces the base Pre/Normal/Post sequence, so no
 * fill or smoothing setting from CsEntity applies.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;


namespace norviNia.EProcess.Framework.Entities
{
    /// <summary>
    /// CsArc 的摘要说明。
    /// </summary>
    [Serializable()]
    public class CsArc : CsEntity
    {
        #region 成员

        protected PointF pointCenter;
        protected PointF pointBegin;
        protected PointF pointEnd;

        #endregion

        #region 构造函数
        public CsArc()
        {
            pointCenter = PointF.Empty;
            pointBegin = PointF.Empty;
            pointEnd = PointF.Empty;
        }

        /// <summary>
        /// Copies only the three points; the style and bounds come from the default CsEntity
        /// constructor, not from the source arc. ArcCopy below behaves the same way.
        /// </summary>
        public CsArc(ref CsArc arc)
        {
            pointCenter = arc.pointCenter;
            pointBegin = arc.pointBegin;
            pointEnd = arc.pointEnd;
        }

        public CsArc(PointF ptcen, PointF ptbeg, PointF ptend)
        {
            pointCenter = ptcen;
            pointBegin = ptbeg;
            pointEnd = ptend;
        }

        /// <summary>
        /// The base values are read first. These three reads are outside any try, so a missing key
        /// throws, unlike in the base constructor.
        /// </summary>
        protected CsArc(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            pointCenter = (PointF)info.GetValue("ptcenter", typeof(PointF));
            pointBegin = (PointF)info.GetValue("ptbegin", typeof(PointF));
            pointEnd = (PointF)info.GetValue("ptend", typeof(PointF));
        }
        #endregion

        #region 方法

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ptcenter", pointCenter);
            info.AddValue("ptbegin", pointBegin);
            info.AddValue("ptend", pointEnd);
        }

        public CsArc ArcCopy()
        {
            CsArc arc = new CsArc(pointCenter, pointBegin, pointEnd);
            return arc;
        }
        public PointF GetCenterPoint()
        {
            return pointCenter;
        }
        public PointF GetEndPoint()
        {
            return pointEnd;
        }
        public PointF GetStartPoint()
        {
            return pointBegin;
        }


        /// <summary>
        /// 获得两点所在直线与x轴的夹角
        /// </summary>
        /// <param name="position1">点1</param>
        /// <param name="position2">点2</param>
        /// <returns>返回值为角度制</returns>
        public float GetAngleToXAxis(PointF position1, PointF position2)
        {
            // Unlike Distance in CsCommand, this distance is not rounded, and the cosine below is
            // not clamped.
            float distance = Distance(position1, position2);
            if (distance < 0)
                return 0;
            PointF pnt = new PointF(position2.X - position1.X, position2.Y - position1.Y);

            float cosangle = pnt.X / distance;
            float sinangle = pnt.Y / distance;
            if (sinangle >= 0)
            {
                return (float)(Math.Acos(cosangle) / Math.PI * 180);
            }
            else if (sinangle < 0)
            {
                return (float)((2 * Math.PI - Math.Acos(cosangle)) / Math.PI * 180);
            }
            else
            {
                return 0;
            }
        }
        public float Distance(PointF pnt1, PointF pnt2)
        {
            float distance =
                 (float)Math.Sqrt((pnt1.X - pnt2.X) * (pnt1.X - pnt2.X) +
                 (pnt1.Y - pnt2.Y) * (pnt1.Y - pnt2.Y));
            return distance;
        }

        public override void Draw(Graphics g)
        {
            // Equal begin and end points give no arc, so nothing is drawn.
            if (pointBegin == pointEnd)
                return;
            //求半径
            float r = Distance(pointCenter, pointBegin);
            //绘制起点
            PointF beginpnt = PointF.Empty;
            // The radius comes from the begin point only; the end point contributes just its
            // angle.
            beginpnt.X = pointCenter.X - r;
            beginpnt.Y = pointCenter.Y - r;

            float angle1 = GetAngleToXAxis(pointCenter, pointBegin);
            float angle2 = GetAngleToXAxis(pointCenter, pointEnd);

            float sweepangle = 0;
            // Example: a begin angle of 0 and an end angle of 90 draw from 0 sweeping 90. A begin
            // angle of 300 and an end angle of 30 draw from 30 sweeping 270, because the sweep
            // always goes from the smaller angle to the larger.
            sweepangle = Math.Abs(angle1 - angle2);
            if (angle1 < angle2)
            {
                // GDI+ DrawArc measures degrees clockwise from the x-axis, which matches angles
                // computed with y growing downward.
                g.DrawArc(pen, new RectangleF(beginpnt.X, beginpnt.Y, 2 * r, 2 * r),
                    angle1, sweepangle);
            }
            else
            {
                g.DrawArc(pen, new RectangleF(beginpnt.X, beginpnt.Y, 2 * r, 2 * r),
                    angle2, sweepangle);
            }

        }

        #endregion
    }
}
