/*
 * Treats a set of entities as one drawable entity. Its bound is the smallest rectangle around all
 * members and is recalculated after every add, remove or move. Drawing and moving pass through to
 * each member. A point hit test records the member that was hit, and the selection blocks and
 * property dialog then target that member. With no member hit, the dialog shows each style value
 * the leaves share, or null where they differ, and on OK writes the non-null values to every leaf
 * through nested groups. Resizing is refused: Inflate and the rectangle, width and height setters
 * throw, while the X and Y setters move the group. Members are serialized under one key.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Forms;

namespace norviNia.EProcess.Framework
{
	[Serializable]
	public class CsGroupEntity : CsEntity, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Collection order is both draw order and hit-test order.
		/// </summary>
		EntityCollection groupedEntities = new EntityCollection();
		/// <summary>
		/// Set by Pickup(point) to the first member hit. While set, selection blocks and the
		/// property dialog go to this member.
		/// </summary>
		IEntity pickupedEntity;

		public CsGroupEntity()
		{
		}

		protected CsGroupEntity(SerializationInfo info, StreamingContext context): base(info, context)
		{
			// The key must match the one GetObjectData writes. pickupedEntity is not restored and
			// starts null.
			groupedEntities = (EntityCollection) info.GetValue("GroupedEntities", typeof(EntityCollection));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("GroupedEntities", groupedEntities);
		}

		public EntityCollection GroupedEntities
		{
			get
			{
				return groupedEntities;
			}
		}

		#region Entity Functions
		public void Add(IEntity entity)
		{
			// A member already present is skipped, so an entity appears at most once and the bound
			// is left unchanged.
			if(groupedEntities.IndexOf(entity) < 0)
			{
				groupedEntities.Add(entity);
				CalculateBound();
			}
		}

		public void Remove(CsEntity entity)
		{
			// Cleared first so neither drawing nor the dialog can target a member that is no
			// longer in the group.
			if(pickupedEntity == entity)
			{
				pickupedEntity = null;
			}
			groupedEntities.Remove(entity);
			CalculateBound();
		}

		/// <summary>
		/// Returns the colour shared by every leaf member, or null when they differ, so the dialog
		/// can show a mixed value. The first entry only seeds the result when it is a leaf at index
		/// 0; a nested group's shared value is compared with the running result, or seeds it when
		/// none is set yet.
		/// </summary>
		public object GetForeColor(CsGroupEntity group)
		{
			// For example, leaves Red, Red give Red, while Red, Blue turn null at index 1. A
			// nested group {Red, Red} followed by a Red leaf gives Red.
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetForeColor(entity as CsGroupEntity);
						// A nested group with mixed values, or one differing from the running
						// result, makes the whole group mixed, so the scan stops.
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i == 0)
					{
						result = entity.ForeColor;
					}
					else
					{
						if(result != null)
							if((Color)result != entity.ForeColor)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as GetForeColor but for dash style. This one casts each member to CsEntity to
		/// read PenDashStyle.
		/// </summary>
		public object GetPenDashStyle(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				CsEntity entity = (CsEntity)group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetPenDashStyle(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.PenDashStyle;
					}
					else
					{
						if(result != null)
							if((DashStyle)result != entity.PenDashStyle)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan for pen width, compared as float with exact equality.
		/// </summary>
		public object GetPenWidth(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetPenWidth(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.PenWidth;
					}
					else
					{
						if(result != null)
							if((float)result != entity.PenWidth)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan for fill mode.
		/// </summary>
		public object GetFillMode(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetFillMode(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.FillMode;
					}
					else
					{
						if(result != null)
							if((EntityFillMode)result != entity.FillMode)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan for back colour.
		/// </summary>
		public object GetBackColor(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetBackColor(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.BackColor;
					}
					else
					{
						if(result != null)
							if((Color)result != entity.BackColor)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan for hatch style.
		/// </summary>
		public object GetHatchStyle(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetHatchStyle(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.HatchStyle;
					}
					else
					{
						if(result != null)
							if((HatchStyle)result != entity.HatchStyle)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan for hatch colour.
		/// </summary>
		public object GetHatchColor(CsGroupEntity group)
		{
			object result = null;
			
			for(int i = 0; i < group.GroupedEntities.Count; i++)
			{
				IEntity entity = group.GroupedEntities[i];
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					if(((CsGroupEntity)entity).GroupedEntities.Count > 0)
					{
						object nested = GetHatchColor(entity as CsGroupEntity);
						if(nested == null || (result != null && !result.Equals(nested)))
						{
							result = null;
							break;
						}
						result = nested;
					}
				}
				else
				{
					if(i==0)
					{
						result = entity.HatchColor;
					}
					else
					{
						if(result != null)
							if((Color)result != entity.HatchColor)
							{
								result = null;
								break;
							}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// A null dialog value means mixed or untouched, so that property is left as each leaf has
		/// it. For example, if only the pen width was set, every leaf gets that width and keeps its
		/// colours.
		/// </summary>
		public void ApplyPropertyChanges(CsGroupEntity group, DlgEntityProps dlg)
		{
			foreach(IEntity entity in group.GroupedEntities)
			{
				// Only the exact type CsGroupEntity is recursed into. Empty nested groups recurse
				// and change nothing.
				if(entity.GetType() == typeof(CsGroupEntity))
				{
					ApplyPropertyChanges(entity as CsGroupEntity, dlg);
				}
				else
				{
					if(dlg.EntityForeColor != null)
						entity.ForeColor = (Color)dlg.EntityForeColor;
					if(dlg.EntityPenStyle != null)
						entity.PenDashStyle = (DashStyle)dlg.EntityPenStyle;
					if(dlg.EntityPenWidth != null)
						entity.PenWidth = (float)dlg.EntityPenWidth;
					if(dlg.EntityEntityFillMode != null)
						entity.FillMode = (EntityFillMode)dlg.EntityEntityFillMode;
					if(dlg.EntityBackColor != null)
						entity.BackColor = (Color)dlg.EntityBackColor;
					if(dlg.EntityHatchStyle != null)
						entity.HatchStyle = (HatchStyle)dlg.EntityHatchStyle;
					if(dlg.EntityHatchForeColor != null)
						entity.HatchColor = (Color)dlg.EntityHatchForeColor;
				}
			}
		}
		#endregion

		#region Draw And Select
		public override void Draw(Graphics g)
		{
			foreach(IEntity entity in groupedEntities)
			{
				entity.Draw(g);
			}
		}

		public override void DrawSelectionBlocks(Graphics g, bool isRef)
		{
			// The picked member's own blocks are drawn unfilled before the group's blocks.
			if(pickupedEntity != null)
			{
				pickupedEntity.DrawSelectionBlocks(g, false);
			}
			
			SetSelectionBlockRectangles(g);

			foreach(RectangleF RectF in selectionRects)
			{
				// Filled blocks when isRef. Otherwise outlined blocks crossed by both diagonals,
				// with a pen width of 1 divided by the horizontal DPI.
				if(isRef)
					g.FillRectangle(new SolidBrush(SystemColors.Highlight), RectF.X, RectF.Y, RectF.Width, RectF.Height);
				else
				{
					Pen myPen = new Pen(System.Drawing.SystemColors.Highlight, 1f / g.DpiX);
												
					g.DrawRectangle(myPen, RectF.X, RectF.Y, RectF.Width, RectF.Height);

					g.DrawLine(myPen, RectF.Left, RectF.Top, RectF.Right, RectF.Bottom);
					g.DrawLine(myPen, RectF.Left, RectF.Bottom, RectF.Right, RectF.Top);
				}
			}
		}

		public override bool Pickup(PointF point)
		{
			// The first member hit in collection order wins, and later members are not tested.
			foreach(IEntity entity in groupedEntities)
			{
				if(entity.Pickup(point))
				{
					pickupedEntity = entity;

					return true;
				}
			}
			
			pickupedEntity = null;
			return false;
		}

		public override bool Pickup(RectangleF rect)
		{
			// A rectangle selection picks the group as a whole, so any earlier member pick is
			// dropped.
			pickupedEntity = null;
			return base.Pickup (rect);
		}
		#endregion

		#region Size And Move
		public override void Move(float offsetX, float offsetY)
		{
			foreach(IEntity entity in groupedEntities)
			{
				entity.Move(offsetX, offsetY);
			}
			CalculateBound();
		}

		public override void MoveTo(float x, float y)
		{
			foreach(IEntity entity in groupedEntities)
			{
				// Each member shifts by the gap between the target and the group's current X and
				// Y. For example, a group at 10,20 moved to 15,20 shifts every member 5 along x.
				entity.Move(x - this.X, y - this.Y);
			}
			CalculateBound();
		}

		public override Cursor TrySizing( PointF point )
		{
			// An edge of -1 together with the default cursor means no sizing handle is offered.
			sizingEdge = -1;
			return Cursors.Default;
		}
		#endregion

		public override RectangleF Inflate(float x, float y)
		{
			throw new Exception("Invalid operation on group entity.");
		}

		public override DialogResult ShowPropertyDialog()
		{
			// With no member picked, each dialog field is seeded with the shared value, or null
			// when mixed.
			if(pickupedEntity == null)
			{
				DlgEntityProps dlg = new DlgEntityProps();
				dlg.EntityForeColor = GetForeColor(this);
				dlg.EntityPenStyle = GetPenDashStyle(this);
				dlg.EntityPenWidth = GetPenWidth(this);
				dlg.EntityEntityFillMode = GetFillMode(this);
				dlg.EntityBackColor = GetBackColor(this);
				dlg.EntityHatchStyle = GetHatchStyle(this);
				dlg.EntityHatchForeColor = GetHatchColor(this);

				DialogResult result = dlg.ShowDialog();

				if(result == DialogResult.OK)
				{
					ApplyPropertyChanges(this, dlg);
				}
				
				return result;
			}
			else
			{
				// A picked member handles its own dialog, and the group's values are not touched.
				return pickupedEntity.ShowPropertyDialog();
			}
		}

		protected override void SetBoundRect(RectangleF rect)
		{
			throw new Exception("Invalid operation on group entity.");
		}

		protected override void SetBoundX(float x)
		{
			// The horizontal difference becomes a move. For example, a bound X of 10 set to 4
			// gives Move(-6, 0).
			Move(x-this.boundRectangle.X, 0);
			CalculateBound();
		}

		protected override void SetBoundY(float y)
		{
			Move(0, y-this.boundRectangle.Y);
			CalculateBound();
		}

		protected override void SetBoundWidth(float width)
		{
			throw new Exception("Invalid operation on group entity.");
		}

		protected override void SetBoundHeight(float height)
		{
			throw new Exception("Invalid operation on group entity.");
		}

		private void CalculateBound()
		{
			// Bound and members must stay in step, so every add, remove and move ends here.
			this.boundRectangle = groupedEntities.GetMinSurroundingRectangle();
		}
	}

	/// <summary>
	/// Default style values kept in public static fields that are not readonly, so an assignment
	/// anywhere changes them for the whole process.
	/// </summary>
	public class EntityDefaultProperty
	{
		public static Color EntityForeColor = Color.Black;
		public static DashStyle EntityPenStyle = DashStyle.Solid;
		public static float EntityPenWidth = 0.26F;
		public static EntityFillMode EntityEntityFillMode = EntityFillMode.None;
		public static Color EntityBackColor = Color.Transparent;
		public static HatchStyle EntityHatchStyle = HatchStyle.BackwardDiagonal;
		public static Color EntityHatchForeColor = Color.Black;
	}
}
