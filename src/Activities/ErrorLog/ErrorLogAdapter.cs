/*
 * Feeds a RecyclerView with log entries and routes taps back to the caller. Each row gets a
 * coloured marker for its level, the entry's timestamp as its title, and its message as the body,
 * with the stack trace added when one exists. A holder reports a tap as a position; the adapter
 * looks up that entry and passes it to the listener given at construction. Until SetItems is
 * called the list is null and the count is 0.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using static SytaNia.Utils.PreferenceUtils;
using MelriVik.Omni.Domain.DataModel.Base.Log;

namespace SytaNia.Activities.ErrorLog
{
    internal class ErrorLogAdapter : RecyclerView.Adapter
    {
        private Action<MelriVik.Omni.Domain.DataModel.Base.Log.Log> itemClickedListener;
        private List<MelriVik.Omni.Domain.DataModel.Base.Log.Log> logs;

        public ErrorLogAdapter(Action<MelriVik.Omni.Domain.DataModel.Base.Log.Log> itemClickedListener)
        {
            this.itemClickedListener = itemClickedListener;
        }

        /// <summary>
        /// The caller's list is kept by reference rather than copied. NotifyDataSetChanged then
        /// rebinds every row.
        /// </summary>
        public void SetItems(List<MelriVik.Omni.Domain.DataModel.Base.Log.Log> logs)
        {
            this.logs = logs;
            this.NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get
            {
                if (logs == null)
                {
                    return 0;
                }
                return logs.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            MelriVik.Omni.Domain.DataModel.Base.Log.Log item = logs[position];
            var itemHolder = holder as LogViewHolder;
            if (item != null && itemHolder != null)
            {
                itemHolder.Type.SetBackgroundResource(GetItemTypeColor(item.LogLevel));
                // "F" is the full date/time pattern: a long date followed by a long time.
                // ErrorLogFragment uses the same format for its dialog titles.
                itemHolder.ItemTitle.Text = item.TimeStamp.ToString("F");
                itemHolder.ItemBody.Text = item.Message;
                // The stack trace goes after one blank line, and only when it is non-empty, so
                // entries without one show just the message.
                if (!String.IsNullOrEmpty(item.Stacktrace))
                {
                    itemHolder.ItemBody.Text = itemHolder.ItemBody.Text + System.Environment.NewLine + System.Environment.NewLine + item.Stacktrace;
                }
            }
        }

        /// <summary>
        /// Sys and any level without its own case fall back to the info drawable.
        /// </summary>
        private int GetItemTypeColor(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Err:
                    return Resource.Drawable.logtype_error;
                case LogLevel.Warning:
                    return Resource.Drawable.logtype_warning;
                case LogLevel.Sys:
                default:
                    return Resource.Drawable.logtype_info;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View root = ViewUtils.Inflate(Android.Views.LayoutInflater.From(parent.Context), Resource.Layout.LogItemLayout, parent);
            // The lambda reads the logs field when the tap happens, so it sees the list from the
            // latest SetItems call rather than the list present when the holder was made.
            LogViewHolder holder = new LogViewHolder(root, position =>
            {
                var item = logs[position];
                if (itemClickedListener != null && item != null)
                {
                    itemClickedListener(item);
                }
            });
            return holder;
        }
    }
}
