// Replacement for the vendor's payment engine: a provider's settings service. Each provider keeps
// its values in Plugin.Settings (CrossSettings) under "<provider>.<SettingType>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using Plugin.Settings;

namespace MelveDex.Engine.Devices
{
    internal class ProviderSettingsService : ISettingsService
    {
        internal class Definition
        {
            public SettingType Key;
            public bool IsNumber;
            public bool Sensitive;
            public string Default;
        }

        private readonly string provider;
        private readonly List<Definition> definitions;

        public ProviderSettingsService(string provider, List<Definition> definitions)
        {
            this.provider = provider;
            this.definitions = definitions;
        }

        public static Definition Text(SettingType key, string defaultValue = "", bool sensitive = false)
        {
            return new Definition { Key = key, Default = defaultValue, Sensitive = sensitive };
        }

        public static Definition Number(SettingType key, int defaultValue)
        {
            return new Definition { Key = key, IsNumber = true, Default = defaultValue.ToString(CultureInfo.InvariantCulture) };
        }

        public List<Setting> GetAllSettings()
        {
            return definitions
                .Select(d => new Setting { Key = d.Key, Value = Read(d), SensitiveData = d.Sensitive })
                .ToList();
        }

        public void UpdateValue(SettingType key, object value)
        {
            var definition = definitions.FirstOrDefault(d => d.Key == key);
            if (definition == null)
                throw new EAException(EAException.EAErrorCode.InvalidSetting, provider + " has no setting " + key);

            string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            if (definition.IsNumber)
            {
                int number;
                if (!int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) || number < 0)
                    throw new EAException(EAException.EAErrorCode.InvalidSetting, key + " must be a whole number, not '" + text + "'");
                text = number.ToString(CultureInfo.InvariantCulture);
            }

            CrossSettings.Current.AddOrUpdateValue(StorageKey(key), text);
        }

        public string GetString(SettingType key)
        {
            return Convert.ToString(Read(definitions.First(d => d.Key == key)), CultureInfo.InvariantCulture);
        }

        private object Read(Definition definition)
        {
            string text = CrossSettings.Current.GetValueOrDefault(StorageKey(definition.Key), definition.Default) ?? definition.Default;
            if (!definition.IsNumber)
                return text;

            int number;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                number = int.Parse(definition.Default, CultureInfo.InvariantCulture);
            return number;
        }

        private string StorageKey(SettingType key)
        {
            return provider + "." + key;
        }
    }
}
