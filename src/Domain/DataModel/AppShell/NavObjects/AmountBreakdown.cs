namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// The amounts of a payment request or response, as the page sends and reads them.
    /// </summary>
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
