/*
 * Carries a payment call's answer back to the page: the outcome and message, card and merchant
 * details, the transaction's identifiers and time, both receipts and the amounts. It holds data
 * only, and each property starts at its type's default, so the receipts and AmountBreakdown are
 * null until set.
 */
using System;
using System.Collections.Generic;

namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// The answer to the page's payment calls. Receipts are keyed by line number from 1.
    /// </summary>
    public class EFTResponse
    {
        public AuthorizationStatus AuthorizationStatus { get; set; }

        public string Message { get; set; }

        public int Result { get; set; }

        public string ResultCode { get; set; }

        public TenderType TenderType { get; set; }

        public string CardNumber { get; set; }

        public string CardTypeName { get; set; }

        public string CardType { get; set; }

        public string MerchantId { get; set; }

        public string BatchNo { get; set; }

        public string TransactionId { get; set; }

        public DateTime TransactionTime { get; set; }

        public string ClientId { get; set; }

        public string AuthorizationCode { get; set; }

        public Dictionary<int, string> CustomerReceipt { get; set; }

        public Dictionary<int, string> MerchantReceipt { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }
    }
}
