// Replacement for the vendor's SQLite library: runs table-creating SQL on a database file.
using Microsoft.Data.Sqlite;

namespace MelriVik.Omni.Infrastructure.Data.SQLite.DB
{
    public static class DB
    {
        /// <summary>
        /// Runs the given SQL on the database file named by database ("" or null: the app's
        /// database, SqliteHelper.DatabaseFilePath). The file is created when missing.
        /// </summary>
        public static void CreateTables(string database, string sql)
        {
            using (var connection = new SqliteConnection(SqliteHelper.ConnectionString(database, false)))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
