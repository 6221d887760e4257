/*
 * Renders a project schedule of actions and link lines as a Gantt-style chart, either onto a
 * caller's Graphics or into an encoded image. Draw scans the actions for their count, order and
 * date span, draws a Calendar and an optional title band, rebuilds the link lines between actions,
 * then draws every entity and a border. GanttChartLegend sizes the chart in millimetres from the
 * date span and action count, converts that to pixels, and renders it through Draw into a bitmap.
 * Project dates, name and sizes live in static EntityDefaultProperty fields, so every Document
 * shares them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace NorvaNia
{
	/// <summary>
	/// ¶¨Òå¹«æ€¾ö¨²»¤µ±
	/// </summary>
	public class EntityDefaultProperty
	{
		/// <summary>
		/// ¹«æ€ÆõÊ¼ÈÕÆÚ
		/// </summary>
		public static DateTime ProjectStartDate = DateTime.MinValue;
		/// <summary>
		/// ¹«æ€¿â±±ÈÕÆÚ
		/// </summary>
		public static DateTime ProjectEndDate = DateTime.MinValue;
		/// <summary>
		/// ÈÕ¿â¯¿·„
		/// </summary>
		public static int dayWidth = 5;
		/// <summary>
		/// ¼âêx±±¸ß
		/// </summary>
		public static int titleHeight = 5;
		/// <summary>
		/// ×ó±±¼âêx±±¿eÈÈ
		/// </summary>
		public static int lefttitleWidth = 60;
		/// <summary>
		/// ¹«æ€Ãû´r
		/// </summary>
		public static string ProjectName = string.Empty;
		/// <summary>
		/// Shared by every Document through the IsProjectEnd property; the shown code only stores
		/// and returns it.
		/// </summary>
		public static bool IsProjectEnd = false;
	}
	/// <summary>
	/// ¶¨Òå¼âêxÀà£¬´ú±í¹«æ€¼ÆÈÕ¡£
	/// </summary>
	public class Document
	{
		/// <summary>
		/// ¹«æ€¼âêx¼¯ºÏ
		/// </summary>
		protected EntityCollection entities = new EntityCollection();
		/// <summary>
		/// ¹«æ€ÆõÊ¼ÈÕÆÚ
		/// </summary>
		protected DateTime projectStartDate = DateTime.MinValue;
		/// <summary>
		/// ¹«æ€¿â±±ÈÕÆÚ
		/// </summary>
		protected DateTime projectEndDate = DateTime.MinValue;
		/// <summary>
		/// ¹«æ€Ãû´r
		/// </summary>
		protected string projectName = string.Empty;
		/// <summary>
		/// ¹éùÕ£¬±Ü¨Ê
		/// </summary>
		protected int actionCount;
		/// <summary>
		/// Link lines that the last Draw added to the entity collection.
		/// </summary>
		private System.Collections.ArrayList drawnLines = new System.Collections.ArrayList();

		/// <summary>
		/// Takes the link lines added by the previous Draw out of the entity collection.
		/// </summary>
		private void RemoveDrawnLines()
		{
			// Without this step each Draw would append another full set of link lines, and
			// repeated draws would pile up duplicates.
			foreach(IEntity en in drawnLines)
			{
				entities.Remove(en);
			}
			drawnLines.Clear();
		}

		/// <summary>
		/// Draw ·½·¨¡£
		/// </summary>
		public void Draw(Graphics g)
		{
			//¼ÆËã¹éùÕÊýÁ¿
			ActionCount = ComputerActionCount();
            // ComputerActionCount must run first: it also numbers the actions and stores the
            // project dates in EntityDefaultProperty.
            Calendar calendar = new Calendar(this.actionCount);
			//»æÖÆÈÕÀú
			calendar.Draw(g);
			// The title band is titleHeight tall, which is why GanttChartLegend adds one more
			// titleHeight to the image when a name is set; 9 * 25.4 / 72 is 9 points in
			// millimetres, about 3.175.
			if (EntityDefaultProperty.ProjectName != string.Empty)
			{
				//»æÖÆ¹«æ€Ãû³Æ
                Font fnt = new Font("Arial",9 * 25.4f / 72,FontStyle.Bold,GraphicsUnit.World);
				SolidBrush	brush = new SolidBrush(Color.Black);
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Center;
				//¹«æ€Ãû³Æ¿tÓòÒ»
				Rectangle	titleRect =  new Rectangle(0, 0,(int) calendar.BoundRectangle.Width, EntityDefaultProperty.titleHeight);
				//¹«æ€Ãû³Æ
				string desc = EntityDefaultProperty.ProjectName;
				//»æÖÆ±³¾°
				g.FillRectangle(new SolidBrush(Color.Gainsboro),0,0,titleRect.Width,titleRect.Height);
				//»æÖÆ¹«æ€Ãû³Æ
				g.DrawString(desc, fnt,brush, titleRect,strFormat);
			}
			// ÐèÒª¼ÓÈëËùÓÐ¹éùÕµÄÏßÌõ
			RemoveDrawnLines();
			// AddAllActionLine appends its lines after the entities already there.
			int count = entities.Count;
			AddAllActionLine();
			// The new lines sit at indexes count to Count - 1, so recording them lets the next
			// Draw remove exactly these.
			for(int k = count; k < entities.Count; k++)
			{
				drawnLines.Add(entities[k]);
			}
			//Ñ­Ðh»æÖÆ×é³É¹«æ€¼ÆÈÕµÄÔªËØ£¬½üri£¬¹éùÕ£¬Á´éy£¬Îä¿â¡
			foreach(IEntity en in entities)
			{
				// Entities draw in collection order, so the link lines appended above paint over
				// the actions.
				en.Draw(g);
			}
			//»æÖÆÈÕÀú½çþÏß£¬»ÒÉ«¡£
			Pen pen = new Pen(Color.Black,0.26f);
			g.DrawRectangle(pen,0,0,calendar.BoundRectangle.Width,calendar.BoundRectangle.Height);
		}
		/// <summary>
		/// ¼ÆËã¹éùÕÊýÁ¿µÄ·½·¨¡£
		/// </summary>
		private int ComputerActionCount()
		{
			int actionCount = 0;
			DateTime pStartDate = DateTime.MaxValue;
			DateTime pEndDate = DateTime.MinValue;
			foreach(IEntity en in entities)
			{
				// The type test is exact, so only entities whose runtime type is Action count, not
				// subclasses.
				if(en.GetType() == typeof(Action))
				{
					// ¹«æ€ÆõÊ¼ÈÕÆÚ
					if( ( (Action)en).StartDate < pStartDate )
					{
						pStartDate = ((Action)en).StartDate;
					}
					// ¹«æ€½ÚÊ
					if( ( (Action)en).EndDate > pEndDate )
					{
						pEndDate = ((Action)en).EndDate;
					}
					// ActionOrder is 1-based and follows collection order.
					actionCount ++;
					// ¹éùÕµÄÐòºÅ
					((Action)en).ActionOrder = actionCount;
				}			
			}

			// ¹«æ€¼ÆÈÕ¶ÔÏóÖÐµÄÊôÐÔ¸³Öµ
			ActionCount = actionCount;

			//¹«æ€¼ÆÈÕÖÐµÄÊôÐÔ¸³Öµ
			ProjectStartDate = pStartDate;
			// The ProjectEndDate setter adds 12 days. With no actions, start stays
			// DateTime.MaxValue and end becomes MinValue plus 12 days.
			ProjectEndDate = pEndDate;
			
			return actionCount;
		}
		/// <summary>
		/// Îä¿âÖØÖÃ....
		/// </summary>
		public void AddActionLine()
		{
			// Lines gather in tempColl and join entities only after the loop, so the loop walks
			// only the entities present when it started.
			EntityCollection tempColl = new EntityCollection();
			foreach(IEntity en in entities)
			{
				if(en.GetType() == typeof(Action))
				{
					string strActionId = ((Action)en).SubmitId;
					PointF parentPt = GetActionRightPoint(strActionId);
					// Point.Empty, that is (0,0), marks an ID with no matching Action.
					if(parentPt != Point.Empty)
					{
						parentPt.Y = parentPt.Y + 1;
						PointF beginPt = ((Action)en).RightCenterPoint;
						beginPt.Y = beginPt.Y - 1;
						// The line runs from the matched action's right centre (1 down) across at
						// 5 right of this action's right edge, then to this action's right centre
						// (1 up).
						PointF midPt = new PointF(beginPt.X + 5,beginPt.Y);
						PointF p1 = new PointF(beginPt.X + 5,parentPt.Y);
						ActionLine line = new ActionLine();
						line.AlFlownLinePt.Add(parentPt);
						line.AlFlownLinePt.Add(p1);
						line.AlFlownLinePt.Add(midPt);
						line.AlFlownLinePt.Add(beginPt);
						tempColl.Add(line);
					}

					string strAfterId = ((Action)en).BackId;
					PointF childPt = GetActionBottomPoint(strAfterId);

					if(childPt !=Point.Empty)
					{
						// Three-point elbow: from the BackId action's bottom centre vertically to
						// this action's row, then across to its left centre.
						PointF endPt = ((Action)en).LeftCenterPoint;
						PointF p2 = new PointF(childPt.X,endPt.Y);
						ActionLine line = new ActionLine();
						line.AlFlownLinePt.Add(childPt);
						line.AlFlownLinePt.Add(p2);
						line.AlFlownLinePt.Add(endPt);
						tempColl.Add(line);
					}
				}
			}
			foreach(IEntity ent in tempColl)
			{
				entities.Add(ent);
			}
		}
		/// <summary>
		/// Îä¿âÖØÖÃ....
		/// </summary>
		public void AddAllActionLine()
		{
			EntityCollection tempColl = new EntityCollection();
			foreach(IEntity en in entities)
			{
				if(en.GetType() == typeof(Action))
				{
					// A comma-separated list of target IDs; parts are not trimmed, so "a, b" looks
					// for " b".
					string toForwardActionID = ((Action)en).ToForwardActionID;

					if( toForwardActionID != string.Empty )
					{
						string[] strIDs = toForwardActionID.Split(',');

						PointF turnPt = PointF.Empty;
						PointF endPt = PointF.Empty;

						if( strIDs.Length > 0 )
						{
							PointF beginPt = ((Action)en).RightCenterPoint;
							beginPt.Y = beginPt.Y + 1;
							
							foreach( string id in strIDs ) 
							{
								// Unlike AddActionLine there is no Point.Empty check, so an
								// unmatched ID still yields a line ending at (0,0).
								PointF parentPt = GetActionRightPoint(id);
								float xValue = parentPt.X;

								// The vertical leg sits 5 right of whichever right edge lies
								// further right: begin X 40, target X 30 gives a leg at x = 45.
								if( beginPt.X > parentPt.X )
								{
									xValue = beginPt.X;
								}

								// The target point itself is moved up 1 before being added, so the
								// line ends 1 above the target's right centre.
								parentPt.Y = parentPt.Y - 1;
								endPt = new PointF( xValue + 5 ,parentPt.Y);
								turnPt = new PointF( xValue + 5 , beginPt.Y); 
								ActionLine line = new ActionLine();
								line.AlFlownLinePt.Add(beginPt);
								line.AlFlownLinePt.Add(turnPt);
								line.AlFlownLinePt.Add(endPt);
								line.AlFlownLinePt.Add(parentPt);
								tempColl.Add(line);
							}
						}
					}

					string toBackActionID = ((Action)en).ToBackActionID;

					// Back links are flagged IsBackAction and drop from this action's bottom
					// centre to the target's row, then reach its left centre.
					if( toBackActionID != string.Empty )
					{
						string[] strIDS = toBackActionID.Split(',');
						if( strIDS.Length > 0 )
						{
							PointF beginPt = ((Action)en).BottomCenterPoint;
							
							PointF endPt = PointF.Empty;

							foreach( string id in strIDS )
							{
								PointF childPt = GetActionLeftPoint(id);

								endPt = new PointF(beginPt.X, childPt.Y) ;

								ActionLine line = new ActionLine();
								line.IsBackAction = true;
								line.AlFlownLinePt.Add(beginPt);
								line.AlFlownLinePt.Add(endPt);
								line.AlFlownLinePt.Add(childPt);
								
								tempColl.Add(line);
							}
						}
					}

				}
			}
			foreach(IEntity ent in tempColl)
			{
				entities.Add(ent);
			}
		}

		/// <summary>
		/// ¹«æ€¼ÆÈÕ·½·¨Øó
		/// </summary>
		/// <param name="imgformat">Í¼Æ¬¸ñÊ½£ºPng,Jpg,Bmp,Gif,Icon¡£</param>
		/// <returns>Í¼Æ¬ÊýËärí÷</returns>
		public byte[] GanttChartLegend(ImageFormat imgformat)
		{
			int imgWidth;
			int imgHeight;

			// Same rendering; the measured pixel size is discarded.
			return GanttChartLegend(imgformat, out imgWidth, out imgHeight);  
		}

		/// <summary>
		/// ¹«æ€¼ÆÈÕ·½·¨,²¢·µ»
		/// </summary>
		/// <param name="imgformat">Í¼Æ¬¸ñÊ½£ºPng,Jpg,Bmp,Gif,Icon¡£</param>
		/// <param name="imgWidth">·µ»Ø¹«æ€¼ÆÈÕÊµ¼Ê¿íêáx±</param>
		/// <param name="imgHeight">·µ»Ø¹«æ€¼ÆÈÕÊµ¼Ê¸ß¶ÈÃëÊý</param>
		/// <returns>Í¼Æ¬ÊýËärí÷</returns>
		public byte[] GanttChartLegend(ImageFormat imgformat,out int imgWidth, out int imgHeight)
		{
			imgWidth = 0;
			imgHeight = 0;

			Graphics g			= null;
			Bitmap	 bmpMea		= null;
			Bitmap   image		= null;
			System.IO.MemoryStream imgms = null;

			int actionCount		= 0;
			DateTime pStartDate	= DateTime.MaxValue; // ¹«æ€ÆõÊ¼ÈÕÆÚ
			DateTime pEndDate	= DateTime.MinValue; // ¹«æ€½ÚÊ

			try
			{
				//¹«æ€¼ÆÈÕÖÐµÄÊôÐÔ¸³Öµ(¼ÆËãÆõ½ÚÊ)
				foreach(IEntity en in entities)
				{
					if(en.GetType() == typeof(Action))
					{
						// ¹«æ€ÆõÊ¼ÈÕÆÚ
						if( ( (Action)en).StartDate < pStartDate )
						{
							pStartDate = ((Action)en).StartDate;
						}
						// ¹«æ€½ÚÊ
						if( ( (Action)en).EndDate > pEndDate )
						{
							pEndDate = ((Action)en).EndDate;
						}
						actionCount++;
					}
				}

				//¹«æ€¼ÆÈÕÖÐµÄÊôÐÔ¸³Öµ
				ProjectStartDate = pStartDate;
				// These must be set before GetDrawAllDayCount, which reads the shared statics. The
				// setter again adds 12 days to the end.
				ProjectEndDate = pEndDate;
#region ¼ÆËãÈÕÀú¿eÈÈºÍ¸ß¶È,¾«È·µ¥Î»:mm
				RectangleF rf = new RectangleF();
				//¼ÆËãÈÕÀú¿eÈÈ
				int drawDayCount	= GetDrawAllDayCount();
				
				if(drawDayCount >= 0)
				{
					rf.X = 0;
					rf.Y = 0;
					// Actions spanning Jan 1 to Jan 11 store an end of Jan 23, so 22 days × 5 + 60
					// gives 170 mm.
					rf.Width =  (drawDayCount * EntityDefaultProperty.dayWidth + EntityDefaultProperty.lefttitleWidth);
				}
				else
				{
					rf.X = 0;
					rf.Y = 0;
					// A negative count arises with no actions, when the start is still
					// DateTime.MaxValue.
					rf.Width = 100;
				}
				//¼ÆËãÈÕÀú¸ß¶È
				if(actionCount > 0)
				{
					if(EntityDefaultProperty.ProjectName == string.Empty)
					{
						// Three rows per action plus header rows: 3 actions with titleHeight 5
						// give 45 + 10 = 55 mm, or 60 mm when a project name adds the title band.
						rf.Height = (actionCount * EntityDefaultProperty.titleHeight * 3
							+ EntityDefaultProperty.titleHeight * 2);
					}
					else
					{
						rf.Height = (actionCount * EntityDefaultProperty.titleHeight * 3
							+ EntityDefaultProperty.titleHeight * 3);
					}
				}
				else
				{
					rf.Height = 100;
				}

#endregion

				
				//¼ÆËãÉãrí÷±¼ÈÕÀú³ß´ç¡£
				SizeF sizeF = new SizeF();
				// One extra millimetre each way leaves a margin past rf.
				sizeF = new SizeF(rf.Width+1,rf.Height+1); // Éãrí÷±ÈÕÀú³ß´ç¡£È·±£ÓÐÒ»¯ü×÷ÎªðèÞß¡£

				//Î¯rí÷±Í¼Æ¬
				bmpMea = new Bitmap(10,10);
				g = Graphics.FromImage(bmpMea);
				g.PageUnit = GraphicsUnit.Millimeter;

				Size drawSize = PageUnitConvert.PageToPixel(sizeF,g);

				g.Dispose();
				g = null;
				bmpMea.Dispose();
				bmpMea = null;

				imgWidth	= drawSize.Width;
				imgHeight	= drawSize.Height;

				ImageFormat fmt = imgformat;
			
				image = new Bitmap(drawSize.Width,drawSize.Height);
				g = Graphics.FromImage(image);
				// The drawing is in millimetres, as measured: pixels scaled to millimetres (libgdiplus
				// draws no text laid out in a rectangle under a millimetre PageUnit).
				g.PageUnit = GraphicsUnit.Pixel;
				// DpiX / 25.4 pixels per millimetre: at 96 DPI about 3.78, so 170 mm is about 643
				// pixels.
				g.ScaleTransform(g.DpiX / 25.4f, g.DpiY / 25.4f);

				// A new Bitmap starts fully transparent; this paints the white ground before Draw.
				g.FillRectangle(new SolidBrush(Color.White),0f,0f,sizeF.Width,sizeF.Height);

				// Draw repeats the date scan via ComputerActionCount and also numbers actions and
				// appends link lines to entities.
				this.Draw(g);

				imgms = new System.IO.MemoryStream();
				image.Save(imgms,fmt);

				g.Dispose();
				g = null;
				image.Dispose();
				image = null;

				// ToArray copies the bytes out, so the stream can still be closed in finally.
				return imgms.ToArray();
			}
			catch(Exception ex)
			{
				// Any failure becomes a plain Exception carrying only the inner message; the inner
				// exception is not attached.
				throw new Exception(string.Format("无法绘制甘特图：{0}", ex.Message));
			}
			finally
			{
				// Objects already disposed on the success path were set to null, so nothing is
				// disposed twice; cleanup errors are swallowed.
				try
				{
					if(g != null)
					{
						g.Dispose();
						g = null;
					}

					if(bmpMea != null)
					{
						bmpMea.Dispose();
						bmpMea = null;
					}

					if(image != null)
					{
						image.Dispose();
						image = null;
					}

					if(imgms != null)
					{
						imgms.Close();
						imgms = null;
					}
				}
				catch
				{}
			}
		}

		#region ä¯ÀÀ¼¯ºÏ

		/// <summary>
		/// »ñÈ¡ÓÐÉLÕâ¸öIDµÄ¹éùÕµÄÓÒ±±Æ«âó¡£
		/// </summary>
		/// <param name="id">ÒªÕýÄ¿µÄÐéÏó¹éùÕµÄID¡£</param>
		/// <returns>²»´u¿Õ¹éùÕµÄÓÒ±±Æ«âó¡£</returns>
		private PointF GetActionRightPoint(string id)
		{
			// The first exact Action with a matching ID wins; duplicate IDs after it are never
			// reached.
			foreach(IEntity en in entities)
			{
				if(en.GetType() == typeof(Action))
				{
					if( id == ((Action)en).ID )
					{
						return ((Action)en).RightCenterPoint;
					}
				}
			}
			return Point.Empty;
		}
		/// <summary>
		/// »ñÈ¡ÓÐÉLÕâ¸öIDµÄ¹éùÕµÄ×ó±±Æ«âó¡£
		/// </summary>
		/// <param name="id">ÒªÕýÄ¿µÄÐéÏó¹éùÕµÄID¡£</param>
		/// <returns>²»´u¿Õ¹éùÕµÄ×ó±±Æ«âó¡£</returns>
		private PointF GetActionLeftPoint(string id)
		{
			foreach(IEntity en in entities)
			{
				if(en.GetType() == typeof(Action))
				{
					if(id == ((Action)en).ID)
					{
						return ((Action)en).LeftCenterPoint;
					}
				}
			}
			return Point.Empty;
		}

		/// <summary>
		/// »ñÈ¡ÓÐÉLÕâ¸öIDµÄ¹éùÕµÄÏÂ±±Æ«âó¡£
		/// </summary>
		/// <param name="id">ÒªÕýÄ¿µÄÐéÏó¹éùÕµÄID¡£</param>
		/// <returns>²»´u¿Õ¹éùÕµÄÏÂ±±Æ«âó¡£</returns>
		private PointF GetActionBottomPoint(string id)
		{
			foreach(IEntity en in entities)
			{
				if(en.GetType() == typeof(Action))
				{
					if(id == ((Action)en).ID)
					{
						return ((Action)en).BottomCenterPoint;
					}
				}
			}
			return Point.Empty;
		}

		/// <summary>
		/// »ñÈ¡»æÖÆÈÕÀúµÄ×ÜÌìÊý¡£
		/// </summary>
		/// <returns>»æÖÆÈÕÀúµÄ×ÜÌìÊý¡£</returns>
		private int GetDrawAllDayCount()
		{
			int result = 0;

			//Èç¹û¹«æ€¿â±±ÈÕÆÚºÍ¹«æ€ÆõÊ¼ÈÕÆÚÒ»¸öÊ¹ÓÃÁË08/30/0001£¬»ò¹«æ€¿â±±ÈÕÆÚÒ»´Î£¬ÔòÖ±½Ó·µ»ØÊýty=0
			if( EntityDefaultProperty.ProjectEndDate == DateTime.MinValue
				|| EntityDefaultProperty.ProjectStartDate == DateTime.MinValue)
			{
				return result;
			}

			// Times of day are dropped, so whole calendar days count: 1 Jan 18:00 to 3 Jan 06:00
			// gives 2.
			DateTime startDate = new DateTime(EntityDefaultProperty.ProjectStartDate.Year,EntityDefaultProperty.ProjectStartDate.Month,EntityDefaultProperty.ProjectStartDate.Day);
			DateTime endDate = new DateTime(EntityDefaultProperty.ProjectEndDate.Year,EntityDefaultProperty.ProjectEndDate.Month,EntityDefaultProperty.ProjectEndDate.Day);
			// Negative when the stored start is after the stored end, as in the empty-collection
			// case.
			result = endDate.Subtract(startDate).Days;
			return result;
		}
		#endregion
		/// <summary>
		/// ¹«æ€¼âêxÀàµÄÏÂ¼¶Àà¿É±»¼Ì³ÐÀ´£¬È¥³ýÀà¿âÄÚÈÝ¼°¸²¸ç¡£
		/// </summary>
		/// <param name="entity">¹«æ€¼âêxÀà¡£</param>
		public virtual void Add(IEntity entity)
		{
			// Virtual so derived documents can change how entities are added.
			entities.Add(entity);
		}
		/// <summary>
		/// Çå¿Õ¹«æ€¼âêx¼¯ºÏ¡£
		/// </summary>
		public virtual void ClearAll()
		{
			entities.Clear();		
		}
		/// <summary>
		/// ÊäÈëÓÐÉLÕâÖÖÐÎê½µÄÊôÐÔµÄ¹«æ€ ¡£
		/// </summary>
		public EntityCollection Entities
		{
			get 
			{ 
				return entities; 
			}
		}
		/// <summary>
		/// ¹«æ€ÆõÊ¼ÈÕÆÚ
		/// </summary>
		public DateTime ProjectStartDate
		{
			// Reads and writes go to the static field, so the date is shared by all Documents,
			// unlike actionCount, which is per instance.
			get{ return EntityDefaultProperty.ProjectStartDate; }
			set{EntityDefaultProperty.ProjectStartDate = value;}
		}
		/// <summary>
		/// ¹«æ€¿â±±ÈÕÆÚ
		/// </summary>
		public DateTime ProjectEndDate
		{
			get{ return EntityDefaultProperty.ProjectEndDate; }
			// Reading back gives the stored value plus 12 days, which widens the calendar past the
			// last action.
			set{EntityDefaultProperty.ProjectEndDate = value.AddDays(12);}
		}
		/// <summary>
		/// ÊÇ·ñ¹«æ€ÒÑï¹£±£º·ñÔª
		/// </summary>
		public bool IsProjectEnd 
		{
			get{ return EntityDefaultProperty.IsProjectEnd; }
			set{EntityDefaultProperty.IsProjectEnd = value;}		
		}
		/// <summary>
		/// ¹«æ€¼ÆÈÕÖÐ¹éùÕµÄÊýËärí÷
		/// </summary>
		public int ActionCount
		{
			get{return actionCount;}
			set{actionCount = value;}
		}
		/// <summary>
		/// ¹«æ€Ãû³Æ
		/// </summary>
		public string ProjectCnName
		{
			get {return EntityDefaultProperty.ProjectName;}
			set {EntityDefaultProperty.ProjectName = value;}
		}
	}
}
