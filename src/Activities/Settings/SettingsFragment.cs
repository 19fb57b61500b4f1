/*
 * Runs the settings screen: a two-tab pager with general and external accessory settings, and
 * toolbar actions to open the error log and to export or import a SettingsConfig as XML. Import
 * starts in LoadConfig, which scans a fixed external storage folder, or else the system file
 * picker whose result arrives in OnActivityResult. Both paths copy the parsed file into a fresh
 * SettingsConfig via SelectFromConfig and pass it to ProcessConfig, which asks for confirmation,
 * writes preferences and payment provider settings, and restarts SettingsActivity. Export reads
 * the same preferences and non-sensitive payment settings back into a SettingsConfig, writes it to
 * a file and offers it through a share chooser. Both actions first pass CheckPermissions, and when
 * a prompt is needed OnRequestPermissionsResult resumes the action that the request code names.
 */
using System;
using Android;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using System.IO;
using Android.Content;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Android.Runtime;
using Android.Content.PM;
using AlertDialog = Android.App.AlertDialog;
using Environment = System.Environment;
using Uri = Android.Net.Uri;
using MelveDex.Engine.Factory;
using Infrastructure.Devices.Printer.Base;
using Android.Support.V4.View;
using System.Text;
using SytaNia.Dialogs;
using Android.Graphics;
using SytaNia.Activities.ErrorLog;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using Xamarin.Essentials;

namespace SytaNia.Activities.Settings
{
    public class SettingsFragment : Fragment
    {
        /// <summary>
        /// Request code for the document picker, checked in OnActivityResult. It shares the value 0
        /// with import's permission prompt, but the two arrive in different callbacks, so they
        /// never collide.
        /// </summary>
        public const int PickFileResultCode = 0;

        /// <summary>
        /// Request code for the permission prompt that export asks for; import's prompt uses 0.
        /// </summary>
        private const int ExportPermissionRequestCode = 1;

