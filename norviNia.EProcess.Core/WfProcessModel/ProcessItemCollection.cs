/*
 * Keeps a typed list of ProcessItem objects on CollectionBase, with the same add, remove, clone
 * and range-checked index members as the activity list. The string indexer treats every element as
 * a ProcessVariableItem and finds it by ID.
 */
using System;
using System.Collections;

namespace norviNia.EProcess.Core.WfProcessModel
{
	/// <summary>
	/// 流程变量集合。
	/// </summary>
	[Serializable]
	public class ProcessItemCollection : CollectionBase 
	{
		public ProcessItemCollection()
		{
		}
		public int Add(ProcessItem item)
		{
			return List.Add(item);
		}
		public void Insert(int index,ProcessItem item)
		{
			List.Insert(index,item);
		}
		public void Remove(ProcessItem item)
		{
			List.Remove(item);
		}	
		public bool Contains(ProcessItem item)
		{
			return List.Contains(item);
		}
		public int IndexOf(ProcessItem item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// 复制对象。
		/// </summary>
		/// <returns></returns>
		public ProcessItemCollection Clone()
		{
			// References only are copied, so both collections share the same ProcessItem objects.
			ProcessItemCollection ret=new ProcessItemCollection();
			foreach(ProcessItem item in this)
				ret.Add(item);

			return ret;
		}

		// Indexer
		public ProcessItem this[int index]
		{
			get 
			{ 
				// An index below zero or at or past Count raises IndexOutOfRangeException naming
				// this collection.
				if ((index < 0) || (index >= Count)) 
					throw new IndexOutOfRangeException ("Index is outside the bounds of the ProcessItemCollection."); 

				return (ProcessItem) List[index]; 
			}
			set 
			{ 
				if ((index < 0) || (index >= Count)) 
					throw new IndexOutOfRangeException ("Index is outside the bounds of the ProcessItemCollection."); 

				List[index] = value;
			}
		}
		public ProcessVariableItem this[string id]
		{
			get 
			{ 
				if(id==null||id=="")
					throw new Exception("变量ID为空。");
				// Each element is cast to ProcessVariableItem as the loop walks the list; the
				// first with an equal ID is returned, and if none matches an exception naming the
				// id is raised.
				foreach(ProcessVariableItem item in List)
				{
					if(item.ID==id)
						return item;
				}
				throw new Exception("变量"+id+"不存在");				
			}
			set
			{
				if(id==null||id=="")
					throw new Exception("变量ID为空。");
				// Every element with a matching ID is replaced; with no match the call does
				// nothing.
				for(int i=0;i<List.Count;i++)
				{
					if(((ProcessVariableItem)List[i]).ID==id)
						List[i]=value;
				}
			}
		}
	}
}
