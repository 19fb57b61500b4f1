// Replacement for the vendor's log library: the kind of a log entry (general or payment).
namespace MelriVik.Omni.Domain.DataModel.Base.Log
{
    public enum LogType
    {
        Basic = 0,
        Pay = 1
    }
}
