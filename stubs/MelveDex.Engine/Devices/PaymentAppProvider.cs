// Replacement for the vendor's payment engine: the PaymentApp provider (PIS). It turns each
// request into an intent for the payment app on the phone, and reads the payment app's answer
// intent back into a TransactionResponse.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using MelveDex.Engine.Domain;
using MelveDex.Engine.Domain.EFT;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing;

namespace MelveDex.Engine.Devices
{
    internal class PaymentAppManagement : IEAManagement
    {
        private readonly PaymentAppClient client = new PaymentAppClient();
        private readonly ProviderSettingsService settings = new ProviderSettingsService("PaymentApp", new List<ProviderSettingsService.Definition>
        {
            ProviderSettingsService.Text(SettingType.EftHostAddress),
            ProviderSettingsService.Text(SettingType.EftEnvironment, "Test"),
            ProviderSettingsService.Text(SettingType.EftApiKey, sensitive: true),
            ProviderSettingsService.Text(SettingType.EftKeyIdentifier),
            ProviderSettingsService.Text(SettingType.EftSaleId),
            ProviderSettingsService.Text(SettingType.EftConnection),
            ProviderSettingsService.Text(SettingType.EftVersion),
            ProviderSettingsService.Text(SettingType.SoftwareName),
            ProviderSettingsService.Text(SettingType.SoftwareVersion),
            ProviderSettingsService.Text(SettingType.SoftwareManufacturer),
            ProviderSettingsService.Text(SettingType.UserFieldOnReceipt),
            ProviderSettingsService.Number(SettingType.Timeout, 120)
        });

        private ConnectionStatus status = ConnectionStatus.NOT_CONNECTED;

        public event Action<string> PairingCodeCreated;
        public event Action<ConnectionStatus> ConnectionStatusChanged;

        public IEFT GetEFT()
        {
            return client;
        }

        public ISettingsService GetSettingsService()
        {
            return settings;
        }

        public void SetLogService(ILogService logService)
        {
            client.Log = logService;
        }

        /// <summary>
        /// The payment app needs no pairing: false, and no code.
        /// </summary>
        public Task<bool> PairDeviceAsync(PairingRequest pairingRequest)
        {
            client.Log?.LogInformation("Payment app: nothing to pair");
            return Task.FromResult(false);
        }

        public Task<bool> UnpairDeviceAsync()
        {
            return Task.FromResult(false);
        }

        public Task InitAsync()
        {
            SetStatus(ConnectionStatus.CONNECTED);
            return Task.CompletedTask;
        }

        public Task<ConnectionStatus> GetConnectionStatusAsync()
        {
            return Task.FromResult(status);
        }

        public Task TerminateAsync()
        {
            if (status == ConnectionStatus.CONNECTED)
                SetStatus(ConnectionStatus.DISCONNECTED);
            return Task.CompletedTask;
        }

        private void SetStatus(ConnectionStatus newStatus)
        {
            status = newStatus;
            client.Log?.LogInformation("Payment app: connection " + newStatus);
            ConnectionStatusChanged?.Invoke(newStatus);
        }
    }

    internal class PaymentAppClient : IPIS
    {
        public ILogService Log { get; set; }

        public object GetPurchaseInitiationService(PurchaseRequest request, string packageName, string returnAddress)
        {
            return Request(PaymentApp.ActionPurchase, request.AmountBreakdown, request.TransactionId, returnAddress);
        }

        public object GetVoidInitiationService(VoidRequest request, string packageName, string returnAddress)
        {
            var intent = Request(PaymentApp.ActionVoid, request.AmountBreakdown, request.TransactionId, returnAddress);
            intent.PutExtra(PaymentApp.ExtraEFTTransactionId, request.EFTTransactionId);
            intent.PutExtra(PaymentApp.ExtraTenderType, ((int)request.TenderType).ToString());
            return intent;
        }

        public object GetRefundInitiationService(RefundRequest request, string packageName, string returnAddress)
        {
            return Request(PaymentApp.ActionRefund, request.AmountBreakdown, request.TransactionId, returnAddress);
        }

        public object GetLastTransaction(string packageName, string returnAddress)
        {
            return Request(PaymentApp.ActionLastTransaction, null, null, returnAddress);
        }

        public TransactionResponse ProcessResponse(Intent intent, Context context)
        {
            var response = PaymentApp.ReadResponse(intent);
            if (response != null)
                Log?.LogInformation("Payment app answered: " + response.TransactionType + " " + response.EFTTransactionId + " " + response.AuthorizationStatus);
            return response;
        }

        private Intent Request(string action, AmountBreakdown amounts, string transactionId, string returnAddress)
        {
            var intent = new Intent(action);
            intent.SetPackage(PaymentApp.PackageName);
            intent.PutExtra(PaymentApp.ExtraReturnAddress, returnAddress);
            if (transactionId != null)
                intent.PutExtra(PaymentApp.ExtraTransactionId, transactionId);
            if (amounts != null)
                PaymentApp.WriteAmounts(intent, amounts);
            Log?.LogInformation("Payment app request: " + action + " " + transactionId);
            return intent;
        }
    }
}
