/*
 * Tests the error log screen end to end. Seed logs entries through the app's LogService, either
 * directly or through its payment-engine ILogService face, and may first launch on the terminal.
 * Each test then opens ErrorLogActivity on the Phone host. Rows are read out of the pager's two
 * RecyclerViews by reflection, and their time, message and level marker are checked. The level
 * popup is checked against the "LogLevelDisplay" preference, as are the entry dialog and the
 * send-log and send-database mails. Every test starts with AppHost.Boot, directly or through Seed,
 * because the log, preferences and files live in the booted phone's folder.
 */
using System.Globalization;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Infrastructure.Data.SQLite;
using MelriVik.Omni.Infrastructure.Data.SQLite.Logs;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using SytaNia.Utils;
using Xunit;

namespace SytaNia.Tests
{
    public class ErrorLogTests
    {
        /// <summary>
        /// Expected bodies and exported files join the message and stack trace with this newline,
        /// so comparisons follow the platform's line ending.
        /// </summary>
        private static readonly string NL = Environment.NewLine;
        /// <summary>
        /// Every file URI the app mails starts with its file provider's authority; FileOf strips
        /// this prefix to get the path under the device folder.
        /// </summary>
        private const string Authority = "content://com.melrivik.appshell/";

        /// <summary>
        /// Set by Seed to the exception's ToString, which includes its stack trace; xunit makes a
        /// new instance per test, so each test compares against its own trace.
        /// </summary>
        private string stack;

        /// <summary>
        /// Launches the app (it creates the log table and logs general info entries), optionally
        /// on the terminal so the payment engine logs its connection, then adds a general warning
        /// and error and a payment error with a stack trace through the app's log paths.
        /// </summary>
        private void Seed(bool terminal = false)
        {
            // Boot must come first: Store and the log both write into the folder this boot
            // creates.
            AppHost.Boot();
            if (terminal)
            {
                // Read at launch, so the app connects to the terminal provider and the engine logs
                // that connection.
                AppHost.Store("SelectedPaymentServiceProviderKey", "AltaPay");
            }
            Phone.Launch();
            if (terminal)
            {
                // Waits for the app's terminal setup to store its font path before seeding, so the
                // warning and error seeded below are newer than the start-up entries and sort to
                // the top.
                Assert.True(Phone.WaitUntil(() => PreferenceUtils.GetString(Application.Context, "AltaPayFontPath", null) != null));
            }
            LogService.Log(LogLevel.Warning, "general warning");
            LogService.Log(LogLevel.Error, "general error");
            // The same LogService class, called through the engine's interface, so the entry takes
            // the path the payment engine's log takes.
            MelveDex.Engine.Domain.ILogService pay = new LogService(new LogRepository());
            try
            {
                // Throwing and catching gives the exception a real stack trace, so the expected
                // body has a non-empty trace part.
                throw new InvalidOperationException("card reader fault");
            }
            catch (Exception e)
            {
                pay.LogError("payment error", e);
                stack = e.ToString();
            }
        }

        /// <summary>
        /// Asserting the started screen is on top shows it neither finished nor handed over to
        /// another screen.
        /// </summary>
        private static Activity Open()
        {
            var screen = Phone.Start("ErrorLogActivity");
            Assert.Same(screen, Phone.Top);
            return screen;
        }

        /// <summary>The user turns to the page: as the pager does then, only that page's fragment offers its menu.</summary>
        private static void SelectTab(int position)
        {
            // The fragments are taken in manager order, which these tests treat as pager order: 0
            // general, 1 payment.
            var pages = ((FragmentActivity)Phone.Top).SupportFragmentManager.Fragments;
            for (int i = 0; i < pages.Count; i++)
            {
                // Send log and the level menu act on the fragment whose menu is visible, so this
                // picks the tab they apply to.
                pages[i].SetMenuVisibility(i == position);
            }
        }

