using Android.Support.V4.App;

namespace SytaNia.Activities.Settings
{
    /// <summary>
    /// The payment device tab of the settings screen.
    /// </summary>
    public class ExternalAccessorySettingsFragment : Fragment
    {
    }
}