        private ViewPager viewpager;
        private Android.Support.Design.Widget.TabLayout tabLayout;
        /// <summary>
        /// Kept so GoBack can reach the general settings page the adapter created.
        /// </summary>
        private SettingsPagerAdapter adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with a null root, so the layout's own root parameters are not merged with a
            // parent here; the fragment manager attaches the returned view.
            View view = inflater.Inflate(Resource.Layout.Settings, null, false);
            // Without this flag the system never calls OnCreateOptionsMenu, so the export, import
            // and error log items would not appear.
            HasOptionsMenu = true;
            viewpager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            // ChildFragmentManager is used because the pages are fragments nested inside this
            // fragment.
            adapter = new SettingsPagerAdapter(Activity, ChildFragmentManager);
            viewpager.Adapter = adapter;
            tabLayout = view.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.tabLayout);
            tabLayout.SetBackgroundResource(Resource.Color.primary_dark);
            // The first color is for unselected tab text (white) and the second for the selected
            // tab (primary).
            tabLayout.SetTabTextColors(new Color(ContextCompat.GetColor(Activity, Resource.Color.white)), new Color(ContextCompat.GetColor(Activity, Resource.Color.primary)));
            tabLayout.TabMode = Android.Support.Design.Widget.TabLayout.ModeScrollable;
            tabLayout.TabGravity = Android.Support.Design.Widget.TabLayout.GravityCenter;

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();
        }
        /// <summary>
        /// Back navigation first goes to the general settings page, if the adapter has created it,
        /// and stops there. Only when that page was never created does the activity finish. For
        /// example, if GetItem(0) has not run yet, GeneralSettingsFragment is still null and back
        /// closes the screen at once.
        /// </summary>
        public void GoBack()
        {
            if (adapter.GeneralSettingsFragment != null)
            {
                adapter.GeneralSettingsFragment.GoBack();
                return;
            }
            Activity.Finish();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.settings_toolbar, menu);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Every branch falls through to the base call, so the method returns the base result even
        /// for items it handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            switch (itemId)
            {
                case Resource.Id.settings_errorlog:
                    {
                        var intent = new Intent();
                        intent.SetClass(Activity, typeof(ErrorLogActivity));
                        this.StartActivity(intent);
                        break;
                    }
                case Resource.Id.settings_export:
                    // Export asks with request code 1 and import with the default 0.
                    // OnRequestPermissionsResult uses that code to choose which action to resume
                    // after the user grants access.
                    if (CheckPermissions(ExportPermissionRequestCode))
                    {
                        ExportConfig();
                    }
                    break;
                case Resource.Id.settings_import:
                    // Passing true lets LoadConfig fall back to the file picker when the fixed
                    // folder holds no usable file.
                    if (CheckPermissions())
                    {
                        LoadConfig(true);
                    }
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        public SettingsFragment()
        {

        }

        /// <summary>
        /// Scans the fixed "MelriVik" folder on external storage and, when no XML file is there,
        /// offers the system picker if allowSelection is true. With allowSelection false, a missing
        /// folder or file ends here silently.
        /// </summary>
        public async void LoadConfig(bool allowSelection = true)
        {
            // A fresh config that each parsed file overwrites in full. With several XML files in
            // the folder, the last one parsed, in the order GetFiles returns them, decides every
            // field.
            var config = new SettingsConfig();
            var configFound = false;
            // Check for config:
            string configPath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "MelriVik");
            // When the folder does not exist, configFound stays false and the method goes straight
            // to the missing-file handling.
            if (System.IO.Directory.Exists(configPath))
            {
                // Get all config files in folder path
                var files = System.IO.Directory.GetFiles(configPath);
                foreach (var file in files)
                {
                    // EndsWith with a string argument is case-sensitive, so a file ending in
                    // ".XML" is skipped.
                    if (file.EndsWith(".xml"))
                    {
                        using (StreamReader sr = new StreamReader(file))
                        {
                            try
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(SettingsConfig));
                                var newConfig = (SettingsConfig)serializer.Deserialize(sr);
                                SelectFromConfig(config, newConfig);
                                // Set only after parsing, so a file that fails to deserialize does
                                // not count as found.
                                configFound = true;
                            }
                            catch (Exception e)
                            {
                                // Each file that fails to parse is logged and gets its own error
                                // dialog. The await holds the loop until the user closes the
                                // dialog, then it moves to the next file. Example: a folder with
                                // one broken XML file shows the error dialog, leaves configFound
                                // false and, with allowSelection true, then shows the
                                // missing-config dialog too.
                                LogService.Log(MelriVik.Omni.Domain.DataModel.Base.Log.LogLevel.Error, e.ToString());
                                var dialog = new AsyncDialog(Activity);
                                dialog.SetMessage(Resource.String.configErrorSelected);
                                await dialog.Show();
                            }
                        }
                    }
                }
            }
            if (configFound == true)
            {
                // ProcessConfig is async void and is not awaited, so LoadConfig returns while its
                // confirmation dialog is still open.
                ProcessConfig(config);
            }
            else if (allowSelection == true)
            {
                var dialog = new AsyncDialog(Activity);
                // The message resource is a format string that receives the scanned folder path as
                // its first argument.
                dialog.SetMessage(string.Format(GetString(Resource.String.configMissingMessage), configPath));
                dialog.SetPositiveButton(Resource.String.configAccept);
                dialog.SetNeutralButton(Resource.String.configChoose);

                var answer = await dialog.Show();
                // Only the neutral button opens the picker. The positive button just closes the
                // dialog, and nothing is imported.
                switch (answer)
                {
                    case AsyncDialog.PosDialogResult.Neutral:
                        var intent = new Intent(Intent.ActionOpenDocument);
                        intent.AddCategory(Intent.CategoryOpenable);
                        // Narrows the picker to XML documents. The chosen file comes back through
                        // OnActivityResult with PickFileResultCode.
                        intent.SetType("text/xml");
                        StartActivityForResult(intent, PickFileResultCode);
                        break;
                }
            }
        }

        /// <summary>
        /// First builds a summary of the URL, the payment device and the printer, then asks the
        /// user to accept it. Only the positive answer writes anything; refusing or dismissing
        /// leaves all settings as they were. User names and passwords are stored on accept but
        /// never shown in the summary.
        /// </summary>
        private async void ProcessConfig(SettingsConfig config)
        {
            string configInfo = GetString(Resource.String.configConfirmation) + Environment.NewLine + Environment.NewLine;
            if (!string.IsNullOrEmpty(config.Url))
            {
                configInfo += GetString(Resource.String.Url) + ": " + config.Url + Environment.NewLine;
            }
            // -1 and None both mean that no payment device was chosen, so neither is listed. Any
            // other number is cast to ExternalAccessoryType and shown by its enum name.
            if (config.EftSelectedDevice != -1 && config.EftSelectedDevice != (int)ExternalAccessoryType.None)
            {
                configInfo += GetString(Resource.String.configEft) + ": " + ((ExternalAccessoryType)config.EftSelectedDevice).ToString() + Environment.NewLine;
            }
            // The Epos printer type is left out of the summary, so the printer line only appears
            // for the other types.
            if (config.PrinterSelectedDevice != (int)PrinterTypes.Epos)
            {
                configInfo += GetString(Resource.String.configPrinter) + ": " + ((PrinterTypes)config.PrinterSelectedDevice).ToString() + Environment.NewLine;
            }

            var dialog = new AsyncDialog(Activity);
            dialog.SetTitle(Resource.String.configFound);

            dialog.SetMessage(configInfo);
            dialog.SetPositiveButton(Resource.String.configAccept);
            dialog.SetNegativeButton(Resource.String.configRefuse);
            var answer = await dialog.Show();
            switch (answer)
            {
                case AsyncDialog.PosDialogResult.Positive:
                    if (!string.IsNullOrEmpty(config.Url))
                    {
                        // Importing a URL also clears the SimplifiedUrlBool preference. URL, user
                        // and password are trimmed before they are stored, and empty or null
                        // values leave the existing preference untouched.
                        Utils.PreferenceUtils.SetBool(Context, "SimplifiedUrlBool", false);
                        Utils.PreferenceUtils.SetString(Activity, "NavPOSUrl", config.Url.Trim());
                    }
                    if (!string.IsNullOrEmpty(config.UserName))
                    {
                        Utils.PreferenceUtils.SetString(Activity, "User", config.UserName.Trim());
                    }
                    if (!string.IsNullOrEmpty(config.Password))
                    {
                        Utils.PreferenceUtils.SetString(Activity, "Password", config.Password.Trim());
                    }

                    PaymentService paymentService = PaymentService.GetPaymentService();
                    
                    // Set unconditionally, even when the summary left out the device because it
                    // was -1 or None. It runs before the per-setting calls below, so those are
                    // applied after the provider has changed.
                    paymentService.SetPaymentServiceProvider((ExternalAccessoryType)config.EftSelectedDevice);

                    if (!string.IsNullOrEmpty(config.EftIpAddress))
                    {
                        // Each payment setting is written only when the file gave a non-empty
                        // value. SetFromConfig catches a failure per setting, so one rejected
                        // value does not stop the rest.
                        SetFromConfig(paymentService, SettingType.IpAddress, config.EftIpAddress);
                    }
                    if (!string.IsNullOrEmpty(config.EftMainPort))
                    {
                        SetFromConfig(paymentService, SettingType.MainPort, config.EftMainPort);
                    }
                    if (!string.IsNullOrEmpty(config.EftSecondaryPort))
                    {
                        SetFromConfig(paymentService, SettingType.SecondaryPort, config.EftSecondaryPort);
                    }
                    if (!string.IsNullOrEmpty(config.EftTimeout))
                    {
                        SetFromConfig(paymentService, SettingType.Timeout, config.EftTimeout);
                    }
                    if (!string.IsNullOrEmpty(config.EftMerchantId))
                    {
                        SetFromConfig(paymentService, SettingType.MerchantId, config.EftMerchantId);
                    }
                    if (!string.IsNullOrEmpty(config.EftTerminalId))
                    {
                        SetFromConfig(paymentService, SettingType.TerminalId, config.EftTerminalId);
                    }
                    if (!string.IsNullOrEmpty(config.EftReceiptLineWidth))
                    {
                        SetFromConfig(paymentService, SettingType.ReceiptLineWidth, config.EftReceiptLineWidth);
                    }
                    if (!string.IsNullOrEmpty(config.EftUserFieldOnReceipt))
                    {
                        SetFromConfig(paymentService, SettingType.UserFieldOnReceipt, config.EftUserFieldOnReceipt);
                    }
                    if (!string.IsNullOrEmpty(config.EftSoftwareVersion))
                    {
                        SetFromConfig(paymentService, SettingType.SoftwareVersion, config.EftSoftwareVersion);
                    }
                    if (!string.IsNullOrEmpty(config.EftSoftwareName))
                    {
                        SetFromConfig(paymentService, SettingType.SoftwareName, config.EftSoftwareName);
                    }
                    if (!string.IsNullOrEmpty(config.EftSoftwareManufacturer))
                    {
                        SetFromConfig(paymentService, SettingType.SoftwareManufacturer, config.EftSoftwareManufacturer);
                    }
                    if (!string.IsNullOrEmpty(config.EftSerialNumber))
                    {
                        SetFromConfig(paymentService, SettingType.EftSerialNumber, config.EftSerialNumber);
                    }
                    if (!string.IsNullOrEmpty(config.EftPassword))
                    {
                        SetFromConfig(paymentService, SettingType.EftPassword, config.EftPassword);
                    }
                    if (!string.IsNullOrEmpty(config.EftHostAddress))
                    {
                        SetFromConfig(paymentService, SettingType.EftHostAddress, config.EftHostAddress);
                    }
                    if (!string.IsNullOrEmpty(config.EftEnvironment))
                    {
                        SetFromConfig(paymentService, SettingType.EftEnvironment, config.EftEnvironment);
                    }
                    if (!string.IsNullOrEmpty(config.EftApiKey))
                    {
                        SetFromConfig(paymentService, SettingType.EftApiKey, config.EftApiKey);
                    }
                    if (!string.IsNullOrEmpty(config.EftSaleId))
                    {
                        SetFromConfig(paymentService, SettingType.EftSaleId, config.EftSaleId);
                    }
                    if (!string.IsNullOrEmpty(config.EftConnection))
                    {
                        SetFromConfig(paymentService, SettingType.EftConnection, config.EftConnection);
                    }
                    if (!string.IsNullOrEmpty(config.EftKeyIdentifier))
                    {
                        SetFromConfig(paymentService, SettingType.EftKeyIdentifier, config.EftKeyIdentifier);
                    }
                    if (!string.IsNullOrEmpty(config.EftVersion))
                    {
                        SetFromConfig(paymentService, SettingType.EftVersion, config.EftVersion);
                    }

                    // The printer values are written every time, with whatever the deserialized
                    // object holds. A file without printer elements therefore overwrites the
                    // stored printer choice with those values. Only the network address is skipped
                    // when empty.
                    Utils.PreferenceUtils.SetInt(Activity, "SelectedPrinter", config.PrinterSelectedDevice);
                    Utils.PreferenceUtils.SetInt(Activity, "PrinterPrintWidth", config.PrinterPrintWidth);
                    if (!string.IsNullOrEmpty(config.PrinterNetworkAddress))
                    {
                        Utils.PreferenceUtils.SetString(Activity, "PrinterIpAddress", config.PrinterNetworkAddress);
                    }
                    Utils.PreferenceUtils.SetInt(Activity, "PrinterModel", config.PrinterModel);
                    Utils.PreferenceUtils.SetInt(Activity, "PrinterLanguage", config.PrinterLanguage);

                    // Reload settings view.
                    var intent = new Intent();
                    // Starting a new SettingsActivity and finishing this one rebuilds the screen,
                    // so every tab reads the newly saved preferences.
                    intent.SetClass(Activity, typeof(SettingsActivity));
                    StartActivity(intent);
                    Activity.Finish();
                    break;
            }
        }

        /// <summary>
        /// Async void, so the caller does not wait: ProcessConfig keeps applying settings while an
        /// error dialog is showing, and each failing setting opens its own dialog. The exception is
        /// dropped after the dialog, and the message text is fixed English plus the enum name.
        /// </summary>
        private async void SetFromConfig(PaymentService paymentService, SettingType type, object value)
        {
            try
            {
                paymentService.SetPaymentProviderSetting(type, value);
            }
            catch (Exception)
            {
                var dialog = new AsyncDialog(Activity);
                dialog.SetMessage("Could not save setting: " + type.ToString());
                dialog.SetPositiveButton(Resource.String.configAccept);
                await dialog.Show();
            }
        }

        /// <summary>
        /// Copies every field, empty or not, from the parsed file into config, so the target holds
        /// exactly the file's values. A null newConfig leaves config as it was, and ProcessConfig
        /// then sees the default values of a new SettingsConfig.
        /// </summary>
        private void SelectFromConfig(SettingsConfig config, SettingsConfig newConfig)
        {
            if (newConfig != null)
            {
                config.Url = newConfig.Url;
                config.UserName = newConfig.UserName;
                config.Password = newConfig.Password;

                config.EftSelectedDevice = newConfig.EftSelectedDevice;
                config.EftIpAddress = newConfig.EftIpAddress;
                config.EftMainPort = newConfig.EftMainPort;
                config.EftSecondaryPort = newConfig.EftSecondaryPort;
                config.EftTimeout = newConfig.EftTimeout;
                config.EftMerchantId = newConfig.EftMerchantId;
                config.EftTerminalId = newConfig.EftTerminalId;
                config.EftReceiptLineWidth = newConfig.EftReceiptLineWidth;
                config.EftUserFieldOnReceipt = newConfig.EftUserFieldOnReceipt;
                config.EftSoftwareVersion = newConfig.EftSoftwareVersion;
                config.EftSoftwareName = newConfig.EftSoftwareName;
                config.EftSoftwareManufacturer = newConfig.EftSoftwareManufacturer;
                config.EftSerialNumber = newConfig.EftSerialNumber;
                config.EftPassword = newConfig.EftPassword;
                config.EftHostAddress = newConfig.EftHostAddress;
                config.EftEnvironment = newConfig.EftEnvironment;
                config.EftApiKey = newConfig.EftApiKey;
                config.EftSaleId = newConfig.EftSaleId;
                config.EftConnection = newConfig.EftConnection;
                config.EftKeyIdentifier = newConfig.EftKeyIdentifier;
                config.EftVersion = newConfig.EftVersion;

                config.PrinterSelectedDevice = newConfig.PrinterSelectedDevice;
                config.PrinterPrintWidth = newConfig.PrinterPrintWidth;
                config.PrinterNetworkAddress = newConfig.PrinterNetworkAddress;
                config.PrinterModel = newConfig.PrinterModel;
                config.PrinterLanguage = newConfig.PrinterLanguage;
            }
        }

        /// <summary>
        /// Handles the file chosen in the picker that LoadConfig opened. A cancelled pick, or any
        /// other request code, only reaches the base call; a file that is no config ends at its
        /// error dialog.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == PickFileResultCode && resultCode == (int)Android.App.Result.Ok)
            {
                var config = new SettingsConfig();
                var configString = string.Empty;

                // Content picked through the document picker is read through the content resolver
                // rather than a file path, because the URI may not point to a local file.
                var pfd = Activity.ContentResolver.OpenFileDescriptor(data.Data, "r");
                var fd = pfd.FileDescriptor;
                using (var fileReader = new Java.IO.FileReader(fd))
                using (var reader = new Java.IO.BufferedReader(fileReader))
                {
                    string line;
                    while((line = reader.ReadLine()) != null)
                    {
                        // Lines are joined without their line breaks. The XML markup still parses,
                        // because whitespace between elements carries no meaning for it.
                        configString += line;
                    }
                }
                // The descriptor is closed only after the readers above are disposed, so they
                // never read from a closed descriptor.
                pfd.Close();

                // check if file is valid
                try
                {
                    var serializer = new XmlSerializer(typeof(SettingsConfig));
                    using (TextReader stringReader = new StringReader(configString))
                    {
                        var newConfig = (SettingsConfig)serializer.Deserialize(stringReader);
                        SelectFromConfig(config, newConfig);
                    }
                }
                catch (Exception)
                {
                    var dialog = new AsyncDialog(Activity);
                    dialog.SetMessage(Resource.String.configErrorSelected);
                    await dialog.Show();
                    // A parse failure returns here, so base.OnActivityResult is not reached for
                    // that result and ProcessConfig never runs.
                    return;
                }


                // Unlike LoadConfig, a picked file goes to ProcessConfig even when it held no
                // values; the confirmation dialog then lists only the fields that pass its checks.
                ProcessConfig(config);
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Returns true only when camera, read and write storage are all granted. Otherwise it asks
        /// for all three with the given request code and returns false; the menu action then runs
        /// from OnRequestPermissionsResult after a full grant.
        /// </summary>
        public bool CheckPermissions(int requestCode = 0)
        {
            // All three permissions are required together, so a missing camera permission also
            // blocks export and import.
            if ((ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.Camera) != Permission.Granted)
                || (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.ReadExternalStorage) != Permission.Granted)
                || (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.WriteExternalStorage) != Permission.Granted))
            {
                // The request is asynchronous; the answer arrives in OnRequestPermissionsResult
                // with the same requestCode.
                RequestPermissions(new string[] {
                    Manifest.Permission.Camera,
                    Manifest.Permission.ReadExternalStorage,
                    Manifest.Permission.WriteExternalStorage
                },
                    requestCode);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only the prompts of CheckPermissions reach this in practice. After a full grant it runs
        /// the export when the prompt came from Export, else LoadConfig.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The arrays come back empty when the request was interrupted, so there is nothing to
            // resume.
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // If request is cancelled, the result arrays are empty.
            if (grantResults.Length == 0)
            {
                return;
            }

            // The first denied permission decides which dialog is shown, and the method returns
            // right after. So a single denial out of three ends the flow and runs no action.
            for (int i = 0; i < grantResults.Length; i++)
            {
                var permission = grantResults[i];
                if (permission == Permission.Denied)
                {
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(Activity, permissions[i]))
                    {
                        // We've been denied once before.  Explain why we need the permission, then ask again.
                        AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                        builder.SetMessage(Resource.String.PermissionRequestMessage);
                        // The button only closes the dialog. Nothing is requested again, so the
                        // user has to choose the menu item again to get a new prompt.
                        builder.SetPositiveButton(Resource.String.configAccept, (sender, args) =>
                        {
                            return;
                        });

                        builder.Show();
                        return;
                    }
                    else
                    {
                        // We've been denied AND selected "Never ask again"
                        AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                        builder.SetMessage(GetString(Resource.String.PermissionRequestMessage) + Environment.NewLine + GetString(Resource.String.PermissionGoToSettingsMessage));
                        builder.SetPositiveButton(Resource.String.configAccept, (sender, args) =>
                        {
                            // Opens this app's details page in system settings, where permissions
                            // can be granted by hand.
                            Intent intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                            Uri uri = Uri.FromParts("package", AppInfo.PackageName, null);
                            intent.SetData(uri);
                            // Request code 1 reaches OnActivityResult, which handles only
                            // PickFileResultCode 0. The return from the settings page therefore
                            // goes to the base call alone.
                            StartActivityForResult(intent, 1);
                        });
                        builder.Show();
                        return;
                    }
                }
            }

            // Checks the state again rather than trusting grantResults. With everything granted it
            // returns true without a new prompt. Example: code 1 resumes the export, and code 0
            // (or any other) resumes the import.
            if (CheckPermissions(requestCode))
            {
                if (requestCode == ExportPermissionRequestCode)
                {
                    ExportConfig();
                }
                else
                {
                    LoadConfig(true);
                }
            }

        }

        /// <summary>
        /// Builds a SettingsConfig from the current preferences and payment provider settings,
        /// writes it as XML and opens a share chooser with the file attached. The login password
        /// preference is not exported at all, and payment settings marked as sensitive stay null in
        /// the config.
        /// </summary>
        private void ExportConfig()
        {
            // This is the app-specific external files folder, not the "MelriVik" folder that
            // LoadConfig scans. An exported file is only found automatically after it is copied
            // there; otherwise it has to be picked by hand.
            var file = Activity.GetExternalFilesDir(null);

            var path = System.IO.Path.Combine(file.Path, "AppShellConfig.xml");
            var serializer = new XmlSerializer(typeof(SettingsConfig));

            var paymentService = PaymentService.GetPaymentService();
            // A null list from the service becomes an empty list, so every lookup below yields
            // null instead of throwing.
            List<Setting> settings = paymentService.GetPaymentProviderSettings() ?? new List<Setting>();

            var config = new SettingsConfig()
            {
                Url = Utils.PreferenceUtils.GetUrl(Context),
                UserName = Utils.PreferenceUtils.GetString(Context, "User", ""),
                EftSelectedDevice = (int)paymentService.GetPaymentServiceProvider(ExternalAccessoryType.None),
                EftApiKey = settings.FirstOrDefault(x => x.Key == SettingType.EftApiKey && !x.SensitiveData)?.Value.ToString(),
                EftConnection = settings.FirstOrDefault(x => x.Key == SettingType.EftConnection && !x.SensitiveData)?.Value.ToString(),
                EftEnvironment = settings.FirstOrDefault(x => x.Key == SettingType.EftEnvironment && !x.SensitiveData)?.Value.ToString(),
                EftHostAddress = settings.FirstOrDefault(x => x.Key == SettingType.EftHostAddress && !x.SensitiveData)?.Value.ToString(),
                EftIpAddress = settings.FirstOrDefault(x => x.Key == SettingType.IpAddress && !x.SensitiveData)?.Value.ToString(),
                EftKeyIdentifier = settings.FirstOrDefault(x => x.Key == SettingType.EftKeyIdentifier && !x.SensitiveData)?.Value.ToString(),
                EftMainPort = settings.FirstOrDefault(x => x.Key == SettingType.MainPort && !x.SensitiveData)?.Value.ToString(),
                EftMerchantId = settings.FirstOrDefault(x => x.Key == SettingType.MerchantId && !x.SensitiveData)?.Value.ToString(),
                EftPassword = settings.FirstOrDefault(x => x.Key == SettingType.EftPassword && !x.SensitiveData)?.Value.ToString(),
                EftReceiptLineWidth = settings.FirstOrDefault(x => x.Key == SettingType.ReceiptLineWidth && !x.SensitiveData)?.Value.ToString(),
                EftSaleId = settings.FirstOrDefault(x => x.Key == SettingType.EftSaleId && !x.SensitiveData)?.Value.ToString(),
                EftSecondaryPort = settings.FirstOrDefault(x => x.Key == SettingType.SecondaryPort && !x.SensitiveData)?.Value.ToString(),
                EftSerialNumber = settings.FirstOrDefault(x => x.Key == SettingType.EftSerialNumber && !x.SensitiveData)?.Value.ToString(),
                EftSoftwareManufacturer = settings.FirstOrDefault(x => x.Key == SettingType.SoftwareManufacturer && !x.SensitiveData)?.Value.ToString(),
                EftSoftwareName = settings.FirstOrDefault(x => x.Key == SettingType.SoftwareName && !x.SensitiveData)?.Value.ToString(),
                EftSoftwareVersion = settings.FirstOrDefault(x => x.Key == SettingType.SoftwareVersion && !x.SensitiveData)?.Value.ToString(),
                EftTerminalId = settings.FirstOrDefault(x => x.Key == SettingType.TerminalId && !x.SensitiveData)?.Value.ToString(),
                EftTimeout = settings.FirstOrDefault(x => x.Key == SettingType.Timeout && !x.SensitiveData)?.Value.ToString(),
                EftUserFieldOnReceipt = settings.FirstOrDefault(x => x.Key == SettingType.UserFieldOnReceipt && !x.SensitiveData)?.Value.ToString(),
                EftVersion = settings.FirstOrDefault(x => x.Key == SettingType.EftVersion && !x.SensitiveData)?.Value.ToString(),
                PrinterModel = Utils.PreferenceUtils.GetInt(Context, "PrinterModel", 0),
                PrinterNetworkAddress = Utils.PreferenceUtils.GetString(Context, "PrinterIpAddress", ""),
                PrinterLanguage = Utils.PreferenceUtils.GetInt(Context, "PrinterLanguage", 0),
                PrinterPrintWidth = Utils.PreferenceUtils.GetInt(Context, "PrinterPrintWidth", 0),
                PrinterSelectedDevice = Utils.PreferenceUtils.GetInt(Context, "SelectedPrinter", 0)
            };

            using (StringWriter sw = new StringWriter())
            {
                // Serialized to a string first, then written with append set to false, so each
                // export replaces the previous file of the same name.
                serializer.Serialize(sw, config);

                var xml = sw.ToString();
                using (StreamWriter outputFile = new StreamWriter(path, false))
                {
                    outputFile.Write(xml);
                }

            }

            var intent = new Intent(Intent.ActionSend);
            var myFile = new Java.IO.File(path);
            // FileProvider wraps the file in a content URI that the receiving app can read. The
            // authority string must match a provider declared in the app manifest, or
            // GetUriForFile throws.
            var uri = FileProvider.GetUriForFile(Activity, "com.melrivik.appshell", myFile);

            intent.PutExtra(Intent.ExtraSubject, "FendaTix App Config");
            intent.PutExtra(Intent.ExtraStream, uri);

            // The mail MIME type steers the chooser toward email apps, and the file travels as the
            // ExtraStream attachment.
            intent.SetType("message/rfc822");
            var chooserIntent = Intent.CreateChooser(intent, "Send mail...");
            chooserIntent.SetFlags(ActivityFlags.ClearTop);
            Activity.StartActivity(chooserIntent);
        }

        /// <summary>
        /// Supplies the two settings pages and keeps the instances it creates, so GoBack can reach
        /// the general page. The instances are made lazily in GetItem, and they stay null until the
        /// pager first asks for each position.
        /// </summary>
        class SettingsPagerAdapter : FragmentStatePagerAdapter
        {
            private readonly Context context;
            public GeneralSettingsFragment GeneralSettingsFragment { get; private set; }
            public ExternalAccessorySettingsFragment ExternalAccessorySettingsFragment { get; private set; }

            /// <summary>
            /// Used when the runtime wraps an existing Java-side adapter. It does not set context,
            /// which only the other constructor assigns.
            /// </summary>
            public SettingsPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {

            }

            public SettingsPagerAdapter(Context context, FragmentManager fm) : base(fm)
            {
                this.context = context;
            }

            /// <summary>
            /// Position 0 is the general page and every other position gives the accessory page.
            /// Because Count is 2, only positions 0 and 1 occur, and each page is created at most
            /// once per adapter.
            /// </summary>
            public override Fragment GetItem(int position)
            {
                if (position == 0)
                {
                    if (GeneralSettingsFragment == null)
                        GeneralSettingsFragment = new GeneralSettingsFragment();
                    return GeneralSettingsFragment;
                }
                else
                {
                    if (ExternalAccessorySettingsFragment == null)
                        ExternalAccessorySettingsFragment = new ExternalAccessorySettingsFragment();
                    return ExternalAccessorySettingsFragment;
                }
            }

            /// <summary>
            /// Titles are read from resources through the context given to the constructor, in the
            /// same position order as GetItem.
            /// </summary>
            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
            {
                if (position == 0)
                {
                    return new Java.Lang.String(context.GetString(Resource.String.GeneralSettings));
                }
                else
                {
                    return new Java.Lang.String(context.GetString(Resource.String.ExternalAccessorySettings));
                }
            }

            /// <summary>
            /// Fixes the pager at two pages, which matches the two branches of GetItem and
            /// GetPageTitleFormatted.
            /// </summary>
            public override int Count => 2;
        }
    }
}
