/*
 * Lets the user draw a navigation line between two flow nodes with left clicks. The first click
 * must land inside an acceptable node and is snapped onto that node's nearest edge. Later clicks
 * add bend points, and OnMouseMove keeps a trailing preview point and rebuilds the preview entity
 * from pLine. A click inside an accepted target node snaps onto its edge, adds a CsNavigation
 * holding both nodes' activity IDs to the document, and resets commandStep to 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;


namespace norviNia.EProcess.Core.Commands
{
    /// <summary>
    /// 创建导航线的命令
    /// </summary>
	public class CsCreateNavigation : CsCommand
	{
        /// <summary>
        /// Anchor of the current segment: the snapped start point after the first click, then each
        /// later click point. Shift snapping is measured from it.
        /// </summary>
        private System.Drawing.PointF pointBegin;
		private System.Drawing.PointF pointEnd;
		/// <summary>
		/// Set on an accepted first click; LinkLogicJudge reads it for the same-node and duplicate
		/// checks.
		/// </summary>
		private IEntity startEntity;
		private IEntity endEntity;

		/// <summary>
		/// Vertices in click order; while the mouse moves, the last element is the preview point
		/// that OnMouseMove replaces.
		/// </summary>
		protected System.Collections.ArrayList	pLine			= new System.Collections.ArrayList();

		public CsCreateNavigation()		{}

        public CsCreateNavigation(IDocument document) : base(document)
		{
			this.commandStep	= 0;
			this.commandType	= ECommandType.Navigation;
		}

		public void ReMoveAll()
		{
			if (pLine != null)
			{
				pLine.Clear();
			}
		}

		public override void EntityCancel(Graphics g)
		{
			ReMoveAll();
			commandStep = 0;
		}

		public override void OnMouseDown(float x,float y,MouseButtons button)
		{

			if (button == System.Windows.Forms.MouseButtons.Left)
			{
				// commandStep counts accepted clicks: 1 means the start node is being picked, and
				// above 1 means a bend point or the end node.
				commandStep ++;
				if (commandStep == 1)
				{
					ReMoveAll();

					pointBegin	= pointEnd = new PointF(x,y);
					IEntity startEntity	= LinkLogicJudge(pointBegin);

					if(startEntity == null)
					{
						// A first click that hits no acceptable node is undone, so the next click
						// is again a start click.
						commandStep --;
						pointBegin	= pointEnd = PointF.Empty;
					}
					else
					{
						this.startEntity= startEntity;
						// The start moves onto the node's nearest edge, so the line begins on the
						// border rather than at the click.
						pointBegin	= pointEnd = GetLinkPoint(startEntity,pointBegin);

						//增加一个点来记录线段的属性
						pLine.Add(pointBegin);
					}
				}

				if (commandStep > 1)
				{

					// With Shift held, the point snaps to the axis the pointer moved further
					// along. For example, from (10,10) a click at (40,15) gives (40,10).
					if(Control.ModifierKeys == Keys.Shift)
					{
						float dx = x - pointBegin.X;
						float dy = y - pointBegin.Y;

						if(Math.Abs(dx) <= Math.Abs(dy))
						{
							pointEnd.X = pointBegin.X;
							pointEnd.Y = y;
						}
						else
						{
							pointEnd.X = x;
							pointEnd.Y = pointBegin.Y;
						}
					}
					else
					{
						pointEnd = new PointF(x,y);
					}

					pointBegin = pointEnd;
					// This point follows the preview point left by OnMouseMove. If a target node
					// is hit, LinkLogicJudge drops it, and the preview point is then replaced by
					// the edge point below.
					pLine.Add(pointEnd);

					IEntity endEntity	= LinkLogicJudge(pointEnd);
					if(endEntity == null)
					{
						// With no target, the click stays as a bend point, unless LinkLogicJudge
						// has already rejected a target and reset commandStep to 0.
						return;
					}

					PointF end	= GetLinkPoint(endEntity,pointEnd);
					pLine.RemoveAt(pLine.Count - 1);
					pLine.Add(end);

					this.endEntity= endEntity;
					CsNavigation navigation	= new CsNavigation(pLine);
                    navigation.StartActivityID = ((CsFlowEntity)startEntity).ActivityItemInfo.ID;
                    navigation.EndActivityID = ((CsFlowEntity)endEntity).ActivityItemInfo.ID;
                    navigation.NavStartActivityID = ((CsFlowEntity)startEntity).ActivityItemInfo.ID;
                    navigation.NavEndActivityID = ((CsFlowEntity)endEntity).ActivityItemInfo.ID;

                    document.Add(navigation);

					// Clearing the preview and commandStep ends this line; the next click's
					// ReMoveAll discards its points.
					entity = null;
					commandStep = 0;
				}
			}
		}

		public override void OnMouseMove(float x,float y) 
		{
			if (commandStep >  0)
			{
				PointF  nowPoint	= PointF.Empty;

				if(Control.ModifierKeys == Keys.Shift)
				{
					float dx = x - pointBegin.X;
					float dy = y - pointBegin.Y;

					if(Math.Abs(dx) >= Math.Abs(dy))
					{
						nowPoint.X = x;
						nowPoint.Y = pointBegin.Y;
					}
					else
					{
						nowPoint.X = pointBegin.X;
						nowPoint.Y = y;
					}
				}
				else
				{
					nowPoint = new PointF(x, y);

				}

				pointEnd = nowPoint;
				// Only points after the first are replaced, so the snapped start in pLine[0]
				// stays.
				if (pLine.Count > 1)
				{
					pLine.RemoveAt(pLine.Count-1);
				}
				pLine.Add(pointEnd);
				entity = new CsNavigation(pLine);
			}
		}

        /// <summary>
        /// 从Doc中查找符合条件的实体
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private IEntity LinkLogicJudge(PointF point)
		{
			// Hits are tested by bounding rectangle only, skipping link lines and Unknow entities;
			// the first match in document order wins.
			if (commandStep == 1)
			{

				foreach (IEntity entity in document.Entities)
				{

					if (entity.CsEtityType != EntityType.CsLinkLine && entity.CsEtityType != EntityType.Unknow)
					{
						RectangleF rectangle	= entity.BoundRectangle;

						if(rectangle.Contains(point))
						{
							//起点不能是结束点
							if(entity.GetType()	== typeof(CsEnd))
							{
								MessageBox.Show("起点不能为流程结束节点。", "流程编辑器提示");
                                return null;
							}

							//多起始节点的判断
							if(entity.GetType()	== typeof(CsOrigination))
							{
                                // An origination node may start only one navigation, checked
                                // against the StartActivityID of each existing CsNavigation.
                                string curOriID = ((CsFlowEntity)entity).ActivityItemInfo.ID;
								foreach (IEntity ety in document.Entities)
                                {
                                    if (ety.GetType() == typeof(CsNavigation) && ((CsNavigation)ety).StartActivityID == curOriID)
									{
                                        MessageBox.Show("不支持多起点流程。", "流程编辑器提示");
                                        return null;
									}
								}
							}
							return entity;
						}
					}
				}
			}

			if (commandStep > 1)
			{

				foreach (IEntity entity in document.Entities)
				{

					if (entity.CsEtityType != EntityType.CsLinkLine && entity.CsEtityType != EntityType.Unknow)
					{
						RectangleF rectangle	= entity.BoundRectangle;

						if(rectangle.Contains(point))
						{
							if(pLine.Count > 1)
							{
								pLine.RemoveAt(pLine.Count-1);
							}

							//终点不能是起始点
							if(entity.GetType()	== typeof(CsOrigination))
							{
								// Rejected targets end the drawing, so OnMouseDown's null check
								// returns without creating anything.
								MessageBox.Show("终点不能为流程开始节点。", "流程编辑器提示");

								this.entity = null;
								commandStep = 0;

								return null;
							}

							if(startEntity == entity)
							{
								MessageBox.Show("起点和终点不能为同一节点。", "流程编辑器提示");

								this.entity = null;
								commandStep = 0;

								return null;
							}

							//判断是否存在，若已经存在，则不再创建
							foreach (IEntity ety in document.Entities)
                            {
                                // Only the same ordered start/end pair is refused; a navigation in
                                // the reverse direction is still allowed.
                                if (ety.GetType() == typeof(CsNavigation) && ((CsNavigation)ety).StartActivityID == ((CsFlowEntity)startEntity).ActivityItemInfo.ID && ((CsNavigation)ety).EndActivityID == ((CsFlowEntity)entity).ActivityItemInfo.ID)
								{
                                    MessageBox.Show("本导航已经存在。", "流程编辑器提示");
									this.entity = null;
									commandStep = 0;
									return null;
								}
							}
							return entity;
						}
					}
				}
			}

			return null;
		}

        //判断是生成的导航线需要连接到节点的哪一条边
        //return 边上的连接点
		private PointF GetLinkPoint(IEntity entity,PointF point)
		{
			//定义点的坐标、区域的边长和符号,PointLine方法用来计算点到边的距离
            float d = PointLine(point.X, point.Y, entity.X, entity.Y, entity.X + entity.Width, entity.Y);
            // d, d1, d2 and d3 are distances to the edges along entity.Y, entity.X, entity.X +
            // Width and entity.Y + Height.
            float d1 = PointLine(point.X, point.Y, entity.X, entity.Y, entity.X, entity.Y + entity.Height);
            float d2 = PointLine(point.X, point.Y, entity.X + entity.Width, entity.Y, entity.X + entity.Width, entity.Y + entity.Height);
            float d3 = PointLine(point.X, point.Y, entity.X, entity.Y + entity.Height, entity.X + entity.Width, entity.Y + entity.Height);
            
			//计算点所在的边，使距离最短，找出最近的一条边
			PointF pointLink		= PointF.Empty;
			// The click is projected onto the chosen edge: it keeps its X for the Y edges and its
			// Y for the X edges. Strict comparisons let the earlier edge win ties.
			pointLink.X	= point.X;
			pointLink.Y	= entity.Y;
			float  distance	= d;

			if(d1 < distance)
			{
				pointLink.X	= entity.X;
				pointLink.Y	= point.Y;
				distance		= d1;
			}

			if(d2 < distance)
			{
				pointLink.X	= entity.X+entity.Width;
				pointLink.Y	= point.Y;
				distance		= d2;
			}

			if(d3 < distance)
			{
				pointLink.X	= point.X;
				pointLink.Y	= entity.Y+entity.Height;
				distance		= d2;
			}

			return pointLink;
		}
	}
}
