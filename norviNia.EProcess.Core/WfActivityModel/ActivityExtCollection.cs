/*
 * Holds an ordered, serializable list of ActivityExtItem objects, with typed wrappers over the
 * CollectionBase inner list.
 */
namespace norviNia.EProcess.Core.WfActivityModel
{
    using System;
    using System.Collections;

    [Serializable]
    public class ActivityExtCollection : CollectionBase
    {
        public ActivityExtCollection()
        {
        }

        /// <summary>
        /// Returns the index at which the item was placed.
        /// </summary>
        public int Add(ActivityExtItem item)
        {
            return this.List.Add(item);
        }

        public void Insert(int index, ActivityExtItem item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(ActivityExtItem item)
        {
            this.List.Remove(item);
        }

        public bool Contains(ActivityExtItem item)
        {
            return this.List.Contains(item);
        }

        public int IndexOf(ActivityExtItem item)
        {
            return this.List.IndexOf(item);
        }

        /// <summary>
        /// Shallow copy: the new collection holds the same item references in the same order, so a
        /// change to an item shows in both collections.
        /// </summary>
        public ActivityExtCollection Clone()
        {
            ActivityExtCollection newVarCol = new ActivityExtCollection();
            foreach (ActivityExtItem varitem in this)
            {
                newVarCol.Add(varitem);
            }
            return newVarCol;
        }

        public ActivityExtItem this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1. Both get and set check this here and throw
                // IndexOutOfRangeException with this message.
                if (index >= 0 && index < this.Count)
                {
                    return (ActivityExtItem)this.List[index];
                }
                else
                {
                    throw new IndexOutOfRangeException("Index is outside the bounds of the ActivityExtCollection.");
                }
            }
            set
            {
                if (index >= 0 && index < this.Count)
                {
                    this.List[index] = value;
                }
                else
                {
                    throw new IndexOutOfRangeException("Index is outside the bounds of the ActivityExtCollection.");
                }
            }
        }
    }

}
