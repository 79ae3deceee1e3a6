/*
 * Supplies the bodies of Module1's declared partial methods and three plain helpers. Every member
 * passes its arguments to NativeMethods and returns the result unchanged, except exit, which calls
 * Environment.Exit. Most names match their NativeMethods target, but RemoveResolver, ra,
 * IsDbEncrypted, sqlite3_key and changeToNewBackup forward under other names. Native records take
 * three steps: @new allocates raw memory, a Construct* call builds the record in it, and the
 * caller later runs the matching Destruct* and then delete, as the auto-text editor does with a
 * mail text. QLMAccessCS hands a licence's limit to ra.
 */
using System.Runtime.InteropServices;
using std;

/// <summary>
/// The bodies of Module1's data-layer functions: each hands on to NativeMethods (005), which keeps
/// keydb.db3 and configs.db3 on SQLCipher.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Raw allocation only; the memory goes to a Construct* call before use and is released with
	/// delete after the matching Destruct*.
	/// </summary>
	public unsafe static partial void* @new(uint p0) => NativeMethods.New(p0);
	public unsafe static partial void delete(void* p0) => NativeMethods.Delete(p0);
	/// <summary>
	/// Ends the process with the given exit code; no native call is made.
	/// </summary>
	public static partial void exit(int p0) => System.Environment.Exit(p0);
	public static partial int CheckNetworkConnection() => NativeMethods.CheckNetworkConnection();

	/// <summary>
	/// Data and Assign read and replace a native text field: the auto-text editor copies Data's
	/// result into a managed string and gives Assign a pointer to an unmanaged copy of the new
	/// text.
	/// </summary>
	public unsafe static partial cw* Assign(cw* p0, char* p1) => NativeMethods.Assign(p0, p1);
	public unsafe static partial char* Data(cw* p0) => NativeMethods.Data(p0);

	/// <summary>
	/// Open returns the connection pointer that the data calls take; Close ends it.
	/// </summary>
	public unsafe static partial SqliteConnection* Open(SqliteConnection* p0, char* p1) => NativeMethods.Open(p0, p1);
	public unsafe static partial void Close(SqliteConnection* p0) => NativeMethods.Close(p0);

	/// <summary>
	/// Each Construct* returns the pointer it was given a record built in, and its Destruct* must
	/// run on that pointer before delete.
	/// </summary>
	public unsafe static partial DBResolver* ConstructResolver(DBResolver* p0) => NativeMethods.ConstructResolver(p0);
	public unsafe static partial void DestructResolver(DBResolver* p0) => NativeMethods.DestructResolver(p0);
	public unsafe static partial DBPassPhrase* ConstructPassPhrase(DBPassPhrase* p0) => NativeMethods.ConstructPassPhrase(p0);
	public unsafe static partial void DestructPassPhrase(DBPassPhrase* p0) => NativeMethods.DestructPassPhrase(p0);
	public unsafe static partial DBAccount* ConstructAccount(DBAccount* p0) => NativeMethods.ConstructAccount(p0);
	public unsafe static partial void DestructAccount(DBAccount* p0) => NativeMethods.DestructAccount(p0);

	public unsafe static partial int TypeId(SqliteConnection* p0, char* p1) => NativeMethods.TypeId(p0, p1);
	public unsafe static partial int LoadResolver(SqliteConnection* p0, DBResolver* p1, char* p2, char* p3) => NativeMethods.LoadResolver(p0, p1, p2, p3);
	public unsafe static partial int LoadPassPhrase(SqliteConnection* p0, DBPassPhrase* p1, char* p2, char* p3) => NativeMethods.LoadPassPhrase(p0, p1, p2, p3);
	public unsafe static partial int SaveResolver(SqliteConnection* p0, DBResolver* p1) => NativeMethods.SaveResolver(p0, p1);
	public unsafe static partial int SavePassPhrase(SqliteConnection* p0, DBPassPhrase* p1) => NativeMethods.SavePassPhrase(p0, p1);
	public unsafe static partial int InsertResolver(SqliteConnection* p0, DBResolver* p1, DBPassPhrase* p2) => NativeMethods.InsertResolver(p0, p1, p2);
	/// <summary>
	/// Named RemoveResolver here but calls NativeMethods.DeleteResolver.
	/// </summary>
	public unsafe static partial int RemoveResolver(SqliteConnection* p0, int p1) => NativeMethods.DeleteResolver(p0, p1);
	public unsafe static partial int DeleteUser(SqliteConnection* p0, int p1) => NativeMethods.DeleteUser(p0, p1);
	public unsafe static partial DBResolver* ListResolvers(SqliteConnection* p0, int* p1) => NativeMethods.ListResolvers(p0, p1);
	public unsafe static partial int LoadAccount(SqliteConnection* p0, DBAccount* p1, int p2) => NativeMethods.LoadAccount(p0, p1, p2);
	/// <summary>
	/// Forwards to SetRecipientLimit; QLMAccessCS.QLMCheck calls it with a licence's limit.
	/// </summary>
	public unsafe static partial int ra(SqliteConnection* p0, int p1) => NativeMethods.SetRecipientLimit(p0, p1);

	public unsafe static partial DBMailText* ConstructMailText(DBMailText* p0) => NativeMethods.ConstructMailText(p0);
	public unsafe static partial void DestructMailText(DBMailText* p0) => NativeMethods.DestructMailText(p0);
	public unsafe static partial int LoadMailText(SqliteConnection* p0, DBMailText* p1, int p2) => NativeMethods.LoadMailText(p0, p1, p2);
	public unsafe static partial int SaveMailText(SqliteConnection* p0, DBMailText* p1, int p2) => NativeMethods.SaveMailText(p0, p1, p2);

	public unsafe static partial int ClearLog(SqliteConnection* p0, char* p1) => NativeMethods.ClearLog(p0, p1);
	/// <summary>
	/// The void* handle that OpenLog returns is what NextLog and CloseLog take, together with the
	/// same connection.
	/// </summary>
	public unsafe static partial void* OpenLog(SqliteConnection* p0, char* p1) => NativeMethods.OpenLog(p0, p1);
	public unsafe static partial DBCommLog* NextLog(SqliteConnection* p0, void* p1) => NativeMethods.NextLog(p0, p1);
	public unsafe static partial void DestructCommLog(DBCommLog* p0) => NativeMethods.DestructCommLog(p0);
	public unsafe static partial void CloseLog(SqliteConnection* p0, void* p1) => NativeMethods.CloseLog(p0, p1);

	public unsafe static partial int MergeKeyDb(char* p0, char* p1) => NativeMethods.MergeKeyDb(p0, p1);
	public unsafe static partial int NeedToMergeKeyDb(char* p0, char* p1) => NativeMethods.NeedToMergeKeyDb(p0, p1);

	/// <summary>
	/// The configs database has its own connection type, so its calls can't be handed a keydb
	/// connection.
	/// </summary>
	public unsafe static partial SqliteConfigsConnection* OpenConfigs(SqliteConfigsConnection* p0, char* p1) => NativeMethods.OpenConfigs(p0, p1);
	public unsafe static partial int AddConfigPathForUser(SqliteConfigsConnection* p0, char* p1, char* p2) => NativeMethods.AddConfigPathForUser(p0, p1, p2);
	public unsafe static partial void CloseConfigs(SqliteConfigsConnection* p0) => NativeMethods.CloseConfigs(p0);

	public unsafe static partial int Rekey(SqliteConnection* p0, char* p1, bool p2) => NativeMethods.Rekey(p0, p1, p2);
	public unsafe static partial int ClearKey(SqliteConnection* p0, char* p1, bool p2) => NativeMethods.ClearKey(p0, p1, p2);

	/// <summary>Nonzero when the database can't be read without its key.</summary>
	public unsafe static int IsDbEncrypted(SqliteConnection* p0) => NativeMethods.IsEncrypted(p0);

	/// <summary>Gives an encrypted database its password; nonzero when it opens it.</summary>
	public unsafe static int sqlite3_key(SqliteConnection* p0, char* p1) => NativeMethods.Key(p0, p1);

	/// <summary>Makes a restored backup the working (unencrypted) keydb; nonzero on success.</summary>
	public unsafe static int changeToNewBackup(SqliteConnection* p0) => NativeMethods.ChangeToNewBackup(p0);
}

/// <summary>Stores the recipient limit of a validated licence with the data layer.</summary>
internal static class QLMAccessCS
{
	/// <summary>
	/// Returns ra's status unchanged, so the caller sees the data layer's result directly.
	/// </summary>
	public unsafe static int QLMCheck(SqliteConnection* sqlConnection, int limit) => Module1.ra(sqlConnection, limit);
}
