// Replacement for the vendor's payment engine: the card processing both device stand-ins share
// (the terminal and the payment app): approve or decline, keep a journal, build receipts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Domain.DataModel.AppShell.NavObjects;
using MelveDex.Engine.Domain.EFT;
using AmountBreakdown = MelveDex.Engine.Domain.EFT.AmountBreakdown;

namespace MelveDex.Engine.Devices
{
    internal class CardProcessor
    {
        private readonly object sync = new object();
        private readonly List<TransactionResponse> journal = new List<TransactionResponse>();
        private readonly HashSet<string> voided = new HashSet<string>();
        private readonly string maskedCardNumber;
        private readonly string cardIssuer;

        public CardProcessor(string maskedCardNumber, string cardIssuer)
        {
            this.maskedCardNumber = maskedCardNumber;
            this.cardIssuer = cardIssuer;
        }

        /// <summary>
        /// Approved for a positive total, declined otherwise.
        /// </summary>
        public TransactionResponse Sale(AmountBreakdown amounts, string transactionId)
        {
            // The total alone decides, with no card or acquirer asked: above zero approves, while
            // zero, negative or missing declines.
            bool approved = amounts != null && amounts.TotalAmount > 0;
            return Record(Build(TransactionType.Sale, approved, approved ? "Approved" : "Declined: the total is not positive", amounts, transactionId));
        }

        public TransactionResponse Refund(AmountBreakdown amounts, string transactionId)
        {
            bool approved = amounts != null && amounts.TotalAmount > 0;
            return Record(Build(TransactionType.Refund, approved, approved ? "Approved" : "Declined: the total is not positive", amounts, transactionId));
        }

        /// <summary>
        /// Approved for an approved sale or refund held in the journal and not voided yet.
        /// </summary>
        public TransactionResponse Void(string eftTransactionId, AmountBreakdown amounts, TenderType tenderType, string transactionId)
        {
            lock (sync)
            {
                var original = Find(eftTransactionId);
                string message = "Approved";
                if (original == null)
                    message = "Declined: transaction not found";
                else if (original.TransactionType == TransactionType.Void || original.AuthorizationStatus != AuthorizationStatus.Approved)
                    message = "Declined: transaction cannot be voided";
                else if (voided.Contains(original.EFTTransactionId))
                    message = "Declined: transaction already voided";

                bool approved = message == "Approved";
                var response = Build(TransactionType.Void, approved, message, original?.AmountBreakdown ?? amounts, transactionId);
                response.TenderType = tenderType;
                if (approved)
                    voided.Add(original.EFTTransactionId);
                return Record(response);
            }
        }

        /// <summary>
        /// The transaction with the given id; null or empty gives the last one. Null when there is none.
        /// </summary>
        public TransactionResponse Find(string eftTransactionId)
        {
            lock (sync)
            {
                if (string.IsNullOrEmpty(eftTransactionId))
                    return journal.LastOrDefault();
                return journal.LastOrDefault(t => t.EFTTransactionId == eftTransactionId);
            }
        }

        public TransactionResponse NotFound(string eftTransactionId)
        {
            return Build(TransactionType.Sale, false, "Transaction not found", null, "", status: AuthorizationStatus.Declined, eftTransactionId: eftTransactionId ?? "");
        }

        public TransactionResponse Cancelled(TransactionType type, AmountBreakdown amounts, string transactionId)
        {
            return Record(Build(type, false, "Cancelled", amounts, transactionId, status: AuthorizationStatus.Cancelled));
        }

        private TransactionResponse Record(TransactionResponse response)
        {
            lock (sync)
            {
                journal.Add(response);
            }
            return response;
        }

        private TransactionResponse Build(TransactionType type, bool approved, string message, AmountBreakdown amounts, string transactionId,
            AuthorizationStatus? status = null, string eftTransactionId = null)
        {
            amounts = Copy(amounts);
            var authorization = status ?? (approved ? AuthorizationStatus.Approved : AuthorizationStatus.Declined);
            string eftId = eftTransactionId ?? Guid.NewGuid().ToString("N").ToUpperInvariant();
            return new TransactionResponse
            {
                TransactionType = type,
                AuthorizationStatus = authorization,
                ResultCode = approved ? ResultCode.Success : ResultCode.Failure,
                EftMessage = message,
                AmountBreakdown = amounts,
                TransactionId = transactionId ?? "",
                EFTTransactionId = eftId,
                TenderType = TenderType.Card,
                MaskedCardNumber = maskedCardNumber,
                CardIssuer = cardIssuer,
                CustomerReceipt = BuildReceipt("CUSTOMER COPY", type, authorization, amounts, eftId),
                MerchantReceipt = BuildReceipt("MERCHANT COPY", type, authorization, amounts, eftId)
            };
        }

        private Receipt BuildReceipt(string copy, TransactionType type, AuthorizationStatus status, AmountBreakdown amounts, string eftId)
        {
            var lines = new List<string>
            {
                copy,
                type.ToString().ToUpperInvariant(),
                cardIssuer + " " + maskedCardNumber,
                AmountLine("Total", amounts.TotalAmount, amounts.CurrencyCode)
            };
            if (amounts.TaxAmount != 0)
                lines.Add(AmountLine("Tax", amounts.TaxAmount, amounts.CurrencyCode));
            if (amounts.TipAmount != 0)
                lines.Add(AmountLine("Tip", amounts.TipAmount, amounts.CurrencyCode));
            if (amounts.CashbackAmount != 0)
                lines.Add(AmountLine("Cashback", amounts.CashbackAmount, amounts.CurrencyCode));
            if (amounts.SurchargeAmount != 0)
                lines.Add(AmountLine("Surcharge", amounts.SurchargeAmount, amounts.CurrencyCode));
            lines.Add(status.ToString().ToUpperInvariant());
            lines.Add("Ref: " + eftId);

            return new Receipt { Lines = lines.Select(l => new ReceiptLine { Line = l }).ToList() };
        }

        private static string AmountLine(string label, decimal amount, string currencyCode)
        {
            return label + ": " + amount.ToString("0.00", CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(currencyCode) ? "" : " " + currencyCode);
        }

        private static AmountBreakdown Copy(AmountBreakdown amounts)
        {
            if (amounts == null)
                return new AmountBreakdown();
            return new AmountBreakdown
            {
                TotalAmount = amounts.TotalAmount,
                TaxAmount = amounts.TaxAmount,
                CashbackAmount = amounts.CashbackAmount,
                SurchargeAmount = amounts.SurchargeAmount,
                TipAmount = amounts.TipAmount,
                CurrencyCode = amounts.CurrencyCode
            };
        }
    }
}
