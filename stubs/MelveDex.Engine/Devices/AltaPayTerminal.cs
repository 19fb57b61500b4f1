// Stand-in for a payment terminal (PED) with a barcode reader, as the engine's AltaPay provider.
// It connects on InitAsync after a short real delay, approves a purchase or refund with a positive
// total and declines one without, voids a transaction it holds, and remembers its transactions
// (across connections, as the device does) for GetTransactionAsync.
//
// Host-side hooks (for tests and the host; the app never calls them):
//   AltaPayTerminal.Last            the terminal the engine built last (the app's current one).
//   ScanBarcode(code, type)         a code scanned on the terminal's reader; it is reported to the
//                                   app (and true returned) only while the reader is powered on.
//   CancelRequested                 set by CancelAsync, cleared when the next transaction starts.
//   SessionOpen                     set by StartSessionAsync, cleared by FinishSessionAsync.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelveDex.Engine.Domain;
using MelveDex.Engine.Domain.BarcodeReader;
using MelveDex.Engine.Domain.EFT;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing;

namespace MelveDex.Engine.Devices
{
    public class AltaPayTerminal : IEAManagement, IPED, IBarcodeReader
    {
        private const int ConnectDelayMs = 100;
        private const int CardDelayMs = 100;

        /// <summary>
        /// Every transaction reports this one fixed card, whichever card a real terminal would
        /// read.
        /// </summary>
        private static readonly CardProcessor processor = new CardProcessor("************4242", "VISA");
        private static readonly Random random = new Random();

        private readonly ProviderSettingsService settings = new ProviderSettingsService("AltaPay", new List<ProviderSettingsService.Definition>
        {
            ProviderSettingsService.Text(SettingType.IpAddress),
            ProviderSettingsService.Number(SettingType.MainPort, 6000),
            ProviderSettingsService.Number(SettingType.SecondaryPort, 6001),
            ProviderSettingsService.Number(SettingType.Timeout, 60),
            ProviderSettingsService.Text(SettingType.TerminalId),
            ProviderSettingsService.Text(SettingType.MerchantId),
            ProviderSettingsService.Number(SettingType.ReceiptLineWidth, 32),
            ProviderSettingsService.Text(SettingType.EftSerialNumber),
            ProviderSettingsService.Text(SettingType.EftPassword, sensitive: true)
        });

        private readonly TerminalBarcodeReader reader;
        private readonly object sync = new object();
        private ILogService log;
        private ConnectionStatus status = ConnectionStatus.NOT_CONNECTED;
        private CancellationTokenSource running;

        public event Action<string> PairingCodeCreated;
        public event Action<ConnectionStatus> ConnectionStatusChanged;
        public event Action<string> ProgressUpdate;

        public AltaPayTerminal()
        {
            reader = new TerminalBarcodeReader(this);
            Last = this;
        }

        public static AltaPayTerminal Last { get; private set; }

        public bool CancelRequested { get; private set; }

        public bool SessionOpen { get; private set; }

        public bool ScanBarcode(string code, BarcodeType type = BarcodeType.Standard)
        {
            return reader.Scan(code, type);
        }

        internal bool IsConnected => status == ConnectionStatus.CONNECTED;

        public IEFT GetEFT()
        {
            return this;
        }

        public ISettingsService GetSettingsService()
        {
            return settings;
        }

        public IBarcodeReaderService GetBarcodeReaderService()
        {
            return reader;
        }

        public void SetLogService(ILogService logService)
        {
            log = logService;
        }

        public Task<bool> PairDeviceAsync(PairingRequest pairingRequest)
        {
            string code;
            lock (random)
            {
                // Pairing always succeeds without reaching a device; the code is six random
                // digits, zero-padded, so 42 gives 000042.
                code = random.Next(0, 1000000).ToString("000000");
            }
            Log("Pairing with this device, code " + code);
            PairingCodeCreated?.Invoke(code);
            return Task.FromResult(true);
        }

        public Task<bool> UnpairDeviceAsync()
        {
            Log("Unpaired");
            return Task.FromResult(true);
        }

        public async Task InitAsync()
        {
            if (IsConnected)
                return;

            Log("Connecting to the terminal at " + settings.GetString(SettingType.IpAddress) + ":" + settings.GetString(SettingType.MainPort));
            // Connecting only waits; the logged address and port are never dialled, so InitAsync
            // cannot fail here.
            await Task.Delay(ConnectDelayMs);
            SetStatus(ConnectionStatus.CONNECTED);
        }

        public Task<ConnectionStatus> GetConnectionStatusAsync()
        {
            return Task.FromResult(status);
        }

