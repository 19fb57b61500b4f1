using Android.Views;

namespace SytaNia
{
    public static class ViewUtils
    {
        /// <summary>
        /// Inflates a layout for the parent without attaching it, as list rows and fragment pages
        /// need.
        /// </summary>
        public static View Inflate(LayoutInflater inflater, int layoutId, ViewGroup parent)
        {
            return inflater.Inflate(layoutId, parent, false);
        }
    }
}
