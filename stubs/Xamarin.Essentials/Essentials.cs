// Stand-in for Xamarin.Essentials (DeviceInfo, AppInfo): the stand-in phone's make and version, and
// the app's package name from its manifest.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model => Android.OS.Build.Model;

        public static string Manufacturer => Android.OS.Build.Manufacturer;

        public static string VersionString => Android.OS.Build.VERSION.Release;
    }

    public static class AppInfo
    {
        public static string PackageName => Android.App.Application.Context.PackageName;
    }
}
