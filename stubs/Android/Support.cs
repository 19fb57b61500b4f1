// Stand-in for the Android Support libraries (Android.Support.V4.View, Android.Support.V4.Content,
// Android.Support.Design.Widget, Android.Support.V7.Widget): the view pager and its tabs, the
// recycler view, the popup menu, colour and permission look-ups, the file provider.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Views;

namespace Android.Support.V4.View
{
    using Android.Support.V4.App;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        internal virtual Fragment Page(int position) => null;

        internal virtual FragmentManager PageManager => null;
    }

    /// <summary>
    /// Given an adapter, creates every page and attaches its fragment, the first page shown (its
    /// menu offered); a TabLayout placed inside it in the layout takes the page titles as tabs.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;

        public ViewPager(Context context) : base(context)
        {
        }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                if (adapter == null)
                {
                    return;
                }
                var titles = new List<string>();
                for (int i = 0; i < adapter.Count; i++)
                {
                    titles.Add(adapter.GetPageTitleFormatted(i)?.ToString());
                    var fragment = adapter.Page(i);
                    if (fragment != null)
                    {
                        fragment.SetMenuVisibility(i == 0);
                        adapter.PageManager.Attach(fragment, this);
                    }
                }
                foreach (var tabs in Children.OfType<Android.Support.Design.Widget.TabLayout>())
                {
                    tabs.SetTabs(titles);
                }
            }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class TabLayout : ViewGroup
    {
        public const int ModeScrollable = 0;
        public const int GravityCenter = 1;

        private readonly List<Tab> tabs = new List<Tab>();

        public TabLayout(Context context) : base(context)
        {
        }

        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        public int TabCount => tabs.Count;

        public Tab GetTabAt(int index)
        {
            return index >= 0 && index < tabs.Count ? tabs[index] : null;
        }

        /// <summary>
        /// Both colours are ignored. Android's TabLayout applies them to the tab text.
        /// </summary>
        public void SetTabTextColors(int normalColor, int selectedColor)
        {
        }

        internal void SetTabs(List<string> titles)
        {
            tabs.Clear();
            tabs.AddRange(titles.Select(title => new Tab(title)));
        }

        public sealed class Tab : Java.Lang.Object
        {
            internal Tab(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>A list: its adapter's rows are created and bound, one holder per item, when the data changes.</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        private Adapter adapter;
        private readonly object bindLock = new object();
        private readonly List<ViewHolder> holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context)
        {
        }

        public bool HasFixedSize { get; set; }

        /// <summary>
        /// The manager is ignored here. Android's RecyclerView lays out no rows until a layout
        /// manager is set, but this stub still builds a row for every item in Rebind.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout)
        {
        }

        public void AddItemDecoration(ItemDecoration decor)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.Owner = null;
            }
            this.adapter = adapter;
            if (adapter != null)
            {
                adapter.Owner = this;
            }
            Rebind();
        }

        internal void Rebind()
        {
            lock (bindLock)
            {
                // The rows bound to the old data are gone: their holders have no position any more.
                holders.ForEach(old => old.AdapterPosition = NoPosition);
                holders.Clear();
                RemoveAllViews();
                if (adapter == null)
                {
                    return;
                }
                // Android creates and binds holders only for the rows in view and reuses them as
                // the list scrolls. Here every item gets a new holder on each rebind, so an
                // adapter with 500 items creates 500 holders each time NotifyDataSetChanged is
                // called.
                for (int i = 0; i < adapter.ItemCount; i++)
                {
                    var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                    holder.AdapterPosition = i;
                    adapter.OnBindViewHolder(holder, i);
                    holders.Add(holder);
                    AddView(holder.ItemView);
                }
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner { get; set; }

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged()
            {
                Owner?.Rebind();
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }

            public int AdapterPosition { get; internal set; } = NoPosition;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }

    /// <summary>A popup menu: shown means listed by the phone, where the host clicks an item.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        private IOnMenuItemClickListener listener;

        public interface IOnMenuItemClickListener
        {
            bool OnMenuItemClick(IMenuItem item);
        }

        public PopupMenu(Context context, View anchor, int gravity)
        {
            Menu = new Menu();
        }

        public IMenu Menu { get; }

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener)
        {
            this.listener = listener;
        }

        public void Show()
        {
            Device.ShowPopup(this);
        }

        public void Dismiss()
        {
            Device.DismissPopup(this);
        }

        internal bool Click(IMenuItem item)
        {
            Dismiss();
            return listener != null && listener.OnMenuItemClick(item);
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return Device.Resources.GetColor(id);
        }

        /// <summary>Answers what the host set with Phone.SetPermission (denied when unset).</summary>
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Device.IsGranted(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    public class FileProvider : ContentProvider
    {
        /// <summary>content://authority/path-in-the-device-folder; throws for an authority the manifest does not declare.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (!Device.Resources.ProviderAuthorities.Contains(authority))
            {
                throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            }
            var root = Path.GetFullPath(Device.Folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = file.AbsolutePath;
            if (!full.StartsWith(root))
            {
                throw new ArgumentException("Failed to find configured root that contains " + full);
            }
            var relative = full.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
            return Android.Net.Uri.Parse("content://" + authority + "/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString)));
        }
    }
}

namespace Android.Content
{
    public abstract class ContentProvider : Java.Lang.Object
    {
    }
}
