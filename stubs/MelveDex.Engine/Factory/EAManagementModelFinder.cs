// Replacement for the vendor's payment engine: builds the management object of a provider.
using MelveDex.Engine.Devices;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;

namespace MelveDex.Engine.Factory
{
    public static class EAManagementModelFinder
    {
        /// <summary>
        /// A new management object for the provider; throws EAException (NotSupported) for a type
        /// that is no provider (NONE, Undefined, any other value).
        /// </summary>
        public static IEAManagement EAManagementModel(ExternalAccessoryType type)
        {
            switch (type)
            {
                case ExternalAccessoryType.AltaPay:
                    return new AltaPayTerminal();
                case ExternalAccessoryType.PaymentApp:
                    return new PaymentAppManagement();
                default:
                    throw new EAException(EAException.EAErrorCode.NotSupported, "No payment provider for " + type);
            }
        }
    }
}
