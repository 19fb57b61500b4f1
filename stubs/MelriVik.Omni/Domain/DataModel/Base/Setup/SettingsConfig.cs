// Replacement for the vendor's setup library: the app's settings as an XML config file
// (exported and imported by the settings screen).
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public class SettingsConfig
    {
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The payment device (ExternalAccessoryType); -1 when the config names none.
        /// </summary>
        public int EftSelectedDevice { get; set; } = -1;
        public string EftIpAddress { get; set; }
        public string EftMainPort { get; set; }
        public string EftSecondaryPort { get; set; }
        public string EftTimeout { get; set; }
        public string EftMerchantId { get; set; }
        public string EftTerminalId { get; set; }
        public string EftReceiptLineWidth { get; set; }
        public string EftUserFieldOnReceipt { get; set; }
        public string EftSoftwareVersion { get; set; }
        public string EftSoftwareName { get; set; }
        public string EftSoftwareManufacturer { get; set; }
        public string EftSerialNumber { get; set; }
        public string EftPassword { get; set; }
        public string EftHostAddress { get; set; }
        public string EftApiKey { get; set; }
        public string EftConnection { get; set; }
        public string EftEnvironment { get; set; }
        public string EftKeyIdentifier { get; set; }
        public string EftSaleId { get; set; }
        public string EftVersion { get; set; }

        /// <summary>
        /// The printer (PrinterTypes).
        /// </summary>
        public int PrinterSelectedDevice { get; set; }
        public int PrinterPrintWidth { get; set; }
        public string PrinterNetworkAddress { get; set; }
        public int PrinterModel { get; set; }
        public int PrinterLanguage { get; set; }
    }
}
