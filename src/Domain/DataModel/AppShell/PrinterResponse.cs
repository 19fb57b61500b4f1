namespace Domain.DataModel.AppShell
{
    /// <summary>
    /// The answer to the page's Print call.
    /// </summary>
    public class PrinterResponse
    {
        public PrinterResponse(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
