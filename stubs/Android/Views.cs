// Stand-in for Mono.Android (Android.Views, Android.Widget): views built from layouts, with ids,
// visibility, text and click listeners; menus, the layout inflater, key events, toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 2,
        Fullscreen = 4,
        ImmersiveSticky = 4096
    }

    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SoftInput
    {
        AdjustPan = 32
    }

    [Flags]
    public enum GravityFlags
    {
        Right = 5
    }

    public enum Keycode
    {
        Back = 4,
        VolumeUp = 24,
        VolumeDown = 25
    }

    public enum KeyEventActions
    {
        Down = 0
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            // The key code is dropped. Android's KeyEvent keeps it and returns it as KeyCode.
            Action = action;
        }

        public KeyEventActions Action { get; }
    }

    public class InflateException : Java.Lang.Throwable
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private IOnClickListener clickListener;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public ViewStates Visibility { get; set; } = ViewStates.Visible;

        public StatusBarVisibility SystemUiVisibility { get; set; }

        /// <summary>The drawable or colour resource last set as background.</summary>
        internal int BackgroundResource { get; private set; }

        public event EventHandler Click;

        public void SetOnClickListener(IOnClickListener listener)
        {
            clickListener = listener;
        }

        public bool PerformClick()
        {
            bool handled = false;
            if (clickListener != null)
            {
                clickListener.OnClick(this);
                handled = true;
            }
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
                handled = true;
            }
            return handled;
        }

        public void SetBackgroundResource(int resid)
        {
            // The id is only recorded. Android loads the drawable and throws
            // Resources.NotFoundException for an id it does not know.
            BackgroundResource = resid;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            if (id == NoId)
            {
                return null;
            }
            return Find(id);
        }

        internal virtual View Find(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        internal List<View> Children
        {
            get
            {
                lock (children)
                {
                    return children.ToList();
                }
            }
        }

        public virtual void AddView(View child)
        {
            lock (children)
            {
                children.Add(child);
            }
        }

        public void RemoveAllViews()
        {
            lock (children)
            {
                children.Clear();
            }
        }

        internal override View Find(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in Children)
            {
                var found = child.Find(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        /// <summary>Builds the layout's view tree; attached to root, root is returned, as on Android.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Device.Resources.Inflate(resource, context);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }

    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new ViewGroup(context);
        }

        public View DecorView { get; }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetTitle(string title);
    }

    public interface IMenu
    {
        IMenuItem Add(int titleRes);
        IMenuItem FindItem(int id);
    }

    internal class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title)
        {
            ItemId = id;
            Title = title;
        }

        public int ItemId { get; }

        internal string Title { get; private set; }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public override string ToString()
        {
            return Title;
        }
    }

    internal class Menu : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItem> items = new List<MenuItem>();

        internal IReadOnlyList<MenuItem> Items => items;

        internal IMenuItem AddItem(int id, string title)
        {
            var item = new MenuItem(id, title);
            items.Add(item);
            return item;
        }

        public IMenuItem Add(int titleRes)
        {
            return AddItem(0, Device.Resources.GetString(titleRes));
        }

        public IMenuItem FindItem(int id)
        {
            return items.FirstOrDefault(i => i.ItemId == id);
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater()
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            Device.Resources.InflateMenu(menuRes, menu);
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; } = "";
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public enum ToastLength
    {
        Short = 0
    }

    /// <summary>A toast: shown means recorded on the phone's screen log.</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            // The duration is ignored here. Android shows the toast for a shorter or longer time
            // depending on it.
            return new Toast(Device.Resources.GetString(resId));
        }

        public void Show()
        {
            Device.ShowToast(text);
        }
    }
}
