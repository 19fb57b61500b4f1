// Stand-in for Mono.Android (Android.App) and the Android Support libraries (Android.Support.V7.App,
// Android.Support.V4.App): the application, activities and their lifecycle, fragments and the
// fragment manager, alert dialogs, permissions.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Only Ok is defined in this stub. Android's Result also has Canceled (0) and FirstUser (1).
    /// </summary>
    public enum Result
    {
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string TaskAffinity { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }

    /// <summary>The running application; its instance is the application context.</summary>
    public class Application : Android.Content.Context
    {
        internal Application()
        {
        }

        public static Android.Content.Context Context => Device.Application;

        public override Android.Content.Context ApplicationContext => this;
    }

    public class Activity : Android.Content.Context
    {
        private ViewGroup decor;
        private Window window;

        public Activity()
        {
        }

        internal bool IsResumed { get; set; }
        internal bool IsCreating { get; set; }
        internal bool IsDestroyed { get; set; }
        internal Menu OptionsMenu { get; set; }

        public Intent Intent { get; set; }

        public bool IsFinishing { get; internal set; }

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Window Window
        {
            get
            {
                if (window == null)
                {
                    window = new Window(this);
                    decor = (ViewGroup)window.DecorView;
                }
                return window;
            }
        }

        internal ViewGroup Decor
        {
            get
            {
                _ = Window;
                return decor;
            }
        }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public MenuInflater MenuInflater => new MenuInflater();

        public void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        }

        public void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            Decor.AddView(view);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Decor.FindViewById<T>(id);
        }

        public View FindViewById(int id)
        {
            return Decor.FindViewById(id);
        }

        public override void StartActivity(Intent intent)
        {
            Device.StartActivity(intent, this, null);
        }

        public virtual void Finish()
        {
            Device.Finish(this);
        }

        /// <summary>There is one thread for the app's screens: the action runs at once, on the caller's thread.</summary>
        public void RunOnUiThread(Action action)
        {
            // On Android, a call from another thread posts the action to the UI thread's queue. It
            // runs at once only when the caller is already on the UI thread.
            action();
        }

        public void InvalidateOptionsMenu()
        {
            OptionsMenu = null;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        /// <summary>
        /// Android passes the saved Bundle when it re-creates an activity. This stub always passes
        /// null, so restore-from-state branches never run.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        /// <summary>The fragments attached to this activity, nested ones after their parent.</summary>
        internal virtual IEnumerable<Android.Support.V4.App.Fragment> AllFragments => Enumerable.Empty<Android.Support.V4.App.Fragment>();
    }

    /// <summary>A window on top of the screen; shown dialogs are listed by the phone.</summary>
    public class Dialog : Java.Lang.Object
    {
        internal readonly SortedDictionary<int, Button> ButtonViews = new SortedDictionary<int, Button>();

        internal Dialog(Android.Content.Context context)
        {
            Context = context;
        }

        public Android.Content.Context Context { get; }

        internal string TitleText { get; set; }

        internal string MessageText { get; set; }

        public virtual void Show()
        {
            Device.ShowDialog(this);
        }

        public void Dismiss()
        {
            Device.DismissDialog(this);
        }

        internal void PutButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (sender, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(which));
                Dismiss();
            };
            ButtonViews[which] = button;
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Android.Content.Context context) : base(context)
        {
        }

        public void SetTitle(string title)
        {
            TitleText = title;
        }

        public void SetMessage(string message)
        {
            MessageText = message;
        }

        /// <summary>Sets the positive button (the old single-button form).</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            PutButton((int)DialogButtonType.Positive, text, handler);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly DialogSpec spec;

            public Builder(Android.Content.Context context)
            {
                spec = new DialogSpec(context);
            }

            public Builder SetTitle(int titleId) { spec.Title = Device.Resources.GetString(titleId); return this; }
            public Builder SetMessage(int messageId) { spec.Message = Device.Resources.GetString(messageId); return this; }
            public Builder SetMessage(string message) { spec.Message = message; return this; }
            /// <summary>
            /// The argument is ignored in this stub. On Android, false stops the back key and
            /// outside touches from cancelling the dialog.
            /// </summary>
            public Builder SetCancelable(bool cancelable) { return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { spec.Button(DialogButtonType.Positive, textId, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) { spec.Button(DialogButtonType.Negative, textId, handler); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) { spec.Button(DialogButtonType.Neutral, textId, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(spec.Context);
                spec.ApplyTo(dialog);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>What a dialog builder collects before it creates the dialog.</summary>
    internal class DialogSpec
    {
        private readonly List<Tuple<DialogButtonType, string, EventHandler<DialogClickEventArgs>>> buttons = new List<Tuple<DialogButtonType, string, EventHandler<DialogClickEventArgs>>>();

        internal DialogSpec(Android.Content.Context context)
        {
            Context = context;
        }

        internal Android.Content.Context Context { get; }
        internal string Title { get; set; }
        internal string Message { get; set; }

        internal void Button(DialogButtonType which, int textId, EventHandler<DialogClickEventArgs> handler)
        {
            Button(which, Device.Resources.GetString(textId), handler);
        }

        internal void Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttons.Add(Tuple.Create(which, text, handler));
        }

        internal void ApplyTo(Dialog dialog)
        {
            dialog.TitleText = Title;
            dialog.MessageText = Message;
            foreach (var button in buttons)
            {
                dialog.PutButton((int)button.Item1, button.Item2, button.Item3);
            }
        }
    }
}

namespace Android.Support.V7.App
{
    using Android.App;

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public float Elevation { get; set; }
    }

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        private readonly ActionBar actionBar = new ActionBar();

        public ActionBar SupportActionBar => actionBar;
    }

    public class AppCompatDialog : Dialog
    {
        internal AppCompatDialog(Android.Content.Context context) : base(context)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        internal AlertDialog(Android.Content.Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly DialogSpec spec;

            public Builder(Android.Content.Context context)
            {
                spec = new DialogSpec(context);
            }

            public Builder SetTitle(string title) { spec.Title = title; return this; }
            public Builder SetMessage(string message) { spec.Message = message; return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { spec.Button(DialogButtonType.Positive, textId, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(spec.Context);
                spec.ApplyTo(dialog);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}

namespace Android.Support.V4.App
{
    using Android.App;

    public class FragmentActivity : Activity
    {
        private FragmentManager supportFragmentManager;

        public FragmentManager SupportFragmentManager => supportFragmentManager ?? (supportFragmentManager = new FragmentManager(this, null));

        internal override IEnumerable<Fragment> AllFragments => supportFragmentManager == null ? Enumerable.Empty<Fragment>() : supportFragmentManager.AllFragments;
    }

    public static class ActivityCompat
    {
        /// <summary>Answers what the host set with Phone.SetRationale (false when unset).</summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return Device.ShouldShowRationale(permission);
        }
    }

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;

        public Fragment()
        {
        }

        public FragmentActivity Activity { get; internal set; }

        public Android.Content.Context Context => Activity;

        public Bundle Arguments { get; set; }

        public bool HasOptionsMenu { get; set; }

        public Android.Views.View View { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => childFragmentManager ?? (childFragmentManager = new FragmentManager(null, this));

        internal bool MenuVisible { get; set; } = true;

        internal bool IsResumed { get; set; }

        internal IEnumerable<Fragment> ChildFragments => childFragmentManager == null ? Enumerable.Empty<Fragment>() : childFragmentManager.AllFragments;

        public void SetMenuVisibility(bool menuVisible)
        {
            MenuVisible = menuVisible;
        }

        public string GetString(int resId)
        {
            return Device.Resources.GetString(resId);
        }

        public void StartActivity(Intent intent)
        {
            Device.StartActivity(intent, this, null);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.StartActivity(intent, this, requestCode);
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Device.RequestPermissions(this, permissions, requestCode);
        }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }
    }

    /// <summary>
    /// Keeps the fragments of an activity (or, as a child manager, of a fragment) and attaches each
    /// one: Activity set, OnCreateView, its view added to the container, resumed with the activity.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly Fragment parent;
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        private FragmentActivity Host => activity ?? parent?.Activity;

        public IList<Fragment> Fragments
        {
            get
            {
                lock (fragments)
                {
                    return fragments.ToList();
                }
            }
        }

        internal IEnumerable<Fragment> AllFragments
        {
            get
            {
                foreach (var fragment in Fragments)
                {
                    yield return fragment;
                    foreach (var child in fragment.ChildFragments)
                    {
                        yield return child;
                    }
                }
            }
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        internal void Attach(Fragment fragment, ViewGroup container)
        {
            var host = Host;
            fragment.Activity = host;
            fragment.FragmentManager = this;
            lock (fragments)
            {
                // A fragment that is already listed is not added again, but its OnCreateView still
                // runs and its new view is still added to the container.
                if (!fragments.Contains(fragment))
                {
                    fragments.Add(fragment);
                }
            }
            var view = fragment.OnCreateView(LayoutInflater.From(host), container, null);
            fragment.View = view;
            if (view != null && container != null)
            {
                container.AddView(view);
            }
            if (host != null)
            {
                host.InvalidateOptionsMenu();
                if (host.IsResumed)
                {
                    Device.ResumeFragments(host);
                }
            }
        }

        internal Android.Views.View FindContainer(int containerViewId)
        {
            if (parent != null)
            {
                return parent.View?.FindViewById(containerViewId);
            }
            return activity.FindViewById(containerViewId);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            // On Android, Replace first removes the fragments already in that container. This stub
            // only attaches the new one, so earlier fragments stay in the list and their views
            // stay in the container.
            steps.Add(() => manager.Attach(fragment, Container(containerViewId)));
            return this;
        }

        private ViewGroup Container(int containerViewId)
        {
            return manager.FindContainer(containerViewId) as ViewGroup
                ?? throw new ArgumentException("No view found for id 0x" + containerViewId.ToString("x") + " for fragment");
        }

        /// <summary>Runs the transaction at once.</summary>
        public int Commit()
        {
            // Android schedules a committed transaction to run later on the main thread. This stub
            // runs every step during Commit, so a missing container throws from Commit itself.
            foreach (var step in steps)
            {
                step();
            }
            // Always 0 here. Android returns the back stack entry's id, or a negative number when
            // the transaction was not added to the back stack.
            return 0;
        }
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        protected FragmentStatePagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentStatePagerAdapter(FragmentManager fm)
        {
            FragmentManager = fm;
        }

        internal FragmentManager FragmentManager { get; }

        public abstract Fragment GetItem(int position);

        internal override Fragment Page(int position) => GetItem(position);

        internal override FragmentManager PageManager => FragmentManager;
    }
}
