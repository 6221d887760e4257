/*
 * Base class for commands that build entities from user input. It holds a click-step counter, the
 * kind of entity being created, the entity under construction and the target document, which
 * subclasses update in their mouse and key overrides. Draw paints only that in-progress entity.
 * The protected helpers give a direction angle in degrees, distances rounded to 2 decimals, and
 * the distance from a point to a segment for hit-testing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;


namespace norviNia.EProcess.Framework
{
    /// <summary>
    /// CsCommand 的摘要说明。
    /// 实现图元创建功能
    /// 用于接收用户的基本输入
    /// </summary>
    public class CsCommand : ICommand
    {
        #region 成员
        /// <summary>
        /// Counts the clicks taken so far in the current creation; 0 means no creation is in
        /// progress.
        /// </summary>
        protected int commandStep;
        protected ECommandType commandType;

        /// <summary>
        /// The entity being built, drawn by Draw while it is set; null when nothing is in progress.
        /// </summary>
        protected IEntity entity;
        /// <summary>
        /// Set only by the constructor that takes a document; with the parameterless constructor it
        /// stays null.
        /// </summary>
        protected IDocument document;
        #endregion

        #region 构造函数
        public CsCommand()
        {
            this.commandStep = 0;
            this.commandType = ECommandType.ctUnknow;
        }
        public CsCommand(IDocument CsDocument)
        {
            this.commandStep = 0;
            this.commandType = ECommandType.ctUnknow;
            document = CsDocument;
        }
        #endregion

        #region 方法
        public virtual void Draw(Graphics g)
        {
            if (entity != null)
                entity.Draw(g);
        }
        public virtual ECommandType GetEntityType()
        {
            return commandType;
        }

        public virtual void EntityCancel(Graphics g)
        {
        }
        public virtual void OnMouseDown(float x, float y, MouseButtons button)
        {
        }
        public virtual void OnMouseUp(float x, float y, MouseButtons button)
        {
        }
        public virtual void OnMouseMove(float x, float y)
        {
        }
        public virtual void OnKeyDown(KeyEventArgs e)
        {
        }
        public virtual void OnKeyUp(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same angle rule as CsArc.GetAngleToXAxis, but the distance here is rounded to 2
        /// decimals, so the cosine is kept within [-1, 1] before Acos is taken.
        /// </summary>
        protected float GetAngleToXAxis(PointF position1, PointF position2)
        {
            float distance = Distance(position1, position2);
            if (distance < 0)
                return 0;
            PointF pnt = new PointF(position2.X - position1.X, position2.Y - position1.Y);

            float cosangle = Math.Max(-1f, Math.Min(1f, pnt.X / distance));
            float sinangle = pnt.Y / distance;
            // With screen coordinates, where y grows downward, (0,0)→(0,-5) gives cos 0 and sin
            // -1, so the result is 360 - 90 = 270 degrees; (0,0)→(5,0) gives 0.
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
        protected float Distance(float x1, float y1, float x2, float y2)
        {
            float distance =
                 (float)Math.Sqrt((x1 - x2) * (x1 - x2) +
                 (y1 - y2) * (y1 - y2));
            // Rounding to 2 decimals means points less than about 0.005 apart count as distance 0.
            // PointLine relies on this to treat a point as lying on an endpoint.
            return (float)Math.Round(distance, 2);
        }
        protected float Distance(PointF pnt1, PointF pnt2)
        {
            float distance =
                 (float)Math.Sqrt((pnt1.X - pnt2.X) * (pnt1.X - pnt2.X) +
                 (pnt1.Y - pnt2.Y) * (pnt1.Y - pnt2.Y));
            return (float)Math.Round(distance, 2);
        }
        /// <summary>
        /// Returns the distance from (xx,yy) to the segment (x1,y1)-(x2,y2). It works from
        /// whichever endpoint is nearer: if the point lies beyond that endpoint it returns the
        /// endpoint distance, otherwise the perpendicular distance. Example: for the segment
        /// (0,0)-(10,0) and the point (2,3), line1 = 3.61 and b = acos(2/3.61) ≈ 0.98 rad, which is
        /// under π/2, so the result is 3.61·sin(0.98) ≈ 3.0. For the point (-4,3), b ≈ 2.50 rad,
        /// which is over π/2, so the result is line1 = 5.
        /// </summary>
        protected float PointLine(float xx, float yy, float x1, float y1, float x2, float y2)
        {
            float a, b;
            float angle;
            float line1, line2;//距起点，终点的距离

            float d13;//起点到终点的距离
            line1 = Distance(x1, y1, xx, yy);//起点到点的距离
            if (line1 == 0)
            {
                return 0;
            }
            line2 = Distance(x2, y2, xx, yy);//终点到点的距离

            if (line2 == 0)
            {
                return 0;//判断该点是否在起点终点上
            }

            d13 = Distance(x1, y1, x2, y2);
            // A zero-length segment is a single point, so the distance to it is just the distance
            // to the start.
            if (d13 == 0)
            {
                return line1;
            }

            // Working from the nearer endpoint keeps the angle test on the side where the point
            // can fall behind the segment.
            if (line1 < line2)
            {

                // a is the segment's direction from the start toward the end, in [0, 2π); it is
                // reflected when y decreases, using the same rule as b below so the two angles can
                // be compared.
                if (y1 == y2)
                {
                    if (x1 < x2)
                    {
                        a = 0;
                    }
                    else
                    {
                        a = (float)Math.PI;
                    }
                }
                else
                {
                    // The ratio is clamped because the distances are rounded, which can push it
                    // just outside [-1, 1] and make Acos return NaN.
                    a = (float)Math.Acos(Math.Max(-1f, Math.Min(1f, (x2 - x1) / d13)));
                    if (y1 > y2)
                    {
                        a = (float)(2 * Math.PI - a);
                    }
                }
                b = (float)Math.Acos(Math.Max(-1f, Math.Min(1f, (xx - x1) / line1)));//计算测量线段与测量点与该线始点之间线段的夹角
                if (y1 > yy)
                {
                    b = (float)(2 * Math.PI - b);
                }
                // The difference is folded into [0, π] so that it is the unsigned angle between
                // the segment and the line to the point.
                angle = b - a;
                if (angle < 0)
                {
                    angle = -angle;
                }
                if (angle > Math.PI)
                {
                    angle = (float)(2 * Math.PI - angle);
                }
                // An obtuse angle means the point lies behind the start, so the nearest spot on
                // the segment is the start itself.
                if (angle > Math.PI / 2)
                {

                    return line1;
                }
                else
                {

                    return (float)(line1 * Math.Sin(angle));
                }
            }
            else//计算点到线终点的距离
            {
                // Mirror of the branch above: a now points from the end back toward the start, so
                // a horizontal segment with x1 < x2 gives π rather than 0.
                if (y1 == y2)
                {
                    if (x1 < x2)
                    {
                        a = (float)Math.PI;
                    }
                    else
                    {
                        a = 0;
                    }
                }
                else
                {
                    a = (float)Math.Acos(Math.Max(-1f, Math.Min(1f, (x1 - x2) / d13)));
                    if (y2 > y1)
                    {
                        a = (float)(2 * Math.PI - a);
                    }
                }
                b = (float)Math.Acos(Math.Max(-1f, Math.Min(1f, (xx - x2) / line2)));
                if (y2 > yy)
                {
                    b = (float)(2 * Math.PI - b);
                }
                angle = b - a;
                if (angle < 0)
                {
                    angle = -angle;
                }
                if (angle > Math.PI)
                {
                    angle = (float)(2 * Math.PI - angle);
                }

                // An obtuse angle here means the point lies past the end, so the end distance is
                // returned.
                if (angle > Math.PI / 2)
                {
                    return line2;

                }
                else
                {


                    return (float)(line2 * Math.Sin(angle));
                }
            }
        }
        #endregion

    }
}
