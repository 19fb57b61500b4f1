// Stand-in for the payment app on the phone (another app, which the app reaches through the
// PaymentApp provider). Given the request intent the app sent out, it answers as the payment app
// would: an ACTION_VIEW intent to the return address it was given ("<return address>://result"),
// with the result as string extras. A purchase or refund with a positive total is approved, one
// without is declined; a void of a transaction it holds is approved, of an unknown id declined;
// "last transaction" answers with its last transaction.
//
// Host-side hooks (for tests and the host; the app never calls them):
//   PaymentApp.PackageName        the package the app's requests are addressed to.
//   PaymentApp.Answer(request)    the answer intent, for the phone to deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Domain.DataModel.AppShell.NavObjects;
using MelveDex.Engine.Domain.EFT;
using AmountBreakdown = MelveDex.Engine.Domain.EFT.AmountBreakdown;
using Uri = Android.Net.Uri;

namespace MelveDex.Engine.Devices
{
    public static class PaymentApp
    {
        public const string PackageName = "com.melvedex.paymentapp";

        public const string ActionPurchase = PackageName + ".PURCHASE";
        public const string ActionVoid = PackageName + ".VOID";
        public const string ActionRefund = PackageName + ".REFUND";
        public const string ActionLastTransaction = PackageName + ".LAST_TRANSACTION";

        public const string ExtraReturnAddress = "ReturnAddress";
        public const string ExtraTransactionId = "TransactionId";
        public const string ExtraEFTTransactionId = "EFTTransactionId";
        public const string ExtraTenderType = "TenderType";
        public const string ExtraTransactionType = "TransactionType";
        public const string ExtraAuthorizationStatus = "AuthorizationStatus";
        public const string ExtraResultCode = "ResultCode";
        public const string ExtraMessage = "Message";
        public const string ExtraMaskedCardNumber = "MaskedCardNumber";
        public const string ExtraCardIssuer = "CardIssuer";
        public const string ExtraCustomerReceipt = "CustomerReceipt";
        public const string ExtraMerchantReceipt = "MerchantReceipt";
        public const string ExtraTotalAmount = "TotalAmount";
        public const string ExtraTaxAmount = "TaxAmount";
        public const string ExtraCashbackAmount = "CashbackAmount";
        public const string ExtraSurchargeAmount = "SurchargeAmount";
        public const string ExtraTipAmount = "TipAmount";
        public const string ExtraCurrencyCode = "CurrencyCode";

        /// <summary>
        /// This journal is separate from the terminal's and has its own fixed card, so a void sent
        /// here never finds a transaction made on the terminal.
        /// </summary>
        private static readonly CardProcessor processor = new CardProcessor("************1881", "MASTERCARD");

        /// <summary>
        /// The payment app's answer to a request intent. Throws for an intent that is not a request
        /// to the payment app or that has no return address.
        /// </summary>
        public static Intent Answer(Intent request)
        {
            if (request == null || request.Package != PackageName)
                throw new ArgumentException("Not a request to the payment app");
            string returnAddress = request.GetStringExtra(ExtraReturnAddress);
            if (string.IsNullOrEmpty(returnAddress))
                throw new ArgumentException("The request has no return address");

            string transactionId = request.GetStringExtra(ExtraTransactionId);
            TransactionResponse response;
            switch (request.Action)
            {
                case ActionPurchase:
                    // Answered at once from the total alone, with no card presented and no step by
                    // the user.
                    response = processor.Sale(ReadAmounts(request), transactionId);
                    break;
                case ActionRefund:
                    response = processor.Refund(ReadAmounts(request), transactionId);
                    break;
                case ActionVoid:
                    int tenderType;
                    int.TryParse(request.GetStringExtra(ExtraTenderType), out tenderType);
                    response = processor.Void(request.GetStringExtra(ExtraEFTTransactionId), ReadAmounts(request), (TenderType)tenderType, transactionId);
                    break;
                case ActionLastTransaction:
                    response = processor.Find("") ?? processor.NotFound("");
                    break;
                default:
                    throw new ArgumentException("The payment app does not know " + request.Action);
            }

            var answer = new Intent(Intent.ActionView, Uri.Parse(returnAddress + "://result"));
            WriteResponse(answer, response);
            return answer;
        }

