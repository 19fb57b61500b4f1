// Replacement for the vendor's payment engine: the transaction requests.
using Domain.DataModel.AppShell.NavObjects;

namespace MelveDex.Engine.Domain.EFT
{
    public class PurchaseRequest
    {
        /// <summary>
        /// The caller's own id for the transaction.
        /// </summary>
        public string TransactionId { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }
    }

    public class VoidRequest
    {
        public string TransactionId { get; set; }

        /// <summary>
        /// The provider's id of the transaction to void.
        /// </summary>
        public string EFTTransactionId { get; set; }

        public TenderType TenderType { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }
    }

    public class RefundRequest
    {
        public string TransactionId { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }
    }
}
