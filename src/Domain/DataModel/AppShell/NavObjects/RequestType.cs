namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// What the page's Request call asks for. Any other value is answered as not supported.
    /// </summary>
    public enum RequestType
    {
        Payment = 0,
        Refund = 1,
        CreditNote = 2
    }
}
