namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// The page's Request call: what to do and for which amounts.
    /// </summary>
    public class EFTRequest
    {
        public RequestType RequestType { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }

        public TenderType TenderType { get; set; }

        public string CustomData { get; set; }
    }
}
