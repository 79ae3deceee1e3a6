// The native records of the data layer (keydb.db3 and configs.db3), with the sizes and field
// offsets the management program allocates and reads. NativeMethods does their work.
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>
	/// A UTF-16 string in native memory: a NUL-terminated buffer and its length. All zero is the
	/// empty string. Assigned with Module1.Assign, read with Module1.Data.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 28)]
	public unsafe struct cw
	{
		[FieldOffset(0)] public char* buffer;
		[FieldOffset(8)] public int length;
	}
}

/// <summary>An open keydb.db3: a handle into NativeMethods' table of open databases.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct SqliteConnection
{
	[FieldOffset(0)] public int handle;

	/// <summary>Opens (or creates, with its schema) the database at path; the path is copied.</summary>
	public SqliteConnection(char* path)
	{
		handle = NativeMethods.OpenDatabase(new string(path), NativeMethods.KeyDbSchema);
	}
}

/// <summary>An open configs.db3.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct SqliteConfigsConnection
{
	[FieldOffset(0)] public int handle;
}

/// <summary>A recipient: e-mail address or IM id of a type (EMAIL, ICQ, MSN), nickname and whether to encrypt (1, 2 on; 3 off).</summary>
[StructLayout(LayoutKind.Explicit, Size = 88)]
public struct DBResolver
{
	[FieldOffset(0)] public int id;
	[FieldOffset(4)] public int type;
	[FieldOffset(16)] public std.cw email;
	[FieldOffset(44)] public std.cw nickname;
	[FieldOffset(72)] public int substitutionMode;
}

/// <summary>A recipient's secret: 1 own AES format, 2 WinZip AES, 3 WinZip PK, 5 OpenPGP (passPhrase then holds the key).</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct DBPassPhrase
{
	[FieldOffset(0)] public int encryptionType;
	[FieldOffset(4)] public int resolverId;
	[FieldOffset(8)] public std.cw passPhrase;
}

/// <summary>A local account; all zero is a valid empty one.</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct DBAccount
{
	[FieldOffset(0)] public int id;
	[FieldOffset(8)] public std.cw email;
}

/// <summary>One row of a communication log: type 0 info, 1 warning, 2 error; direction 0 out, 1 in.</summary>
[StructLayout(LayoutKind.Explicit, Size = 148)]
public struct DBCommLog
{
	[FieldOffset(0)] public int type;
	[FieldOffset(4)] public int direction;
	[FieldOffset(8)] public std.cw date;
	[FieldOffset(36)] public std.cw time;
	[FieldOffset(64)] public std.cw from;
	[FieldOffset(92)] public std.cw to;
	[FieldOffset(120)] public std.cw entryText;
}

/// <summary>The automatic text of encrypted mail, with its %%SENDER%%-style tokens.</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct DBMailText
{
	[FieldOffset(0)] public int id;
	[FieldOffset(8)] public std.cw text;
}

// Records of the native layer that the program names but no job reads.
[StructLayout(LayoutKind.Sequential, Size = 64)] public struct DBUser { }
[StructLayout(LayoutKind.Sequential, Size = 64)] public struct DBFilter { }
[StructLayout(LayoutKind.Sequential, Size = 64)] public struct DBPgpKey { }
[StructLayout(LayoutKind.Sequential, Size = 64)] public struct DBPublicKey { }
[StructLayout(LayoutKind.Sequential, Size = 64)] public struct DBPrivateKey { }

/// <summary>A message of the service's pipe; nothing in this program receives one.</summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct CPipeMessage
{
	public enum CRYPTO_TYPE { NONE, PASSPHRASE, KEY, PGP, ZIP }
	public enum MESSAGE_TYPE { UNSET, QUESTION, INFORMATION, REPLY }
	public enum REPLY_CODE { NONE, YES, NO, CANCEL }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CPipeClient
{
	public enum SERVER_ADDR { SERVICE, MANAGEMENT }
}

[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CPipeServer { }
