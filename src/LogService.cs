using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Domain.Services.Base.Logs;
using MelriVik.Omni.Infrastructure.Data.SQLite.Logs;
using MelveDex.Engine.Domain;
using LogEntry = MelriVik.Omni.Domain.DataModel.Base.Log.Log;

namespace SytaNia
{
    /// <summary>
    /// The app's log. The static Log writes general entries; as the payment engine's log sink it
    /// writes payment entries; GetAsync reads them back for the error-log screen.
    /// </summary>
    public class LogService : ILogService
    {
        private readonly ILogRepository repository;

        public LogService(ILogRepository repository)
        {
            this.repository = repository;
        }

        public static void Log(LogLevel level, string message)
        {
            Write(new LogRepository(), level, LogType.Basic, message, null);
        }

        /// <summary>
        /// Entries of one type at or above the level, newest first. Throws when the log cannot be
        /// read.
        /// </summary>
        public Task<List<LogEntry>> GetAsync(LogLevel level, LogType type)
        {
            return Task.FromResult(repository.Get(level, type));
        }

        public void LogInformation(string message)
        {
            Write(repository, LogLevel.Information, LogType.Pay, message, null);
        }

        public void LogError(string message, Exception exception)
        {
            Write(repository, LogLevel.Error, LogType.Pay, message, exception?.ToString());
        }

        private static void Write(ILogRepository repository, LogLevel level, LogType type, string message, string stacktrace)
        {
            try
            {
                repository.Save(new LogEntry { TimeStamp = DateTime.Now, LogLevel = level, LogType = type, Message = message, Stacktrace = stacktrace });
            }
            catch (Exception)
            {
                // A log that cannot be written (no log table yet) must not stop the caller.
            }
        }
    }
}
