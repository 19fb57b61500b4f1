// Replacement for the vendor's payment engine: the payment side of a provider, either a terminal
// the app drives (IPED) or a payment app the app hands requests to (IPIS).
using System;
using System.Threading.Tasks;
using Android.Content;

namespace MelveDex.Engine.Domain.EFT
{
    public interface IEFT
    {
    }

    public interface IPED : IEFT
    {
        /// <summary>
        /// Progress messages of the running transaction, meant for the user.
        /// </summary>
        event Action<string> ProgressUpdate;

        Task StartSessionAsync(string sessionId);

        Task FinishSessionAsync();

        Task<TransactionResponse> PurchaseAsync(PurchaseRequest request);

        Task<TransactionResponse> VoidAsync(VoidRequest request);

        Task<TransactionResponse> RefundAsync(RefundRequest request);

        /// <summary>
        /// The transaction with the terminal's id; an empty id gives the last transaction.
        /// </summary>
        Task<TransactionResponse> GetTransactionAsync(string transactionId);

        Task CancelAsync();
    }

    public interface IPIS : IEFT
    {
        /// <summary>
        /// Each Get… returns the Android.Content.Intent to start for the payment app. The payment
        /// app answers with an intent to returnAddress, which ProcessResponse reads.
        /// </summary>
        object GetPurchaseInitiationService(PurchaseRequest request, string packageName, string returnAddress);

        object GetVoidInitiationService(VoidRequest request, string packageName, string returnAddress);

        object GetRefundInitiationService(RefundRequest request, string packageName, string returnAddress);

        object GetLastTransaction(string packageName, string returnAddress);

        /// <summary>
        /// The payment app's answer, or null for an intent that is not one.
        /// </summary>
        TransactionResponse ProcessResponse(Intent intent, Context context);
    }
}
