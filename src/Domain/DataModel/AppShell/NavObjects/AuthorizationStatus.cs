namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// The outcome of a payment. The one enum for it: the payment engine's TransactionResponse
    /// uses it too.
    /// </summary>
    public enum AuthorizationStatus
    {
        Approved = 1,
        Declined = 2,
        Failed = 3,
        Cancelled = 4
    }
}
