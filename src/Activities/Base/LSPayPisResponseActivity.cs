using Android.App;
using Android.Content;

namespace SytaNia.Activities.Base
{
    [Activity(Label = "")]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "DordaVia.AppShell.LSPayPisResponseActivity", Categories = new[] { Intent.CategoryDefault})]
    public class LSPayPisResponseActivity : WebViewActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Copying the incoming intent carries the provider's return link and extras over to
            // the web view screen.
            var intentTwo = new Intent(Intent);
            intentTwo.SetClass(this, typeof(WebViewActivity));
            // ClearTop with SingleTop reuses an open web view screen and closes screens above it.
            intentTwo.AddFlags(ActivityFlags.ClearTop);
            intentTwo.AddFlags(ActivityFlags.SingleTop);
            StartActivity(intentTwo);
            // Finishing keeps this screen off the back stack.
            Finish();
        }
    }
}
