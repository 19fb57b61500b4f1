using System;
using Android.Content;

namespace SytaNia.Activities
{
    public partial class WebViewActivity
    {
        /// <summary>
        /// Hands the hardware scanner's broadcasts, registered in OnResume, to BroadcastReceived.
        /// </summary>
        private class Receiver : BroadcastReceiver
        {
            private readonly Action<Intent> onReceived;

            public Receiver(Action<Intent> onReceived)
            {
                this.onReceived = onReceived;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                onReceived(intent);
            }
        }

        private partial class MyWebViewClient
        {
            /// <summary>
            /// Runs on the thread OnPageStarted starts: after 8 seconds the load counts as failed
            /// unless OnPageFinished has cleared timeout by then. The failure is posted to the UI
            /// thread, which owns the views it changes.
            /// </summary>
            private void WaitForPageLoadTimeout(Action onTimeout)
            {
                Java.Lang.Thread.Sleep(8000);
                if (timeout)
                {
                    new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(onTimeout);
                }
            }
        }
    }
}
