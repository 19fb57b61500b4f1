/*
 * Gives the app one shared gateway to an external payment accessory. The chosen accessory type is
 * stored in app settings, and from it an IEAManagement model is built lazily and reused until the
 * type is changed or a connection is terminated. Purchase, void and refund convert the caller's
 * JSON amount breakdown into the engine's type and then branch on what the EFT object implements.
 * IPED devices run a start-session, operation, finish-session sequence and return a
 * TransactionResponse. IPIS providers launch an Android activity, and their result arrives later
 * through GetPisTransactionResponse. Connection, barcode, progress and pairing callbacks from the
 * model are re-raised as this class's events, and the Sync wrappers block on the async methods
 * with AsyncContext.Run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Domain.DataModel.AppShell.NavObjects;
using MelveDex.Engine.Domain;
using MelveDex.Engine.Domain.BarcodeReader;
using MelveDex.Engine.Domain.EFT;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using MelveDex.Engine.Domain.ExternalAccessoryManagement.Pairing;
using MelveDex.Engine.Factory;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Domain.Services.Base.Logs;
using Newtonsoft.Json;
using Nito.AsyncEx;
using Plugin.Settings;
using Application = Android.App.Application;
using AmountBreakdown = Domain.DataModel.AppShell.NavObjects.AmountBreakdown;

namespace SytaNia
{
    /// <summary>
    /// Singleton: the constructor is private, and every caller gets the instance held in the static
    /// field through one of the GetPaymentService overloads.
    /// </summary>
    public sealed class PaymentService
    {
        /// <summary>
        /// Cached accessory model. It is null until GetEaManagement builds it, and Clear sets it
        /// back to null so the next call builds a model for the current setting.
        /// </summary>
        private IEAManagement eaManagement;
        /// <summary>
        /// Cached scanner, with BarcodeScannerOnBarcodeRead attached. Clear detaches the handler
        /// before dropping it, so a discarded scanner no longer raises OnBarcodeScanned.
        /// </summary>
        private IBarcodeReaderService barcodeScanner;
        /// <summary>
        /// Created once per instance; each newly built model gets a fresh LogService that wraps
        /// this same repository.
        /// </summary>
        private ILogRepository logRepository = new MelriVik.Omni.Infrastructure.Data.SQLite.Logs.LogRepository();
        /// <summary>
        /// Replaced on each call to GetPaymentService(Context). The PIS handlers use it to start
        /// activities, and GetPisTransactionResponse passes it to ProcessResponse.
        /// </summary>
        private Context context;
        /// <summary>
        /// Recreated by each GetConnectionStatus probe and completed by
        /// EamOnConnectionStatusChanged when a CONNECTED status arrives.
        /// </summary>
        private TaskCompletionSource<bool> connectionTaskCompletionSource;
        private static PaymentService paymentService;

        /// <summary>
        /// Last status pushed through EamOnConnectionStatusChanged. It starts as NOT_CONNECTED and
        /// is set to DISCONNECTED after a successful TerminateConnection.
        /// </summary>
        public ConnectionStatus PedConnectionStatus { get; set; }
        public event EventHandler<ConnectionStatus> OnConnectionChanged;
        public event BarcodeScannedEventHandler OnBarcodeScanned;
        public event ProgressUpdateEventHandler OnProgressUpdate;
        public event EventHandler<string> PairEvent;

        /// <summary>
        /// Returns the cached field as it is, without building a model, so it stays null until
        /// GetEaManagement has run.
        /// </summary>
        public IEAManagement EaManagement => eaManagement;

        private PaymentService()
        {
            PedConnectionStatus = ConnectionStatus.NOT_CONNECTED;
        }

        /// <summary>
        /// Creates the instance on first use and then overwrites the stored context on every call.
        /// The most recent caller's context is the one later used to start PIS activities.
        /// </summary>
        public static PaymentService GetPaymentService(Context context)
        {
            if (paymentService == null)
                paymentService = new PaymentService();

            paymentService.context = context;

            return paymentService;
        }

        /// <summary>
        /// True when the EFT object of the current model implements IPIS, which means transactions
        /// go through activity intents rather than a direct device session.
        /// </summary>
        public bool IsPIS()
        {
            IEAManagement eam = GetEaManagement();
            IEFT eft = eam.GetEFT();
            return eft is IPIS;
        }

        /// <summary>
        /// Same instance as the overload above, but the stored context is left as it was.
        /// </summary>
        public static PaymentService GetPaymentService()
        {
            if (paymentService == null)
            {
                paymentService = new PaymentService();
                return paymentService;
            }

            return paymentService;
        }

        /// <summary>
        /// Returns null when no provider is selected. Otherwise it returns every setting that the
        /// model's settings service reports.
        /// </summary>
        public List<Setting> GetPaymentProviderSettings()
        {
            ExternalAccessoryType type = GetPaymentServiceProvider();
            if (type == ExternalAccessoryType.NONE)
                return null;

            var eam = GetEaManagement();
            var settingsService = eam.GetSettingsService();
            return settingsService.GetAllSettings();
        }

        /// <summary>
        /// Reads the stored type name. When it is missing or does not parse, the default is written
        /// back and returned. Writing goes through SetPaymentServiceProvider, which also clears the
        /// cached model and scanner. Example: a stored value that is not an enum name makes it
        /// store NONE and return NONE. Enum.TryParse also accepts numeric strings.
        /// </summary>
        public ExternalAccessoryType GetPaymentServiceProvider(ExternalAccessoryType defaultPaymentServiceProvider = ExternalAccessoryType.NONE)
        {
            // This key must match the one written in SetPaymentServiceProvider, or the selection
            // will never be read back.
            string value = CrossSettings.Current.GetValueOrDefault("SelectedPaymentServiceProviderKey", string.Empty);

            if (string.IsNullOrEmpty(value))
            {
                SetPaymentServiceProvider(defaultPaymentServiceProvider);
                return defaultPaymentServiceProvider;
            }

            ExternalAccessoryType paymentServiceType;
            if (!Enum.TryParse<ExternalAccessoryType>(value, out paymentServiceType))
            {
                SetPaymentServiceProvider(defaultPaymentServiceProvider);
                paymentServiceType = defaultPaymentServiceProvider;
            }

            return paymentServiceType;
        }

        public IEAManagement GetEaManagement()
        {
            // The setting is read on every call. With NONE it returns null even when a model is
            // cached; otherwise a cached model is reused whatever type it was built for, which is
            // why changing the type has to go through SetPaymentServiceProvider.
            var ped = GetPaymentServiceProvider();

            if (ped == ExternalAccessoryType.NONE)
                return null;

            if (eaManagement == null)
            {
                eaManagement = EAManagementModelFinder.EAManagementModel(ped);
                // Attached right after construction so that everything the model does later can
                // log through the repository.
                eaManagement.SetLogService(new LogService(logRepository));
            }

            return eaManagement;
        }

        public void SetPaymentServiceProvider(ExternalAccessoryType type)
        {
            // Stored as the enum name, which GetPaymentServiceProvider's TryParse turns back into
            // the value. Clear follows so that the next GetEaManagement builds a model for the new
            // type.
            CrossSettings.Current.AddOrUpdateValue("SelectedPaymentServiceProviderKey", Enum.GetName(typeof(ExternalAccessoryType), type));
            Clear();
        }

        /// <summary>
        /// Resets the per-provider state: the model and the scanner subscription.
        /// </summary>
        private void Clear()
        {
            eaManagement = null;
            if (barcodeScanner != null)
            {
                barcodeScanner.BarcodeRead -= BarcodeScannerOnBarcodeRead;
                barcodeScanner = null;
            }
        }

        /// <summary>
        /// Forwards the update to the current model's settings service.
        /// </summary>
        public void SetPaymentProviderSetting(SettingType key, object value)
        {
            var eam = GetEaManagement();
            var settingsService = eam.GetSettingsService();
            settingsService.UpdateValue(key, value);

        }

        /// <summary>
        /// PairingCodeCreated is attached only for the length of the pairing call, so codes raised
        /// during pairing reach PairEvent. The finally block detaches it, so handlers do not pile
        /// up over repeated calls. Exceptions are logged and the method returns false.
        /// </summary>
        public async Task<bool> PairDeviceAsync()
        {
            var eam = GetEaManagement();

            bool result = false;
            try
            {
                eam.PairingCodeCreated += OnPairingCodeCreated;
                result = await eam.PairDeviceAsync(null);
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.PairDeviceAsync() failed: \n " + e.Message);
            }
            finally
            {
                eam.PairingCodeCreated -= OnPairingCodeCreated;
            }

            return result;
        }

        /// <summary>
        /// Same subscribe, call and detach pattern as PairDeviceAsync. Failures are logged and give
        /// false.
        /// </summary>
        public async Task<bool> UnpairDeviceAsync()
        {
            var eam = GetEaManagement();

            bool result = false;
            try
            {
                eam.PairingCodeCreated += OnPairingCodeCreated;
                result = await eam.UnpairDeviceAsync();
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.UnpairDeviceAsync() failed: \n " + e.Message);
            }
            finally
            {
                eam.PairingCodeCreated -= OnPairingCodeCreated;
            }

            return result;
        }

        /// <summary>
        /// Returns at once when already CONNECTED. Otherwise it starts a connection, waits for a
        /// CONNECTED report through TimeoutAfter(5000), reads the status and then terminates. The
        /// probe therefore leaves the accessory disconnected and the cached model cleared.
        /// Exceptions from the wait are logged, and the status is read anyway.
        /// </summary>
        public async Task<ConnectionStatus> GetConnectionStatus()
        {
            if (PedConnectionStatus == ConnectionStatus.CONNECTED)
                return PedConnectionStatus;

            // A fresh source, so a source completed by an earlier probe cannot end this wait
            // early.
            connectionTaskCompletionSource = new TaskCompletionSource<bool>();

            var eam = GetEaManagement();
            await InitConnection();

            try
            {
                await connectionTaskCompletionSource.Task.TimeoutAfter(5000);
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.GetConnectionStatus() failed: \n " + e.Message);
            }

            // Captured before TerminateConnection, which reports DISCONNECTED through the same
            // handler and would overwrite PedConnectionStatus.
            ConnectionStatus connectionStatus = PedConnectionStatus;

            await TerminateConnection();

            return connectionStatus;
        }

        private void OnPairingCodeCreated(string message)
        {
            PairEvent?.Invoke(this, message);
        }

        private void ProgressUpdateReceived(string message)
        {
            OnProgressUpdate?.Invoke(message);
        }

        /// <summary>
        /// Blocks the calling thread until InitConnection finishes, running its continuations
        /// inside AsyncContext.
        /// </summary>
        public void InitConnectionSync()
        {
            AsyncContext.Run(async () =>
            {
                await InitConnection();
            });
        }

        /// <summary>
        /// Does nothing when no provider is selected. The status handler is attached before
        /// InitAsync so changes during initialisation are seen. The queried status is then pushed
        /// through the same handler, so PedConnectionStatus and OnConnectionChanged are correct
        /// even if no change event fired. Failures are logged, not thrown.
        /// </summary>
        public async Task InitConnection()
        {
            IEAManagement eam = GetEaManagement();
            if (eam == null)
                return;

            try
            {
                eam.ConnectionStatusChanged += EamOnConnectionStatusChanged;
                await eam.InitAsync();

                var constatus = await eam.GetConnectionStatusAsync();

                EamOnConnectionStatusChanged(constatus);
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.InitConnection() failed: \n " + e.Message);
            }
        }

        public void TerminateConnectionSync()
        {
            AsyncContext.Run(async () =>
            {
                await TerminateConnection();
            });
        }

        /// <summary>
        /// When TerminateAsync throws, the detach and the DISCONNECTED report are skipped and only
        /// a log entry is written. Clear runs in both cases, so the next operation builds a new
        /// model.
        /// </summary>
        public async Task TerminateConnection()
        {
            IEAManagement eam = GetEaManagement();

            try
            {
                await eam.TerminateAsync();
                eam.ConnectionStatusChanged -= EamOnConnectionStatusChanged;
                EamOnConnectionStatusChanged(ConnectionStatus.DISCONNECTED);
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.TerminateConnection() failed: \n " + e.Message);
            }

            Clear();
        }

        /// <summary>
        /// Stores the status, raises OnConnectionChanged and completes a pending probe only for
        /// CONNECTED. TrySetResult keeps a second CONNECTED report on an already completed source
        /// from throwing.
        /// </summary>
        private void EamOnConnectionStatusChanged(ConnectionStatus connectionStatus)
        {
            PedConnectionStatus = connectionStatus;
            OnConnectionChanged?.Invoke(this, connectionStatus);

            if (connectionTaskCompletionSource != null && PedConnectionStatus == ConnectionStatus.CONNECTED)
                connectionTaskCompletionSource.TrySetResult(true);
        }

        /// <summary>
        /// The scanner is obtained only when the current model implements IBarcodeReader. Otherwise
        /// null is returned, and the lookup is tried again on the next call. Once created, the
        /// scanner is reused and its read event is forwarded to OnBarcodeScanned.
        /// </summary>
        public IBarcodeReaderService GetBarcodeScanner()
        {
            if (barcodeScanner == null)
            {
                try
                {
                    if (GetEaManagement() is IBarcodeReader)
                    {
                        barcodeScanner = ((IBarcodeReader)GetEaManagement()).GetBarcodeReaderService();
                        barcodeScanner.BarcodeRead += BarcodeScannerOnBarcodeRead;
                    }
                }
                catch (Exception e)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.GetBarcodeScanner() failed: \n " + e.Message);
                }
            }

            return barcodeScanner;
        }

        /// <summary>
        /// Returns true both when PowerOn succeeds and when there is no scanner to power. It
        /// returns false only when PowerOn throws, and that exception is logged. PowerOn runs on a
        /// thread-pool thread through Task.Run.
        /// </summary>
        public async Task<bool> StartBarcodeScanner()
        {
            var scanner = GetBarcodeScanner();
            if (scanner != null)
            {
                try
                {
                    await Task.Run(() => scanner.PowerOn());
                }
                catch (Exception e)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.StartBarcodeScanner() failed: \n " + e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// async void: callers cannot await completion, so an exception thrown by PowerOff is
        /// logged here and not delivered to the caller.
        /// </summary>
        public async void StopBarcodeScanner()
        {
            try
            {
                // The scanner lookup and PowerOff both run on a thread-pool thread. A missing
                // scanner makes this a no-op.
                await Task.Run(() =>
                {
                    var scanner = GetBarcodeScanner();
                    if (scanner != null)
                    {
                        scanner.PowerOff();
                    }
                });
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.StopBarcodeScanner() failed: \n " + e.Message);
            }
        }

        private void BarcodeScannerOnBarcodeRead(string code, BarcodeType type)
        {
            OnBarcodeScanned?.Invoke(code, type);
        }

        /// <summary>
        /// Blocks until PurchaseAsync completes. It calls through the static instance, which is the
        /// same object as this one.
        /// </summary>
        public TransactionResponse PurchaseSync(String amountBreakdownJson, string clientId)
        {
            TransactionResponse response = null;
            AsyncContext.Run(async () => response = await paymentService.PurchaseAsync(amountBreakdownJson, clientId));

            return response;
        }

        /// <summary>
        /// An empty clientId is replaced with a new GUID string and becomes the request's
        /// TransactionId. A PED purchase returns the device response. A PIS purchase only launches
        /// an activity and returns null, with the result collected later by
        /// GetPisTransactionResponse. An EFT object of neither kind also gives null.
        /// </summary>
        public async Task<TransactionResponse> PurchaseAsync(String amountBreakdownJson, string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
                clientId = Guid.NewGuid().ToString();

            TransactionResponse response = null;
            // The caller's JSON is parsed into the app's AmountBreakdown and then converted to the
            // engine's type by ConvertToLSPayAmountBreakdown.
            var amountBreakDown = JsonConvert.DeserializeObject<AmountBreakdown>(amountBreakdownJson);
            var converted = ConvertToLSPayAmountBreakdown(amountBreakDown);

            PurchaseRequest purchaseRequest = new PurchaseRequest
            {
                TransactionId = clientId,
                AmountBreakdown = converted
            };

            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            // ProgressUpdate is attached only for the length of this transaction, so device
            // progress messages reach OnProgressUpdate only while it runs. The handler catches its
            // own failures, so the detach below is always reached.
            if (eft is IPED)
            {
                (eft as IPED).ProgressUpdate += ProgressUpdateReceived;
                response = await HandlePedPurchaseRequest(eft as IPED, purchaseRequest);
                (eft as IPED).ProgressUpdate -= ProgressUpdateReceived;
            }
            else if (eft is IPIS)
            {
                HandlePisPurchaseRequest(eft as IPIS, purchaseRequest);
            }

            return response;
        }

        /// <summary>
        /// A failed session start is logged, but the purchase is still attempted, and the session
        /// finish is attempted whatever the purchase outcome. Here a fixed session argument is
        /// passed, while void, refund and last-transaction pass a new GUID.
        /// </summary>
        private async Task<TransactionResponse> HandlePedPurchaseRequest(IPED ped, PurchaseRequest purchaseRequest)
        {
            try
            {
                await ped.StartSessionAsync("123456");
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.PurchaseAsync() - StartSessionAsync failed: \n " + e.Message);
            }

            TransactionResponse response;
            try
            {
                response = await ped.PurchaseAsync(purchaseRequest);
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.PurchaseAsync() - PurchaseAsync failed: \n " + e.Message);
                // A purchase failure becomes a failed response rather than null; the session is
                // still finished below.
                response = new TransactionResponse
                {
                    AuthorizationStatus = AuthorizationStatus.Failed,
                    EftMessage = e?.Message ?? "No response received from PED",
                    AmountBreakdown = purchaseRequest.AmountBreakdown,
                    TransactionId = "",
                    ResultCode = ResultCode.Failure,
                    EFTTransactionId = ""
                };
            }

            try
            {
                await ped.FinishSessionAsync();
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.PurchaseAsync() - FinishSessionAsync failed: \n " + e.Message);
            }

            return response;
        }

        private void HandlePisPurchaseRequest(IPIS pis, PurchaseRequest purchaseRequest)
        {
            // The result is returned to the response activity in this app's package. That address
            // has to match the data scheme of the response activity's intent filter.
            Intent intent = (Intent)pis.GetPurchaseInitiationService(
                purchaseRequest,
                Application.Context.PackageName,
                "DordaVia.AppShell.LSPayPisResponseActivity");

            // Uses the context stored by the most recent GetPaymentService(Context) call.
            context.StartActivity(intent);
        }

        /// <summary>
        /// Meant for the intent delivered to the PIS response activity. Parsing is delegated to
        /// IPIS.ProcessResponse with the stored context, and null comes back when the current
        /// provider is not PIS.
        /// </summary>
        public TransactionResponse GetPisTransactionResponse(Intent intent)
        {
            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            if (eft is IPIS)
            {
                return (eft as IPIS)?.ProcessResponse(intent, context);
            }
            return null;
        }

        /// <summary>
        /// Blocking wrapper over VoidAsync, following the same pattern as PurchaseSync.
        /// </summary>
        public TransactionResponse VoidSync(String deviceID, String amountBreakdownJson, int tenderType, string clientId, string transactionId)
        {
            TransactionResponse response = null;
            AsyncContext.Run(async () => response = await paymentService.VoidAsync(deviceID, amountBreakdownJson, tenderType, clientId, transactionId));

            return response;
        }

        /// <summary>
        /// The request gets a new GUID as its own TransactionId, while the caller's transactionId
        /// goes into EFTTransactionId to name the transaction being voided. The int tenderType is
        /// cast straight to TenderType; C# allows this for any int value, defined or not. PIS
        /// returns null, as in PurchaseAsync.
        /// </summary>
        public async Task<TransactionResponse> VoidAsync(String deviceID, String amountBreakdownJson, int tenderType, string clientId, string transactionId)
        {
            var amountBreakDown = JsonConvert.DeserializeObject<AmountBreakdown>(amountBreakdownJson);
            var converted = ConvertToLSPayAmountBreakdown(amountBreakDown);

            VoidRequest voidRequest = new VoidRequest
            {
                TransactionId = Guid.NewGuid().ToString(),
                EFTTransactionId = transactionId,
                TenderType = (TenderType)tenderType,
                AmountBreakdown = converted
            };

            TransactionResponse response = null;
            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            if (eft is IPED)
            {
                (eft as IPED).ProgressUpdate += ProgressUpdateReceived;
                response = await HandlePedVoidRequest(eft as IPED, voidRequest);
                (eft as IPED).ProgressUpdate -= ProgressUpdateReceived;
            }
            else if (eft is IPIS)
            {
                HandlePisVoidRequest(eft as IPIS, voidRequest);
            }

            return response;
        }

        /// <summary>
        /// Same session sequence as the purchase handler, but a failed void returns null rather
        /// than a Failed response. Callers must therefore handle null from the PED path as well.
        /// </summary>
        private async Task<TransactionResponse> HandlePedVoidRequest(IPED ped, VoidRequest voidRequest)
        {
            try
            {
                await ped.StartSessionAsync(Guid.NewGuid().ToString());
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.VoidAsync() - StartSessionAsync failed: \n " + e.Message);
            }

            TransactionResponse response;
            try
            {
                response = await ped.VoidAsync(voidRequest);
            }
            catch (Exception e)
            {
                // A ConnectionInterupted EAException gets its own log entry first. The general
                // message is then logged as well, so that case writes two entries.
                if (e is EAException eaex && eaex.ErrorCode == EAException.EAErrorCode.ConnectionInterupted)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.VoidAsync() - VoidAsync failed: \n ConnectionInterupted");
                }

                LogService.Log(LogLevel.Error, "PaymentService.VoidAsync() - VoidAsync failed: \n " + e.Message);
                response = null;
            }

            try
            {
                await ped.FinishSessionAsync();
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.VoidAsync() - FinishSessionAsync failed: \n " + e.Message);
            }

            return response;
        }

        /// <summary>
        /// Builds the void initiation intent with the same return address as the purchase path and
        /// starts it with the stored context.
        /// </summary>
        private void HandlePisVoidRequest(IPIS pis, VoidRequest voidRequest)
        {
            Intent intent = (Intent)pis.GetVoidInitiationService(
                voidRequest,
                Application.Context.PackageName,
                "DordaVia.AppShell.LSPayPisResponseActivity");

            context.StartActivity(intent);
        }

        /// <summary>
        /// Blocking wrapper over RefundAsync.
        /// </summary>
        public TransactionResponse RefundSync(String deviceID, String amountBreakdownJson, int tenderType, string clientId, string transactionId)
        {
            TransactionResponse response = null;
            AsyncContext.Run(async () => response = await paymentService.RefundAsync(deviceID, amountBreakdownJson, tenderType, clientId, transactionId));

            return response;
        }

        /// <summary>
        /// clientId is used as the TransactionId as given. Unlike PurchaseAsync, an empty value is
        /// not replaced with a GUID. PIS returns null.
        /// </summary>
        public async Task<TransactionResponse> RefundAsync(String deviceID, String amountBreakdownJson, int tenderType, string clientId, string transactionId)
        {
            var amountBreakDown = JsonConvert.DeserializeObject<AmountBreakdown>(amountBreakdownJson);
            var converted = ConvertToLSPayAmountBreakdown(amountBreakDown);

            RefundRequest refundRequest = new RefundRequest
            {
                AmountBreakdown = converted,
                TransactionId = clientId
            };

            TransactionResponse response = null;
            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            if (eft is IPED)
            {
                (eft as IPED).ProgressUpdate += ProgressUpdateReceived;
                response = await HandlePedRefundRequest(eft as IPED, refundRequest);
                (eft as IPED).ProgressUpdate -= ProgressUpdateReceived;
            }
            else if (eft is IPIS)
            {
                HandlePisRefundRequest(eft as IPIS, refundRequest);
            }

            return response;
        }

        /// <summary>
        /// Mirrors HandlePedVoidRequest: a failed session start is logged but not fatal, a refund
        /// exception gives null with an extra entry for ConnectionInterupted, and the session
        /// finish is always attempted.
        /// </summary>
        private async Task<TransactionResponse> HandlePedRefundRequest(IPED ped, RefundRequest refundRequest)
        {
            try
            {
                await ped.StartSessionAsync(Guid.NewGuid().ToString());
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.RefundAsync() - StartSessionAsync failed: \n " + e.Message);
            }

            TransactionResponse response;
            try
            {
                response = await ped.RefundAsync(refundRequest);
            }
            catch (Exception e)
            {
                if (e is EAException eaex && eaex.ErrorCode == EAException.EAErrorCode.ConnectionInterupted)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.RefundAsync() - RefundAsync failed: \n ConnectionInterupted");
                }

                LogService.Log(LogLevel.Error, "PaymentService.RefundAsync() - RefundAsync failed: \n " + e.Message);
                response = null;
            }

            try
            {
                await ped.FinishSessionAsync();
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.RefundAsync() - FinishSessionAsync failed: \n " + e.Message);
            }

            return response;
        }

        private void HandlePisRefundRequest(IPIS pis, RefundRequest refundRequest)
        {
            Intent intent = (Intent)pis.GetRefundInitiationService(
                refundRequest,
                Application.Context.PackageName,
                "DordaVia.AppShell.LSPayPisResponseActivity");

            context.StartActivity(intent);
        }

        /// <summary>
        /// Blocking wrapper over GetLastTransactionAsync.
        /// </summary>
        public TransactionResponse GetLastTransactionSync()
        {
            TransactionResponse response = null;
            AsyncContext.Run(async () => response = await paymentService.GetLastTransactionAsync());

            return response;
        }

        /// <summary>
        /// The PED sequence is written inline here. Each step is caught on its own, so the
        /// ProgressUpdate detach is always reached, and the response stays null if
        /// GetTransactionAsync throws. PIS launches an activity and returns null.
        /// </summary>
        public async Task<TransactionResponse> GetLastTransactionAsync()
        {
            TransactionResponse response = null;
            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            if (eft is IPED ped)
            {
                ped.ProgressUpdate += ProgressUpdateReceived;
                try
                {
                    await ped.StartSessionAsync(Guid.NewGuid().ToString());
                }
                catch (Exception e)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.GetLastTransactionAsync() - StartSessionAsync failed: \n " + e.Message);
                }

                try
                {
                    response = await ped.GetTransactionAsync("");
                }
                catch (Exception e)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.GetLastTransactionAsync() - GetTransactionAsync failed: \n " + e.Message);
                }

                try
                {
                    await ped.FinishSessionAsync();
                }
                catch (Exception e)
                {
                    LogService.Log(LogLevel.Error, "PaymentService.GetLastTransactionAsync() - FinishSessionAsync failed: \n " + e.Message);
                }
                ped.ProgressUpdate -= ProgressUpdateReceived;
            }
            else
            {
                if (eft is IPIS pis)
                {
                    HandlePisGetLastTransactionRequest(pis);
                }
            }

            return response;
        }

        /// <summary>
        /// No request object is needed here, only the package and activity that should receive the
        /// result.
        /// </summary>
        private void HandlePisGetLastTransactionRequest(IPIS pis)
        {
            Intent intent = (Intent)pis.GetLastTransaction(
                Application.Context.PackageName,
                "DordaVia.AppShell.LSPayPisResponseActivity");

            context.StartActivity(intent);
        }

        /// <summary>
        /// Blocks until CancelAsync completes.
        /// </summary>
        public void CancelSync()
        {
            AsyncContext.Run(async () => await CancelAsync());
        }

        /// <summary>
        /// Only IPED devices are cancelled. For a PIS provider this completes without doing
        /// anything.
        /// </summary>
        public async Task CancelAsync()
        {
            var eam = GetEaManagement();
            var eft = eam.GetEFT();
            if (eft is IPED ped)
            {
                ped.ProgressUpdate += ProgressUpdateReceived;
                await HandlePedCancelRequest(ped);
                ped.ProgressUpdate -= ProgressUpdateReceived;
            }
        }

        /// <summary>
        /// A cancel failure is logged and not rethrown, so callers cannot tell a failed cancel from
        /// a successful one.
        /// </summary>
        private async Task HandlePedCancelRequest(IPED ped)
        {
            try
            {
                await ped.CancelAsync();
            }
            catch (Exception e)
            {
                LogService.Log(LogLevel.Error, "PaymentService.CancelAsync() - CancelAsync failed: \n " + e.Message);
            }
        }

        /// <summary>
        /// Each amount goes through Convert.ToDecimal, and the currency code is copied unchanged.
        /// Example: an app breakdown with TotalAmount 12.5 gives an engine breakdown with
        /// TotalAmount 12.5m.
        /// </summary>
        MelveDex.Engine.Domain.EFT.AmountBreakdown ConvertToLSPayAmountBreakdown(AmountBreakdown amountBreakDown)
        {
            return new MelveDex.Engine.Domain.EFT.AmountBreakdown
            {
                TotalAmount = Convert.ToDecimal(amountBreakDown.TotalAmount),
                TaxAmount = Convert.ToDecimal(amountBreakDown.TaxAmount),
                CashbackAmount = Convert.ToDecimal(amountBreakDown.CashbackAmount),
                SurchargeAmount = Convert.ToDecimal(amountBreakDown.SurchargeAmount),
                TipAmount = Convert.ToDecimal(amountBreakDown.TipAmount),
                CurrencyCode = amountBreakDown.CurrencyCode
            };
        }

        /// <summary>
        /// A null response gives null. ClientId comes from the response's TransactionId, and
        /// TransactionId from its EFTTransactionId. TransactionTime is the local time of
        /// conversion, not a device time. Result is the numeric ResultCode, and ResultCode is its
        /// name. response.AmountBreakdown is read without a null check, so it must be set.
        /// </summary>
        public Domain.DataModel.AppShell.NavObjects.EFTResponse ConvertResponse(TransactionResponse response)
        {
            if (response == null)
                return null;

            return new Domain.DataModel.AppShell.NavObjects.EFTResponse
            {
                AuthorizationStatus = response.AuthorizationStatus,
                Message = response.EftMessage,
                Result = (int)response.ResultCode,
                TenderType = response.TenderType,
                CardNumber = response.MaskedCardNumber,
                CardTypeName = response.CardIssuer,
                CardType = "",
                MerchantId = "",
                BatchNo = "",
                TransactionId = response.EFTTransactionId,
                TransactionTime = DateTime.Now,
                ClientId = response.TransactionId,
                CustomerReceipt = GetReceipt(response.CustomerReceipt?.Lines),
                MerchantReceipt = GetReceipt(response.MerchantReceipt?.Lines),
                ResultCode = response.ResultCode.ToString(),
                AuthorizationCode = "",
                AmountBreakdown = new Domain.DataModel.AppShell.NavObjects.AmountBreakdown
                {
                    TotalAmount = response.AmountBreakdown.TotalAmount,
                    TaxAmount = response.AmountBreakdown.TaxAmount,
                    CashbackAmount = response.AmountBreakdown.CashbackAmount,
                    SurchargeAmount = response.AmountBreakdown.SurchargeAmount,
                    TipAmount = response.AmountBreakdown.TipAmount,
                    CurrencyCode = response.AmountBreakdown.CurrencyCode
                }
            };
        }

        /// <summary>
        /// Numbers the lines from 1 in list order; for example, lines "A" and "B" give {1: "A", 2:
        /// "B"}. A null list gives an empty dictionary, so both receipt fields in ConvertResponse
        /// are always non-null.
        /// </summary>
        Dictionary<int, string> GetReceipt(List<ReceiptLine> receiptLines)
        {
            var result = new Dictionary<int, string>();

            if (receiptLines == null)
                return result;

            int count = 1;
            foreach (var item in receiptLines)
            {
                result.Add(count, item.Line);
                count++;
            }
            return result;
        }

        /// <summary>
        /// Signatures for OnBarcodeScanned and OnProgressUpdate, matching the scanner's read
        /// callback and the device's progress callback that this class forwards.
        /// </summary>
        public delegate void BarcodeScannedEventHandler(string code, BarcodeType type);
        public delegate void ProgressUpdateEventHandler(string code);
    }
}
