// Replacement for the vendor's payment engine: the result of a transaction.
using System.Collections.Generic;
using Domain.DataModel.AppShell.NavObjects;

namespace MelveDex.Engine.Domain.EFT
{
    public class TransactionResponse
    {
        public TransactionType TransactionType { get; set; }

        public AuthorizationStatus AuthorizationStatus { get; set; }

        public ResultCode ResultCode { get; set; }

        public string EftMessage { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }

        /// <summary>
        /// The caller's id, as given in the request.
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// The provider's own id for the transaction.
        /// </summary>
        public string EFTTransactionId { get; set; }

        public TenderType TenderType { get; set; }

        public string MaskedCardNumber { get; set; }

        public string CardIssuer { get; set; }

        public Receipt CustomerReceipt { get; set; }

        public Receipt MerchantReceipt { get; set; }
    }

    public class Receipt
    {
        public List<ReceiptLine> Lines { get; set; } = new List<ReceiptLine>();
    }

    public class ReceiptLine
    {
        public string Line { get; set; }
    }

    public enum ResultCode
    {
        Success = 0,
        Failure = 1
    }

    public enum TransactionType
    {
        Sale = 0,
        Void = 1,
        Refund = 2
    }
}
