/*
 * Draws the background grid for the task chart: a week row with a dated box at each Monday, a
 * weekday cell for each project day, and header cells for the order and name columns. It also
 * draws dotted vertical lines at Mondays, hatched weekend columns and a total-time text at the top
 * left. The constructor sizes the bound rectangle from the project dates in EntityDefaultProperty
 * and the given task count. It uses the same three rows per task and two- or three-row header as
 * Action, so the bars fall inside the grid. The size is fixed at that point; setting ActionCount
 * or changing the settings later does not resize it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvaNia
{
	/// <summary>
	/// Calendar.
	/// </summary>
	public class Calendar : Entity
	{
		/// <summary>
		/// Number of task bands the grid height is sized for.
		/// </summary>
		private int actionCount;

		private string text = "";
		private Font font = new Font("Arial", 9 * 25.4f / 72, GraphicsUnit.World);
		private SolidBrush brush = new SolidBrush(Color.Black);
		private StringFormat stringFormat = new StringFormat();

		public Calendar(int actionCount) : base()
		{
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;

			this.actionCount = actionCount;

			// A negative count, from an end before the start, falls back to a width of 100.
			int drawAllDays = this.GetDrawAllDayCount();
			if(drawAllDays>=0)
			{
				this.boundRectangle.X = 0;
				this.boundRectangle.Y = 0;
				this.boundRectangle.Width = drawAllDays * EntityDefaultProperty.dayWidth + EntityDefaultProperty.lefttitleWidth;
			}
			else
			{
				this.boundRectangle.X = 0;
				this.boundRectangle.Y = 0;
				this.boundRectangle.Width = 100;
			}

			if(this.actionCount>0)
			{
				if(EntityDefaultProperty.ProjectName == string.Empty)
				{
					// Three rows per task below a two-row header, so 4 tasks give 14 rows of
					// titleHeight; with a project name the header has three rows.
					this.boundRectangle.Height = this.actionCount * EntityDefaultProperty.titleHeight * 3 + EntityDefaultProperty.titleHeight * 2;
				}
				else
				{
					this.boundRectangle.Height = this.actionCount * EntityDefaultProperty.titleHeight * 3 + EntityDefaultProperty.titleHeight * 3;
				}
			}
			else
			{
				// With no tasks, the height falls back to 100.
				this.boundRectangle.Height = 100;
			}
		}

		public override void Draw(Graphics g)
		{
			g.FillRectangle(new SolidBrush(this.BackColor),this.boundRectangle.X,this.boundRectangle.Y,this.boundRectangle.Width,this.boundRectangle.Height);
			this.DrawCanlender( g);

		}

		private void DrawCanlender(Graphics g)
		{
			// Without a project name, the week row is row 0, the weekday row is row 1 and the grid
			// starts at row 2. With a name, each moves down one row, leaving row 0 free.
			int actionTitle = EntityDefaultProperty.titleHeight;
			int dayBeginHeight = 0;
			int endLineHeight = EntityDefaultProperty.titleHeight * 2;
			if(EntityDefaultProperty.ProjectName != string.Empty)
			{
				actionTitle = EntityDefaultProperty.titleHeight * 2;
				dayBeginHeight = EntityDefaultProperty.titleHeight;
				endLineHeight = EntityDefaultProperty.titleHeight * 3;
			}

			Rectangle actionOrderArea = new Rectangle(0,actionTitle,10,EntityDefaultProperty.titleHeight);
			Rectangle actionNameArea = new Rectangle(10,actionTitle,50,EntityDefaultProperty.titleHeight);
			g.FillRectangle(new SolidBrush(Color.Gainsboro),actionOrderArea.X,actionOrderArea.Y,actionOrderArea.Width,actionOrderArea.Height);
			g.FillRectangle(new SolidBrush(Color.Gainsboro),actionNameArea.X,actionNameArea.Y,actionNameArea.Width,actionNameArea.Height);
			g.DrawRectangle(this.pen,actionOrderArea);
			g.DrawRectangle(this.pen,actionNameArea);

			g.DrawString("序号",this.font,this.brush,actionOrderArea,this.stringFormat);
			g.DrawString("任务名称",this.font,this.brush,actionNameArea,this.stringFormat);

			// Gray strip for the week row across the full width; the week boxes are drawn over it.
			g.FillRectangle(new SolidBrush(Color.Gainsboro),0,dayBeginHeight,this.boundRectangle.Width,EntityDefaultProperty.titleHeight);
			g.DrawRectangle(this.pen,0,dayBeginHeight,this.boundRectangle.Width,EntityDefaultProperty.titleHeight);
			
			int drawAllDays = this.GetDrawAllDayCount();
			if(drawAllDays>0)
			{
				// One column per day from the project start. The count excludes the end day, so
				// the end date gets no column.
				for(int i=0; i<drawAllDays; i++)
				{
					DateTime currentDate = EntityDefaultProperty.ProjectStartDate.AddDays(i);
					DayOfWeek currentDayOfWeek = currentDate.DayOfWeek;

					string showStr = "";
					switch(currentDayOfWeek)
					{
						case DayOfWeek.Monday:
						{
							showStr = "一";
							// Time from this day to the project end, with Days truncated; Days+1
							// is the number of days left, counting this one.
							TimeSpan ts = EntityDefaultProperty.ProjectEndDate.Subtract(currentDate);
							if(ts.Days+1>=7)
							{
								//每周第一天 画出周 年 月标题
								Rectangle weekRectangle = new Rectangle(EntityDefaultProperty.lefttitleWidth +i * EntityDefaultProperty.dayWidth
									,dayBeginHeight
									,EntityDefaultProperty.dayWidth * 7
									,EntityDefaultProperty.titleHeight);
								string drawsDateTime = string.Format("{0}年{1}月{2}日",currentDate.Year,currentDate.Month,currentDate.Day);
							
								g.FillRectangle(new SolidBrush(Color.Gainsboro),weekRectangle.X,weekRectangle.Y,weekRectangle.Width,weekRectangle.Height);
								g.DrawRectangle(this.pen,weekRectangle);

								g.DrawString(drawsDateTime,this.font,this.brush,weekRectangle,this.stringFormat);
							}
							else
							{
								// Fewer than seven days remain, so the box reaches only to the end
								// and has no date; 3 days left give a box 3 dayWidth wide.
								Rectangle weekRectangle = new Rectangle(EntityDefaultProperty.lefttitleWidth +i * EntityDefaultProperty.dayWidth
								,dayBeginHeight
								,EntityDefaultProperty.dayWidth * (ts.Days + 1)
								,EntityDefaultProperty.titleHeight);//开始日由于是该星期第一天　所以要加１
								g.FillRectangle(new SolidBrush(Color.Gainsboro),weekRectangle.X,weekRectangle.Y,weekRectangle.Width,weekRectangle.Height);
								g.DrawRectangle(this.pen,weekRectangle);
							}
						
							Pen dashPen2 = new Pen(Color.DarkGray,0.26f);
							dashPen2.DashStyle = DashStyle.Dot;
							// Dotted line at the Monday's left edge, from the top of the grid to
							// the bottom of the bound rectangle; the unary plus has no effect.
							g.DrawLine(dashPen2,EntityDefaultProperty.lefttitleWidth+ i * +EntityDefaultProperty.dayWidth,endLineHeight,EntityDefaultProperty.lefttitleWidth+ i * +EntityDefaultProperty.dayWidth,this.boundRectangle.Height);//竖线

							break;
						}
						case DayOfWeek.Tuesday: 
						{
							showStr = "二";
							break;
						}
						case DayOfWeek.Wednesday:
						{
							showStr = "三";
							break;
						}
						case DayOfWeek.Thursday:
						{
							showStr = "四";
							break;
						}
						case DayOfWeek.Friday:
						{
							showStr = "五";
							break;
						}
						case DayOfWeek.Saturday:
						{
							showStr = "六";
							break;
						}
						case DayOfWeek.Sunday:
						{
							showStr = "日";

							// Saturday is not shaded on its own; the Sunday band spans two days,
							// covering the Saturday before it and Sunday.
							int lowHeight = (int)(this.boundRectangle.Height - endLineHeight);

							// For i > 0 the band starts one day earlier and is two days wide; if
							// the project starts on a Sunday, only that day is shaded.
							Rectangle weekDayArea = new Rectangle(EntityDefaultProperty.lefttitleWidth +(i > 0 ? i - 1 : i) * EntityDefaultProperty.dayWidth
																	,endLineHeight
																	,EntityDefaultProperty.dayWidth * (i > 0 ? 2 : 1)
																	,lowHeight);

							g.FillRectangle(new HatchBrush(this.HatchStyle
								, Color.DarkGray, Color.White)
								,weekDayArea.X, weekDayArea.Y, weekDayArea.Width, weekDayArea.Height);
							Pen dashPen = new Pen(Color.DarkGray,0.26f);
							dashPen.DashStyle = DashStyle.Dot;
							g.DrawRectangle(dashPen,weekDayArea);

							break;
						}
					}

					// Weekday cell in the weekday row; Tuesday to Saturday reach this step having
					// only set their label.
					Rectangle dayRectangle = new Rectangle(EntityDefaultProperty.lefttitleWidth +i * EntityDefaultProperty.dayWidth
																					,actionTitle
																					,EntityDefaultProperty.dayWidth
																					,EntityDefaultProperty.titleHeight);
					g.FillRectangle(new SolidBrush(Color.Gainsboro),dayRectangle.X,dayRectangle.Y,dayRectangle.Width,dayRectangle.Height);
					g.DrawRectangle(this.pen,dayRectangle);
					g.DrawString(showStr,this.font,this.brush,dayRectangle,this.stringFormat);

				}
			}

			//画出图表左上角一排数字 总用时
			Font totalFont = new Font("Arial", 9 * 25.4f / 72, FontStyle.Bold, GraphicsUnit.World);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			// Days, Hours and Minutes are the TimeSpan's components, not totals, so the text gives
			// whole days plus the remaining hours and minutes. The end is moved 12 days earlier
			// before the difference is taken.
			TimeSpan totalTS = EntityDefaultProperty.ProjectEndDate.AddDays(-12).Subtract(EntityDefaultProperty.ProjectStartDate);
			string str = string.Format("总用时：{0}天{1}小时{2}分钟",totalTS.Days,totalTS.Hours,totalTS.Minutes);
			
			Rectangle acRect = new Rectangle(0,dayBeginHeight,60,EntityDefaultProperty.titleHeight);

			g.DrawString(str,totalFont,this.brush,acRect,sf);
		}

		/// <summary>
		/// Same rule as in Action: whole days between the project dates, end day excluded, and 0
		/// when either is unset.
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

		
		public string Text
		{
			get{return this.text;}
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
		
		/// <summary>
		/// Setting this after construction does not change the height already computed.
		/// </summary>
		public int ActionCount
		{
			get{return this.actionCount;}
			set{this.actionCount = value;}
		}
		#endregion
	}
}
