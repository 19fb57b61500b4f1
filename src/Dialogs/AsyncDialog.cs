/*
 * Lets a caller await which button of an alert dialog was pressed. The Set methods fill an
 * AlertDialog.Builder, each button's handler completes one shared TaskCompletionSource, and Show
 * builds the dialog and returns that source's task. Set the buttons before calling Show, and show
 * each instance only once, because its task can complete only once.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace SytaNia.Dialogs
{
    /// <summary>
    /// An alert dialog whose Show can be awaited: it completes with the button pressed. A dialog
    /// given no button gets an "ok" button, so it can always be closed.
    /// </summary>
    public class AsyncDialog
    {
        public enum PosDialogResult
        {
            Positive,
            Negative,
            Neutral
        }

        private readonly AlertDialog.Builder builder;
        /// <summary>
        /// TrySetResult is used so that a second completion is ignored rather than throwing, and
        /// the task keeps the first answer.
        /// </summary>
        private readonly TaskCompletionSource<PosDialogResult> result = new TaskCompletionSource<PosDialogResult>();
        private bool hasButton = false;

        public AsyncDialog(Context context)
        {
            builder = new AlertDialog.Builder(context);
            // Not cancelable: back and outside touches cannot close it on Android, so only a
            // button closes it and completes the task.
            builder.SetCancelable(false);
        }

        public void SetTitle(int title)
        {
            builder.SetTitle(title);
        }

        public void SetMessage(int message)
        {
            builder.SetMessage(message);
        }

        public void SetMessage(string message)
        {
            builder.SetMessage(message);
        }

        public void SetPositiveButton(int text)
        {
            hasButton = true;
            builder.SetPositiveButton(text, (sender, args) => result.TrySetResult(PosDialogResult.Positive));
        }

        public void SetNegativeButton(int text)
        {
            hasButton = true;
            builder.SetNegativeButton(text, (sender, args) => result.TrySetResult(PosDialogResult.Negative));
        }

        public void SetNeutralButton(int text)
        {
            hasButton = true;
            builder.SetNeutralButton(text, (sender, args) => result.TrySetResult(PosDialogResult.Neutral));
        }

        public Task<PosDialogResult> Show()
        {
            // Without this button, a dialog that cannot be cancelled could never close, and its
            // task would never complete.
            if (!hasButton)
            {
                SetPositiveButton(Resource.String.ok);
            }
            builder.Show();
            return result.Task;
        }
    }
}
