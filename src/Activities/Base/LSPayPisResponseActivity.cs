/*
 * Receives view intents with the custom scheme below and relays the same intent to
 * WebViewActivity, then closes itself.
 */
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
            var webViewIntent = new Intent(Intent);
            webViewIntent.SetClass(this, typeof(WebViewActivity));
            // ClearTop with SingleTop lets an existing WebViewActivity in the task get this intent
            // rather than stacking a new copy.
            webViewIntent.AddFlags(ActivityFlags.ClearTop);
            webViewIntent.AddFlags(ActivityFlags.SingleTop);
            StartActivity(webViewIntent);
            Finish();
        }
    }
}
