// Replacement for the vendor's payment engine: a provider's settings and their service.
using System.Collections.Generic;

namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    public class Setting
    {
        public SettingType Key { get; set; }

        /// <summary>
        /// The stored value: an int for numbers, else a string. Never null.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// True for passwords and keys, which are not to be shown or exported.
        /// </summary>
        public bool SensitiveData { get; set; }
    }

    public enum SettingType
    {
        IpAddress,
        MainPort,
        SecondaryPort,
        Timeout,
        MerchantId,
        TerminalId,
        ReceiptLineWidth,
        UserFieldOnReceipt,
        SoftwareVersion,
        SoftwareName,
        SoftwareManufacturer,
        EftSerialNumber,
        EftPassword,
        EftHostAddress,
        EftEnvironment,
        EftApiKey,
        EftSaleId,
        EftConnection,
        EftKeyIdentifier,
        EftVersion
    }

    public interface ISettingsService
    {
        /// <summary>
        /// The provider's settings, in a fixed order, with their stored or default values.
        /// </summary>
        List<Setting> GetAllSettings();

        /// <summary>
        /// Stores a value. Throws EAException (InvalidSetting) for a setting the provider does not
        /// have, or a value of the wrong kind (a number setting given something that is not a
        /// whole number).
        /// </summary>
        void UpdateValue(SettingType key, object value);
    }
}
