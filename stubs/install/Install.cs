// Stand-in for the installer's part, for a run on this machine: writes HKLM\SOFTWARE\LanvoTor
// (the install path, Registered, and the Register subkey) into Mono's registry, puts the
// configuration templates in the common folder (CommonApplicationData\LanvoTor\Flexcrypt) and
// RegAsm.exe (stubs/RegAsm) in the runtime's folder.
//   usage: Install.exe [INSTALL-FOLDER]   (default: the folder this program is in)
using System;
using System.IO;
using Microsoft.Win32;

namespace Install
{
	public static class Installer
	{
		public static void Main(string[] args)
		{
			string installPath = Path.GetFullPath(args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar);
			Run(installPath);
			Console.WriteLine("Installed " + installPath);
		}

		public static void Run(string installPath)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\LanvoTor"))
			{
				key.SetValue("path", installPath);
				if (key.GetValue("Registered") == null)
					key.SetValue("Registered", 0);
				using (RegistryKey register = key.CreateSubKey("Register"))
					foreach (string name in new[] { "FirstName", "LastName", "CompanyName", "Email", "Use" })
						if (register.GetValue(name) == null)
							register.SetValue(name, "");
			}
			// RegAsm, which the .NET Framework keeps in its runtime folder, where RegisterCOM runs it.
			string regAsm = Path.Combine(installPath, "RegAsm.exe");
			if (File.Exists(regAsm))
				File.Copy(regAsm, Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "RegAsm.exe"), true);
			string templates = Path.Combine(installPath, "config");
			string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LanvoTor", "Flexcrypt");
			foreach (string file in Directory.GetFiles(templates, "*.config", SearchOption.AllDirectories))
			{
				string target = Path.Combine(common, file.Substring(templates.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
			}
		}
	}
}
