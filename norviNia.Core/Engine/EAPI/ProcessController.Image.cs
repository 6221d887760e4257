using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using norviNia.Core.Meta;

namespace norviNia.Core.Engine.EAPI
{
    public partial class ProcessController
    {
        /// <summary>
        /// 业务的流程图示（PNG）：业务定义的各环节画在其在图中的位置（ENG_ACTIVITYDEFINITION.LOCATIONINIMAGE 的左,上,右,下；没有时按流向自左至右排开），
        /// 其间为定义的流向。已办理过的环节为绿色，运行中的为橙色（waitOrAcceptedOnly 时只标有待签收或在办工作的），被取消的为灰色；
        /// 工作实际走过的流向加粗为蓝色，退回等不在定义中的为红色。失败返回 null
        /// </summary>
        public byte[] GetImage(long procOID, bool waitOrAcceptedOnly)
        {
            try
            {
                using (EngineSession s = new EngineSession(_configFilePath, false))
                {
                    long defOID = s.Int64("select definitionoid from eng_process where oid = :p0", procOID);
                    // A definitionoid of zero or less is treated as a free process.
                    if (defOID <= 0)
                    {
                        throw new Exception("自由流程没有流程图示。");
                    }
                    ProcessDefinition def = ProcessDefinition.Load(s, defOID);
                    Dictionary<string, Rectangle> boxes = Layout(s, def);
                    Dictionary<string, Brush> fills = new Dictionary<string, Brush>();
                    // An activity can have several instances. Orange beats green and green beats
                    // gray, whatever the row order.
                    foreach (DataRow r in s.Query("select b.activityid, b.state, (select count(*) from eng_assignment a where a.activityoid = b.oid " +
                        "and a.state in (1, 2)) as waiting from eng_activity b where b.processoid = :p0 and b.state <> 20 order by b.oid", procOID).Rows)
                    {
                        ActivityState st = (ActivityState)EngineSession.I(r["state"]);
                        string id = r["activityid"].ToString();
                        // With waitOrAcceptedOnly, a running instance with no counted work items
                        // gets no colour and stays white.
                        if (st == ActivityState.Running && (!waitOrAcceptedOnly || EngineSession.I(r["waiting"]) > 0))
                            fills[id] = Brushes.Orange;
                        else if (st == ActivityState.Completed && (!fills.ContainsKey(id) || fills[id] != Brushes.Orange))
                            fills[id] = Brushes.LightGreen;
                        else if (st == ActivityState.Terminated && !fills.ContainsKey(id))
                            fills[id] = Brushes.LightGray;
                    }
                    List<string[]> taken = new List<string[]>();
                    // Distinct activity pairs linked through the assignment log. Moves within one
                    // activity are left out, so no box gets an arrow to itself.
                    foreach (DataRow r in s.Query("select distinct fb.activityid as fromid, tb.activityid as toid from eng_assignlog l " +
                        "inner join eng_assignment f on l.fromassignoid = f.oid inner join eng_activity fb on f.activityoid = fb.oid " +
                        "inner join eng_assignment t on l.assignoid = t.oid inner join eng_activity tb on t.activityoid = tb.oid " +
                        "where tb.processoid = :p0 and t.state <> 20 and fb.activityid <> tb.activityid", procOID).Rows)
                    {
                        taken.Add(new string[] { r["fromid"].ToString(), r["toid"].ToString() });
                    }
                    int width = 200, height = 100;
                    foreach (Rectangle b in boxes.Values)
                    {
                        // The canvas is at least 200×100, with a 40 px margin beyond the furthest
                        // box.
                        width = Math.Max(width, b.Right + 40);
                        height = Math.Max(height, b.Bottom + 40);
                    }
                    using (Bitmap bmp = new Bitmap(width, height))
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
                    using (Pen line = new Pen(Color.DimGray, 1f))
                    using (Pen walked = new Pen(Color.RoyalBlue, 3f))
                    using (Pen back = new Pen(Color.Red, 2f))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.Clear(Color.White);
                        foreach (Pen p in new Pen[] { line, walked, back })
                        {
                            p.CustomEndCap = new AdjustableArrowCap(4, 5);
                        }
                        back.DashStyle = DashStyle.Dash;
                        foreach (string from in def.Activities.Keys)
                        {
                            foreach (string to in def.Next(from))
                            {
                                // A defined flow that work actually took is drawn blue and thick.
                                bool w = taken.Exists(t => t[0] == from && t[1] == to);
                                Arrow(g, w ? walked : line, boxes, from, to);
                            }
                        }
                        foreach (string[] t in taken)
                        {
                            // Taken pairs that are not defined flows, such as a return, get a red
                            // dashed arrow.
                            if (!def.Next(t[0]).Contains(t[1])) Arrow(g, back, boxes, t[0], t[1]);
                        }
                        StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                        // Boxes are drawn after the arrows, so they sit on top wherever a line
                        // crosses a box.
                        foreach (KeyValuePair<string, Rectangle> b in boxes)
                        {
                            Brush fill;
                            g.FillRectangle(fills.TryGetValue(b.Key, out fill) ? fill : Brushes.White, b.Value);
                            g.DrawRectangle(Pens.Black, b.Value);
                            g.DrawString(def.Activities[b.Key].Name, font, Brushes.Black, b.Value, center);
                        }
                        using (MemoryStream ms = new MemoryStream())
                        {
                            bmp.Save(ms, ImageFormat.Png);
                            return ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a free process, leaves its message in _lastError and
                // returns null.
                _lastError = ex.Message;
                return null;
            }
        }

        // Where each activity is drawn: its LOCATIONINIMAGE, else (without one) in columns by the distance from the first activity.
        private static Dictionary<string, Rectangle> Layout(EngineSession s, ProcessDefinition def)
        {
            Dictionary<string, Rectangle> boxes = new Dictionary<string, Rectangle>();
            foreach (DataRow r in s.Query("select activityid, locationinimage from eng_activitydefinition where bizdefoid = :p0", def.OID).Rows)
            {
                string[] loc = r["locationinimage"].ToString().Split(',');
                int[] v = new int[4];
                // A position needs four integers with right > left and bottom > top. For example,
                // "10,20,130,70" gives a 120×50 box at (10,20).
                if (loc.Length >= 4 && int.TryParse(loc[0].Trim(), out v[0]) && int.TryParse(loc[1].Trim(), out v[1])
                    && int.TryParse(loc[2].Trim(), out v[2]) && int.TryParse(loc[3].Trim(), out v[3]) && v[2] > v[0] && v[3] > v[1])
                {
                    boxes[r["activityid"].ToString()] = Rectangle.FromLTRB(v[0], v[1], v[2], v[3]);
                }
            }
            // Stored positions are used only if every activity has a valid one. Otherwise all
            // boxes are placed automatically, so stored and automatic boxes are never mixed.
            if (boxes.Count == def.Activities.Count)
            {
                return boxes;
            }
            boxes.Clear();
            Dictionary<string, int> column = new Dictionary<string, int>();
            Queue<string> queue = new Queue<string>();
            queue.Enqueue(def.First.ID);
            column[def.First.ID] = 0;
            while (queue.Count > 0)
            {
                string id = queue.Dequeue();
                foreach (string n in def.Next(id))
                {
                    if (!column.ContainsKey(n))
                    {
                        // The column is the fewest flow steps from the first activity.
                        column[n] = column[id] + 1;
                        queue.Enqueue(n);
                    }
                }
            }
            Dictionary<int, int> rows = new Dictionary<int, int>();
            foreach (string id in def.Activities.Keys)
            {
                // Activities unreachable from the first one go in a column to the right of every
                // reachable column.
                int c = column.ContainsKey(id) ? column[id] : column.Count;
                int row = rows.ContainsKey(c) ? rows[c] : 0;
                rows[c] = row + 1;
                // Columns are 180 px apart and rows 90 px apart. For example, column 2, row 1
                // gives a 120×50 box at (390,120).
                boxes[id] = new Rectangle(30 + c * 180, 30 + row * 90, 120, 50);
            }
            return boxes;
        }

        // An arrow between the borders of two activities' boxes.
        private static void Arrow(Graphics g, Pen pen, Dictionary<string, Rectangle> boxes, string from, string to)
        {
            Rectangle a, b;
            if (!boxes.TryGetValue(from, out a) || !boxes.TryGetValue(to, out b))
            {
                return;
            }
            PointF ca = new PointF(a.X + a.Width / 2f, a.Y + a.Height / 2f), cb = new PointF(b.X + b.Width / 2f, b.Y + b.Height / 2f);
            g.DrawLine(pen, Border(a, ca, cb), Border(b, cb, ca));
        }

        // The point where the line from the box's centre c towards p leaves the box.
        private static PointF Border(Rectangle r, PointF c, PointF p)
        {
            float dx = p.X - c.X, dy = p.Y - c.Y;
            // Boxes with the same centre give no direction, so the centre itself is used.
            if (dx == 0 && dy == 0) return c;
            // Scale to whichever side is hit first. Example: a 120×50 box with direction (180,0)
            // gives t = 60/180, a point 60 px right of the centre.
            float t = Math.Min(dx == 0 ? float.MaxValue : r.Width / 2f / Math.Abs(dx), dy == 0 ? float.MaxValue : r.Height / 2f / Math.Abs(dy));
            return new PointF(c.X + dx * t, c.Y + dy * t);
        }
    }
}
