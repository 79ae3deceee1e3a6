// The SQLite C API of SQLCipher (Debian's libsqlcipher0), with its sqlite3_key and sqlite3_rekey.
using System;
using System.Runtime.InteropServices;

internal static class Sqlite
{
	/// <summary>
	/// Every import binds to this one library, so sqlite3_key and the plain SQLite calls act on the
	/// same connection and statement handles.
	/// </summary>
	private const string Lib = "libsqlcipher.so.0";

	/// <summary>
	/// NativeMethods.Query loops while sqlite3_step returns ROW and treats any end code other than
	/// DONE as failure.
	/// </summary>
	public const int OK = 0, ROW = 100, DONE = 101;
	/// <summary>
	/// A destructor of -1 makes SQLite copy bound text at once, because the marshalled string
	/// buffer is released when the call returns.
	/// </summary>
	public static readonly IntPtr TRANSIENT = new IntPtr(-1);

	[DllImport(Lib, CharSet = CharSet.Unicode)] public static extern int sqlite3_open16(string filename, out IntPtr db);
	[DllImport(Lib)] public static extern int sqlite3_close(IntPtr db);
	/// <summary>
	/// An nBytes of -1 reads the SQL up to its terminator; CharSet.Unicode marshals it as UTF-16,
	/// as the 16 variants expect.
	/// </summary>
	[DllImport(Lib, CharSet = CharSet.Unicode)] public static extern int sqlite3_prepare16_v2(IntPtr db, string sql, int nBytes, out IntPtr stmt, IntPtr tail);
	[DllImport(Lib)] public static extern int sqlite3_step(IntPtr stmt);
	[DllImport(Lib)] public static extern int sqlite3_finalize(IntPtr stmt);
	[DllImport(Lib)] public static extern int sqlite3_bind_int(IntPtr stmt, int index, int value);
	[DllImport(Lib, CharSet = CharSet.Unicode)] public static extern int sqlite3_bind_text16(IntPtr stmt, int index, string value, int nBytes, IntPtr destructor);
	[DllImport(Lib)] public static extern int sqlite3_column_int(IntPtr stmt, int column);
	/// <summary>
	/// The pointer is only valid until the next step or finalize, which is why NativeMethods.Column
	/// copies it straight away.
	/// </summary>
	[DllImport(Lib)] public static extern IntPtr sqlite3_column_text16(IntPtr stmt, int column);
	[DllImport(Lib)] public static extern long sqlite3_last_insert_rowid(IntPtr db);
	[DllImport(Lib)] public static extern int sqlite3_changes(IntPtr db);
	/// <summary>
	/// nKey is a byte count, so callers pass UTF-8 bytes with their length, before the first read
	/// of the file.
	/// </summary>
	[DllImport(Lib)] public static extern int sqlite3_key(IntPtr db, byte[] key, int nKey);
	[DllImport(Lib)] public static extern int sqlite3_rekey(IntPtr db, byte[] key, int nKey);
}
