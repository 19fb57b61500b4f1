/*
 * Shows application logs in a two-tab pager: tab 0 lists Basic entries and tab 1 lists Pay
 * entries. Each page is an ErrorLogFragment that learns its log type from an argument bundle built
 * by the nested adapter. OnCreate connects the pager to that adapter first and then styles the tab
 * strip. Setting the action bar elevation to zero removes its shadow above the tabs.
 */
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using SytaNia.Activities.Base;
using SytaNia.Dialogs;
using static SytaNia.Utils.PreferenceUtils;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Infrastructure.Data.SQLite;
using System;
using Java.Nio.Channels;
using FileProvider = Android.Support.V4.Content.FileProvider;
using Android.Net;
using Android.Content;
using Java.IO;
using Java.Lang;

namespace SytaNia.Activities.ErrorLog
{
    /// <summary>
    /// Declaring orientation and screen-size changes means rotation does not recreate the activity,
    /// so the pager and its pages stay as they are.
    /// </summary>
    [Activity(
       Label = "Error Log",
       ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]

    public class ErrorLogActivity : BaseActivity
    {
        private ViewPager viewpager;
        private TabLayout tabLayout;
        private LogPagerAdapter adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ErrorLogLayout);
            viewpager = FindViewById<ViewPager>(Resource.Id.pager);
            adapter = new LogPagerAdapter(SupportFragmentManager, this);
            viewpager.Adapter = adapter;

            tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
            tabLayout.SetBackgroundResource(Resource.Color.primary);
            tabLayout.SetTabTextColors(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.primary_text)),
                                       new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.secondary_Text)));
            // In scrollable mode each tab sizes to its title instead of splitting the width
            // evenly.
            tabLayout.TabMode = TabLayout.ModeScrollable;
            tabLayout.TabGravity = TabLayout.GravityCenter;

            if (SupportActionBar != null)
                SupportActionBar.Elevation = 0;
        }

        private class LogPagerAdapter : FragmentStatePagerAdapter
        {
            private readonly Android.Content.Context context;

            public LogPagerAdapter(Android.Support.V4.App.FragmentManager fm, Android.Content.Context context) : base(fm)
            {
                this.context = context;
            }

            /// <summary>
            /// Every position except 1 maps to Basic. So position 0 gets Basic and position 1 gets
            /// Pay, and any added page would also get Basic unless a case is added for it.
            /// </summary>
            public override Android.Support.V4.App.Fragment GetItem(int position)
            {
                var type = LogType.Basic;
                switch (position)
                {
                    case 1:
                        type = LogType.Pay;
                        break;
                }

                var frag = new ErrorLogFragment { Arguments = new Bundle() };
                // The "LogType" key must match the one ErrorLogFragment reads in OnCreateView; the
                // enum is stored as its int value. Keeping it in Arguments lets a page that
                // FragmentStatePagerAdapter destroys and rebuilds come back with the same type.
                frag.Arguments.PutInt("LogType", (int)type);
                return frag;
            }

            /// <summary>
            /// Titles use the same split as GetItem: position 0 gets the basic string and any other
            /// position gets the second string.
            /// </summary>
            public override ICharSequence GetPageTitleFormatted(int position)
            {
                if (position == 0)
                {
                    return new Java.Lang.String(context.GetString(Resource.String.basic));
                }
                return new Java.Lang.String(context.GetString(Resource.String.melvedex));
            }

            /// <summary>
            /// The count must stay in step with GetItem and GetPageTitleFormatted, which only tell
            /// position 0 apart from everything else.
            /// </summary>
            public override int Count
            {
                get { return 2; }
            }
        }
    }
}
