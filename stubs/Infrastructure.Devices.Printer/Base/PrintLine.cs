// Replacement for the vendor's printer library: a receipt line, and the conversion of the page's
// print buffer into receipts.
using System;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Printer;

namespace Infrastructure.Devices.Printer.Base
{
    public class PrintLine
    {
        public PrintLineType LineType { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Turns the page's buffer into receipts: "Text" (or no type) gives a text line, "Feed" an
        /// empty line, "Barcode" a barcode line, and "Cut" ends the receipt. Lines after the last
        /// cut make one more receipt; receipts without lines are dropped. Another type throws
        /// ArgumentException. The logo is not printed (there are no picture lines).
        /// </summary>
        public static List<List<PrintLine>> ConvertNavToBaseReceipt(List<NavPrintBuffer> buffer, string logo)
        {
            var receipts = new List<List<PrintLine>>();
            var receipt = new List<PrintLine>();
            if (buffer == null)
            {
                return receipts;
            }
            foreach (var item in buffer)
            {
                var type = item.LineType ?? "";
                if (type == "" || type.Equals("Text", StringComparison.OrdinalIgnoreCase))
                {
                    receipt.Add(new PrintLine { LineType = PrintLineType.Text, Text = item.Text ?? "" });
                }
                else if (type.Equals("Feed", StringComparison.OrdinalIgnoreCase))
                {
                    receipt.Add(new PrintLine { LineType = PrintLineType.Feed, Text = "" });
                }
                else if (type.Equals("Barcode", StringComparison.OrdinalIgnoreCase))
                {
                    receipt.Add(new PrintLine { LineType = PrintLineType.Barcode, Text = item.Text ?? "" });
                }
                else if (type.Equals("Cut", StringComparison.OrdinalIgnoreCase))
                {
                    if (receipt.Count > 0)
                    {
                        receipts.Add(receipt);
                    }
                    receipt = new List<PrintLine>();
                }
                else
                {
                    throw new ArgumentException("Unknown print line type: " + type);
                }
            }
            if (receipt.Count > 0)
            {
                receipts.Add(receipt);
            }
            return receipts;
        }
    }
}
