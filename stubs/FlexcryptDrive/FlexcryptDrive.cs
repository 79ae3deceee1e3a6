// Plain stand-in for the encrypted virtual drive, a device driver that can't run here. An image
// file keeps the drive's label, size and a salted hash of its password; the drive is never mounted
// and holds no files, so all of it is free.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Flexcrypt
{
	public class FlexcryptDrive
	{
		/// <summary>The size of a drive made with size 0.</summary>
		public const long DefaultSize = 50L * 1024 * 1024;

		private readonly string imageFile;
		private string label;
		private long size;
		private byte[] salt, hash;

		/// <summary>Opens the image file; throws when it is missing or no drive image.</summary>
		public FlexcryptDrive(string imageFile)
		{
			this.imageFile = imageFile;
			string[] lines = File.ReadAllLines(imageFile);
			if (lines.Length < 5 || lines[0] != "FLEXCRYPT DRIVE 1")
				throw new IOException("Not a drive image: " + imageFile);
			label = lines[1];
			size = long.Parse(lines[2]);
			salt = Convert.FromBase64String(lines[3]);
			hash = Convert.FromBase64String(lines[4]);
		}

		/// <summary>Makes an image of size bytes (0: the default size) protected by password.</summary>
		public static void CreateImage(string imageFile, long size, string label, string password)
		{
			byte[] salt = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
				random.GetBytes(salt);
			Write(imageFile, label, size > 0 ? size : DefaultSize, salt, Hash(password, salt));
		}

		private static byte[] Hash(string password, byte[] salt)
		{
			using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password ?? ""), salt, 10000))
				return pbkdf2.GetBytes(32);
		}

		private static void Write(string imageFile, string label, long size, byte[] salt, byte[] hash)
		{
			File.WriteAllLines(imageFile, new[] { "FLEXCRYPT DRIVE 1", label, size.ToString(), Convert.ToBase64String(salt), Convert.ToBase64String(hash) });
		}

		/// <summary>Replaces the password when the old one is right; false otherwise.</summary>
		public bool ChangePassword(string oldPassword, string newPassword)
		{
			if (Convert.ToBase64String(Hash(oldPassword, salt)) != Convert.ToBase64String(hash))
				return false;
			hash = Hash(newPassword, salt);
			Write(imageFile, label, size, salt, hash);
			return true;
		}

		public long GetDriveSize() { return size; }

		public long GetDiskFree() { return size; }

		public void Unmount() { }

		public void Close() { }
	}
}
