// Stand-in for DevComponents DotNetBar: the forms, panels, bars, ribbon and tab controls, built on
// WinForms Form, Panel and FlowLayoutPanel. The ribbon shows one button per tab and the selected
// tab's panel; a tab control shows one button per tab and the selected tab's panel.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class Office2007Form : Form
	{
		public bool EnableGlass { get; set; }
	}

	public class Office2007RibbonForm : Office2007Form { }

	/// <summary>A panel with DotNetBar's style properties.</summary>
	public class PanelEx : Panel
	{
		public Color CanvasColor { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public ItemStyle Style { get; } = new ItemStyle();
	}

	public class RibbonPanel : Panel
	{
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
	}

	/// <summary>Shows its items as a strip of buttons and labels with its Text as a caption below.</summary>
	public class RibbonBar : Control
	{
		private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
		private readonly Label caption = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };
		private readonly bool large;

		public RibbonBar() : this(true) { }

		internal RibbonBar(bool large)
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.large = large;
			Items = new ItemCollection(this);
			Controls.Add(strip);
			if (large)
				Controls.Add(caption);
		}

		public ItemCollection Items { get; private set; }
		/// <summary>
		/// AutoOverflowEnabled and HorizontalItemAlignment are stored only: items always flow from
		/// the left and never overflow into a menu, unlike in DotNetBar.
		/// </summary>
		public bool AutoOverflowEnabled { get; set; }
		public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
		public string LicenseKey { get; set; }
		public eDotNetBarStyle Style { get; set; }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			caption.Text = Text;
		}

		internal void AddView(BaseItem item)
		{
			if (item is ItemContainer)
				foreach (BaseItem sub in item.SubItems)
					AddView(sub);
			else
				strip.Controls.Add(ItemMenu.View(item, large));
		}

		public class ItemCollection : Collection<BaseItem>
		{
			private readonly RibbonBar bar;
			internal ItemCollection(RibbonBar bar) { this.bar = bar; }
			public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
			/// <summary>
			/// Only insertion is mirrored: removing or replacing an item leaves its view in the
			/// strip, where DotNetBar takes it away.
			/// </summary>
			protected override void InsertItem(int index, BaseItem item)
			{
				base.InsertItem(index, item);
				bar.AddView(item);
			}
		}
	}

	/// <summary>A tool or status bar: its items in one small row.</summary>
	public class Bar : RibbonBar, ISupportInitialize
	{
		public Bar() : base(false) { }

		public void BeginInit() { }
		public void EndInit() { }

		public bool AntiAlias { get; set; }
		public eBarType BarType { get; set; }
		public int ItemSpacing { get; set; }
		public bool Stretch { get; set; }
	}

	/// <summary>
	/// The ribbon: a header row with the quick-access items and one button per RibbonTabItem, and
	/// below it the panel of the selected tab. Clicking a tab selects it and raises its Click.
	/// </summary>
	public class RibbonControl : Control
	{
		private readonly FlowLayoutPanel header = new FlowLayoutPanel { WrapContents = false, Height = 28 };
		private readonly Panel caption = new Panel { Height = 24 };
		private readonly Label title = new Label { AutoSize = true, Padding = new Padding(8, 5, 8, 0) };
		private readonly FlowLayoutPanel captionButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Right, Width = 60 };
		private RibbonTabItem selected;
		private int quickCount;
		private Point dragFrom;
		private bool captionVisible;

		public RibbonControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Items = new TabCollection(this);
			QuickToolbarItems = new TabCollection(this);
			// The caption of a borderless ribbon form: its title, minimize and close, and dragging moves the form.
			Button close = new Button { Text = "X", Size = new Size(24, 20), FlatStyle = FlatStyle.Flat, Name = "captionClose" };
			Button minimize = new Button { Text = "_", Size = new Size(24, 20), FlatStyle = FlatStyle.Flat, Name = "captionMinimize" };
			close.Click += delegate { FindForm()?.Close(); };
			minimize.Click += delegate { Form f = FindForm(); if (f != null) f.WindowState = FormWindowState.Minimized; };
			captionButtons.Controls.Add(close);
			captionButtons.Controls.Add(minimize);
			caption.Controls.Add(title);
			caption.Controls.Add(captionButtons);
			MouseEventHandler down = (s, e) => dragFrom = e.Location;
			MouseEventHandler move = (s, e) =>
			{
				Form f = FindForm();
				if (e.Button == MouseButtons.Left && f != null)
					f.Location = new Point(f.Left + e.X - dragFrom.X, f.Top + e.Y - dragFrom.Y);
			};
			caption.MouseDown += down; caption.MouseMove += move;
			title.MouseDown += down; title.MouseMove += move;
			caption.Visible = false;
			Controls.Add(caption);
			Controls.Add(header);
		}

		public TabCollection Items { get; private set; }
		public TabCollection QuickToolbarItems { get; private set; }
		public bool CaptionVisible { get { return captionVisible; } set { captionVisible = value; caption.Visible = value; PerformLayout(); } }
		public Font KeyTipsFont { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public int TabGroupHeight { get; set; }
		public string TitleText { get { return title.Text; } set { title.Text = value; } }

		public RibbonTabItem SelectedRibbonTabItem
		{
			get { return selected; }
			set
			{
				selected = value;
				foreach (BaseItem item in Items)
					if (item is RibbonTabItem tab)
					{
						tab.Checked = tab == value;
						if (tab.Panel != null)
							tab.Panel.Visible = tab == value;
					}
				PerformLayout();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control != header && e.Control != caption)
				e.Control.Dock = DockStyle.None;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int top = captionVisible ? caption.Height : 0;
			caption.SetBounds(0, 0, Width, caption.Height);
			header.SetBounds(0, top, Width, header.Height);
			top += header.Height;
			foreach (Control c in Controls)
				if (c != header && c != caption)
					c.SetBounds(0, top, Width, Math.Max(0, Height - top));
		}

		internal void AddView(TabCollection collection, BaseItem item)
		{
			if (collection == QuickToolbarItems)
			{
				// The quick-access items (the File button among them) come first in the row.
				if (item.Visible)
				{
					Control quick = ItemMenu.View(item, false);
					header.Controls.Add(quick);
					header.Controls.SetChildIndex(quick, quickCount++);
				}
				return;
			}
			Control view = ItemMenu.View(item, false);
			if (item is RibbonTabItem tab)
			{
				view = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(6, 0, 6, 0), Text = tab.Text, Name = tab.Name, FlatStyle = FlatStyle.Flat };
				((Button)view).FlatAppearance.BorderSize = 0;
				Button b = (Button)view;
				tab.ViewChanged += delegate { b.Text = tab.Text; b.Visible = tab.Visible; b.BackColor = tab.Checked ? SystemColors.ControlLightLight : Color.Transparent; };
				tab.Click += delegate { SelectedRibbonTabItem = tab; };
				b.Click += delegate { tab.RaiseClick(null); };
				if (tab.Checked || selected == null)
					SelectedRibbonTabItem = tab;
			}
			header.Controls.Add(view);
		}

		public class TabCollection : Collection<BaseItem>
		{
			private readonly RibbonControl ribbon;
			internal TabCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
			public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
			/// <summary>
			/// As in RibbonBar, a removed tab keeps its button in the header; in DotNetBar it goes.
			/// </summary>
			protected override void InsertItem(int index, BaseItem item)
			{
				base.InsertItem(index, item);
				ribbon.AddView(this, item);
			}
		}
	}

	public class TabControlPanel : Panel
	{
		public TabItem TabItem { get; set; }
		public ItemStyle Style { get; } = new ItemStyle();
	}

	/// <summary>
	/// Tabs with one panel each: a row of tab buttons (at the top or bottom) and the selected tab's
	/// AttachedControl in the rest. TabsVisible hides the row.
	/// </summary>
	public class TabControl : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		private readonly FlowLayoutPanel strip = new FlowLayoutPanel { WrapContents = false, Height = 24 };
		private TabItem selected;
		private bool tabsVisible = true;

		public TabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Tabs = new TabsCollection(this);
			Controls.Add(strip);
		}

		public TabsCollection Tabs { get; private set; }
		/// <summary>
		/// Stored only: tabs cannot be dragged into a new order here, as DotNetBar allows.
		/// </summary>
		public bool CanReorderTabs { get; set; }
		public TabColorScheme ColorScheme { get; } = new TabColorScheme();
		public Font SelectedTabFont { get; set; }
		public eTabStripStyle Style { get; set; }
		public eTabStripAlignment TabAlignment { get; set; }
		public eTabLayoutType TabLayoutType { get; set; }
		public bool TabsVisible { get { return tabsVisible; } set { tabsVisible = value; strip.Visible = value; PerformLayout(); } }

		public event EventHandler SelectedTabChanged;

		public TabItem SelectedTab
		{
			get { return selected; }
			set
			{
				selected = value;
				foreach (TabItem tab in Tabs)
				{
					tab.Checked = tab == value;
					if (tab.AttachedControl != null)
						tab.AttachedControl.Visible = tab == value;
				}
				PerformLayout();
				SelectedTabChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public int SelectedTabIndex
		{
			get { return selected == null ? -1 : Tabs.IndexOf(selected); }
			set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control != strip)
			{
				e.Control.Dock = DockStyle.None;
				e.Control.Visible = selected != null && selected.AttachedControl == e.Control;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int h = tabsVisible ? strip.Height : 0;
			// Left and Right alignment lay the tabs out as Top here; DotNetBar stacks them down
			// that side.
			bool bottom = TabAlignment == eTabStripAlignment.Bottom;
			strip.SetBounds(0, bottom ? Height - h : 0, Width, h);
			foreach (Control c in Controls)
				if (c != strip)
					c.SetBounds(0, bottom ? 0 : h, Width, Math.Max(0, Height - h));
		}

		internal void AddView(TabItem tab)
		{
			Button b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(6, 0, 6, 0), Text = tab.Text, Name = tab.Name, FlatStyle = FlatStyle.Flat };
			b.FlatAppearance.BorderSize = 0;
			tab.ViewChanged += delegate { b.Text = tab.Text; b.Visible = tab.Visible; b.BackColor = tab.Checked ? SystemColors.ControlLightLight : Color.Transparent; };
			b.Click += delegate { SelectedTab = tab; tab.RaiseClick(null); };
			strip.Controls.Add(b);
			if (selected == null)
				SelectedTab = tab;
		}

		public class TabsCollection : Collection<TabItem>
		{
			private readonly TabControl control;
			internal TabsCollection(TabControl control) { this.control = control; }
			protected override void InsertItem(int index, TabItem item)
			{
				base.InsertItem(index, item);
				control.AddView(item);
			}
		}
	}
}
