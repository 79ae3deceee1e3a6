// Stand-in for the Nexus PieChart control (a free WinForms control that no registry serves): only
// the members the project calls. It draws the items as slices of a flat pie, each slice's angle in
// proportion to its weight, the ellipse's height the width times Inclination.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nexus.Windows.Forms
{
	public class PieChartItem
	{
		public PieChartItem(double weight, Color color, string text, string toolTipText, float offset)
		{
			Weight = weight;
			Color = color;
			Text = text;
			ToolTipText = toolTipText;
			Offset = offset;
		}

		public double Weight { get; set; }
		public Color Color { get; set; }
		public string Text { get; set; }
		public string ToolTipText { get; set; }
		public float Offset { get; set; }
	}

	public class PieChart : Control
	{
		public PieChart()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Items = new List<PieChartItem>();
		}

		public List<PieChartItem> Items { get; private set; }
		public bool AutoSizePie { get; set; }
		public float Inclination { get; set; }
		public float Radius { get; set; }
		public float SurfaceAlphaTransparency { get; set; }
		public float Thickness { get; set; }
		public bool TransparentBackground { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			double total = 0;
			foreach (PieChartItem item in Items)
				total += Math.Max(0, item.Weight);
			if (total <= 0)
				return;
			float width = AutoSizePie ? Width - 1 : Math.Min(Width - 1, 2 * Radius);
			float height = Math.Min(Height - 1, width * (Inclination > 0 ? Inclination : 1));
			RectangleF bounds = new RectangleF((Width - width) / 2, (Height - height) / 2, width, height);
			float start = -90;
			int alpha = (int)(255 * Math.Max(0, Math.Min(1, SurfaceAlphaTransparency == 0 ? 1 : SurfaceAlphaTransparency)));
			foreach (PieChartItem item in Items)
			{
				float sweep = (float)(360 * Math.Max(0, item.Weight) / total);
				using (Brush brush = new SolidBrush(Color.FromArgb(alpha, item.Color)))
					e.Graphics.FillPie(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, start, sweep);
				start += sweep;
			}
		}
	}
}
