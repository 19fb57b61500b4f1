// Replacement for the vendor's payment engine: the management object of a payment provider
// (connection, pairing, settings, and its payment side).
using System;
using System.Threading.Tasks;
using MelveDex.Engine.Domain.EFT;
using MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing;

namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    public interface IEAManagement
    {
        /// <summary>
        /// Raised with the code to confirm on the device while pairing.
        /// </summary>
        event Action<string> PairingCodeCreated;

        event Action<ConnectionStatus> ConnectionStatusChanged;

        IEFT GetEFT();

        ISettingsService GetSettingsService();

        void SetLogService(ILogService logService);

        /// <summary>
        /// Pairs with the device; null pairs with the provider's defaults.
        /// </summary>
        Task<bool> PairDeviceAsync(PairingRequest pairingRequest);

        Task<bool> UnpairDeviceAsync();

        Task InitAsync();

        Task<ConnectionStatus> GetConnectionStatusAsync();

        Task TerminateAsync();
    }
}
