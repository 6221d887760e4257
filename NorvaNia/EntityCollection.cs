/*
 * Ordered list of entities with helpers to append another collection, move an entity to either end
 * of the list, copy the list to an object array and compute the rectangle enclosing all entities.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
namespace NorvaNia
{
	/// <summary>
	/// EntityCollection.
	/// </summary>
	/// 
	public class EntityCollection : Collection<IEntity>, System.Collections.ICollection, System.Collections.IEnumerable,System.ICloneable
	{
		public EntityCollection() : base()
		{
		}

		#region ICloneable 成员

		public virtual object Clone()
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Appends in the source's order. Passing this same collection makes the enumerator throw,
		/// because the list changes while it is being enumerated.
		/// </summary>
		public void AddRange(EntityCollection entities)
		{
			foreach(IEntity entity in entities)
			{
				this.Add(entity);
			}

		}

		/// <summary>
		/// Remove takes out only the first match; if the entity is absent, nothing is added.
		/// </summary>
		public void BringToFront(IEntity entity)
		{
			if (this.Remove(entity))
			{
				this.Add(entity);
			}
		}

		public void SendToBack(IEntity entity)
		{
			if (this.Remove(entity))
			{
				this.Insert(0, entity);
			}
		}

		public static object[] ToObjects(EntityCollection entities)
		{
			// An empty collection yields null, not an empty array.
			if (entities.Count == 0)
			{
				return null;
			}

			object[] objects = new object[entities.Count];
			for (int i = 0; i < entities.Count; ++i)
			{
				objects[i] = entities[i];
			}
			return objects;
		}

		public RectangleF GetMinSurroundingRectangle()
		{
			if (this.Count == 0)
			{
				return RectangleF.Empty;
			}

			float left = float.MaxValue;
			float top = float.MaxValue;
			// Right and bottom start at 0, so the result never ends at less than 0 on those sides.
			float right = 0;
			float bottom = 0;

			foreach(IEntity entity in this)
			{
				if (left > entity.X)
				{
					left = entity.X;
				}
				if (top > entity.Y)
				{
					top = entity.Y;
				}
				if (right < entity.Right)
				{
					right = entity.Right;
				}
				if (bottom < entity.Bottom)
				{
					bottom = entity.Bottom;
				}
			}

			return RectangleF.FromLTRB(left, top, right, bottom);
		}
	}
}
