using Android.Support.V4.App;

namespace SytaNia.Activities.Settings
{
    /// <summary>
    /// The general tab of the settings screen.
    /// </summary>
    public class GeneralSettingsFragment : Fragment
    {
        /// <summary>
        /// The tab has no steps of its own to go back through, so back closes the settings screen.
        /// </summary>
        public void GoBack()
        {
            Activity.Finish();
        }
    }
}