        /// <summary>The views in a view group (kept by the stand-in view group).</summary>
        private static List<View> Children(View group) => (List<View>)typeof(ViewGroup)
            .GetProperty("Children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(group);

        /// <summary>The rows of each page's list, page order.</summary>
        private static List<List<View>> Pages()
        {
            // The pager's children that are RecyclerViews give one row list per tab; anything else
            // in the pager is ignored.
            var pages = Children(Phone.Top.FindViewById(Resource.Id.pager)).OfType<RecyclerView>().Select(Children).ToList();
            Assert.Equal(2, pages.Count);
            return pages;
        }

        /// <summary>
        /// The row title is the entry's time, written in the "F" pattern that the first test
        /// parses.
        /// </summary>
        private static string Title(View row) => row.FindViewById<TextView>(Resource.Id.log_item_title).Text;

        private static string Body(View row) => row.FindViewById<TextView>(Resource.Id.log_item_body).Text;

        /// <summary>The level marker drawable set on the row (kept by the stand-in view).</summary>
        private static int Marker(View row) => (int)typeof(View).GetProperty("BackgroundResource", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(row.FindViewById(Resource.Id.log_item_type));

        /// <summary>
        /// The app mails through a chooser that grants read permission on the URI, so the mail app
        /// can open the file; the send intent is wrapped inside it.
        /// </summary>
        private static Intent SentMail()
        {
            var chooser = Phone.SentIntents.Last().Intent;
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            Assert.Equal(ActivityFlags.GrantReadUriPermission, chooser.Flags);
            var mail = (Intent)AppHost.Extra(chooser, Intent.ExtraIntent);
            Assert.Equal(Intent.ActionSend, mail.Action);
            Assert.Equal("Logger", mail.GetStringExtra(Intent.ExtraSubject));
            Assert.Equal("message/rfc822", mail.Type);
            return mail;
        }

        /// <summary>The device file a content URI of the app's file provider names.</summary>
        private static string FileOf(Intent mail)
        {
            var uri = AppHost.Extra(mail, Intent.ExtraStream).ToString();
            Assert.StartsWith(Authority, uri);
            // The URI path is unescaped before joining, because a file name with special
            // characters is percent-encoded in it.
            return Path.Combine(Phone.DeviceFolder, Uri.UnescapeDataString(uri.Substring(Authority.Length)));
        }

        [Fact]
        public void Screen_ShowsGeneralAndPaymentTabs_NewestFirst_WithTimeMessageStackAndLevelMarker()
        {
            // Titles drop fractions of a second, so the window opens one second early; an entry
            // logged at 10:00:00.7 shows 10:00:00.
            var start = DateTime.Now.AddSeconds(-1);
            Seed(terminal: true);
            Open();

            var tabs = Phone.Top.FindViewById<TabLayout>(Resource.Id.tabs);
            Assert.Equal(new[] { "General", "Payment" }, Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text));
            var pages = Pages();
            var general = pages[0];
            var payment = pages[1];

            // Newest first: the error is logged after the warning, so it comes first.
            Assert.Equal(new[] { "general error", "general warning" }, general.Take(2).Select(Body));
            Assert.Equal(new[] { Resource.Drawable.logtype_error, Resource.Drawable.logtype_warning }, general.Take(2).Select(Marker));
            // An info entry the app logs at launch, below the two seeded ones.
            Assert.Contains(general.Skip(2), r => Body(r) == "NAV Url: " && Marker(r) == Resource.Drawable.logtype_info);
            // The terminal's connection change is logged to the general tab, not the payment tab.
            Assert.Contains(general, r => Body(r) == "ConnectionStatusChanged: " + ConnectionStatus.CONNECTED && Marker(r) == Resource.Drawable.logtype_info);

            // The engine's log, written through the app's LogService, lands in the payment tab at its level; no entry is in both tabs.
            Assert.Equal("payment error" + NL + NL + stack, Body(payment[0]));
            Assert.Equal(Resource.Drawable.logtype_error, Marker(payment[0]));
            // The entry below the payment error is older and at info level.
            Assert.Equal(Resource.Drawable.logtype_info, Marker(payment[1]));
            Assert.Empty(general.Select(Body).Intersect(payment.Select(Body)));

            foreach (var row in general.Concat(payment))
            {
                // Parsing fails if a title is not in the full date and time pattern of the current
                // culture.
                var time = DateTime.ParseExact(Title(row), "F", CultureInfo.CurrentCulture);
                Assert.InRange(time, start, DateTime.Now.AddSeconds(1));
            }
        }

        [Theory]
        [InlineData("Error", LogLevel.Sys, LogLevel.Err, new[] { "error" })]
        [InlineData("Warning", LogLevel.Err, LogLevel.Warning, new[] { "error", "warning" })]
        [InlineData("Info", LogLevel.Err, LogLevel.Sys, new[] { "error", "warning", "info" })]
        public void LevelPopup_StoresLevel_RetitlesMenu_AndKeepsEntriesAtOrAboveIt(string choice, LogLevel before, LogLevel stored, string[] markers)
        {
            Seed();
            AppHost.Store("LogLevelDisplay", (int)before);
            Open();
            // Split at ':' keeps only the part before any detail; at Err only the error shows, and
            // at Sys the newest info entry "Info About User" follows the warning.
            Assert.Equal(before == LogLevel.Err ? new[] { "general error" } : new[] { "general error", "general warning", "Info About User" },
                Pages()[0].Take(3).Select(r => Body(r).Split(':')[0]));

            Phone.SelectMenuItem(Resource.Id.loglevel);
            var popup = Assert.Single(Phone.PopupMenus);
            Assert.Equal(new[] { "Error", "Warning", "Info" }, popup.Titles);
            popup.Click(choice);

            // The -1 default makes a missing stored value fail the test instead of matching a real
            // level.
            Assert.Equal((int)stored, PreferenceUtils.GetInt(Application.Context, "LogLevelDisplay", -1));
            // The menu item's title becomes the chosen level name.
            Assert.Contains(Phone.MenuItems, m => m.Key == Resource.Id.loglevel && m.Value == choice);
            var ids = markers.Select(m => m == "error" ? Resource.Drawable.logtype_error : m == "warning" ? Resource.Drawable.logtype_warning : Resource.Drawable.logtype_info);
            // Compares the set of markers shown, ignoring order and repeats; with "Warning", only
            // error and warning markers may remain.
            Assert.Equal(ids.OrderBy(i => i), Pages()[0].Select(Marker).Distinct().OrderBy(i => i));
        }

        [Fact]
        public void TappingAnEntry_ShowsItsTimeAsTitle_AndMessageWithStackTrace_ARowOfTheOldListDoesNothing()
        {
            Seed();
            Open();
            // The payment tab, whose newest row is the seeded payment error with its stack trace.
            SelectTab(1);
            var row = Pages()[1][0];

            row.PerformClick();

            var dialog = Assert.Single(Phone.Dialogs);
            Assert.Equal(Title(row), dialog.Title);
            Assert.Equal("payment error" + NL + NL + stack, dialog.Message);
            dialog.Click("OK");
            Assert.Empty(Phone.Dialogs);

            // Choosing a level reloads the lists; the row kept from before is then no longer bound
            // to an entry, so clicking it opens nothing.
            Phone.SelectMenuItem(Resource.Id.loglevel);
            Phone.PopupMenus.Single().Click("Error");
            row.PerformClick();
            Assert.Empty(Phone.Dialogs);
        }

        [Fact]
        public void NoLogTable_ShowsTheLogErrorDialog_AndTheScreenStays_SendLogMailsAnEmptyFile()
        {
            // No launch, so the app's start-up never creates the log table and loading the lists
            // fails.
            AppHost.Boot();
            Open();

            // Two load failures are reported, each with the same message.
            Assert.True(Phone.WaitUntil(() => Phone.Dialogs.Count == 2));
            foreach (var dialog in Phone.Dialogs)
            {
                Assert.Equal("Could not load the log.", dialog.Message);
                dialog.Click("OK");
            }

            Assert.Empty(Phone.Dialogs);
            // The screen stays open after the errors are dismissed.
            Assert.Equal("ErrorLogActivity", Phone.Top.GetType().Name);
            Assert.All(Pages(), rows => Assert.Empty(rows));
            Phone.SelectMenuItem(Resource.Id.loglevel);
            Assert.Equal(new[] { "Error", "Warning", "Info" }, Assert.Single(Phone.PopupMenus).Titles);

            SelectTab(0);
            Phone.SelectMenuItem(Resource.Id.menu_send_log_text);
            // With nothing loaded, the exported file is empty but is still written and mailed.
            Assert.Equal("", File.ReadAllText(FileOf(SentMail())));
        }

        [Theory]
        [InlineData(0, "appshell_logs.txt", "general error", false)]
        [InlineData(1, "melvedex_logs.txt", "payment error", true)]
        public void SendLog_WritesTheTabsEntriesInTheTextFormat_AndMailsTheFile(int tab, string name, string message, bool withStack)
        {
            Seed();
            // At Err level each tab holds one entry, which is what Assert.Single expects below.
            AppHost.Store("LogLevelDisplay", (int)LogLevel.Err);
            var screen = Open();
            var path = Path.Combine(screen.GetExternalFilesDir(null).Path, name);
            // The expected content has nothing from this older export, so exporting replaces the
            // file instead of appending to it.
            File.WriteAllText(path, "an older export");
            SelectTab(tab);
            var row = Assert.Single(Pages()[tab]);

            Phone.SelectMenuItem(Resource.Id.menu_send_log_text);

            var file = FileOf(SentMail());
            Assert.Equal(Path.GetFullPath(path), Path.GetFullPath(file));
            // Format per entry: time, message, a blank line, the stack trace and three newlines
            // when there is one, then a dash rule and two blank lines.
            var expected = Title(row) + NL + message + NL + NL
                + (withStack ? stack + NL + NL + NL : "")
                + "------------------------------------------------------" + NL + NL + NL;
            Assert.Equal(expected, File.ReadAllText(file));
        }

        [Fact]
        public void SendDatabase_CopiesTheDatabaseToExternalFiles_AndMailsTheCopy()
        {
            Seed();
            var screen = Open();

            Phone.SelectMenuItem(Resource.Id.menu_send_database);

            var file = FileOf(SentMail());
            // The copy keeps the database's file name under the external files folder.
            Assert.Equal(Path.Combine(screen.GetExternalFilesDir(null).Path, "MelriVikMobilePos.db3"), file);
            // The mailed copy is byte for byte the live database file.
            Assert.Equal(File.ReadAllBytes(SqliteHelper.DatabaseFilePath), File.ReadAllBytes(file));
        }
    }
}