        public Task TerminateAsync()
        {
            lock (sync)
            {
                running?.Cancel();
            }
            reader.PowerOff();
            if (status == ConnectionStatus.CONNECTED)
                SetStatus(ConnectionStatus.DISCONNECTED);
            return Task.CompletedTask;
        }

        public Task StartSessionAsync(string sessionId)
        {
            RequireConnection();
            Log("Session " + sessionId + " started");
            SessionOpen = true;
            return Task.CompletedTask;
        }

        public Task FinishSessionAsync()
        {
            Log("Session finished");
            SessionOpen = false;
            return Task.CompletedTask;
        }

        public async Task<TransactionResponse> PurchaseAsync(PurchaseRequest request)
        {
            var token = Begin("Purchase of " + request.AmountBreakdown?.TotalAmount);
            Progress("Present card");
            if (!await WaitForCard(token))
                return End(processor.Cancelled(TransactionType.Sale, request.AmountBreakdown, request.TransactionId));

            Progress("Processing");
            return End(processor.Sale(request.AmountBreakdown, request.TransactionId));
        }

        public async Task<TransactionResponse> RefundAsync(RefundRequest request)
        {
            var token = Begin("Refund of " + request.AmountBreakdown?.TotalAmount);
            Progress("Present card");
            if (!await WaitForCard(token))
                return End(processor.Cancelled(TransactionType.Refund, request.AmountBreakdown, request.TransactionId));

            Progress("Processing");
            return End(processor.Refund(request.AmountBreakdown, request.TransactionId));
        }

        public Task<TransactionResponse> VoidAsync(VoidRequest request)
        {
            Begin("Void of " + request.EFTTransactionId);
            Progress("Processing");
            return Task.FromResult(End(processor.Void(request.EFTTransactionId, request.AmountBreakdown, request.TenderType, request.TransactionId)));
        }

        public Task<TransactionResponse> GetTransactionAsync(string transactionId)
        {
            Begin("Lookup of " + (string.IsNullOrEmpty(transactionId) ? "the last transaction" : transactionId));
            Progress("Looking up transaction");
            var response = processor.Find(transactionId) ?? processor.NotFound(transactionId);
            return Task.FromResult(End(response));
        }

        public Task CancelAsync()
        {
            Log("Cancel");
            CancelRequested = true;
            lock (sync)
            {
                running?.Cancel();
            }
            Progress("Cancelling");
            return Task.CompletedTask;
        }

        private CancellationToken Begin(string what)
        {
            RequireConnection();
            Log(what);
            lock (sync)
            {
                CancelRequested = false;
                running = new CancellationTokenSource();
                return running.Token;
            }
        }

        private TransactionResponse End(TransactionResponse response)
        {
            lock (sync)
            {
                running = null;
            }
            Log(response.TransactionType + " " + response.EFTTransactionId + ": " + response.AuthorizationStatus + " (" + response.EftMessage + ")");
            Progress(response.EftMessage);
            return response;
        }

        private static async Task<bool> WaitForCard(CancellationToken token)
        {
            try
            {
                // The card counts as presented after a fixed delay instead of waiting for a
                // cardholder; only CancelAsync or TerminateAsync ends the wait early, which gives
                // a Cancelled response.
                await Task.Delay(CardDelayMs, token);
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        private void RequireConnection()
        {
            if (!IsConnected)
            {
                var e = new EAException(EAException.EAErrorCode.ConnectionInterupted, "The terminal is not connected");
                log?.LogError(e.Message, e);
                throw e;
            }
        }

        private void SetStatus(ConnectionStatus newStatus)
        {
            status = newStatus;
            Log("Connection " + newStatus);
            ConnectionStatusChanged?.Invoke(newStatus);
        }

        private void Progress(string message)
        {
            ProgressUpdate?.Invoke(message);
        }

        private void Log(string message)
        {
            log?.LogInformation("Terminal: " + message);
        }
    }

    internal class TerminalBarcodeReader : IBarcodeReaderService
    {
        private readonly AltaPayTerminal terminal;
        private volatile bool poweredOn;

        public TerminalBarcodeReader(AltaPayTerminal terminal)
        {
            this.terminal = terminal;
        }

        public event Action<string, BarcodeType> BarcodeRead;

        public void PowerOn()
        {
            if (!terminal.IsConnected)
                throw new EAException(EAException.EAErrorCode.ConnectionInterupted, "The terminal is not connected");
            poweredOn = true;
        }

        public void PowerOff()
        {
            poweredOn = false;
        }

        public bool OverrideScanEvent()
        {
            return false;
        }

        public bool Scan(string code, BarcodeType type)
        {
            if (!poweredOn)
                return false;
            BarcodeRead?.Invoke(code, type);
            return true;
        }
    }
}
