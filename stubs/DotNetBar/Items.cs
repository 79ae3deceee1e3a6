// Stand-in for DevComponents DotNetBar: the items (buttons, labels, containers, tabs) that ribbon
// bars, status bars and menus hold. Each item is shown by a WinForms control or menu item that the
// container makes; clicking it raises the item's Click, and an item with SubItems opens them as a menu.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class SubItemsCollection : Collection<BaseItem>
	{
		private readonly BaseItem owner;

		public SubItemsCollection(BaseItem owner) { this.owner = owner; }

		public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }

		protected override void InsertItem(int index, BaseItem item)
		{
			item.Parent = owner;
			base.InsertItem(index, item);
		}
	}

	public class BaseItem : Component
	{
		private string text = "";
		private bool visible = true, enabled = true, isChecked;
		private Image image;

		public BaseItem() { SubItems = new SubItemsCollection(this); }

		public string Name { get; set; }
		public BaseItem Parent { get; internal set; }
		public SubItemsCollection SubItems { get; private set; }
		public bool BeginGroup { get; set; }
		public string Tooltip { get; set; }
		public object Tag { get; set; }

		public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
		public bool Checked { get { return isChecked; } set { isChecked = value; Changed(); } }
		public Image Image { get { return image; } set { image = value; Changed(); } }
		public Icon Icon { get { return icon; } set { icon = value; if (value != null && image == null) image = value.ToBitmap(); Changed(); } }
		private Icon icon;

		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event EventHandler ExpandChange;

		/// <summary>Raised when a property that its view shows changes.</summary>
		internal event EventHandler ViewChanged;

		private void Changed() { ViewChanged?.Invoke(this, EventArgs.Empty); }

		/// <summary>What a click on the item does: raise Click, then open the sub-items as a menu.</summary>
		public virtual void RaiseClick(Control anchor)
		{
			if (!enabled)
				return;
			Click?.Invoke(this, EventArgs.Empty);
			if (SubItems.Count > 0 && anchor != null)
			{
				ExpandChange?.Invoke(this, EventArgs.Empty);
				ItemMenu.For(SubItems).Show(anchor, new Point(0, anchor.Height));
			}
		}

		public void RaiseClick() { RaiseClick(null); }

		internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

		internal void RaiseExpandChange() { ExpandChange?.Invoke(this, EventArgs.Empty); }
	}

	public class ButtonItem : BaseItem
	{
		public ButtonItem() { }
		public ButtonItem(string name) { Name = name; }
		public ButtonItem(string name, string text) { Name = name; Text = text; }

		public eButtonStyle ButtonStyle { get; set; }
		public Size ImageFixedSize { get; set; }
		public int ImagePaddingHorizontal { get; set; }
		public int ImagePaddingVertical { get; set; }
		public int SubItemsExpandWidth { get; set; }
		public bool FontBold { get; set; }
		public eHotTrackingStyle HotTrackingStyle { get; set; }
		public bool AutoExpandOnClick { get; set; }
		public bool ShowSubItems { get; set; } = true;
		public bool CanCustomize { get; set; } = true;
	}

	public class Office2007StartButton : ButtonItem { }

	public class LabelItem : BaseItem
	{
		public Font Font { get; set; }
	}

	public class QatCustomizeItem : BaseItem
	{
		public QatCustomizeItem() { Visible = false; }
	}

	/// <summary>Lays out its sub-items in a row or column.</summary>
	public class ItemContainer : BaseItem
	{
		public ItemStyle BackgroundStyle { get; } = new ItemStyle();
		public eOrientation LayoutOrientation { get; set; }
		public int ItemSpacing { get; set; }
		public Size MinimumSize { get; set; }
	}

	/// <summary>A ribbon tab: selecting it shows its Panel.</summary>
	public class RibbonTabItem : ButtonItem
	{
		public RibbonPanel Panel { get; set; }
	}

	/// <summary>A tab of a TabControl, showing its AttachedControl.</summary>
	public class TabItem : BaseItem
	{
		public TabItem() { }
		public TabItem(IContainer container) { container.Add(this); }

		public Control AttachedControl { get; set; }
	}

	/// <summary>Builds the views of items: buttons and labels in a strip, menu items in a menu.</summary>
	internal static class ItemMenu
	{
		public static ContextMenuStrip For(SubItemsCollection items)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			Fill(menu.Items, items);
			return menu;
		}

		private static void Fill(ToolStripItemCollection target, SubItemsCollection items)
		{
			foreach (BaseItem item in items)
			{
				if (item is ItemContainer)
				{
					Fill(target, item.SubItems);
					continue;
				}
				if (item.BeginGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				BaseItem it = item;
				ToolStripMenuItem mi = new ToolStripMenuItem(item.Text, item.Image);
				mi.Name = item.Name;
				mi.Enabled = item.Enabled;
				mi.Visible = item.Visible;
				mi.Checked = item.Checked;
				if (item.SubItems.Count > 0)
				{
					Fill(mi.DropDownItems, item.SubItems);
					mi.DropDownOpening += delegate { it.RaiseExpandChange(); };
				}
				else
					mi.Click += delegate { it.RaiseClick(null); };
				target.Add(mi);
			}
		}

		/// <summary>A button or label showing one item, kept in step with it.</summary>
		public static Control View(BaseItem item, bool large)
		{
			Control view;
			if (item is LabelItem)
				view = new Label { AutoSize = true, Padding = new Padding(2, 3, 2, 0) };
			else
			{
				Button b = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
				b.FlatAppearance.BorderSize = 0;
				if (large)
				{
					b.TextImageRelation = TextImageRelation.ImageAboveText;
					b.MinimumSize = new Size(48, 64);
				}
				else
					b.TextImageRelation = TextImageRelation.ImageBeforeText;
				b.Click += delegate { item.RaiseClick(b); };
				b.DoubleClick += delegate { item.RaiseDoubleClick(); };
				view = b;
			}
			view.Name = item.Name;
			EventHandler update = delegate
			{
				view.Text = item.Text;
				view.Visible = item.Visible;
				view.Enabled = item.Enabled;
				if (item is LabelItem && ((LabelItem)item).Font != null)
					view.Font = ((LabelItem)item).Font;
				if (view is Button)
				{
					((Button)view).Image = item.Image == null ? null
						: new Bitmap(item.Image, large ? new Size(32, 32) : new Size(16, 16));
					((Button)view).BackColor = item.Checked ? SystemColors.Highlight : Color.Transparent;
				}
			};
			item.ViewChanged += update;
			update(item, EventArgs.Empty);
			return view;
		}
	}
}
