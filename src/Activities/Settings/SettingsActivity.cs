using Android.App;
using Android.Content;
using Android.OS;
using SytaNia.Activities.Base;
using SytaNia.Utils;

namespace SytaNia.Activities.Settings
{
    /// <summary>
    /// Hosts SettingsFragment. Opening it sets "SettingsOpened", so the web view screen clears its
    /// cookies and reloads when it next starts or resumes.
    /// </summary>
    [Activity(Label = "Settings")]
    [IntentFilter(new[] { Intent.ActionMain }, Categories = new[] { Intent.CategoryLauncher })]
    public class SettingsActivity : BaseActivity
    {
        private SettingsFragment settingsFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.settings_activity);
            settingsFragment = new SettingsFragment();
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.settings_container, settingsFragment).Commit();
            PreferenceUtils.SetBool(this, "SettingsOpened", true);
        }

        public override void OnBackPressed()
        {
            settingsFragment.GoBack();
        }
    }
}
