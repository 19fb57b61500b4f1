// Replacement for the vendor's payment engine: the state of the connection to a provider.
namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    public enum ConnectionStatus
    {
        NOT_CONNECTED = 0,
        CONNECTED = 1,
        Connected = CONNECTED,
        DISCONNECTED = 2
    }
}
