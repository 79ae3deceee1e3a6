using System;
using System.Collections;
using System.Windows.Forms;

namespace Management
{
	/// <summary>
	/// Column comparer for ListView item sorting.
	/// </summary>
	class ListViewColumnSorter : IComparer, IDisposable
	{
		private int ColumnToSort;
		private SortOrder OrderOfSort;
		private CaseInsensitiveComparer ObjectCompare;

		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			ColumnToSort = 0;

			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
            
			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new CaseInsensitiveComparer();
		}

		/// <summary>
		/// Compares the chosen column's text case-insensitively as strings, so "10" sorts before
		/// "9". Both items need a subitem at SortColumn. With SortOrder.None every pair is equal
		/// and the order is left to the sort.
		/// </summary>
		public int Compare(System.Object x, System.Object y)
		{
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;
            
			// Compare the two items
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}

		public int SortColumn
		{
			set{ ColumnToSort = value;}
			get{ return ColumnToSort;}
		}

		public SortOrder Order
		{
			set{ OrderOfSort = value; }
			get{return OrderOfSort;}
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

	}
}
