// Stand-in for MiniTools.UI.Explorer, the library through which Explorer loads a context menu made
// of MtExplorerMenuItem objects, with Explorer's part as this program:
//   mono MiniTools.UI.Explorer.exe ITEM PATH...   (ITEM "menu": list the menu)
// AddMappings writes the menu class under HKCR\<target>\shellex\ContextMenuHandlers ("*" for files,
// "Folder" for folders), beside the class that RegAsm registered (HKCR\CLSID\{guid}\InprocServer32:
// Class, CodeBase). The program builds each menu registered for every selected path, measures and
// draws the items that apply to the selection and clicks the one whose text holds ITEM.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace MiniTools.UI.Explorer
{
	[Flags]
	public enum MtExplorerItemTypes
	{
		Files = 1,
		Folders = 2,
		FileBackground = 4,
	}

	public delegate void MtClickEventHandler(MtExplorerMenuItem menuItem, MtClickEventArgs e);

	public class MtExplorerSelectedItems
	{
		private readonly string[] paths;

		public MtExplorerSelectedItems(string[] paths) { this.paths = paths; }
		public int Count { get { return paths.Length; } }
		public string this[int index] { get { return paths[index]; } }
		public string FirstSelectedItemPath { get { return paths.Length > 0 ? paths[0] : null; } }
	}

	public class MtExplorerMenuEventArgs : EventArgs
	{
		public MtExplorerMenuEventArgs(MtExplorerSelectedItems selectedItems) { SelectedItems = selectedItems; }
		public MtExplorerSelectedItems SelectedItems { get; private set; }
	}

	public class MtClickEventArgs : MtExplorerMenuEventArgs
	{
		public MtClickEventArgs(MtExplorerSelectedItems selectedItems) : base(selectedItems) { }
	}

	public class MtMeasureItemEventArgs : MtExplorerMenuEventArgs
	{
		public MtMeasureItemEventArgs(MtExplorerSelectedItems selectedItems) : base(selectedItems) { }
		public int ItemWidth { get; set; }
		public int ItemHeight { get; set; }
	}

	public class MtDrawItemEventArgs : MtExplorerMenuEventArgs
	{
		public MtDrawItemEventArgs(MtExplorerSelectedItems selectedItems, Graphics graphics, Rectangle bounds) : base(selectedItems) { Graphics = graphics; Bounds = bounds; }
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
	}

	public class MtExplorerMenuItem
	{
		private readonly List<string> onlyExtensions = new List<string>();
		private readonly List<string> notExtensions = new List<string>();

		public MtExplorerMenuItem() { ItemTypes = MtExplorerItemTypes.Files | MtExplorerItemTypes.Folders; }
		public MtExplorerMenuItem(string text) : this() { Text = text; }
		public MtExplorerMenuItem(string text, MtClickEventHandler click) : this(text) { Click += click; }

		public string Text { get; set; }
		public string HelpText { get; set; }
		public Image Image { get; set; }
		public Color ForeColor { get; set; }
		public MtExplorerItemTypes ItemTypes { get; set; }
		public event MtClickEventHandler Click;

		/// <summary>Offers the item only on files with this extension (and the others added).</summary>
		public void AddExtension(string extension) { onlyExtensions.Add(extension.ToLowerInvariant()); }

		/// <summary>Never offers the item on files with this extension.</summary>
		public void RemoveExtension(string extension) { notExtensions.Add(extension.ToLowerInvariant()); }

		/// <summary>True when the item is offered on every path of the selection.</summary>
		public bool AppliesTo(string[] paths)
		{
			return paths.Length > 0 && paths.All(p =>
			{
				if (Directory.Exists(p))
					return (ItemTypes & MtExplorerItemTypes.Folders) != 0;
				string extension = Path.GetExtension(p).ToLowerInvariant();
				return (ItemTypes & MtExplorerItemTypes.Files) != 0 && !notExtensions.Contains(extension)
					&& (onlyExtensions.Count == 0 || onlyExtensions.Contains(extension));
			});
		}

		protected internal virtual void OnClick(MtClickEventArgs e) { if (Click != null) Click(this, e); }
		protected internal virtual void OnDrawItem(MtDrawItemEventArgs e) { }
		protected internal virtual void OnMeasureItem(MtMeasureItemEventArgs e) { }
	}

	public class MtExplorerContextMenu
	{
		public readonly List<MtExplorerMenuItem> MenuItems = new List<MtExplorerMenuItem>();

		/// <summary>The name the mappings are written under; the class name when unset.</summary>
		public static string ComponentName { get; set; }

		static IEnumerable<string> Targets(MtExplorerItemTypes types)
		{
			if ((types & MtExplorerItemTypes.Files) != 0) yield return "*";
			if ((types & MtExplorerItemTypes.Folders) != 0) yield return "Folder";
		}

		public static void AddMappings(Type type, MtExplorerItemTypes types)
		{
			foreach (string target in Targets(types))
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(target + "\\shellex\\ContextMenuHandlers\\" + (ComponentName ?? type.FullName)))
					key.SetValue("", type.GUID.ToString("B").ToUpperInvariant());
		}

		/// <summary>Removes the mappings of the class, whatever name they were written under.</summary>
		public static void RemoveMappings(Type type, MtExplorerItemTypes types)
		{
			foreach (string target in Targets(types))
				using (RegistryKey handlers = Registry.ClassesRoot.OpenSubKey(target + "\\shellex\\ContextMenuHandlers", true))
					if (handlers != null)
						foreach (string name in handlers.GetSubKeyNames())
						{
							string clsid;
							using (RegistryKey handler = handlers.OpenSubKey(name))
								clsid = (string)handler.GetValue("");
							if (clsid == type.GUID.ToString("B").ToUpperInvariant())
								handlers.DeleteSubKeyTree(name);
						}
		}

		/// <summary>Forgets the component name; RegAsm removes the class itself.</summary>
		public static void Uninstall(Type type)
		{
			ComponentName = null;
		}
	}

	/// <summary>Explorer's part: builds the menus registered for a selection and clicks an item.</summary>
	public static class Explorer
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: VERB PATH...   (VERB \"menu\" lists the menu)");
				return 2;
			}
			bool list = args[0] == "menu";
			string[] paths = args.Skip(1).Select(Path.GetFullPath).ToArray();
			foreach (MtExplorerContextMenu menu in Menus(paths))
			{
				List<MtExplorerMenuItem> items = Items(menu, paths);
				if (list)
					items.ForEach(i => Console.WriteLine(i.Text + "\t" + i.HelpText));
				else if (Click(items, args[0], paths))
					return 0;
			}
			if (list)
				return 0;
			Console.Error.WriteLine("No menu item '" + args[0] + "' for these paths.");
			return 1;
		}

		/// <summary>New instances of the menus registered for every path ("Folder", or "*").</summary>
		public static IEnumerable<MtExplorerContextMenu> Menus(string[] paths)
		{
			IEnumerable<string> common = null;
			foreach (string path in paths)
			{
				List<string> classes = new List<string>();
				using (RegistryKey handlers = Registry.ClassesRoot.OpenSubKey((Directory.Exists(path) ? "Folder" : "*") + "\\shellex\\ContextMenuHandlers"))
					if (handlers != null)
						foreach (string name in handlers.GetSubKeyNames())
							using (RegistryKey handler = handlers.OpenSubKey(name))
								classes.Add((string)handler.GetValue(""));
				common = common == null ? classes : common.Intersect(classes).ToList();
			}
			foreach (string clsid in (common ?? new string[0]).Distinct())
				using (RegistryKey server = Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsid + "\\InprocServer32"))
					if (server != null)
					{
						Type type = Assembly.LoadFrom(new Uri((string)server.GetValue("CodeBase")).LocalPath).GetType((string)server.GetValue("Class"), true);
						if (typeof(MtExplorerContextMenu).IsAssignableFrom(type))
							yield return (MtExplorerContextMenu)Activator.CreateInstance(type);
					}
		}

		/// <summary>The items of the menu offered for the paths, each measured and drawn.</summary>
		public static List<MtExplorerMenuItem> Items(MtExplorerContextMenu menu, string[] paths)
		{
			MtExplorerSelectedItems selected = new MtExplorerSelectedItems(paths);
			List<MtExplorerMenuItem> items = menu.MenuItems.Where(i => i.AppliesTo(paths)).ToList();
			foreach (MtExplorerMenuItem item in items)
			{
				MtMeasureItemEventArgs size = new MtMeasureItemEventArgs(selected);
				item.OnMeasureItem(size);
				using (Bitmap face = new Bitmap(Math.Max(1, size.ItemWidth), Math.Max(1, size.ItemHeight)))
				using (Graphics g = Graphics.FromImage(face))
					item.OnDrawItem(new MtDrawItemEventArgs(selected, g, new Rectangle(0, 0, face.Width, face.Height)));
			}
			return items;
		}

		/// <summary>Clicks the first item whose text holds name; false when there is none.</summary>
		public static bool Click(List<MtExplorerMenuItem> items, string name, string[] paths)
		{
			MtExplorerMenuItem chosen = items.FirstOrDefault(i => (i.Text ?? "").IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
			if (chosen == null)
				return false;
			chosen.OnClick(new MtClickEventArgs(new MtExplorerSelectedItems(paths)));
			return true;
		}
	}
}
