using Android.Content;
using Android.Support.V7.Widget;

namespace SytaNia
{
    /// <summary>
    /// The rows' plain default spacing: it draws nothing of its own.
    /// </summary>
    public class DefaultItemDecoration : RecyclerView.ItemDecoration
    {
        public DefaultItemDecoration(Context context)
        {
        }
    }
}
