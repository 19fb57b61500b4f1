namespace SytaNia.Utils
{
    /// <summary>
    /// Outcome of one print job, answered to the page as a PrinterResponse.
    /// </summary>
    public class PrintResult
    {
        public bool PrintSuccess { get; set; }

        public string Message { get; set; }
    }
}
