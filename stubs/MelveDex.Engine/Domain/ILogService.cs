// Replacement for the vendor's payment engine: the log sink the engine writes to.
using System;

namespace MelveDex.Engine.Domain
{
    public interface ILogService
    {
        void LogInformation(string message);

        void LogError(string message, Exception exception);
    }
}
