// Replacement for the vendor's log library: where log entries are kept.
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Log;

namespace MelriVik.Omni.Domain.Services.Base.Logs
{
    public interface ILogRepository
    {
        void Save(MelriVik.Omni.Domain.DataModel.Base.Log.Log log);

        /// <summary>
        /// The entries of the given type at or above the given severity (Err: errors; Warning:
        /// warnings and errors; Sys: all), newest first.
        /// </summary>
        List<MelriVik.Omni.Domain.DataModel.Base.Log.Log> Get(LogLevel level, LogType type);
    }
}
