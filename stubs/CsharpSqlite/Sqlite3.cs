// Stand-in for Community.CsharpSqlite (outside code, a small working replacement): the calls the
// scripts make, handed on to SQLitePCLRaw with the SQLite3 Multiple Ciphers build, so a keyed file
// cannot be read without its key.
using System.Text;
using SQLitePCL;

namespace Community.CsharpSqlite
{
	public static class Sqlite3
	{
		public const int SQLITE_OK = 0;
		const int SQLITE_DBCONFIG_DQS_DML = 1013;

		public sealed class sqlite3
		{
			internal SQLitePCL.sqlite3 handle;
		}

		/// <summary>Called once per row: the argument, the column count, the values and the column names.</summary>
		public delegate int dxCallback(object pCallbackArg, long argc, object values, object columnNames);

		static Sqlite3() => Batteries_V2.Init();

		public static int sqlite3_open(string path, out sqlite3 db)
		{
			int rc = raw.sqlite3_open(path, out var handle);
			db = new sqlite3 { handle = handle };
			// Double-quoted string literals, as the older SQLite that the scripts were written for accepts.
			if (rc == SQLITE_OK) raw.sqlite3_db_config(handle, SQLITE_DBCONFIG_DQS_DML, 1, out _);
			return rc;
		}

		public static int sqlite3_close(sqlite3 db) => raw.sqlite3_close_v2(db.handle);

		public static int sqlite3_key(sqlite3 db, string key, int length) => raw.sqlite3_key(db.handle, Encoding.UTF8.GetBytes(key.Substring(0, length)));

		public static int sqlite3_rekey(sqlite3 db, string key, int length) => raw.sqlite3_rekey(db.handle, Encoding.UTF8.GetBytes(key.Substring(0, length)));

		public static int sqlite3_exec(sqlite3 db, string sql, dxCallback callback, object arg, ref string errorMessage)
		{
			strdelegate_exec rows = null;
			if (callback != null) rows = (userData, values, names) => callback(arg, values.Length, values, names);
			int rc = raw.sqlite3_exec(db.handle, sql, rows, null, out var message);
			errorMessage = message;
			return rc;
		}
	}
}
