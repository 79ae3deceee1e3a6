using System.Drawing;
using System.Windows.Forms;

namespace LanvoTor
{
	/// <summary>
	/// A GroupBox that also shows its Icon at the start of the caption; callers leave room for it
	/// with leading spaces in the Text.
	/// </summary>
	public class ImageGroupBox : GroupBox
	{
		private Icon icon;

		public Icon Icon
		{
			get { return icon; }
			set { icon = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (icon != null)
				e.Graphics.DrawIcon(icon, new Rectangle(8, 0, 16, 16));
		}
	}
}
