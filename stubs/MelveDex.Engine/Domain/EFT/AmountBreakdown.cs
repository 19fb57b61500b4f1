// Replacement for the vendor's payment engine: the amounts of a transaction.
namespace MelveDex.Engine.Domain.EFT
{
    public class AmountBreakdown
    {
        public decimal TotalAmount { get; set; }

        public decimal TaxAmount { get; set; }

        public decimal CashbackAmount { get; set; }

        public decimal SurchargeAmount { get; set; }

        public decimal TipAmount { get; set; }

        public string CurrencyCode { get; set; }
    }
}
