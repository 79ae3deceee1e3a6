// Stand-in for DevComponents DotNetBar: the enums and small style types the project sets. Colours
// and styles are plain properties here; the WinForms controls underneath draw in their own style.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
	/// <summary>
	/// These types only hold values, and nothing in them reads the values back or draws with them.
	/// ItemStyle creates its four ColorProperty members once and exposes them read-only, so callers
	/// change their fields instead of replacing them. WizardHeaderStyle hides BorderColor with a
	/// plain Color, so code that holds it as an ItemStyle still reaches the inherited
	/// ColorProperty.
	/// </summary>
	public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, StyleManagerControlled }
	public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
	public enum eButtonColor { Office2007WithBackground, OrangeWithBackground, BlueWithBackground, BlueOrb, Flat }
	public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }
	public enum eBorderType { None, SingleLine }
	[Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
	public enum eWizardButtonState { Auto, True, False }
	public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
	public enum eHorizontalItemsAlignment { Left, Center, Right }
	public enum eOrientation { Horizontal, Vertical }
	public enum eWizardStyle { Default, Office2007 }
	public enum eWizardFormCancelButton { No, Yes }
	public enum eTabStripStyle { Flat, Office2003, Office2007Document }
	public enum eTabStripAlignment { Top, Bottom, Left, Right }
	public enum eStyleTextAlignment { Near, Center, Far }
	public enum eStyleBorderType { None, Solid }
	public enum eHotTrackingStyle { Default, None, Color, Image }
	public enum eBarType { Toolbar, StatusBar }
	public enum eTooltipColor { Default, Blue, Yellow, Green, Red, Magenta, BlueMist, Lemon, Apple, Silver, Gray, Office2003, Orange, Purple, Tan, Teal, System, Black, Office2007 }
	public enum eWizardPageChangeSource { NextButton, BackButton, Code }

	/// <summary>A colour with the scheme part it may follow.</summary>
	public class ColorProperty
	{
		public Color Color { get; set; }
		public eColorSchemePart ColorSchemePart { get; set; }
	}

	/// <summary>Background, border and text style of a panel or element.</summary>
	public class ItemStyle
	{
		public string Class { get; set; }
		public StringAlignment Alignment { get; set; }
		public ColorProperty BackColor1 { get; } = new ColorProperty();
		public ColorProperty BackColor2 { get; } = new ColorProperty();
		public ColorProperty BorderColor { get; } = new ColorProperty();
		public ColorProperty ForeColor { get; } = new ColorProperty();
		public eBorderType Border { get; set; }
		public eBorderSide BorderSide { get; set; }
		public int BorderWidth { get; set; }
		public int GradientAngle { get; set; }
		public Color BackColor { get; set; }
		public int BackColorGradientAngle { get; set; }
		public eStyleBorderType BorderBottom { get; set; }
		public Color BorderBottomColor { get; set; }
		public Color BorderColorValue { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public int BorderTopWidth { get; set; }
		public eStyleTextAlignment TextAlignment { get; set; }
		public eColorSchemePart TextColorSchemePart { get; set; }
	}

	/// <summary>The wizard's header style (BorderColor is a plain colour there).</summary>
	public class WizardHeaderStyle : ItemStyle
	{
		public new Color BorderColor { get; set; }
	}

	/// <summary>One stop of a gradient.</summary>
	public class BackgroundColorBlend
	{
		public BackgroundColorBlend() { }
		public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
		public Color Color { get; set; }
		public float Position { get; set; }
	}

	public class BackgroundColorBlendCollection : List<BackgroundColorBlend>
	{
		public void AddRange(BackgroundColorBlend[] blends) { base.AddRange(blends); }
	}

	/// <summary>Colours of a tab strip.</summary>
	public class TabColorScheme
	{
		public Color TabBackground { get; set; }
		public Color TabBackground2 { get; set; }
		public Color TabBorder { get; set; }
		public Color TabPanelBackground2 { get; set; }
		public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
		public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
		public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
	}
}
