// Replacement for the vendor's print-buffer library: one line of the page's print buffer. The
// page sends the buffer as a JSON list of these, for example
// [{"LineType":"Text","Text":"Total 10.00"},{"LineType":"Feed"},{"LineType":"Barcode","Text":"1234"},{"LineType":"Cut"}]
namespace MelriVik.Omni.Domain.DataModel.Base.Printer
{
    public class NavPrintBuffer
    {
        /// <summary>
        /// "Text" (a line of text; the default when empty), "Feed" (an empty line), "Barcode"
        /// (Text is the code) or "Cut" (ends the receipt). Case is ignored.
        /// </summary>
        public string LineType { get; set; }

        public string Text { get; set; }
    }
}
