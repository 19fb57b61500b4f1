// Replacement for the vendor's payment engine: what to pair with.
namespace MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing
{
    public class PairingRequest
    {
        /// <summary>
        /// The name the device shows for this phone; null for the phone's own name.
        /// </summary>
        public string DeviceName { get; set; }
    }
}
