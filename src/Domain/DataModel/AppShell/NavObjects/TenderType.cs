namespace Domain.DataModel.AppShell.NavObjects
{
    /// <summary>
    /// How a payment was tendered. The page sends it as a number.
    /// </summary>
    public enum TenderType
    {
        Undefined = 0,
        Card = 1
    }
}
