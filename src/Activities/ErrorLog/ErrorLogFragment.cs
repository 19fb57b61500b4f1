/*
 * Shows the log entries of one type, filtered by a level stored in preferences under
 * "LogLevelDisplay", and lets the user change that level or share the logs. OnCreateView reads the
 * type from the arguments, builds the list and its adapter, and starts an asynchronous load.
 * LoadLogs fills the logs field, which both the adapter and the text export read. The options menu
 * labels itself with the current level, and choosing a level from the popup saves it, rebuilds the
 * menu and reloads. Sharing writes either the loaded entries or a copy of the SQLite database into
 * the app's external files folder. It then offers that file through a FileProvider URI in a mail
 * chooser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Nio.Channels;
using SytaNia.Dialogs;
using static SytaNia.Utils.PreferenceUtils;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Infrastructure.Data.SQLite;
using MelriVik.Omni.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Infrastructure.Data.SQLite.Logs;
using FileProvider = Android.Support.V4.Content.FileProvider;
using File = Java.IO.File;
using Android.Support.V7.App;

namespace SytaNia.Activities.ErrorLog
{
    public class ErrorLogFragment : Android.Support.V4.App.Fragment, PopupMenu.IOnMenuItemClickListener
    {
        private List<MelriVik.Omni.Domain.DataModel.Base.Log.Log> logs;
        private LogType logType;
        private LogService logService;
        private ErrorLogAdapter adapter;
        private RecyclerView logRecyclerView;

        public static ErrorLogFragment NewInstance() => new ErrorLogFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A new service and repository are created on every view creation.
            logService = new LogService(new LogRepository());

            // With no arguments or no "LogType" key the page shows Basic entries. That is the case
            // for NewInstance, which sets no arguments.
            if (Arguments != null && Arguments.ContainsKey("LogType"))
            {
                logType = (LogType)Arguments.GetInt("LogType");
            }
            else
            {
                logType = LogType.Basic;
            }

            // Without HasOptionsMenu, OnCreateOptionsMenu and OnOptionsItemSelected are not called
            // on this fragment.
            HasOptionsMenu = true;
            View root = ViewUtils.Inflate(inflater, Resource.Layout.LogFragmentLayout, null);
            logRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            logRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            logRecyclerView.HasFixedSize = true;
            logRecyclerView.AddItemDecoration(new DefaultItemDecoration(Activity));
            adapter = new ErrorLogAdapter(ItemClicked);
            logRecyclerView.SetAdapter(adapter);

            // Because LoadLogs is async void it returns at its first await. The view is returned
            // empty and fills in when the query completes.
            LoadLogs();

            return root;
        }

        /// <summary>
        /// The method is async void, so any failure has to be handled inside it. A failed query
        /// shows the logerror dialog and leaves logs and the adapter unchanged. When no level has
        /// been saved yet, Sys is used.
        /// </summary>
        private async void LoadLogs()
        {
            var level = (LogLevel)Utils.PreferenceUtils.GetInt(Activity, "LogLevelDisplay", (int)LogLevel.Sys);
            try
            {
                logs = await logService.GetAsync(level, logType);
                adapter.SetItems(logs);
            }
            catch (Exception)
            {
                var dialog = new AsyncDialog(Activity);
                dialog.SetPositiveButton(Resource.String.ok);
                dialog.SetMessage(Resource.String.logerror);
                await dialog.Show();
            }
        }

        private void ItemClicked(MelriVik.Omni.Domain.DataModel.Base.Log.Log log)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(Activity);
            builder.SetTitle(log.TimeStamp.ToString("F"));
            // The message and stack trace are joined even when the stack trace is empty, which
            // leaves two trailing line breaks.
            builder.SetMessage(log.Message + System.Environment.NewLine + System.Environment.NewLine + log.Stacktrace);

            // The handler is empty, so OK only closes the dialog.
            builder.SetPositiveButton(Resource.String.ok, (sender, args) =>
            {
            });

            builder.Show();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.error_log_menu, menu);
            inflater.Inflate(Resource.Menu.log_level_menu, menu);
            // The title reflects the stored level: Err and Warning get their own labels, and any
            // other value, including the Sys default, shows the info label. FindItem searches both
            // menus inflated above.
            var level = (LogLevel)SytaNia.Utils.PreferenceUtils.GetInt(Activity, "LogLevelDisplay", (int)LogLevel.Sys);
            var title = GetString(Resource.String.loglevel_info);
            if (level == LogLevel.Err)
            {
                title = GetString(Resource.String.loglevel_err);
            }
            else if (level == LogLevel.Warning)
            {
                title = GetString(Resource.String.loglevel_warning);
            }
            menu.FindItem(Resource.Id.loglevel).SetTitle(title);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;
            switch (itemId)
            {
                case Resource.Id.menu_send_log_text:
                    {
                        // The order matters: SendEmail builds its URI to the file that
                        // SaveTextLogs has just rewritten from the loaded entries.
                        SaveTextLogs();
                        SendEmail();
                        return true;
                    }
                case Resource.Id.menu_send_database:
                    {
                        // CopyDatabase writes the file that SendDatabase then shares under the
                        // same name.
                        CopyDatabase();
                        SendDatabase();
                        return true;
                    }
                case Resource.Id.loglevel:
                    {
                        // The popup anchors to the loglevel action view in the activity. Its items
                        // carry only titles, which OnMenuItemClick matches back to levels.
                        PopupMenu menu = new PopupMenu(Activity, Activity.FindViewById(Resource.Id.loglevel), (int)GravityFlags.Right);
                        menu.SetOnMenuItemClickListener(this);
                        menu.Menu.Add(Resource.String.loglevel_err);
                        menu.Menu.Add(Resource.String.loglevel_warning);
                        menu.Menu.Add(Resource.String.loglevel_info);
                        menu.Show();
                        break;
                    }
            }
            // The loglevel case breaks out of the switch and ends up here, as does any item not
            // handled above.
            return base.OnOptionsItemSelected(item);
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            // Levels are chosen by comparing title text. The err and warning titles map to their
            // levels, and anything else, including the info title, maps to Sys.
            var title = item.ToString();
            var level = LogLevel.Sys;
            if (title == GetString(Resource.String.loglevel_err))
            {
                level = LogLevel.Err;
            }
            else if (title == GetString(Resource.String.loglevel_warning))
            {
                level = LogLevel.Warning;
            }
            Utils.PreferenceUtils.SetInt(Activity, "LogLevelDisplay", (int)level);
            // Invalidating the menu makes OnCreateOptionsMenu run again and relabel the level
            // item. LoadLogs then re-queries with the new level.
            Activity.InvalidateOptionsMenu();

            LoadLogs();

            return true;
        }

        /// <summary>
        /// Writes the currently loaded entries, already filtered by level and type, as plain text;
        /// each entry is timestamp, message, stack trace if any, then a dashed separator. With no
        /// entries loaded yet, the file is empty.
        /// </summary>
        private void SaveTextLogs()
        {
            var folder = Activity.GetExternalFilesDir(null);
            var filename = "";
            // Only Basic and Pay map to a file name; SendEmail repeats this same mapping and must
            // stay in step with it.
            if (logType == LogType.Basic)
            {
                filename = Path.Combine(folder.Path, "appshell_logs.txt");
            }
            else if (logType == LogType.Pay)
            {
                filename = Path.Combine(folder.Path, "melvedex_logs.txt");
            }
            // Deleting the file first means the append-mode writer starts from an empty file, so
            // each export replaces the previous one.
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }

            using (var streamWriter = new StreamWriter(filename, append: true))
            {
                StringBuilder builder = new StringBuilder();
                // When logs is still null, because loading has not finished or has failed, the
                // file is written empty.
                foreach (MelriVik.Omni.Domain.DataModel.Base.Log.Log log in logs ?? new List<MelriVik.Omni.Domain.DataModel.Base.Log.Log>())
                {
                    builder.Append(log.TimeStamp.ToString("F") + System.Environment.NewLine + log.Message + System.Environment.NewLine + System.Environment.NewLine);
                    if (!string.IsNullOrEmpty(log.Stacktrace))
                    {
                        builder.Append(log.Stacktrace + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine);
                    }
                    builder.Append("------------------------------------------------------" + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine);
                }
                streamWriter.Write(builder.ToString());
            }
        }

        private void SendDatabase()
        {
            File folder = Activity.GetExternalFilesDir(null);
            // This is the same name CopyDatabase writes to in the same folder.
            string filename = Path.Combine(folder.Path, "MelriVikMobilePos.db3");

            var email = new Intent(Android.Content.Intent.ActionSend);
            File file = new File(filename);
            // GetUriForFile throws unless this authority matches a declared FileProvider whose
            // paths cover the folder.
            Android.Net.Uri fileUri = FileProvider.GetUriForFile(Activity, "com.melrivik.appshell", file);
            email.PutExtra(Intent.ExtraSubject, "Logger");
            email.PutExtra(Intent.ExtraStream, fileUri);
            // The message/rfc822 type limits the chooser to mail-capable apps.
            email.SetType("message/rfc822");
            var chooserIntent = Intent.CreateChooser(email, "Send mail...");
            // GrantReadUriPermission lets the chosen app read the content URI without needing
            // access to the folder itself.
            chooserIntent.SetFlags(ActivityFlags.GrantReadUriPermission);
            Activity.StartActivity(chooserIntent);
        }

        private void SendEmail()
        {
            var folder = Activity.GetExternalFilesDir(null);
            var filename = "";
            if (logType == LogType.Basic)
            {
                filename = Path.Combine(folder.Path, "appshell_logs.txt");
            }
            else if (logType == LogType.Pay)
            {
                filename = Path.Combine(folder.Path, "melvedex_logs.txt");
            }

            var email = new Intent(Android.Content.Intent.ActionSend);
            var file = new Java.IO.File(filename);
            file.SetReadable(false, false);
            Android.Net.Uri fileUri = FileProvider.GetUriForFile(Activity, "com.melrivik.appshell", file);
            email.PutExtra(Intent.ExtraSubject, "Logger");
            email.PutExtra(Intent.ExtraStream, fileUri);
            email.SetType("message/rfc822");
            var chooserIntent = Intent.CreateChooser(email, "Send mail...");
            chooserIntent.SetFlags(ActivityFlags.GrantReadUriPermission);
            Activity.StartActivity(chooserIntent);
        }

        private void CopyDatabase()
        {
            var folder = Activity.GetExternalFilesDir(null);
            // When the folder is not writable, nothing is deleted or copied.
            if (folder.CanWrite())
            {
                var name_db = "MelriVikMobilePos.db3";
                var db_file = new File(SqliteHelper.DatabaseFilePath);
                var sd_file = new File(folder, name_db);

                // An earlier copy is removed first. If the live database file is missing, no copy
                // remains afterwards.
                if (sd_file.Exists())
                    sd_file.Delete();

                if (db_file.Exists())
                {
                    var src = new Java.IO.FileInputStream(db_file).Channel;
                    var dst = new Java.IO.FileOutputStream(sd_file).Channel;
                    // The whole file, from offset 0 for src.Size() bytes, moves through the
                    // channels in one transfer.
                    dst.TransferFrom(src, 0, src.Size());
                    src.Close();
                    dst.Close();
                }
            }
        }

        public bool IsExternalStorageWritable()
        {
            var state = Android.OS.Environment.ExternalStorageState;
            if ("mounted".Equals(state))
            {
                return true;
            }
            return false;
        }
    }
}
