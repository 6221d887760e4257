/*
 * Sorts any IList in place with a recursive quicksort, ordering by a caller-supplied IComparer in
 * ascending or descending direction. QuickSort forwards to Sort, which rejects read-only lists and
 * returns early on empty ones before sorting the full index range.
 */
namespace norviNia.EProcess.Framework.Utilities
{
	using System;
	using System.Collections;


	public class SortAlgorithms
	{
		public SortAlgorithms() { }

		private enum Algorithm {QuickSort};


        public static void QuickSort( IList list, IComparer comparer, bool ascending )
		{
			Sort(Algorithm.QuickSort, list, comparer, ascending);
		}

        private static void Sort(Algorithm which, IList list, IComparer comparer, bool ascending)
		{
			if (list.IsReadOnly)
				throw new NotSupportedException("The list is readonly.");
			if (list.Count < 1) return;
			switch (which)
			{
				case Algorithm.QuickSort:
					QuickSortRecursive(list, comparer, 0, list.Count - 1, ascending);
					break;
			}
		}


		private static void QuickSortRecursive(IList list, IComparer comparer, 
			int low, int high, bool ascending)
		{	
			int HighIndex = high;
			int LowIndex = low;
			// The middle element is the pivot. Both indexes move inward and out-of-place pairs are
			// swapped until the indexes cross; then each side that still holds two or more items
			// is sorted recursively.
			object Pivot = list[(low + high) / 2];
			while (LowIndex <= HighIndex)
			{	
				if (ascending)
				{
					while (comparer.Compare(list[LowIndex], Pivot) < 0)
						LowIndex ++;
					while (comparer.Compare(list[HighIndex], Pivot) > 0)
						HighIndex --;
				}
				else
				{
					// Descending order reverses both comparisons and leaves the partitioning
					// unchanged.
					while (comparer.Compare(list[LowIndex], Pivot) > 0)
						LowIndex ++;
					while (comparer.Compare(list[HighIndex], Pivot) < 0)
						HighIndex --;
				}

				if (HighIndex >= LowIndex)
				{
					if (HighIndex != LowIndex)
						Swap(list, HighIndex, LowIndex);
					HighIndex --;
					LowIndex ++;
				}
			}
			if (low < HighIndex)
				QuickSortRecursive(list, comparer, low, HighIndex, ascending);
			if (LowIndex < high)
				QuickSortRecursive(list, comparer, LowIndex, high, ascending);
		}

		private static void Swap(IList list, int i, int j)
		{
			object t = list[i];
			list[i] = list[j];
			list[j] = t;
		}

	}
}
