/*
 * Base activity that locks each screen to landscape or portrait from the saved "LandscapeModeOn"
 * preference as soon as it is created, so every subclass inherits this orientation rule.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using SytaNia.Utils;

namespace SytaNia.Activities.Base
{
    public class BaseActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CheckPhoneOrientation();
        }

        public void CheckPhoneOrientation()
        {
            // A missing preference reads as false, so the screen defaults to portrait; because
            // this method is public, it can be called again to apply a changed setting.
            if (PreferenceUtils.GetBool(this, "LandscapeModeOn", false))
            {
                RequestedOrientation = ScreenOrientation.Landscape;
            }
            else
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
