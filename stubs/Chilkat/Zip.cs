// Stand-in for Chilkat.Zip and Chilkat.ZipEntry (a commercial component that no registry serves):
// only the members the project calls, the zip work done by DotNetZip. WriteExe cannot build a
// self-extracting stub (no served package does): it writes the encrypted zip to the .exe path, the
// part of a self-extractor that follows its stub.
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Chilkat
{
	public class Zip
	{
		private readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();
		private readonly Dictionary<string, string> exeConfig = new Dictionary<string, string>();
		private string password;
		private string fileName;
		private byte[] opened;
		private int compressionLevel = 6;

		public int Encryption { get; set; }
		public int EncryptKeyLength { get; set; } = 128;
		public bool PasswordProtect { get; set; }
		public string AppendFromDir { get; set; }
		public string ExeIconFile { get; set; }
		public int OemCodePage { get; set; }
		public bool AutoTemp { get; set; }
		public string TempDir { get; set; }
		public bool ExeNoInterface { get; set; }
		public string ExeUnzipDir { get; set; }
		public bool ExeSilentProgress { get; set; }
		public string LastErrorText { get; private set; } = "";

		/// <summary>Keeps no licence state: the stand-in has nothing to unlock.</summary>
		public bool UnlockComponent(string code) { return true; }

		public void SetPassword(string pw) { password = pw; }

		public void SetCompressionLevel(int level) { compressionLevel = level; }

		public void SetExeConfigParam(string name, string value) { exeConfig[name] = value; }

		public bool NewZip(string path)
		{
			entries.Clear();
			opened = null;
			fileName = Local(path);
			return true;
		}

		public bool OpenZip(string path)
		{
			try
			{
				return OpenFromMemory(File.ReadAllBytes(Local(path)));
			}
			catch (Exception e)
			{
				LastErrorText = e.Message;
				return false;
			}
		}

		public bool OpenFromMemory(byte[] data)
		{
			try
			{
				using (ZipFile.Read(new MemoryStream(data))) { }
				opened = data;
				return true;
			}
			catch (Exception e)
			{
				LastErrorText = e.Message;
				opened = null;
				return false;
			}
		}

		public ZipEntry GetEntryByName(string name)
		{
			if (opened == null)
				return null;
			using (ZipFile zf = ZipFile.Read(new MemoryStream(opened)))
				return zf[name] == null ? null : new ZipEntry(this, name);
		}

		internal byte[] Extract(string name)
		{
			try
			{
				using (ZipFile zf = ZipFile.Read(new MemoryStream(opened)))
				{
					MemoryStream ms = new MemoryStream();
					zf[name].ExtractWithPassword(ms, password);
					return ms.ToArray();
				}
			}
			catch (Exception e)
			{
				LastErrorText = e.Message;
				return null;
			}
		}

		/// <summary>Extracts every entry under dir; the number extracted, or -1 on failure.</summary>
		public int Unzip(string dir)
		{
			try
			{
				using (ZipFile zf = ZipFile.Read(new MemoryStream(opened)))
				{
					int n = 0;
					foreach (Ionic.Zip.ZipEntry e in zf)
					{
						e.ExtractWithPassword(Local(dir), ExtractExistingFileAction.OverwriteSilently, password);
						n++;
					}
					return n;
				}
			}
			catch (Exception e)
			{
				LastErrorText = e.Message;
				return -1;
			}
		}

		/// <summary>
		/// Adds the files a pattern names: "dir\*" (recursing when asked), a directory (its
		/// contents), or one file. Entry names are relative to AppendFromDir, or to the named
		/// directory itself when no AppendFromDir is set.
		/// </summary>
		public bool AppendFiles(string pattern, bool recurse)
		{
			string path = Local(pattern);
			string wildcard = "*";
			if (Path.GetFileName(path).Contains("*"))
			{
				wildcard = Path.GetFileName(path);
				path = Path.GetDirectoryName(path);
			}
			string full = Resolve(path);
			if (File.Exists(full))
				return AppendOneFileOrDir(pattern, true);
			if (!Directory.Exists(full))
			{
				LastErrorText = "Not found: " + full;
				return false;
			}
			string baseDir = AppendFromDir != null ? Local(AppendFromDir) : full;
			foreach (string file in Directory.GetFiles(full, wildcard, recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
				Add(Relative(baseDir, file), file);
			return true;
		}

		public bool AppendOneFileOrDir(string path, bool saveExtraPath)
		{
			string full = Resolve(Local(path));
			if (Directory.Exists(full))
				return AppendFiles(path + "\\*", true);
			if (!File.Exists(full))
			{
				LastErrorText = "Not found: " + full;
				return false;
			}
			Add(saveExtraPath && AppendFromDir != null ? Relative(Local(AppendFromDir), full) : Path.GetFileName(full), full);
			return true;
		}

		public void AppendData(string name, byte[] data) { Add(name, data); }

		public byte[] WriteToMemory()
		{
			MemoryStream ms = new MemoryStream();
			Build().Save(ms);
			return ms.ToArray();
		}

		public bool WriteZipAndClose()
		{
			bool ok = WriteTo(fileName);
			CloseZip();
			return ok;
		}

		/// <summary>Writes the encrypted zip to the .exe path (see the top of this file).</summary>
		public bool WriteExe(string path) { return WriteTo(Local(path)); }

		public void CloseZip()
		{
			entries.Clear();
			opened = null;
		}

		public bool SaveLastError(string path)
		{
			try { File.WriteAllText(Local(path), LastErrorText); return true; }
			catch { return false; }
		}

		private bool WriteTo(string path)
		{
			try
			{
				// Saved through a stream: DotNetZip refuses a path ending in .exe.
				using (ZipFile zf = Build())
				using (FileStream file = File.Create(path))
					zf.Save(file);
				return true;
			}
			catch (Exception e)
			{
				LastErrorText = e.Message;
				return false;
			}
		}

		private ZipFile Build()
		{
			ZipFile zf = new ZipFile(System.Text.Encoding.UTF8);
			zf.CompressionLevel = (Ionic.Zlib.CompressionLevel)Math.Max(0, Math.Min(9, compressionLevel));
			if (!string.IsNullOrEmpty(password) && (Encryption == 4 || PasswordProtect))
			{
				zf.Password = password;
				zf.Encryption = Encryption == 4
					? (EncryptKeyLength == 128 ? EncryptionAlgorithm.WinZipAes128 : EncryptionAlgorithm.WinZipAes256)
					: EncryptionAlgorithm.PkzipWeak;
			}
			foreach (KeyValuePair<string, object> e in entries)
			{
				if (e.Value is byte[] data)
					zf.AddEntry(e.Key, data);
				else
					zf.AddEntry(e.Key, File.ReadAllBytes((string)e.Value));
			}
			return zf;
		}

		private void Add(string name, object content)
		{
			entries.Add(new KeyValuePair<string, object>(name.Replace('\\', '/'), content));
		}

		private string Resolve(string path)
		{
			return Path.IsPathRooted(path) || AppendFromDir == null ? path : Path.Combine(Local(AppendFromDir), path);
		}

		private static string Relative(string baseDir, string file)
		{
			string b = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string f = Path.GetFullPath(file);
			return f.StartsWith(b) ? f.Substring(b.Length) : Path.GetFileName(f);
		}

		internal static string Local(string path)
		{
			return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar);
		}
	}

	/// <summary>One entry of an opened archive.</summary>
	public class ZipEntry
	{
		private readonly Zip zip;

		internal ZipEntry(Zip zip, string name)
		{
			this.zip = zip;
			FileName = name;
		}

		public string FileName { get; private set; }

		/// <summary>The entry's bytes, or null when they can't be read (a wrong password).</summary>
		public byte[] Inflate() { return zip.Extract(FileName); }
	}
}
