// The data layer of the management program, for the Module1 functions that hand on to it: native
// records (allocated with New, their strings in cw) stored in keydb.db3 and configs.db3 through
// SQLCipher. A connection record holds a small handle into a table of open databases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

public static unsafe class NativeMethods
{
	/// <summary>The schema of keydb.db3: resolver types, recipients, their passphrases, accounts, logs, settings.</summary>
	public const string KeyDbSchema =
		"CREATE TABLE IF NOT EXISTS resolver_types (id INTEGER PRIMARY KEY, name TEXT NOT NULL UNIQUE);" +
		"INSERT OR IGNORE INTO resolver_types (id, name) VALUES (1, 'EMAIL'), (2, 'ICQ'), (3, 'MSN');" +
		"CREATE TABLE IF NOT EXISTS resolvers (id INTEGER PRIMARY KEY AUTOINCREMENT, type_id INTEGER NOT NULL REFERENCES resolver_types(id), " +
		"identifier TEXT NOT NULL, nickname TEXT NOT NULL DEFAULT '', substitution_mode INTEGER NOT NULL DEFAULT 1, UNIQUE (type_id, identifier));" +
		"CREATE TABLE IF NOT EXISTS passphrases (resolver_id INTEGER PRIMARY KEY REFERENCES resolvers(id) ON DELETE CASCADE, " +
		"encryption_type INTEGER NOT NULL, passphrase TEXT NOT NULL DEFAULT '');" +
		"CREATE TABLE IF NOT EXISTS users (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL);" +
		"CREATE TABLE IF NOT EXISTS accounts (id INTEGER PRIMARY KEY, email TEXT NOT NULL DEFAULT '');" +
		"CREATE TABLE IF NOT EXISTS comm_logs (id INTEGER PRIMARY KEY AUTOINCREMENT, protocol TEXT NOT NULL, type INTEGER NOT NULL, " +
		"date TEXT NOT NULL DEFAULT '', time TEXT NOT NULL DEFAULT '', sender TEXT NOT NULL DEFAULT '', recipient TEXT NOT NULL DEFAULT '', " +
		"entry_text TEXT NOT NULL DEFAULT '', direction INTEGER NOT NULL);" +
		"CREATE TABLE IF NOT EXISTS settings (name TEXT PRIMARY KEY, value TEXT NOT NULL);" +
		"CREATE TABLE IF NOT EXISTS mail_texts (id INTEGER PRIMARY KEY, text TEXT NOT NULL);";

	/// <summary>The schema of configs.db3: the configuration folder of each user.</summary>
	public const string ConfigsSchema = "CREATE TABLE IF NOT EXISTS config_paths (user TEXT PRIMARY KEY, path TEXT NOT NULL);";

	private class Database
	{
		public IntPtr db;
		public string path;
		public string schema;
	}

	private static readonly List<Database> open = new List<Database>();
	private static readonly char* empty = (char*)Marshal.AllocHGlobal(2);
	// The password that last opened an encrypted database (Key), for ChangeToNewBackup.
	private static string lastKey;

	static NativeMethods()
	{
		*empty = '\0';
	}

	// ---- memory and strings ----

	/// <summary>Zeroed native memory of size bytes.</summary>
	public static void* New(uint size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((int)Math.Max(size, 1u));
		for (uint i = 0; i < size; i++)
			p[i] = 0;
		return p;
	}

