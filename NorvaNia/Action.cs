/*
 * Draws one task as a horizontal bar on a day-based timeline, with its order and name cells at the
 * left edge, optional captions above, below and to the right of the bar, and a dotted separator
 * under its band. Layout values come from the static EntityDefaultProperty settings: each day is
 * dayWidth wide after a left margin of lefttitleWidth, and each task owns a band of three rows of
 * titleHeight. Those bands sit below a header of two rows, or three when ProjectName is set. The
 * four point properties recompute the same bar rectangle that Draw uses, so connector lines can be
 * attached to its edges. Draw and those getters both replace an unset end date with the current
 * time in the field itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvaNia
{
	/// <summary>
	/// Action.
	/// </summary>
	public class Action : Entity
	{
		/// <summary>
		/// When true, Draw fills the bar with a red hatch and a red border; otherwise it uses blue.
		/// </summary>
		private bool isDelay = false;

		private string id = "";

		private string backId = "";
		private string submitId = "";
		private string toForwardActionID = "";
		private string toBackActionID = "";

		private string topText = "";
		private string leftText = "";
		private string rightText = "";
		private string bottomText = "";

		private string actionName = "";
		private string inText = "";

		/// <summary>
		/// The size is 9 points converted to millimetres (25.4 mm per inch, 72 points per inch) and
		/// given in world units.
		/// </summary>
		private Font font = new Font("Arial", 9 * 25.4f / 72, GraphicsUnit.World);
		private SolidBrush brush = new SolidBrush(Color.Black);
		private StringFormat stringFormat = new StringFormat();


		/// <summary>
		/// MinValue marks an unset date. GetDays and GetDrawStartDays return 0 for it, and Draw and
		/// the point getters overwrite an unset endDate with DateTime.Now.
		/// </summary>
		private DateTime startDate = DateTime.MinValue;
		private DateTime endDate = DateTime.MinValue;
		private string delayTime = string.Empty;

		/// <summary>
		/// One-based position of the task, which selects the three-row band starting at row
		/// (order-1)*3 below the header. Draw skips the order and name cells when it is 0 or less.
		/// </summary>
		private int actionOrder = 1;

		/// <summary>
		/// Backing fields of the point properties. Each getter recomputes and overwrites its field,
		/// so a value passed to the setter is not what the next read returns.
		/// </summary>
		private PointF rightCenterPoint = Point.Empty;
		private PointF leftCenterPoint = Point.Empty;
		private PointF bottomCenterPoint = Point.Empty;
		private PointF topCenterPoint = Point.Empty;

		/// <summary>
		/// The order given here fixes the vertical band; the parameterless constructor keeps order
		/// 1.
		/// </summary>
		public Action(int order) : base()
		{
			this.HatchStyle = HatchStyle.Divot;
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;

			this.actionOrder = order;
		}

		public Action() : base()
		{
			this.HatchStyle = HatchStyle.Divot;
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;
		}

		public override void Draw(Graphics g)
		{
			// This writes the field rather than a local, so the first call pins an open task's end
			// to that moment, and later draws and point reads reuse it.
			if (this.endDate==DateTime.MinValue)
			{
				this.endDate = DateTime.Now;
			}

			int drawStartDays = this.GetDrawStartDays(this.startDate);
			// The count is inclusive, so a task that starts and ends on the same day still gets
			// one dayWidth of bar.
			int drawDays = this.GetDays(this.startDate, this.endDate);

			// Height of the header above the first task: two rows, or three when a project name
			// row is shown. The Calendar constructor sizes its grid by the same rule.
			int actionBetweenHeight =EntityDefaultProperty.titleHeight * 2;
			if(EntityDefaultProperty.ProjectName != string.Empty)
			{
				actionBetweenHeight = EntityDefaultProperty.titleHeight * 3;
			}

			// Middle row of the task's three-row band; the top caption uses the row above and the
			// bottom caption the row below. For order 2 this is row 4, with captions in rows 3 and
			// 5.
			int at = (this.actionOrder - 1) * 3 + 1;

			// Example: for a start 3 days after the project start and a 5-day duration, the bar
			// begins at lefttitleWidth + 3*dayWidth and is 5*dayWidth wide. A start before the
			// project start gives a negative offset, so the bar begins left of the day grid.
			Rectangle drawArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,at * EntityDefaultProperty.titleHeight + actionBetweenHeight,drawDays * EntityDefaultProperty.dayWidth,EntityDefaultProperty.titleHeight);

			if(this.isDelay)
			{
				g.FillRectangle(new HatchBrush(this.HatchStyle, Color.Red, Color.White)
					,drawArea.X, drawArea.Y, drawArea.Width, drawArea.Height);
				Pen p = new Pen(Color.Red,0.26f);
				g.DrawRectangle(p,drawArea);
			}
			else
			{
				g.FillRectangle(new HatchBrush(this.HatchStyle, Color.Blue, Color.White)
					,drawArea.X, drawArea.Y, drawArea.Width, drawArea.Height);
				Pen p = new Pen(Color.Blue,0.26f);//blue
				g.DrawRectangle(p,drawArea);

			}

			//draw action text
			if(!string.IsNullOrEmpty(this.inText))
			{
				// Drawn centered inside the bar with the shared stringFormat, whose horizontal
				// alignment the StringAlignment property can change.
				g.DrawString(this.inText, this.font, this.brush, drawArea, this.stringFormat);
			}

			//draw action order and name
			if (this.actionOrder > 0)
			{
				// First row of the band; the order and name cells span all three of its rows.
				int actionHeit =(this.actionOrder - 1) * 3 ;
				// The order cell is 10 units wide at x 0 and the name cell is 50 units wide at x
				// 10, the same columns as the header cells drawn by Calendar.
				Rectangle actionOrderArea = new Rectangle(0,actionHeit * EntityDefaultProperty.titleHeight + actionBetweenHeight,10,EntityDefaultProperty.titleHeight * 3);
				Rectangle actionNameArea = new Rectangle(10,actionHeit * EntityDefaultProperty.titleHeight + actionBetweenHeight,50,EntityDefaultProperty.titleHeight * 3);

				g.FillRectangle(new SolidBrush(Color.Gainsboro),actionOrderArea.X,actionOrderArea.Y,actionOrderArea.Width,actionOrderArea.Height);
				g.FillRectangle(new SolidBrush(Color.Gainsboro),actionNameArea.X,actionNameArea.Y,actionNameArea.Width,actionNameArea.Height);

				g.DrawRectangle(this.pen,actionOrderArea);
				g.DrawRectangle(this.pen,actionNameArea);

				g.DrawString(this.actionOrder.ToString(),this.font,this.brush,actionOrderArea,this.stringFormat);
        
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;

				string showStr = actionName;
				// Names longer than 50 characters are cut to their first 50 characters plus an
				// ellipsis.
				if(showStr.Length>50)
				{
					showStr = actionName.Substring(0,50) + "...";
				}

				g.DrawString(showStr,this.font,this.brush,actionNameArea,sf);
			}

			//draw top text
			if(!string.IsNullOrEmpty(this.topText))
			{
				StringFormat sf = new StringFormat();//action text格式串 临近居中
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;

				int actionBeginHeight =(this.actionOrder - 1) * 3 ;
				int textWidth = drawDays * EntityDefaultProperty.dayWidth;
				// A short bar still gets 50 units for its caption, which starts at the bar's left
				// edge.
				if (textWidth<50)
				{
					textWidth = 50;
				}

				Rectangle topArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,actionBeginHeight * EntityDefaultProperty.titleHeight + actionBetweenHeight,textWidth,EntityDefaultProperty.titleHeight);
				g.DrawString(this.topText,this.font,this.brush,topArea,sf);
			}

			//draw bottom text
			if(!string.IsNullOrEmpty(this.bottomText))
			{
				StringFormat sf = new StringFormat();//action text格式串 临近居中
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;

				
				int textWidth = drawDays * EntityDefaultProperty.dayWidth;
				if (textWidth<50)
				{
					textWidth = 50;
				}

				// Third row of the band, directly below the bar.
				int actionBeginHeight =(this.actionOrder - 1) * 3 + 2;
				Rectangle bottomArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,actionBeginHeight * EntityDefaultProperty.titleHeight + actionBetweenHeight,textWidth,EntityDefaultProperty.titleHeight);
				g.DrawString(this.bottomText,this.font,this.brush,bottomArea,sf);
			}

			//draw right text
			if(!string.IsNullOrEmpty(this.rightText))
			{
				StringFormat sf = new StringFormat();//action text格式串 临近居中
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;

				string showStr = rightText;
				if(showStr.Length>50)
				{
					showStr = showStr.Substring(0,50) + "...";
				}

				int actionBetweenHeight2 =(this.actionOrder - 1) * 3;
				// The area starts two day widths past the bar's right end, is 50 units wide and
				// spans the full three-row band; the text is cut at 50 characters like the name.
				Rectangle rightArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + (drawStartDays+2)*EntityDefaultProperty.dayWidth + drawDays*EntityDefaultProperty.dayWidth
					, actionBetweenHeight2 * EntityDefaultProperty.titleHeight + actionBetweenHeight
					, 50, EntityDefaultProperty.titleHeight * 3);
				g.DrawString(showStr,this.font,this.brush,rightArea,sf);
			}

			// Whole project length in days. It is 0 when either project date is unset, which still
			// passes the check and draws a line of zero length.
			int beginGridX = this.GetDrawAllDayCount();
			if(beginGridX>=0)
			{
				// Row index of the bottom edge of this task's band: the header rows plus three
				// rows for each task up to this one. For example, order 1 without a project name
				// gives row 5, under the two header rows and the band's three.
				int beginGridY = (this.actionOrder - 1) * 3 + 5;
				if(EntityDefaultProperty.ProjectName != string.Empty)
				{
					beginGridY = (this.actionOrder - 1) * 3 + 6;
				}

				int xPoint = beginGridX * EntityDefaultProperty.dayWidth + EntityDefaultProperty.lefttitleWidth;

				Pen dashPen = new Pen(Color.DarkGray,0.26f);
				dashPen.DashStyle = DashStyle.Dot;

				// Dotted line across the day grid from the left margin to the project's last day,
				// separating this task from the next.
				g.DrawLine(dashPen, EntityDefaultProperty.lefttitleWidth, EntityDefaultProperty.titleHeight * beginGridY, xPoint, EntityDefaultProperty.titleHeight * beginGridY);
			}
		}

		/// <summary>
		/// Counts calendar days from start to end inclusive after dropping the time of day; for
		/// example, 23:00 on one day to 01:00 the next gives 2. It returns 0 if either date is
		/// unset, and 0 or less when the end falls before the start.
		/// </summary>
		private int GetDays(DateTime dts, DateTime dte)
		{
			int days = 0;
			if(dts==DateTime.MinValue || dte==DateTime.MinValue)
			{
				return days;
			}

			DateTime curDts = new DateTime(dts.Year,dts.Month,dts.Day);
			DateTime curDte = new DateTime(dte.Year,dte.Month,dte.Day);

			days = curDte.Subtract(curDts).Days;
			days++;

			return days;
		}

		/// <summary>
		/// Offset in whole days from the project start to dts, comparing dates only. It is negative
		/// when the task starts before the project, and 0 when either date is unset.
		/// </summary>
		private int GetDrawStartDays(DateTime dts)
		{
			int drawStratDays = 0;
			if(dts==DateTime.MinValue || EntityDefaultProperty.ProjectStartDate == DateTime.MinValue)
			{
				return drawStratDays;
			}

			DateTime curProjectStartDate = new DateTime(EntityDefaultProperty.ProjectStartDate.Year,EntityDefaultProperty.ProjectStartDate.Month,EntityDefaultProperty.ProjectStartDate.Day);
			DateTime curDts = new DateTime(dts.Year,dts.Month,dts.Day);

			drawStratDays = curDts.Subtract(curProjectStartDate).Days;

			return drawStratDays;
		}

		/// <summary>
		/// Days between the project start and end dates, not counting the end day itself as GetDays
		/// would. It is 0 when either date is unset.
		/// </summary>
		private int GetDrawAllDayCount()
		{
			int drawAllDays = 0;
			if(EntityDefaultProperty.ProjectEndDate==DateTime.MinValue || EntityDefaultProperty.ProjectStartDate == DateTime.MinValue)
			{
				return drawAllDays;
			}

			DateTime curProjectStartDate = new DateTime(EntityDefaultProperty.ProjectStartDate.Year,EntityDefaultProperty.ProjectStartDate.Month,EntityDefaultProperty.ProjectStartDate.Day);
			DateTime curProjectEndDate = new DateTime(EntityDefaultProperty.ProjectEndDate.Year,EntityDefaultProperty.ProjectEndDate.Month,EntityDefaultProperty.ProjectEndDate.Day);

			drawAllDays = curProjectEndDate.Subtract(curProjectStartDate).Days;

			return drawAllDays;
		}


		#region public property
		public string ID
		{
			get{return this.id;}
			set{this.id = value;}
		}

		public string BackId
		{
			get{return this.backId;}
			set{this.backId = value;}
		}

		public string SubmitId
		{
			get{return this.submitId;}
			set{this.submitId = value;}
		}

		public string ToForwardActionID
		{
			get{return this.toForwardActionID;}
			set{this.toForwardActionID = value;}
		}

		public string ToBackActionID
		{
			get{return this.toBackActionID;}
			set{this.toBackActionID = value;}
		}

		public bool IsDelay
		{
			get {return this.isDelay;}
			set{this.isDelay = value;}
		}

		public string DelayTime
		{
			get{return this.delayTime;}
			set{this.delayTime = value;}
		}

		public string InText
		{
			get{return this.inText;}
			set{this.inText = value;}
		}

		public string TopText
		{
			get{return this.topText;}
			set{this.topText = value;}
		}
		public string LeftText
		{
			get{return this.leftText;}
			set{this.leftText = value;}
		}
		public string RightText
		{
			get{return this.rightText;}
			set{this.rightText = value;}
		}
		public string BottomText
		{
			get{return this.bottomText;}
			set{this.bottomText = value;}
		}
		
		public string ActionName
		{
			get{return this.actionName;}
			set{this.actionName = value;}
		}

		public Font Font
		{
			get { return this.font; }
		}
		
		public Color TextForeColor
		{
			get { return this.brush.Color; }
			set { this.brush.Color = value; }
		}
		
		public StringAlignment StringAlignment
		{
			get { return this.stringFormat.Alignment; }
			set { this.stringFormat.Alignment = value; }
		}

		public DateTime StartDate
		{
			get{return this.startDate;}
			set{this.startDate = value;}
		}

		/// <summary>
		/// Both MinValue and MaxValue are treated as open-ended and replaced by the current time.
		/// The setter stores that time, so the end is frozen at the moment of assignment.
		/// </summary>
		public DateTime EndDate
		{
			get{
				if(this.endDate==DateTime.MinValue || this.endDate==DateTime.MaxValue)
				{
					return DateTime.Now;
				}
				else
				{
					return this.endDate;
				}
			}
			set
			{
				if(value==DateTime.MinValue || value == DateTime.MaxValue)
				{
					this.endDate = DateTime.Now;
				}
				else
				{
					this.endDate = value;
				}
			}
		}

		/// <summary>
		/// This repeats Draw's bar rectangle computation; a layout change in Draw must be mirrored
		/// here and in the three getters below, or connectors will miss the bars.
		/// </summary>
		public PointF RightCenterPoint
		{
			get
			{
				if (this.endDate==DateTime.MinValue)
				{
					this.endDate = DateTime.Now;
				}

				int drawStartDays = this.GetDrawStartDays(this.startDate);
				int drawDays = this.GetDays(this.startDate, this.endDate);

				int actionBetweenHeight =EntityDefaultProperty.titleHeight * 2;
				if(EntityDefaultProperty.ProjectName != string.Empty)
				{
					actionBetweenHeight = EntityDefaultProperty.titleHeight * 3;
				}

				int at = (this.actionOrder - 1) * 3 + 1;

				Rectangle drawArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,at * EntityDefaultProperty.titleHeight + actionBetweenHeight,drawDays * EntityDefaultProperty.dayWidth,EntityDefaultProperty.titleHeight);

				// Right end of the bar, two units below its top rather than at its vertical
				// middle.
				this.rightCenterPoint = new Point(drawArea.X + drawArea.Width,drawArea.Y + 2);

				return this.rightCenterPoint;
			}
			set { this.rightCenterPoint = value; }
		}

		public PointF LeftCenterPoint
		{
			get
			{
				if (this.endDate==DateTime.MinValue)
				{
					this.endDate = DateTime.Now;
				}

				int drawStartDays = this.GetDrawStartDays(this.startDate);
				int drawDays = this.GetDays(this.startDate, this.endDate);

				int actionBetweenHeight =EntityDefaultProperty.titleHeight * 2;
				if(EntityDefaultProperty.ProjectName != string.Empty)
				{
					actionBetweenHeight = EntityDefaultProperty.titleHeight * 3;
				}

				int at = (this.actionOrder - 1) * 3 + 1;

				Rectangle drawArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,at * EntityDefaultProperty.titleHeight + actionBetweenHeight,drawDays * EntityDefaultProperty.dayWidth,EntityDefaultProperty.titleHeight);

				// Left end of the bar, at the same height as RightCenterPoint.
				this.leftCenterPoint = new Point(drawArea.X,drawArea.Y + 2);

				return this.leftCenterPoint;
			}
			set { this.leftCenterPoint = value; }
		}

		public PointF BottomCenterPoint
		{
			get
			{
				if (this.endDate==DateTime.MinValue)
				{
					this.endDate = DateTime.Now;
				}

				int drawStartDays = this.GetDrawStartDays(this.startDate);
				int drawDays = this.GetDays(this.startDate, this.endDate);

				int actionBetweenHeight =EntityDefaultProperty.titleHeight * 2;
				if(EntityDefaultProperty.ProjectName != string.Empty)
				{
					actionBetweenHeight = EntityDefaultProperty.titleHeight * 3;
				}

				int at = (this.actionOrder - 1) * 3 + 1;

				Rectangle drawArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,at * EntityDefaultProperty.titleHeight + actionBetweenHeight,drawDays * EntityDefaultProperty.dayWidth,EntityDefaultProperty.titleHeight);

				// Integer division rounds the midpoint down; a bar 15 units wide at x 40 gives 47.
				int drawWidth = drawArea.X + drawArea.Width/2;
				this.bottomCenterPoint = new Point(drawWidth,drawArea.Y + drawArea.Height);

				return this.bottomCenterPoint;
			}
			set { this.bottomCenterPoint = value; }
		}

		public PointF TopCenterPoint
		{
			get
			{
				if (this.endDate==DateTime.MinValue)
				{
					this.endDate = DateTime.Now;
				}

				int drawStartDays = this.GetDrawStartDays(this.startDate);
				int drawDays = this.GetDays(this.startDate, this.endDate);

				int actionBetweenHeight =EntityDefaultProperty.titleHeight * 2;
				if(EntityDefaultProperty.ProjectName != string.Empty)
				{
					actionBetweenHeight = EntityDefaultProperty.titleHeight * 3;
				}

				int at = (this.actionOrder - 1) * 3 + 1;

				Rectangle drawArea = new Rectangle(EntityDefaultProperty.lefttitleWidth + drawStartDays * EntityDefaultProperty.dayWidth,at * EntityDefaultProperty.titleHeight + actionBetweenHeight,drawDays * EntityDefaultProperty.dayWidth,EntityDefaultProperty.titleHeight);

				int drawWidth = drawArea.X + drawArea.Width/2;
				this.topCenterPoint = new Point(drawWidth,drawArea.Y);

				return this.topCenterPoint;
			}
			set { this.topCenterPoint = value; }
		}
		
		/// <summary>
		/// Changing the order moves the bar, captions and separator to another band on the next
		/// draw or point read.
		/// </summary>
		public int ActionOrder
		{
			get{return this.actionOrder;}
			set{this.actionOrder = value;}
		}
		
		#endregion


	}
}