        internal static void WriteAmounts(Intent intent, AmountBreakdown amounts)
        {
            intent.PutExtra(ExtraTotalAmount, Text(amounts.TotalAmount));
            intent.PutExtra(ExtraTaxAmount, Text(amounts.TaxAmount));
            intent.PutExtra(ExtraCashbackAmount, Text(amounts.CashbackAmount));
            intent.PutExtra(ExtraSurchargeAmount, Text(amounts.SurchargeAmount));
            intent.PutExtra(ExtraTipAmount, Text(amounts.TipAmount));
            intent.PutExtra(ExtraCurrencyCode, amounts.CurrencyCode);
        }

        internal static AmountBreakdown ReadAmounts(Intent intent)
        {
            return new AmountBreakdown
            {
                TotalAmount = Number(intent.GetStringExtra(ExtraTotalAmount)),
                TaxAmount = Number(intent.GetStringExtra(ExtraTaxAmount)),
                CashbackAmount = Number(intent.GetStringExtra(ExtraCashbackAmount)),
                SurchargeAmount = Number(intent.GetStringExtra(ExtraSurchargeAmount)),
                TipAmount = Number(intent.GetStringExtra(ExtraTipAmount)),
                CurrencyCode = intent.GetStringExtra(ExtraCurrencyCode)
            };
        }

        /// <summary>
        /// The response an answer intent carries; null for an intent that is not an answer.
        /// </summary>
        internal static TransactionResponse ReadResponse(Intent intent)
        {
            TransactionType transactionType;
            if (intent == null || !Enum.TryParse(intent.GetStringExtra(ExtraTransactionType), out transactionType))
                return null;

            AuthorizationStatus authorizationStatus;
            Enum.TryParse(intent.GetStringExtra(ExtraAuthorizationStatus), out authorizationStatus);
            ResultCode resultCode;
            if (!Enum.TryParse(intent.GetStringExtra(ExtraResultCode), out resultCode))
                resultCode = ResultCode.Failure;
            TenderType tenderType;
            Enum.TryParse(intent.GetStringExtra(ExtraTenderType), out tenderType);

            return new TransactionResponse
            {
                TransactionType = transactionType,
                AuthorizationStatus = authorizationStatus,
                ResultCode = resultCode,
                EftMessage = intent.GetStringExtra(ExtraMessage),
                AmountBreakdown = ReadAmounts(intent),
                TransactionId = intent.GetStringExtra(ExtraTransactionId) ?? "",
                EFTTransactionId = intent.GetStringExtra(ExtraEFTTransactionId) ?? "",
                TenderType = tenderType,
                MaskedCardNumber = intent.GetStringExtra(ExtraMaskedCardNumber),
                CardIssuer = intent.GetStringExtra(ExtraCardIssuer),
                CustomerReceipt = ReadReceipt(intent.GetStringExtra(ExtraCustomerReceipt)),
                MerchantReceipt = ReadReceipt(intent.GetStringExtra(ExtraMerchantReceipt))
            };
        }

        private static void WriteResponse(Intent intent, TransactionResponse response)
        {
            intent.PutExtra(ExtraTransactionType, response.TransactionType.ToString());
            intent.PutExtra(ExtraAuthorizationStatus, response.AuthorizationStatus.ToString());
            intent.PutExtra(ExtraResultCode, response.ResultCode.ToString());
            intent.PutExtra(ExtraMessage, response.EftMessage);
            WriteAmounts(intent, response.AmountBreakdown);
            intent.PutExtra(ExtraTransactionId, response.TransactionId);
            intent.PutExtra(ExtraEFTTransactionId, response.EFTTransactionId);
            intent.PutExtra(ExtraTenderType, response.TenderType.ToString());
            intent.PutExtra(ExtraMaskedCardNumber, response.MaskedCardNumber);
            intent.PutExtra(ExtraCardIssuer, response.CardIssuer);
            intent.PutExtra(ExtraCustomerReceipt, string.Join("\n", response.CustomerReceipt.Lines.Select(l => l.Line)));
            intent.PutExtra(ExtraMerchantReceipt, string.Join("\n", response.MerchantReceipt.Lines.Select(l => l.Line)));
        }

        private static Receipt ReadReceipt(string text)
        {
            var receipt = new Receipt();
            if (!string.IsNullOrEmpty(text))
                receipt.Lines = text.Split('\n').Select(l => new ReceiptLine { Line = l }).ToList();
            return receipt;
        }

        private static string Text(decimal amount)
        {
            return amount.ToString(CultureInfo.InvariantCulture);
        }

        private static decimal Number(string text)
        {
            decimal amount;
            // A missing or unparseable amount reads as 0, so a request without a total is declined
            // rather than refused.
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
            return amount;
        }
    }
}