	public static void Delete(void* p)
	{
		if (p != null)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	public static std.cw* Assign(std.cw* s, char* text)
	{
		Assign(s, text == null ? "" : new string(text));
		return s;
	}

	private static void Assign(std.cw* s, string text)
	{
		Free(s);
		s->length = text.Length;
		s->buffer = (char*)Marshal.StringToHGlobalUni(text);
	}

	/// <summary>The string's NUL-terminated buffer ("" when empty).</summary>
	public static char* Data(std.cw* s)
	{
		return s->buffer == null ? empty : s->buffer;
	}

	private static string Text(std.cw* s)
	{
		return new string(Data(s));
	}

	private static void Free(std.cw* s)
	{
		if (s->buffer != null)
			Marshal.FreeHGlobal((IntPtr)s->buffer);
		s->buffer = null;
		s->length = 0;
	}

	// ---- the records ----

	public static DBResolver* ConstructResolver(DBResolver* r) { Zero(r, sizeof(DBResolver)); r->substitutionMode = 1; return r; }
	public static void DestructResolver(DBResolver* r) { if (r != null) { Free(&r->email); Free(&r->nickname); } }
	public static DBPassPhrase* ConstructPassPhrase(DBPassPhrase* p) { Zero(p, sizeof(DBPassPhrase)); return p; }
	public static void DestructPassPhrase(DBPassPhrase* p) { if (p != null) Free(&p->passPhrase); }
	public static DBAccount* ConstructAccount(DBAccount* a) { Zero(a, sizeof(DBAccount)); return a; }
	public static void DestructAccount(DBAccount* a) { if (a != null) Free(&a->email); }

	public static DBMailText* ConstructMailText(DBMailText* m) { Zero(m, sizeof(DBMailText)); return m; }
	public static void DestructMailText(DBMailText* m) { if (m != null) Free(&m->text); }

	public static void DestructCommLog(DBCommLog* l)
	{
		if (l == null)
			return;
		Free(&l->date); Free(&l->time); Free(&l->from); Free(&l->to); Free(&l->entryText);
	}

	private static void Zero(void* p, int size)
	{
		for (int i = 0; i < size; i++)
			((byte*)p)[i] = 0;
	}

	// ---- opening and closing ----

	/// <summary>Opens (creating it if need be) the database at path and its schema; the handle, 0 on failure.</summary>
	public static int OpenDatabase(string path, string schema)
	{
		IntPtr db;
		if (Sqlite.sqlite3_open16(LocalPath(path), out db) != Sqlite.OK)
		{
			Sqlite.sqlite3_close(db);
			return 0;
		}
		Database d = new Database { db = db, path = LocalPath(path), schema = schema };
		// An encrypted database can't take its schema before its key: Key creates it then.
		Exec(d, schema);
		lock (open)
		{
			open.Add(d);
			return open.Count;
		}
	}

	private static string LocalPath(string path)
	{
		return path.Replace('\\', Path.DirectorySeparatorChar);
	}

	private static Database Get(int handle)
	{
		lock (open)
			return handle > 0 && handle <= open.Count ? open[handle - 1] : null;
	}

	public static SqliteConnection* Open(SqliteConnection* c, char* path)
	{
		c->handle = OpenDatabase(new string(path), KeyDbSchema);
		return c;
	}

	public static void Close(SqliteConnection* c)
	{
		if (c != null)
			CloseHandle(c->handle);
	}

	private static void CloseHandle(int handle)
	{
		Database d = Get(handle);
		if (d != null && d.db != IntPtr.Zero)
		{
			Sqlite.sqlite3_close(d.db);
			d.db = IntPtr.Zero;
		}
	}

	public static SqliteConfigsConnection* OpenConfigs(SqliteConfigsConnection* c, char* path)
	{
		c->handle = OpenDatabase(new string(path), ConfigsSchema);
		return c;
	}

	public static void CloseConfigs(SqliteConfigsConnection* c)
	{
		if (c != null)
			CloseHandle(c->handle);
	}

	/// <summary>Closes the configs connection and, with bit 0 of whichFree, frees its record.</summary>
	public static void* DeleteConnection(SqliteConfigsConnection* c, uint whichFree)
	{
		CloseConfigs(c);
		if ((whichFree & 1u) != 0)
			Delete(c);
		return c;
	}

	// ---- statements ----

	private static bool Exec(Database d, string sql, params object[] values)
	{
		return Query(d, sql, values, null) >= 0;
	}

	/// <summary>Runs each statement of sql with the values bound to its ?s; row is called per result row. The rows seen, or -1 on failure.</summary>
	private static int Query(Database d, string sql, object[] values, Action<IntPtr> row)
	{
		if (d == null || d.db == IntPtr.Zero)
			return -1;
		int rows = 0;
		foreach (string statement in sql.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (statement.Trim().Length == 0)
				continue;
			IntPtr stmt;
			if (Sqlite.sqlite3_prepare16_v2(d.db, statement, -1, out stmt, IntPtr.Zero) != Sqlite.OK)
				return -1;
			try
			{
				Bind(stmt, values);
				int rc;
				while ((rc = Sqlite.sqlite3_step(stmt)) == Sqlite.ROW)
				{
					rows++;
					if (row != null)
						row(stmt);
				}
				if (rc != Sqlite.DONE)
					return -1;
			}
			finally
			{
				Sqlite.sqlite3_finalize(stmt);
			}
		}
		return rows;
	}

	private static void Bind(IntPtr stmt, object[] values)
	{
		for (int i = 0; values != null && i < values.Length; i++)
		{
			if (values[i] is int)
				Sqlite.sqlite3_bind_int(stmt, i + 1, (int)values[i]);
			else
				Sqlite.sqlite3_bind_text16(stmt, i + 1, (string)values[i] ?? "", -1, Sqlite.TRANSIENT);
		}
	}

	private static string Column(IntPtr stmt, int column)
	{
		IntPtr text = Sqlite.sqlite3_column_text16(stmt, column);
		return text == IntPtr.Zero ? "" : Marshal.PtrToStringUni(text);
	}

	// ---- recipients ----

	/// <summary>The id of a resolver type ("EMAIL", "ICQ", "MSN"), 0 when unknown.</summary>
	public static int TypeId(SqliteConnection* c, char* typeName)
	{
		int id = 0;
		Query(Get(c->handle), "SELECT id FROM resolver_types WHERE name = ?", new object[] { new string(typeName).ToUpperInvariant() },
			s => id = Sqlite.sqlite3_column_int(s, 0));
		return id;
	}

	private const string ResolverColumns = "SELECT r.id, r.type_id, r.identifier, r.nickname, r.substitution_mode FROM resolvers r ";

	private static void ReadResolver(IntPtr s, DBResolver* r)
	{
		r->id = Sqlite.sqlite3_column_int(s, 0);
		r->type = Sqlite.sqlite3_column_int(s, 1);
		Assign(&r->email, Column(s, 2));
		Assign(&r->nickname, Column(s, 3));
		r->substitutionMode = Sqlite.sqlite3_column_int(s, 4);
	}

	/// <summary>Loads the recipient of a type and address into r; nonzero when found.</summary>
	public static int LoadResolver(SqliteConnection* c, DBResolver* r, char* typeName, char* identifier)
	{
		return Query(Get(c->handle), ResolverColumns + "JOIN resolver_types t ON t.id = r.type_id WHERE t.name = ? AND r.identifier = ?",
			new object[] { new string(typeName).ToUpperInvariant(), new string(identifier) }, s => ReadResolver(s, r)) > 0 ? 1 : 0;
	}

	/// <summary>Loads the passphrase of the recipient of a type and address into p; nonzero when found.</summary>
	public static int LoadPassPhrase(SqliteConnection* c, DBPassPhrase* p, char* typeName, char* identifier)
	{
		return Query(Get(c->handle), "SELECT p.resolver_id, p.encryption_type, p.passphrase FROM passphrases p JOIN resolvers r ON r.id = p.resolver_id " +
			"JOIN resolver_types t ON t.id = r.type_id WHERE t.name = ? AND r.identifier = ?",
			new object[] { new string(typeName).ToUpperInvariant(), new string(identifier) }, s =>
			{
				p->resolverId = Sqlite.sqlite3_column_int(s, 0);
				p->encryptionType = Sqlite.sqlite3_column_int(s, 1);
				Assign(&p->passPhrase, Column(s, 2));
			}) > 0 ? 1 : 0;
	}

	/// <summary>Saves a loaded recipient (by its id); nonzero on success.</summary>
	public static int SaveResolver(SqliteConnection* c, DBResolver* r)
	{
		Database d = Get(c->handle);
		return Exec(d, "UPDATE resolvers SET type_id = ?, identifier = ?, nickname = ?, substitution_mode = ? WHERE id = ?",
			r->type, Text(&r->email), Text(&r->nickname), r->substitutionMode, r->id) && Sqlite.sqlite3_changes(d.db) > 0 ? 1 : 0;
	}

	/// <summary>Saves a passphrase for its recipient; nonzero on success.</summary>
	public static int SavePassPhrase(SqliteConnection* c, DBPassPhrase* p)
	{
		return Exec(Get(c->handle), "INSERT OR REPLACE INTO passphrases (resolver_id, encryption_type, passphrase) " +
			"SELECT id, ?, ? FROM resolvers WHERE id = ?", p->encryptionType, Text(&p->passPhrase), p->resolverId)
			&& Sqlite.sqlite3_changes(Get(c->handle).db) > 0 ? 1 : 0;
	}

	/// <summary>Adds a recipient with its passphrase, setting both records' ids; the new id, 0 on failure.</summary>
	public static int InsertResolver(SqliteConnection* c, DBResolver* r, DBPassPhrase* p)
	{
		Database d = Get(c->handle);
		if (!Exec(d, "INSERT INTO resolvers (type_id, identifier, nickname, substitution_mode) VALUES (?, ?, ?, ?)",
			r->type, Text(&r->email), Text(&r->nickname), r->substitutionMode))
			return 0;
		r->id = (int)Sqlite.sqlite3_last_insert_rowid(d.db);
		if (p != null)
		{
			p->resolverId = r->id;
			SavePassPhrase(c, p);
		}
		return r->id;
	}

	/// <summary>Deletes a recipient and its passphrase; nonzero when it existed.</summary>
	public static int DeleteResolver(SqliteConnection* c, int id)
	{
		Database d = Get(c->handle);
		return Exec(d, "DELETE FROM passphrases WHERE resolver_id = ?", id) && Exec(d, "DELETE FROM resolvers WHERE id = ?", id)
			&& Sqlite.sqlite3_changes(d.db) > 0 ? 1 : 0;
	}

	public static int DeleteUser(SqliteConnection* c, int id)
	{
		Database d = Get(c->handle);
		return Exec(d, "DELETE FROM users WHERE id = ?", id) && Sqlite.sqlite3_changes(d.db) > 0 ? 1 : 0;
	}

	/// <summary>Every recipient, as an array of *count records (New; each destructed, then the array deleted).</summary>
	public static DBResolver* ListResolvers(SqliteConnection* c, int* count)
	{
		List<int> ids = new List<int>();
		Database d = Get(c->handle);
		Query(d, "SELECT id FROM resolvers ORDER BY id", null, s => ids.Add(Sqlite.sqlite3_column_int(s, 0)));
		DBResolver* all = (DBResolver*)New((uint)(Math.Max(1, ids.Count) * sizeof(DBResolver)));
		for (int i = 0; i < ids.Count; i++)
		{
			DBResolver* r = ConstructResolver(all + i);
			Query(d, ResolverColumns + "WHERE r.id = ?", new object[] { ids[i] }, s => ReadResolver(s, r));
		}
		*count = ids.Count;
		return all;
	}

	/// <summary>Loads local account id into a; nonzero when found.</summary>
	public static int LoadAccount(SqliteConnection* c, DBAccount* a, int id)
	{
		return Query(Get(c->handle), "SELECT id, email FROM accounts WHERE id = ?", new object[] { id }, s =>
		{
			a->id = Sqlite.sqlite3_column_int(s, 0);
			Assign(&a->email, Column(s, 1));
		}) > 0 ? 1 : 0;
	}

	/// <summary>Keeps the recipient limit of a validated licence; nonzero on success.</summary>
	public static int SetRecipientLimit(SqliteConnection* c, int limit)
	{
		return Exec(Get(c->handle), "INSERT OR REPLACE INTO settings (name, value) VALUES ('recipient_limit', ?)", limit.ToString()) ? 1 : 0;
	}

	/// <summary>Loads mail text id into m; nonzero when found.</summary>
	public static int LoadMailText(SqliteConnection* c, DBMailText* m, int id)
	{
		return Query(Get(c->handle), "SELECT id, text FROM mail_texts WHERE id = ?", new object[] { id }, s =>
		{
			m->id = Sqlite.sqlite3_column_int(s, 0);
			Assign(&m->text, Column(s, 1));
		}) > 0 ? 1 : 0;
	}

	/// <summary>Saves m as mail text id; nonzero on success.</summary>
	public static int SaveMailText(SqliteConnection* c, DBMailText* m, int id)
	{
		return Exec(Get(c->handle), "INSERT OR REPLACE INTO mail_texts (id, text) VALUES (?, ?)", id, Text(&m->text)) ? 1 : 0;
	}

	// ---- communication logs ----

	public static int ClearLog(SqliteConnection* c, char* protocol)
	{
		return Exec(Get(c->handle), "DELETE FROM comm_logs WHERE protocol = ?", new string(protocol)) ? 1 : 0;
	}

	private class LogQuery
	{
		public IntPtr stmt;
	}

	private static readonly List<LogQuery> queries = new List<LogQuery>();

	/// <summary>Starts reading a protocol's log; a query handle for NextLog and CloseLog, null on failure.</summary>
	public static void* OpenLog(SqliteConnection* c, char* protocol)
	{
		Database d = Get(c->handle);
		IntPtr stmt;
		if (d == null || Sqlite.sqlite3_prepare16_v2(d.db, "SELECT type, direction, date, time, sender, recipient, entry_text FROM comm_logs WHERE protocol = ? ORDER BY id",
			-1, out stmt, IntPtr.Zero) != Sqlite.OK)
			return null;
		Bind(stmt, new object[] { new string(protocol) });
		lock (queries)
		{
			queries.Add(new LogQuery { stmt = stmt });
			return (void*)queries.Count;
		}
	}

	/// <summary>The next row as a new record (DestructCommLog, then Delete), or null at the end.</summary>
	public static DBCommLog* NextLog(SqliteConnection* c, void* query)
	{
		LogQuery q;
		lock (queries)
			q = queries[(int)query - 1];
		if (q.stmt == IntPtr.Zero || Sqlite.sqlite3_step(q.stmt) != Sqlite.ROW)
			return null;
		DBCommLog* l = (DBCommLog*)New((uint)sizeof(DBCommLog));
		l->type = Sqlite.sqlite3_column_int(q.stmt, 0);
		l->direction = Sqlite.sqlite3_column_int(q.stmt, 1);
		Assign(&l->date, Column(q.stmt, 2));
		Assign(&l->time, Column(q.stmt, 3));
		Assign(&l->from, Column(q.stmt, 4));
		Assign(&l->to, Column(q.stmt, 5));
		Assign(&l->entryText, Column(q.stmt, 6));
		return l;
	}

	public static void CloseLog(SqliteConnection* c, void* query)
	{
		lock (queries)
		{
			LogQuery q = queries[(int)query - 1];
			Sqlite.sqlite3_finalize(q.stmt);
			q.stmt = IntPtr.Zero;
		}
	}

	// ---- merging the common keydb into the user's ----

	private static List<string[]> Recipients(Database d)
	{
		List<string[]> rows = new List<string[]>();
		Query(d, "SELECT t.name, r.identifier, r.nickname, r.substitution_mode, IFNULL(p.encryption_type, 0), IFNULL(p.passphrase, '') " +
			"FROM resolvers r JOIN resolver_types t ON t.id = r.type_id LEFT JOIN passphrases p ON p.resolver_id = r.id", null,
			s => rows.Add(new[] { Column(s, 0), Column(s, 1), Column(s, 2), Column(s, 3), Column(s, 4), Column(s, 5) }));
		return rows;
	}

	/// <summary>1 when the common database holds recipients the user's lacks, else 0; -1 when one can't be opened.</summary>
	public static int NeedToMergeKeyDb(char* localPath, char* commonPath)
	{
		return Merge(new string(localPath), new string(commonPath), false);
	}

	/// <summary>Copies into the user's database the recipients it lacks from the common one; 1 on success.</summary>
	public static int MergeKeyDb(char* localPath, char* commonPath)
	{
		return Merge(new string(localPath), new string(commonPath), true) >= 0 ? 1 : 0;
	}

	private static int Merge(string localPath, string commonPath, bool write)
	{
		if (!File.Exists(LocalPath(commonPath)))
			return write ? 1 : 0;
		int common = OpenDatabase(commonPath, KeyDbSchema), local = OpenDatabase(localPath, KeyDbSchema);
		try
		{
			Database c = Get(common), l = Get(local);
			if (c == null || l == null)
				return -1;
			HashSet<string> known = new HashSet<string>();
			foreach (string[] r in Recipients(l))
				known.Add(r[0] + "\n" + r[1]);
			int missing = 0;
			foreach (string[] r in Recipients(c))
			{
				if (known.Contains(r[0] + "\n" + r[1]))
					continue;
				missing++;
				if (write && Exec(l, "INSERT INTO resolvers (type_id, identifier, nickname, substitution_mode) SELECT id, ?, ?, ? FROM resolver_types WHERE name = ?",
					r[1], r[2], int.Parse(r[3]), r[0]) && r[4] != "0")
					Exec(l, "INSERT INTO passphrases (resolver_id, encryption_type, passphrase) VALUES (?, ?, ?)",
						(int)Sqlite.sqlite3_last_insert_rowid(l.db), int.Parse(r[4]), r[5]);
			}
			return missing > 0 ? 1 : 0;
		}
		finally
		{
			CloseHandle(common);
			CloseHandle(local);
		}
	}

	// ---- configs.db3 ----

	public static int AddConfigPathForUser(SqliteConfigsConnection* c, char* user, char* path)
	{
		return Exec(Get(c->handle), "INSERT OR REPLACE INTO config_paths (user, path) VALUES (?, ?)", new string(user), new string(path)) ? 1 : 0;
	}

	public static int DeleteConfigPathForUser(SqliteConfigsConnection* c, char* user)
	{
		Database d = Get(c->handle);
		return Exec(d, "DELETE FROM config_paths WHERE user = ?", new string(user)) && Sqlite.sqlite3_changes(d.db) > 0 ? 1 : 0;
	}

	/// <summary>The configuration folder kept for a user, or null.</summary>
	public static string ConfigPathForUser(SqliteConfigsConnection* c, string user)
	{
		string path = null;
		Query(Get(c->handle), "SELECT path FROM config_paths WHERE user = ?", new object[] { user }, s => path = Column(s, 0));
		return path;
	}

	// ---- encryption of the keydb ----

	private static bool Readable(Database d)
	{
		return Query(d, "SELECT count(*) FROM sqlite_master", null, null) >= 0;
	}

	/// <summary>Nonzero when the database can't be read without a key it hasn't been given.</summary>
	public static int IsEncrypted(SqliteConnection* c)
	{
		Database d = c == null ? null : Get(c->handle);
		return d != null && !Readable(d) ? 1 : 0;
	}

	/// <summary>Gives the database its key; nonzero when the key opens it.</summary>
	public static int Key(SqliteConnection* c, char* password)
	{
		Database d = c == null ? null : Get(c->handle);
		if (d == null || password == null)
			return 0;
		// The key must come before the first read, so the file is opened anew for it.
		Sqlite.sqlite3_close(d.db);
		Sqlite.sqlite3_open16(d.path, out d.db);
		byte[] key = Encoding.UTF8.GetBytes(new string(password));
		Sqlite.sqlite3_key(d.db, key, key.Length);
		if (!Readable(d))
			return 0;
		lastKey = new string(password);
		Exec(d, d.schema);
		return 1;
	}

	/// <summary>
	/// Encrypts the database with password (an unencrypted one is exported into an encrypted copy
	/// that replaces it); nonzero on success. The flag is not used.
	/// </summary>
	public static int Rekey(SqliteConnection* c, char* password, bool flag)
	{
		return Export(c, password == null ? "" : new string(password)) ? 1 : 0;
	}

	/// <summary>Makes the database unencrypted (it must be readable: unencrypted, or keyed); nonzero on success. The key and flag are not used.</summary>
	public static int ClearKey(SqliteConnection* c, char* password, bool flag)
	{
		return Export(c, "") ? 1 : 0;
	}

	/// <summary>
	/// Makes a restored backup the working database: an encrypted one is opened with the password
	/// that last opened an encrypted database (Key) and made unencrypted; nonzero on success.
	/// </summary>
	public static int ChangeToNewBackup(SqliteConnection* c)
	{
		Database d = c == null ? null : Get(c->handle);
		if (d == null)
			return 0;
		if (!Readable(d))
		{
			fixed (char* key = lastKey)
				if (lastKey == null || Key(c, key) == 0)
					return 0;
		}
		return Export(c, "") ? 1 : 0;
	}

	// Writes the readable database into a copy with the given key ("" for none), which replaces
	// the file; the handle is then reopened on it with that key.
	private static bool Export(SqliteConnection* c, string key)
	{
		Database d = c == null ? null : Get(c->handle);
		if (d == null || !Readable(d))
			return false;
		string copy = d.path + ".export";
		File.Delete(copy);
		if (!Exec(d, "ATTACH DATABASE ? AS exported KEY ?", copy, key))
			return false;
		bool ok = Exec(d, "SELECT sqlcipher_export('exported')");
		Exec(d, "DETACH DATABASE exported");
		if (!ok)
		{
			File.Delete(copy);
			return false;
		}
		Sqlite.sqlite3_close(d.db);
		File.Copy(copy, d.path, true);
		File.Delete(copy);
		Sqlite.sqlite3_open16(d.path, out d.db);
		if (key.Length > 0)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(key);
			Sqlite.sqlite3_key(d.db, bytes, bytes.Length);
		}
		return Readable(d);
	}

	// ---- the machine ----

	/// <summary>1 when a network other than loopback is up, 0 offline.</summary>
	public static int CheckNetworkConnection()
	{
		try
		{
			foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
				if (n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					return 1;
		}
		catch (Exception)
		{
		}
		return 0;
	}
}
