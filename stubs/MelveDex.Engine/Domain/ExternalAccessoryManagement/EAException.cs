// Replacement for the vendor's payment engine: the error it throws.
using System;

namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    public class EAException : Exception
    {
        public enum EAErrorCode
        {
            ConnectionInterupted = 1,
            NotSupported = 2,
            InvalidSetting = 3
        }

        public EAException(EAErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public EAErrorCode ErrorCode { get; }
    }
}
