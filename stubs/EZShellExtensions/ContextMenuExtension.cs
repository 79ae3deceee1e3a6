// Stand-in for LogicNP EZShellExtensions, the library through which Explorer loads context menu
// extensions, with Explorer's part as this program:
//   mono LogicNP.EZShellExtensions.exe VERB PATH...   (VERB "menu": list the menu)
// RegisterExtension writes the class under HKCR\<target>\shellex\ContextMenuHandlers, beside the
// class that RegAsm registered (HKCR\CLSID\{guid}\InprocServer32: Class, CodeBase). The program loads
// each extension registered for every selected path and drives it in Explorer's order on one STA
// thread: TargetFiles, OnInitialize, OnGetMenuItems, measure and draw of the owner-drawn items, then
// OnExecuteMenuItem for the item whose verb or caption holds VERB.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace LogicNP.EZShellExtensions
{
	/// <summary>A target of the extension: "*" for every file, "Folder" for folders, or ".ext".</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class TargetExtensionAttribute : Attribute
	{
		public TargetExtensionAttribute(string extension, bool flag)
		{
			Extension = extension;
		}

		public string Extension { get; private set; }
	}

	public class ShellMenuItem
	{
		public string Caption { get; set; }
		public string Verb { get; set; }
		public string HelpText { get; set; }
		public bool Separator { get; set; }
		public bool OwnerDraw { get; set; }
	}

	public class ShellMenu
	{
		public readonly List<ShellMenuItem> Items = new List<ShellMenuItem>();

		public ShellMenuItem AddItem(string caption)
		{
			return AddItem(caption, null, null);
		}

		public ShellMenuItem AddItem(string caption, string verb, string helpText)
		{
			ShellMenuItem item = new ShellMenuItem { Caption = caption, Verb = verb, HelpText = helpText };
			Items.Add(item);
			return item;
		}
	}

	public class GetMenuitemsEventArgs : EventArgs
	{
		public GetMenuitemsEventArgs(ShellMenu menu) { Menu = menu; }
		public ShellMenu Menu { get; private set; }
	}

	public class ExecuteItemEventArgs : EventArgs
	{
		public ExecuteItemEventArgs(ShellMenuItem item) { MenuItem = item; }
		public ShellMenuItem MenuItem { get; private set; }
	}

	public class EZSMeasureItemEventArgs : EventArgs
	{
		public EZSMeasureItemEventArgs(ShellMenuItem item, Graphics graphics) { MenuItem = item; Graphics = graphics; }
		public ShellMenuItem MenuItem { get; private set; }
		public Graphics Graphics { get; private set; }
		public int ItemWidth { get; set; }
		public int ItemHeight { get; set; }
	}

	public class EZSDrawItemEventArgs : EventArgs
	{
		public EZSDrawItemEventArgs(ShellMenuItem item, Graphics graphics, Rectangle bounds) { MenuItem = item; Graphics = graphics; Bounds = bounds; }
		public ShellMenuItem MenuItem { get; private set; }
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public void DrawBackground() { Graphics.FillRectangle(SystemBrushes.Menu, Bounds); }
		public void DrawFocusRectangle() { System.Windows.Forms.ControlPaint.DrawFocusRectangle(Graphics, Bounds); }
	}

	public abstract class ContextMenuExtension
	{
		/// <summary>The selected paths.</summary>
		public string[] TargetFiles { get; set; }

		protected internal virtual bool OnInitialize() { return true; }
		protected internal virtual void OnGetMenuItems(GetMenuitemsEventArgs e) { }
		protected internal virtual bool OnExecuteMenuItem(ExecuteItemEventArgs e) { return false; }
		protected internal virtual void OnMeasureMenuItem(EZSMeasureItemEventArgs e) { }
		protected internal virtual void OnDrawMenuItem(EZSDrawItemEventArgs e) { }

		static IEnumerable<string> Targets(Type t)
		{
			return t.GetCustomAttributes(typeof(TargetExtensionAttribute), false).Cast<TargetExtensionAttribute>().Select(a => a.Extension);
		}

		public static void RegisterExtension(Type t)
		{
			foreach (string target in Targets(t))
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(target + "\\shellex\\ContextMenuHandlers\\" + t.FullName))
					key.SetValue("", t.GUID.ToString("B").ToUpperInvariant());
		}

		public static void UnRegisterExtension(Type t)
		{
			foreach (string target in Targets(t))
				Registry.ClassesRoot.DeleteSubKeyTree(target + "\\shellex\\ContextMenuHandlers\\" + t.FullName, false);
		}
	}

	/// <summary>Explorer's part: finds the extensions registered for a selection and drives them.</summary>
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
			foreach (ContextMenuExtension extension in Extensions(paths))
			{
				List<ShellMenuItem> menu = Menu(extension, paths);
				if (list)
				{
					foreach (ShellMenuItem item in menu)
						Console.WriteLine(item.Separator ? "-" : item.Caption + "\t" + item.Verb + "\t" + item.HelpText);
				}
				else if (Execute(extension, menu, args[0]))
					return 0;
			}
			if (list)
				return 0;
			Console.Error.WriteLine("No menu item '" + args[0] + "' for these paths.");
			return 1;
		}

		/// <summary>New instances of the extensions registered for every path ("Folder", or "*" and the file's extension).</summary>
		public static IEnumerable<ContextMenuExtension> Extensions(string[] paths)
		{
			IEnumerable<string> common = null;
			foreach (string path in paths)
			{
				string[] targets = Directory.Exists(path) ? new[] { "Folder" } : new[] { "*", Path.GetExtension(path) };
				List<string> classes = new List<string>();
				foreach (string target in targets.Where(t => t != ""))
					using (RegistryKey handlers = Registry.ClassesRoot.OpenSubKey(target + "\\shellex\\ContextMenuHandlers"))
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
						if (typeof(ContextMenuExtension).IsAssignableFrom(type))
							yield return (ContextMenuExtension)Activator.CreateInstance(type);
					}
		}

		/// <summary>The menu the extension offers for the paths, its owner-drawn items measured and drawn.</summary>
		public static List<ShellMenuItem> Menu(ContextMenuExtension extension, string[] paths)
		{
			extension.TargetFiles = paths;
			ShellMenu menu = new ShellMenu();
			if (!extension.OnInitialize())
				return menu.Items;
			extension.OnGetMenuItems(new GetMenuitemsEventArgs(menu));
			foreach (ShellMenuItem item in menu.Items.Where(i => i.OwnerDraw))
			{
				EZSMeasureItemEventArgs size;
				using (Bitmap probe = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(probe))
					extension.OnMeasureMenuItem(size = new EZSMeasureItemEventArgs(item, g));
				using (Bitmap face = new Bitmap(Math.Max(1, size.ItemWidth), Math.Max(1, size.ItemHeight)))
				using (Graphics g = Graphics.FromImage(face))
					extension.OnDrawMenuItem(new EZSDrawItemEventArgs(item, g, new Rectangle(0, 0, face.Width, face.Height)));
			}
			return menu.Items;
		}

		/// <summary>Runs the first item whose verb or caption holds verb; false when there is none.</summary>
		public static bool Execute(ContextMenuExtension extension, List<ShellMenuItem> menu, string verb)
		{
			ShellMenuItem chosen = menu.FirstOrDefault(i => !i.Separator &&
				((i.Verb ?? "") + " " + i.Caption).IndexOf(verb, StringComparison.OrdinalIgnoreCase) >= 0);
			return chosen != null && extension.OnExecuteMenuItem(new ExecuteItemEventArgs(chosen));
		}
	}
}
