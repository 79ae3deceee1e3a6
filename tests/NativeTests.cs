/*
 * Tests the native keydb layer directly through Module1: recipient and passphrase storage,
 * communication logs and accounts, encryption with a key, merging a shared database into a local
 * one, and per-user config paths. Native structs are allocated with @new, set up with the matching
 * Construct call and released with Destruct and delete. Strings made with S are copied to
 * unmanaged memory and kept in a list that Dispose frees after the test. Results are compared as
 * the wrapper returns them: ids, 1 or 0 for found or not, and non-zero for success.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ManagedWrappers;
using Xunit;

namespace Flexcrypt.Tests
{
    public unsafe class NativeTests : IDisposable
    {
        readonly string dir = Path.Combine(TestFolders.Root, Guid.NewGuid().ToString("N"));
        readonly System.Collections.Generic.List<IntPtr> strings = new System.Collections.Generic.List<IntPtr>();

        public NativeTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Frees every string S allocated; xUnit disposes the instance after each test, so none of
        /// these pointers may outlive it.
        /// </summary>
        public void Dispose() { foreach (IntPtr p in strings) Marshal.FreeHGlobal(p); }

        char* S(string s) { IntPtr p = Marshal.StringToHGlobalUni(s); strings.Add(p); return (char*)p; }

        SqliteConnection* Open(string name)
        {
            // The name is resolved inside this test's folder before the native Open gets it.
            return Module1.Open((SqliteConnection*)Module1.@new(12), S(Path.Combine(dir, name)));
        }

        void Close(SqliteConnection* c) { Module1.Close(c); Module1.delete(c); }

        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_open(string path, out IntPtr db);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_exec(IntPtr db, string sql, IntPtr cb, IntPtr arg, IntPtr err);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_close(IntPtr db);

        // What the service writes into a keydb: log rows and the local account.
        void Write(string name, string sql)
        {
            IntPtr db;
            sqlite3_open(Path.Combine(dir, name), out db);
            // 0 is SQLite's success code, so a failing statement fails the test at once.
            Assert.Equal(0, sqlite3_exec(db, sql, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
            sqlite3_close(db);
        }

        /// <summary>
        /// Inserts one recipient with its passphrase and returns the id InsertResolver gives; both
        /// native structs are destroyed before returning, so callers get only the id.
        /// </summary>
        int AddRecipient(SqliteConnection* c, string type, string address, int encryption, string secret)
        {
            DBResolver* r = Module1.ConstructResolver((DBResolver*)Module1.@new(88));
            DBPassPhrase* p = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36));
            r->type = Module1.TypeId(c, S(type));
            Module1.Assign(&r->email, S(address));
            p->encryptionType = encryption;
            Module1.Assign(&p->passPhrase, S(secret));
            int id = Module1.InsertResolver(c, r, p);
            Module1.DestructResolver(r); Module1.delete(r); Module1.DestructPassPhrase(p); Module1.delete(p);
            return id;
        }

        [Fact]
        public void RecipientIsSavedLoadedUpdatedAndDeleted()
        {
            SqliteConnection* c = Open("keydb.db3");
            int id = AddRecipient(c, "EMAIL", "bob@example.com", 2, "pw");
            Assert.True(id > 0);
            // A second insert of the same type and address is refused with id 0, and the load
            // below still reads the first secret, pw.
            Assert.Equal(0, AddRecipient(c, "EMAIL", "bob@example.com", 2, "again"));

            DBResolver* r = Module1.ConstructResolver((DBResolver*)Module1.@new(88));
            DBPassPhrase* p = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36));
            // Loads find rows by type name and address and return 1 when found; a new recipient
            // reads back with substitutionMode 1.
            Assert.Equal(1, Module1.LoadResolver(c, r, S("EMAIL"), S("bob@example.com")));
            Assert.Equal(1, Module1.LoadPassPhrase(c, p, S("EMAIL"), S("bob@example.com")));
            Assert.Equal(id, r->id);
            Assert.Equal(1, r->substitutionMode);
            Assert.Equal("pw", new string(Module1.Data(&p->passPhrase)));
            Assert.Equal(2, p->encryptionType);
            // The same address under another type is not found.
            Assert.Equal(0, Module1.LoadResolver(c, r, S("ICQ"), S("bob@example.com")));

            // r still carries the id loaded above, so SaveResolver updates that row, including the
            // address change that the loads below look up.
            r->substitutionMode = 3;
            Module1.Assign(&r->email, S("robert@example.com"));
            p->encryptionType = 5;
            Module1.Assign(&p->passPhrase, S("-----BEGIN PGP PUBLIC KEY BLOCK-----"));
            Assert.NotEqual(0, Module1.SaveResolver(c, r));
            Assert.NotEqual(0, Module1.SavePassPhrase(c, p));

            DBResolver* back = Module1.ConstructResolver((DBResolver*)Module1.@new(88));
            DBPassPhrase* backPass = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36));
            Assert.Equal(1, Module1.LoadResolver(c, back, S("EMAIL"), S("robert@example.com")));
            Assert.Equal(1, Module1.LoadPassPhrase(c, backPass, S("EMAIL"), S("robert@example.com")));
            // These reads go through raw byte offsets into the loaded struct instead of named
            // fields; the test expects 3 and the new address there.
            Assert.Equal(3, *(int*)((byte*)back + 72));
            Assert.Equal("robert@example.com", new string(Module1.Data((std.cw*)((byte*)back + 16))));
            Assert.Equal(5, backPass->encryptionType);

            int count;
            // ListResolvers returns a native array and its count; the array is released with
            // DestructResolver and delete.
            DBResolver* all = Module1.ListResolvers(c, &count);
            Assert.Equal(1, count);
            Assert.Equal(id, all[0].id);
            Module1.DestructResolver(all); Module1.delete(all);

            // Removal reports success once; a second removal of the same id and a later load both
            // return 0.
            Assert.NotEqual(0, Module1.RemoveResolver(c, id));
            Assert.Equal(0, Module1.RemoveResolver(c, id));
            Assert.Equal(0, Module1.LoadResolver(c, back, S("EMAIL"), S("robert@example.com")));
            Close(c);
        }

        [Fact]
        public void LogQueryReturnsItsProtocolOnlyAndClearingEmptiesIt()
        {
            // Opening and closing once gives the file its tables before Write inserts raw rows.
            Close(Open("logs.db3"));
            Write("logs.db3", "INSERT INTO comm_logs (protocol, type, date, time, sender, recipient, entry_text, direction) VALUES " +
                "('POP3', 1, '2026-12-01', '10:00', 'a@b.c', 'me@b.c', 'decrypted', 1), ('MSN', 0, '2026-12-02', '11:00', 'x', 'y', 'sent', 0), " +
                "('POP3', 2, '2026-12-03', '12:00', 'me@b.c', 'z@b.c', 'failed', 0);" +
                "INSERT INTO accounts (id, email) VALUES (1, 'me@example.com')");
            SqliteConnection* c = Open("logs.db3");
            // OpenLog returns a query handle for one protocol, and NextLog hands out one heap row
            // at a time until null; each row must be destructed and deleted by the caller. Two of
            // the three rows match, in insertion order.
            void* q = Module1.OpenLog(c, S("POP3"));
            var rows = new System.Collections.Generic.List<string>();
            for (DBCommLog* l = Module1.NextLog(c, q); l != null; l = Module1.NextLog(c, q))
            {
                rows.Add(l->type + " " + new string(Module1.Data(&l->from)) + " " + new string(Module1.Data(&l->entryText)) + " " + l->direction);
                Module1.DestructCommLog(l);
                Module1.delete(l);
            }
            Module1.CloseLog(c, q);
            Assert.Equal(new[] { "1 a@b.c decrypted 1", "2 me@b.c failed 0" }, rows);

            // ClearLog removes only the named protocol's rows: that query is now empty, while the
            // other protocol still yields a row.
            Assert.NotEqual(0, Module1.ClearLog(c, S("POP3")));
            q = Module1.OpenLog(c, S("POP3"));
            Assert.True(Module1.NextLog(c, q) == null);
            Module1.CloseLog(c, q);
            q = Module1.OpenLog(c, S("MSN"));
            Assert.True(Module1.NextLog(c, q) != null);
            Module1.CloseLog(c, q);

            DBAccount* a = Module1.ConstructAccount((DBAccount*)Module1.@new(36));
            // LoadAccount reads by id and returns 1 for the account written above and 0 for an id
            // with no row.
            Assert.Equal(1, Module1.LoadAccount(c, a, 1));
            Assert.Equal("me@example.com", new string(Module1.Data(&a->email)));
            Assert.Equal(0, Module1.LoadAccount(c, a, 2));
            Close(c);

            DBAccount empty = new DBAccount();
            Assert.Equal("", new string(Module1.Data(&empty.email)));
        }

        [Fact]
        public void RekeyedDatabaseIsEncryptedAndOpensOnlyWithItsKey()
        {
            SqliteConnection* c = Open("secret.db3");
            AddRecipient(c, "ICQ", "12345", 1, "pw");
            // A freshly created database is plain; Rekey with a password encrypts it in place.
            Assert.Equal(0, Module1.IsDbEncrypted(c));
            Assert.NotEqual(0, Module1.Rekey(c, S("backup password"), false));
            Close(c);

            // After reopening, the file reports encrypted, and sqlite3_key returns 0 for a wrong
            // key and non-zero for the right one, which then allows reads.
            c = Open("secret.db3");
            Assert.NotEqual(0, Module1.IsDbEncrypted(c));
            Assert.Equal(0, Module1.sqlite3_key(c, S("wrong")));
            Assert.NotEqual(0, Module1.sqlite3_key(c, S("backup password")));
            DBResolver* r = Module1.ConstructResolver((DBResolver*)Module1.@new(88));
            Assert.Equal(1, Module1.LoadResolver(c, r, S("ICQ"), S("12345")));
            // ClearKey with null removes the encryption, so the next open reads the same row
            // without a key.
            Assert.NotEqual(0, Module1.ClearKey(c, null, true));
            Close(c);

            c = Open("secret.db3");
            Assert.Equal(0, Module1.IsDbEncrypted(c));
            Assert.Equal(1, Module1.LoadResolver(c, r, S("ICQ"), S("12345")));
            Close(c);
        }

        [Fact]
        public void MergeBringsTheCommonRecipientsIntoTheLocalDatabase()
        {
            // The common database has two recipients; the local one already has the second address
            // with its own secret, mine.
            SqliteConnection* common = Open("common.db3");
            AddRecipient(common, "EMAIL", "shared@example.com", 3, "zip");
            AddRecipient(common, "MSN", "friend@msn", 1, "im");
            Close(common);
            SqliteConnection* local = Open("local.db3");
            AddRecipient(local, "MSN", "friend@msn", 1, "mine");
            Close(local);

            char* l = S(Path.Combine(dir, "local.db3")), cpath = S(Path.Combine(dir, "common.db3"));
            // NeedToMergeKeyDb reports 1 while the common file has entries to bring in and 0 once
            // MergeKeyDb has run; a common file that does not exist also gives 0.
            Assert.Equal(1, Module1.NeedToMergeKeyDb(l, cpath));
            Assert.Equal(1, Module1.MergeKeyDb(l, cpath));
            Assert.Equal(0, Module1.NeedToMergeKeyDb(l, cpath));

            local = Open("local.db3");
            DBPassPhrase* p = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36));
            // The merge adds the shared EMAIL entry with its encryption type, and keeps the local
            // passphrase for the address both files have rather than taking the common one.
            Assert.Equal(1, Module1.LoadPassPhrase(local, p, S("EMAIL"), S("shared@example.com")));
            Assert.Equal(3, p->encryptionType);
            Assert.Equal(1, Module1.LoadPassPhrase(local, p, S("MSN"), S("friend@msn")));
            Assert.Equal("mine", new string(Module1.Data(&p->passPhrase)));
            Close(local);
            Assert.Equal(0, Module1.NeedToMergeKeyDb(l, S(Path.Combine(dir, "none.db3"))));
        }

        [Fact]
        public void ConfigPathIsAddedAndDeletedForAUser()
        {
            string path = Path.Combine(dir, "configs.db3");
            // The managed wrapper returns true for an add and for the first delete, and false for
            // deleting a path that is already gone; using disposes it before the native connection
            // opens the same file.
            using (var configs = new ManagedSqliteConfigsConnection(path))
            {
                Assert.True(configs.AddConfigPathForUser("corp:alice", "/home/alice/.config"));
                Assert.True(configs.DeleteConfigPathForUser("corp:alice"));
                Assert.False(configs.DeleteConfigPathForUser("corp:alice"));
            }
            // The native add returns 1, and NativeMethods reads the stored path back for that
            // user.
            SqliteConfigsConnection* c = Module1.OpenConfigs((SqliteConfigsConnection*)Module1.@new(4), S(path));
            Assert.Equal(1, Module1.AddConfigPathForUser(c, S("corp:bob"), S("/home/bob")));
            Assert.Equal("/home/bob", NativeMethods.ConfigPathForUser(c, "corp:bob"));
            Module1.DeleteConfigsConnection(c, 1);
        }
    }
}
