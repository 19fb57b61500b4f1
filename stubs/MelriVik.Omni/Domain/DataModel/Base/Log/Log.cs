// Replacement for the vendor's log library: one log entry, as stored in LOGTABLE.
using System;

namespace MelriVik.Omni.Domain.DataModel.Base.Log
{
    public class Log
    {
        public DateTime TimeStamp { get; set; }
        public LogLevel LogLevel { get; set; }
        public LogType LogType { get; set; }
        public string Message { get; set; }
        public string Stacktrace { get; set; }
    }
}
