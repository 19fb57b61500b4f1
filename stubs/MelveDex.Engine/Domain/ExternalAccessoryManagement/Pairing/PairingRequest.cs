// Replacement for the vendor's payment engine: what to pair with.
namespace MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing
{
    public class PairingRequest
    {
    }
}
