namespace evderix.Utils {
    using System.Data;
    using System.Data.SQLite;
    using System.IO;

    /// <summary>
    /// The local SQLite database, the cache of what the server sent. The raid file is its mirror:
    /// it restores a missing database at open and is refreshed at close.
    /// </summary>
    class DbProxy {
        string mPath;
        string mRaidPath;
        SQLiteConnection mConnection;

        public DbProxy(string path, string raidPath) {
            mPath = path;
            mRaidPath = raidPath;
            if (!File.Exists(path) && File.Exists(raidPath))
                File.Copy(raidPath, path);
            mConnection = new SQLiteConnection("Data Source=" + path + ";Version=3;");
            mConnection.Open();
        }

        /// <summary>
        /// Each '?' in sql takes the next of parameters, in order.
        /// </summary>
        SQLiteCommand CreateCommand(string sql, object[] parameters) {
            var cmd = new SQLiteCommand(sql, mConnection);
            foreach (var p in parameters)
                cmd.Parameters.Add(new SQLiteParameter { Value = p });
            return cmd;
        }

        public int ExecuteNonQuery(string sql, params object[] parameters) {
            using (var cmd = CreateCommand(sql, parameters))
                return cmd.ExecuteNonQuery();
        }

        public DataTable ExecuteDataTable(string sql, params object[] parameters) {
            using (var cmd = CreateCommand(sql, parameters))
            using (var adapter = new SQLiteDataAdapter(cmd)) {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public void CloseConnection() {
            mConnection.Close();
            File.Copy(mPath, mRaidPath, true);
        }
    }
}
