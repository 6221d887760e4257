/*
 * Keeps a typed list of ActivityItem objects on CollectionBase, with lookup by position and by
 * each item's string ID. Lookups by ID scan the list in order, so on read the first match wins.
 */
using System;
using System.Collections;

namespace norviNia.EProcess.Core.WfActivityModel
{
	/// <summary>
	/// 活动节点集合。
	/// </summary>
	[Serializable]
	public class ActivityCollection : CollectionBase 
	{
		public ActivityCollection()
		{
		}
		public int Add(ActivityItem item)
		{
			return List.Add(item);
		}
		public void Insert(int index,ActivityItem item)
		{
			List.Insert(index,item);
		}
		public void Remove(ActivityItem item)
		{
			List.Remove(item);
		}	
		public bool Contains(ActivityItem item)
		{
			return List.Contains(item);
		}
		public int IndexOf(ActivityItem item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// 复制对象。
		/// </summary>
		/// <returns></returns>
		public ActivityCollection Clone()
		{
			// Copies references only: the new collection holds the same ActivityItem objects, so a
			// change to an item through one collection shows in the other.
			ActivityCollection ret=new ActivityCollection();
			foreach(ActivityItem item in this)
				ret.Add(item);

			return ret;
		}

		// Indexer
		public ActivityItem this[int index]
		{
			get 
			{ 
				// An index below zero or at or past Count raises IndexOutOfRangeException naming
				// this collection.
				if ((index < 0) || (index >= Count)) 
					throw new IndexOutOfRangeException ("Index is outside the bounds of the ActivityCollection."); 

				return (ActivityItem) List[index]; 
			}
			set 
			{ 
				if ((index < 0) || (index >= Count)) 
					throw new IndexOutOfRangeException ("Index is outside the bounds of the ActivityCollection."); 

				List[index] = value;
			}
		}

		public bool Contains(string id)
		{
			foreach(ActivityItem item in List)
			{
				if(item.ID==id)
					return true;
			}
			return false;
		}
		public ActivityItem this[string id]
		{
			get 
			{ 
				// Reading throws on a null or empty id, and also when no item has that id.
				if(id==null||id=="")
					throw new Exception("节点ID为空。");
				foreach(ActivityItem item in List)
				{
					if(item.ID==id)
						return item;
				}
				throw new Exception("节点"+id+"不存在");				
			}
			set
			{
				if(id==null||id=="")
					throw new Exception("节点ID为空。");
				// Replaces every item whose ID matches; if none match, nothing changes and no
				// exception is raised.
				for(int i=0;i<List.Count;i++)
				{
					if(((ActivityItem)List[i]).ID==id)
						List[i]=value;
				}
			}
		}
	}
}
