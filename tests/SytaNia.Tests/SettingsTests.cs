/*
 * Drives the settings screen on a simulated device. Each test boots the app host, grants or
 * withholds the camera and storage permissions, starts the settings activity, then picks menu
 * items and answers dialogs, permission prompts and activity results. Export is checked by reading
 * the written XML back with XmlSerializer and by inspecting the chooser and mail intents it sends.
 * Import is checked by placing a config in the external storage folder or answering the file
 * picker, then reading the stored preferences and provider settings. An import ends in one of two
 * ways: a confirmation whose OK stores everything and restarts the screen, or an error or
 * missing-config dialog.
 */
using System.Xml.Serialization;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Support.Design.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using Plugin.Settings;
using SytaNia.Activities.ErrorLog;
using SytaNia.Activities.Settings;
using SytaNia.Utils;
using Xunit;

namespace SytaNia.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// This is the complete import input. The Url element has spaces around its value, and the
        /// import tests expect the value stored without them. The selected device and printer
        /// numbers show up in the confirmation dialog as the names asserted below. EftMainPort is
        /// the one element a test swaps for non-numeric text.
        /// </summary>
        private const string FullConfig =
            "<SettingsConfig><Url> https://pos.example/shop </Url><UserName>clerk</UserName><Password>s3cret</Password>" +
            "<EftSelectedDevice>2</EftSelectedDevice><EftIpAddress>10.1.2.3</EftIpAddress><EftMainPort>7000</EftMainPort>" +
            "<PrinterSelectedDevice>3</PrinterSelectedDevice><PrinterPrintWidth>48</PrinterPrintWidth>" +
            "<PrinterNetworkAddress>10.1.2.9</PrinterNetworkAddress><PrinterModel>2</PrinterModel><PrinterLanguage>1</PrinterLanguage></SettingsConfig>";

        /// <summary>
        /// Grant defaults to true, so most tests never see a prompt. With false, a storage menu
        /// action first raises one request for these three permissions.
        /// </summary>
        private static Activity OpenSettings(bool grant = true)
        {
            AppHost.Boot();
            foreach (var permission in new[] { Manifest.Permission.Camera, Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage })
            {
                Phone.SetPermission(permission, grant);
            }
            return Phone.Start(nameof(SettingsActivity));
        }

        /// <summary>
        /// Import looks here before offering the picker. The missing-config message is formatted
        /// with this exact path, which is why tests compare against it.
        /// </summary>
        private static string StorageFolder => Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "MelriVik");

        /// <summary>
        /// CreateDirectory does nothing if the folder already exists, so repeated calls just
        /// overwrite shop.xml.
        /// </summary>
        private static void PutInStorageFolder(string xml)
        {
            Directory.CreateDirectory(StorageFolder);
            File.WriteAllText(Path.Combine(StorageFolder, "shop.xml"), xml);
        }

        private static Context Ctx => Application.Context;

        /// <summary>
        /// Reads a payment provider setting from the cross-platform settings store under the key
        /// provider name, dot, SettingType name. Null means the setting was never stored, which is
        /// how the rejected-port test proves that the port was left out.
        /// </summary>
        private static string ProviderValue(string provider, SettingType key) => CrossSettings.Current.GetValueOrDefault(provider + "." + key, null);

        /// <summary>
        /// An import can stack dialogs, for example a read error followed by the missing-config
        /// prompt, so tests take the newest one.
        /// </summary>
        private static ShownDialog LastDialog() => Phone.Dialogs.Last();

        /// <summary>
        /// Collects the tab captions in order, from index 0 to TabCount - 1.
        /// </summary>
        private static string[] Tabs(TabLayout tabs) => Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text).ToArray();

        // Open and navigate.
        [Fact]
        public void OpensWithTwoTabs_ErrorLogItemOpensTheLog_BackCloses()
        {
            var settings = OpenSettings();
            Assert.Equal(new[] { "General", "Payment device" }, Tabs(settings.FindViewById<TabLayout>(Resource.Id.tabLayout)));

            // The error log item pushes the log screen on top. The first back press returns to the
            // same settings instance, and the second removes settings from the stack entirely.
            Phone.SelectMenuItem(Resource.Id.settings_errorlog);
            Assert.IsType<ErrorLogActivity>(Phone.Top);

            Phone.PressBack();
            Assert.Same(settings, Phone.Top);
            Phone.PressBack();
            Assert.DoesNotContain(Phone.Activities, a => a is SettingsActivity);
        }

        // Export, with a provider (its non-sensitive settings) and without one.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ExportWritesTheConfigWithoutPasswordsAndSendsIt(bool withProvider)
        {
            var settings = OpenSettings();
            // These are stored before the export runs. The password is stored only so that the
            // test can prove it never reaches the file.
            AppHost.Store("NavPOSUrl", "https://pos.example/shop");
            AppHost.Store("User", "clerk");
            AppHost.Store("Password", "s3cret");
            AppHost.Store("SelectedPrinter", 3);
            AppHost.Store("PrinterIpAddress", "10.1.2.9");
            AppHost.Store("PrinterPrintWidth", 48);
            var payment = PaymentService.GetPaymentService();
            // Without a provider, the export writes device 0 and a null address and port. The
            // provider's own EFT password is set only to check that it is left out.
            if (withProvider)
            {
                payment.SetPaymentServiceProvider(ExternalAccessoryType.AltaPay);
                payment.SetPaymentProviderSetting(SettingType.IpAddress, "10.1.2.3");
                payment.SetPaymentProviderSetting(SettingType.EftPassword, "pinpad-secret");
            }

            Phone.SelectMenuItem(Resource.Id.settings_export);

            // Export writes to the app's external files folder under a fixed name.
            var path = Path.Combine(settings.GetExternalFilesDir(null).Path, "AppShellConfig.xml");
            var xml = File.ReadAllText(path);
            // The secrets are checked against the raw text, so a secret in any element or
            // attribute would fail the test.
            Assert.DoesNotContain("s3cret", xml);
            Assert.DoesNotContain("pinpad-secret", xml);
            var config = (SettingsConfig)new XmlSerializer(typeof(SettingsConfig)).Deserialize(new StringReader(xml));
            Assert.Equal("https://pos.example/shop", config.Url);
            Assert.Equal("clerk", config.UserName);
            Assert.Equal(withProvider ? (int)ExternalAccessoryType.AltaPay : 0, config.EftSelectedDevice);
            Assert.Equal(withProvider ? "10.1.2.3" : null, config.EftIpAddress);
            // With a provider, the test expects the main port 6000, even though it never stores a
            // port.
            Assert.Equal(withProvider ? "6000" : null, config.EftMainPort);
            Assert.Equal((3, "10.1.2.9", 48), (config.PrinterSelectedDevice, config.PrinterNetworkAddress, config.PrinterPrintWidth));

            // Export ends by sending a chooser that wraps a mail intent. That intent's stream is a
            // content URI under the app's authority. The last check maps the URI path under the
            // device folder back onto the written file, proving the URI points at that exact file.
            var chooser = Phone.SentIntents.Last().Intent;
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            var mail = (Intent)AppHost.Extra(chooser, Intent.ExtraIntent);
            Assert.Equal("message/rfc822", mail.Type);
            var uri = (Android.Net.Uri)AppHost.Extra(mail, Intent.ExtraStream);
            Assert.Equal("content", uri.Scheme);
            Assert.Equal("com.melrivik.appshell", uri.Authority);
            Assert.EndsWith("/AppShellConfig.xml", uri.Path);
            Assert.Equal(Path.GetFullPath(path), Path.GetFullPath(Path.Combine(Phone.DeviceFolder, uri.Path.TrimStart('/'))));
        }

        // Import from the storage folder; accept stores everything and restarts the screen.
        [Fact]
        public void ImportFromStorageFolder_ConfirmedStoresTheConfigAndRestarts()
        {
            var settings = OpenSettings();
            // The config is placed after the screen opens. Import reads the folder only when the
            // menu item is chosen.
            PutInStorageFolder(FullConfig);

            Phone.SelectMenuItem(Resource.Id.settings_import);

            // The confirmation lists the values before anything is stored: the URL under its
            // localized label, and the payment device and printer by name.
            var dialog = LastDialog();
            Assert.Equal("Config found", dialog.Title);
            Assert.Contains(settings.GetString(Resource.String.Url) + ": ", dialog.Message);
            Assert.Contains("https://pos.example/shop", dialog.Message);
            Assert.Contains("Payment device: AltaPay", dialog.Message);
            Assert.Contains("Printer: Network", dialog.Message);
            // OK stores every field, including the password, which export never writes.
            dialog.Click("OK");

            Assert.Equal("https://pos.example/shop", PreferenceUtils.GetUrl(Ctx));
            Assert.Equal("clerk", PreferenceUtils.GetString(Ctx, "User", ""));
            Assert.Equal("s3cret", PreferenceUtils.GetString(Ctx, "Password", ""));
            Assert.Equal(ExternalAccessoryType.AltaPay, PaymentService.GetPaymentService().GetPaymentServiceProvider());
            // Provider settings are stored under the provider's own keys and carry the imported
            // port 7000.
            Assert.Equal(("10.1.2.3", "7000"), (ProviderValue("AltaPay", SettingType.IpAddress), ProviderValue("AltaPay", SettingType.MainPort)));
            Assert.Equal((3, 48, "10.1.2.9", 2, 1), (PreferenceUtils.GetInt(Ctx, "SelectedPrinter", 0), PreferenceUtils.GetInt(Ctx, "PrinterPrintWidth", 0),
                PreferenceUtils.GetString(Ctx, "PrinterIpAddress", ""), PreferenceUtils.GetInt(Ctx, "PrinterModel", 0), PreferenceUtils.GetInt(Ctx, "PrinterLanguage", 0)));
            // The restart finishes the old settings instance and starts a new one, so the old
            // instance is no longer in the stack.
            Assert.IsType<SettingsActivity>(Phone.Top);
            Assert.NotSame(settings, Phone.Top);
            Assert.DoesNotContain(settings, Phone.Activities);
        }

        [Fact]
        public void ImportRefused_ChangesNothing()
        {
            var settings = OpenSettings();
            // An earlier URL proves that Cancel keeps existing values rather than clearing them.
            AppHost.Store("NavPOSUrl", "https://old.example");
            PutInStorageFolder(FullConfig);

            Phone.SelectMenuItem(Resource.Id.settings_import);
            LastDialog().Click("Cancel");

            Assert.Equal("https://old.example", PreferenceUtils.GetUrl(Ctx));
            Assert.Equal("", PreferenceUtils.GetString(Ctx, "User", ""));
            // The absence of any provider key shows that Cancel did not even select the provider.
            Assert.Null(CrossSettings.Current.GetValueOrDefault("SelectedPaymentServiceProviderKey", null));
            Assert.Equal(0, PreferenceUtils.GetInt(Ctx, "SelectedPrinter", 0));
            Assert.Same(settings, Phone.Top);
        }

        // The rejected value is left out and the rest stored. Its "Could not save setting" dialog
        // is shown on the screen that the restart closes at once.
        [Fact]
        public void ImportedSettingTheProviderRejects_IsLeftOut_TheRestStored()
        {
            OpenSettings();
            // Only the port is made non-numeric, so the provider refuses just that one setting.
            PutInStorageFolder(FullConfig.Replace("<EftMainPort>7000</EftMainPort>", "<EftMainPort>seven</EftMainPort>"));

            Phone.SelectMenuItem(Resource.Id.settings_import);
            LastDialog().Click("OK");

            // The rejected port was never written. The provider's address and the general and
            // printer values were all stored.
            Assert.Null(ProviderValue("AltaPay", SettingType.MainPort));
            Assert.Equal("10.1.2.3", ProviderValue("AltaPay", SettingType.IpAddress));
            Assert.Equal("https://pos.example/shop", PreferenceUtils.GetUrl(Ctx));
            Assert.Equal("10.1.2.9", PreferenceUtils.GetString(Ctx, "PrinterIpAddress", ""));
            Assert.IsType<SettingsActivity>(Phone.Top);
        }

        [Fact]
        public void ImportedFileThatIsNoConfig_ShowsTheReadError()
        {
            var settings = OpenSettings();
            // This is well-formed XML but not a SettingsConfig. Reading fails, so the read error
            // is the only dialog, and after OK the missing-config prompt for the storage folder
            // follows.
            PutInStorageFolder("<Shop><Name>x</Name></Shop>");

            Phone.SelectMenuItem(Resource.Id.settings_import);

            var error = Phone.Dialogs.Single();
            Assert.Equal(settings.GetString(Resource.String.configErrorSelected), error.Message);
            error.Click("OK");
            Assert.Equal(string.Format(settings.GetString(Resource.String.configMissingMessage), StorageFolder), LastDialog().Message);
        }

        // Import through the picker when the storage folder holds no config.
        [Fact]
        public void ImportThroughThePicker_PickedFileGoesToTheConfirmation()
        {
            var settings = OpenSettings();

            // With nothing in the storage folder, import goes straight to the missing-config
            // prompt. Its Choose file button opens the document picker.
            Phone.SelectMenuItem(Resource.Id.settings_import);
            var missing = LastDialog();
            Assert.Equal(string.Format(settings.GetString(Resource.String.configMissingMessage), StorageFolder), missing.Message);
            missing.Click("Choose file");

            var picker = Phone.SentIntents.Last();
            // The picker is an open-document request for text/xml with the fragment's request
            // code, which routes the result back to the fragment. The openable category is checked
            // through the intent's string form.
            Assert.Equal((Intent.ActionOpenDocument, "text/xml", (int?)SettingsFragment.PickFileResultCode),
                (picker.Intent.Action, picker.Intent.Type, picker.RequestCode));
            Assert.Contains(" cat=[" + Intent.CategoryOpenable + "]", picker.Intent.ToString());

            var file = Path.Combine(settings.GetExternalFilesDir(null).Path, "picked.xml");
            // The picked copy has a line break between tags, so whitespace between elements must
            // not affect reading.
            File.WriteAllText(file, FullConfig.Replace("><", ">\n<"));
            // An Ok result carrying a file URI leads to the same confirmation as the
            // storage-folder path.
            Phone.AnswerActivityResult(Result.Ok, new Intent().SetData(Android.Net.Uri.Parse("file://" + file)));

            var confirm = LastDialog();
            Assert.Equal("Config found", confirm.Title);
            confirm.Click("OK");
            Assert.Equal("https://pos.example/shop", PreferenceUtils.GetUrl(Ctx));
            Assert.Equal("s3cret", PreferenceUtils.GetString(Ctx, "Password", ""));
            Assert.Equal("10.1.2.3", ProviderValue("AltaPay", SettingType.IpAddress));
        }

        // Permissions. Export and import both ask for the three; a full grant goes on with the one asked.
        [Theory]
        [InlineData(Resource.Id.settings_export)]
        [InlineData(Resource.Id.settings_import)]
        public void MissingPermissionsAreAskedFor_AFullGrantGoesOnWithTheMenuAction(int menuItem)
        {
            // Permissions are withheld but the config is present, so after a full grant import can
            // reach its confirmation.
            OpenSettings(grant: false);
            PutInStorageFolder(FullConfig);

            Phone.SelectMenuItem(menuItem);
            // There is exactly one request for all three permissions, and nothing else happens
            // until it is answered.
            var request = Phone.PermissionRequests.Single();
            Assert.Equal(new[] { Manifest.Permission.Camera, Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage }, request.Permissions);
            Assert.Empty(Phone.Dialogs);
            Assert.Empty(Phone.SentIntents);

            // The answers match the request order: camera, read, write.
            Phone.AnswerPermissions(Permission.Granted, Permission.Granted, Permission.Granted);
            // After the grant, export goes straight to the chooser with no dialog.
            if (menuItem == Resource.Id.settings_export)
            {
                Assert.Empty(Phone.Dialogs);
                Assert.Equal(Intent.ActionChooser, Phone.SentIntents.Single().Intent.Action);
            }
            else
            {
                Assert.Equal("Config found", LastDialog().Title);
            }
        }

        // A denial explains, or (never ask again) offers the app's details page.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeniedPermission_ExplainsOrOffersTheAppSettings(bool rationale)
        {
            var settings = OpenSettings(grant: false);
            // Rationale is set only for the read permission, which the answer below denies. With
            // rationale the dialog only explains. Without it, the go-to-settings line is appended
            // after a newline and OK opens the app's details page.
            Phone.SetRationale(Manifest.Permission.ReadExternalStorage, rationale);

            Phone.SelectMenuItem(Resource.Id.settings_import);
            Phone.AnswerPermissions(Permission.Granted, Permission.Denied, Permission.Denied);

            var dialog = Phone.Dialogs.Single();
            var explanation = settings.GetString(Resource.String.PermissionRequestMessage);
            Assert.Equal(rationale ? explanation : explanation + System.Environment.NewLine + settings.GetString(Resource.String.PermissionGoToSettingsMessage), dialog.Message);
            dialog.Click("OK");

            if (rationale)
            {
                Assert.Empty(Phone.SentIntents);
            }
            else
            {
                var sent = Phone.SentIntents.Single().Intent;
                Assert.Equal(Android.Provider.Settings.ActionApplicationDetailsSettings, sent.Action);
                // The intent's data is "package:" followed by the app's package name.
                Assert.Equal("package:com.melrivik.appshell", sent.Data.ToString());
            }
        }
    }
}
