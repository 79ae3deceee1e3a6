using System;
using System.Collections.Generic;

using System.Drawing;

namespace Net.Pelsanex.NRtfTree.Util
{
	/// <summary>Class to represent a table of RTF colours</summary>
	public class RtfColorTable
	{
		#region	Data members
		/// <summary>
		/// Colours are stored as ARGB integers, so lookups compare values only. A named colour and
		/// FromArgb with the same components count as equal.
		/// </summary>
		private List<int> colors;
		#endregion
		
		#region	Public RtfColorTable methods
		/// <summary>Cretaes a new RTF colour table</summary>
		public RtfColorTable ()
		{
			colors = new List<int> ();
		}
		
		/// <summary>
		/// Adds a colour to the table
		/// </summary>
		/// <param name="color">Colour to add</param>
		public void AddColor (System.Drawing.Color color)
		{
			// Duplicates are kept, and IndexOf returns the first match.
			colors.Add (color.ToArgb ());
		}
		
		/// <summary>
		/// Retrieves a colour from the table
		/// </summary>
		/// <param name="index">Index to the colour to retrieve</param>
		/// <returns>Colour found at the index given</returns>
		public System.Drawing.Color this[int index] {
			// Returns an unnamed colour even if a named one was added. An out-of-range index
			// throws.
			get { return System.Drawing.Color.FromArgb (colors[index]); }
		}
		
		/// <summary>Retrieves the number of colours in the table</summary>
		public int Count {
			get {
				return colors.Count;
			}
		}
		
		/// <summary>
		/// Finds the index of a colour in the table
		/// </summary>
		/// <param name="color">Colour to find</param>
		/// <returns>The index of the colour given or -1 if not found</returns>
		public int IndexOf (Color color)
		{
			return colors.IndexOf (color.ToArgb ());
		}
		#endregion
	}
}
