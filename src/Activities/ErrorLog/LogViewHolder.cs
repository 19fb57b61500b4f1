using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SytaNia.Activities.ErrorLog
{
    /// <summary>
    /// Row view for one log entry; forwards clicks as the adapter position so the adapter picks the
    /// entry.
    /// </summary>
    public class LogViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private Action<int> itemClicked;
        public View Type { get; private set; }
        public TextView ItemTitle { get; private set; }
        public TextView ItemBody { get; private set; }
        public LogViewHolder(View itemView, Action<int> itemClicked) : base(itemView)
        {
            Type = itemView.FindViewById<View>(Resource.Id.log_item_type);
            ItemTitle = itemView.FindViewById<TextView>(Resource.Id.log_item_title);
            ItemBody = itemView.FindViewById<TextView>(Resource.Id.log_item_body);
            this.itemClicked = itemClicked;
            itemView.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // AdapterPosition is NO_POSITION (-1) while the layout is updating; such a click is
            // dropped, as the adapter's handler indexes its entries with the position.
            if (AdapterPosition != RecyclerView.NoPosition)
            {
                itemClicked(AdapterPosition);
            }
        }
    }
}
