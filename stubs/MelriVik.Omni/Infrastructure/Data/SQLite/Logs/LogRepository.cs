// Replacement for the vendor's SQLite library: the log entries in LOGTABLE of the app's
// database (the table WebViewActivity creates).
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Domain.Services.Base.Logs;

namespace MelriVik.Omni.Infrastructure.Data.SQLite.Logs
{
    public class LogRepository : ILogRepository
    {
        /// <summary>
        /// The text format of SQLite's datetime(), which CREATEDATE holds.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Inserts the entry with its TimeStamp as CREATEDATE.
        /// </summary>
        public void Save(MelriVik.Omni.Domain.DataModel.Base.Log.Log log)
        {
            using (var connection = new SqliteConnection(SqliteHelper.ConnectionString(null, false)))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "INSERT INTO LOGTABLE (LOGLEVEL, LOGTYPE, MESSAGE, STACKTRACE, CREATEDATE) VALUES ($level, $type, $message, $stacktrace, $createdate)";
                    command.Parameters.AddWithValue("$createdate", log.TimeStamp.ToString(DateFormat, CultureInfo.InvariantCulture));
                    command.Parameters.AddWithValue("$level", (int)log.LogLevel);
                    command.Parameters.AddWithValue("$type", (int)log.LogType);
                    command.Parameters.AddWithValue("$message", (object)log.Message ?? DBNull.Value);
                    command.Parameters.AddWithValue("$stacktrace", (object)log.Stacktrace ?? DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The entries of the given type at or above the given severity, newest first. Throws
        /// when the database or the table does not exist.
        /// </summary>
        public List<MelriVik.Omni.Domain.DataModel.Base.Log.Log> Get(LogLevel level, LogType type)
        {
            var logs = new List<MelriVik.Omni.Domain.DataModel.Base.Log.Log>();
            using (var connection = new SqliteConnection(SqliteHelper.ConnectionString(null, true)))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT LOGLEVEL, LOGTYPE, MESSAGE, STACKTRACE, CREATEDATE FROM LOGTABLE "
                        + "WHERE LOGTYPE = $type AND LOGLEVEL <= $level ORDER BY CREATEDATE DESC, ID DESC";
                    command.Parameters.AddWithValue("$type", (int)type);
                    command.Parameters.AddWithValue("$level", (int)level);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            logs.Add(new MelriVik.Omni.Domain.DataModel.Base.Log.Log
                            {
                                LogLevel = (LogLevel)reader.GetInt32(0),
                                LogType = (LogType)reader.GetInt32(1),
                                Message = reader.IsDBNull(2) ? null : reader.GetString(2),
                                Stacktrace = reader.IsDBNull(3) ? null : reader.GetString(3),
                                TimeStamp = DateTime.Parse(reader.GetString(4), CultureInfo.InvariantCulture)
                            });
                        }
                    }
                }
            }
            return logs;
        }
    }
}
