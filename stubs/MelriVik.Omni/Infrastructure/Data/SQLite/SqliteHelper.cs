// Replacement for the vendor's SQLite library: where the app's database file is.
using System.IO;

namespace MelriVik.Omni.Infrastructure.Data.SQLite
{
    public static class SqliteHelper
    {
        public static string DatabaseFilePath
        {
            get
            {
                return Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "MelriVikMobilePos.db3");
            }
        }

        /// <summary>
        /// A connection string without pooling, so no handle stays open on the file after a
        /// connection is closed (the error-log screen copies the file).
        /// </summary>
        internal static string ConnectionString(string database, bool readOnly)
        {
            var builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder
            {
                DataSource = string.IsNullOrEmpty(database) ? DatabaseFilePath : database,
                Mode = readOnly ? Microsoft.Data.Sqlite.SqliteOpenMode.ReadOnly : Microsoft.Data.Sqlite.SqliteOpenMode.ReadWriteCreate,
                Pooling = false
            };
            return builder.ToString();
        }
    }
}
