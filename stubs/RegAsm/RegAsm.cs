// Stand-in for RegAsm.exe, the .NET Framework tool that registers an assembly's classes for COM.
// stubs/install puts it in the runtime's folder, where RegisterCOM looks for it.
//   mono RegAsm.exe [/tlb] [/codebase] [/unregister] ASSEMBLY
// For each public COM-visible class it writes HKCR\CLSID\{guid} (InprocServer32: Class, Assembly,
// CodeBase, RuntimeVersion) and the ProgId, then calls the class's [ComRegisterFunction] methods;
// /unregister calls the [ComUnregisterFunction] methods and removes those keys. No type library is
// written: /tlb is accepted and nothing here reads one.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RegAsm
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool unregister = args.Any(a => a.ToLowerInvariant() == "/unregister" || a.ToLowerInvariant() == "/u");
			string file = args.LastOrDefault(a => !a.StartsWith("/") || File.Exists(a));
			if (string.IsNullOrEmpty(file) || !File.Exists(file))
			{
				Console.Error.WriteLine("RegAsm : error RA0000 : Unable to locate input assembly '" + file + "'");
				return 100;
			}
			Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(file));
			bool visible = assembly.GetCustomAttributes(typeof(ComVisibleAttribute), false).Cast<ComVisibleAttribute>().All(a => a.Value);
			// Only classes with a [Guid]: Mono gives the others no CLSID (Guid.Empty).
			Type[] types = assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GUID != Guid.Empty
				&& t.GetConstructor(Type.EmptyTypes) != null
				&& t.GetCustomAttributes(typeof(ComVisibleAttribute), false).Cast<ComVisibleAttribute>().All(a => a.Value) && visible).ToArray();
			foreach (Type type in types)
			{
				string clsid = type.GUID.ToString("B").ToUpperInvariant();
				if (unregister)
				{
					Call(type, typeof(ComUnregisterFunctionAttribute));
					Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + clsid, false);
					Registry.ClassesRoot.DeleteSubKeyTree(type.FullName, false);
					continue;
				}
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid))
				{
					key.SetValue("", type.FullName);
					using (RegistryKey server = key.CreateSubKey("InprocServer32"))
					{
						server.SetValue("", "mscoree.dll");
						server.SetValue("ThreadingModel", "Both");
						server.SetValue("Class", type.FullName);
						server.SetValue("Assembly", assembly.FullName);
						server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
						server.SetValue("CodeBase", new Uri(assembly.Location).AbsoluteUri);
					}
					using (RegistryKey progId = key.CreateSubKey("ProgId"))
						progId.SetValue("", type.FullName);
				}
				using (RegistryKey progId = Registry.ClassesRoot.CreateSubKey(type.FullName + "\\CLSID"))
					progId.SetValue("", clsid);
				Call(type, typeof(ComRegisterFunctionAttribute));
			}
			Console.WriteLine((unregister ? "Types un-registered successfully: " : "Types registered successfully: ") + types.Length);
			return 0;
		}

		static void Call(Type type, Type attribute)
		{
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (method.IsDefined(attribute, false))
					method.Invoke(null, new object[] { type });
		}
	}
}
