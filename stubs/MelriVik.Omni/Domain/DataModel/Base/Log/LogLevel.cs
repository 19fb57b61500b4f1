// Replacement for the vendor's log library: the severity of a log entry. A lower value is more
// severe. Error and Information are second spellings of Err and Sys (same values).
namespace MelriVik.Omni.Domain.DataModel.Base.Log
{
    public enum LogLevel
    {
        Err = 0,
        Warning = 1,
        Sys = 2,
        Error = Err,
        Information = Sys
    }
}
