using System;
using System.Collections;
using System.Drawing;

namespace norviNia.EProcess.Framework
{
	/// <summary>
	/// Ordered list of entities: the drawing order of a document or a group, and the selection.
	/// </summary>
	[Serializable]
	public class EntityCollection : CollectionBase, ICloneable
	{
		public IEntity this[int index]
		{
			get { return (IEntity)List[index]; }
			set { List[index] = value; }
		}

		public int Add(IEntity entity)
		{
			return List.Add(entity);
		}

		public void Insert(int index, IEntity entity)
		{
			List.Insert(index, entity);
		}

		public void Remove(IEntity entity)
		{
			List.Remove(entity);
		}

		public bool Contains(IEntity entity)
		{
			return List.Contains(entity);
		}

		public int IndexOf(IEntity entity)
		{
			return List.IndexOf(entity);
		}

		public IEntity[] ToArray()
		{
			IEntity[] array = new IEntity[Count];
			List.CopyTo(array, 0);
			return array;
		}

		/// <summary>
		/// Smallest rectangle holding the bounds of all entities; Empty for an empty collection.
		/// </summary>
		public RectangleF GetMinSurroundingRectangle()
		{
			RectangleF rect = RectangleF.Empty;
			for (int i = 0; i < Count; i++)
			{
				rect = (i == 0) ? this[i].BoundRectangle : RectangleF.Union(rect, this[i].BoundRectangle);
			}
			return rect;
		}

		/// <summary>
		/// Copies every entity, so the copy does not change with the original.
		/// </summary>
		public object Clone()
		{
			EntityCollection copy = new EntityCollection();
			foreach (IEntity entity in List)
			{
				copy.Add(entity.Clone());
			}
			return copy;
		}
	}
}
