/*
 * Drawer toggle that reacts only to the drawer whose Tag holds 0. For that drawer it runs the base
 * open, close and slide handling and sets the support action bar title to the opened or closed
 * string resource. Drawers with any other tag get no icon animation and no title change.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;

namespace Zaltario.Analytics.Client.AndroidGui.Controls
{
    public class MainActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private AppCompatActivity mHostActivity;
        private int mOpenedResource;
        private int mClosedResource;

        public MainActionBarDrawerToggle(AppCompatActivity host, DrawerLayout drawerLayout, Toolbar toolbar, int openedResource, int closedResource)
            : base(host, drawerLayout, toolbar, openedResource, closedResource)
        {
            mHostActivity = host;
            mOpenedResource = openedResource;
            mClosedResource = closedResource;
        }

        public override void OnDrawerOpened(View drawerView)
        {
            // The unboxing cast expects every drawer passed here to carry an integer Tag.
            int drawerType = (int)drawerView.Tag;
            if (drawerType == 0)
            {
                base.OnDrawerOpened(drawerView);
                mHostActivity.SupportActionBar.SetTitle(mOpenedResource);
            }
        }

        public override void OnDrawerClosed(View drawerView)
        {
            int drawerType = (int)drawerView.Tag;
            if (drawerType == 0)
            {
                base.OnDrawerClosed(drawerView);
                mHostActivity.SupportActionBar.SetTitle(mClosedResource);
            }
        }

        /// <summary>
        /// Forwarding the slide only for drawer 0 keeps the toolbar icon from animating while
        /// another drawer moves.
        /// </summary>
        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            int drawerType = (int)drawerView.Tag;
            if (drawerType == 0)
                base.OnDrawerSlide(drawerView, slideOffset);
        }
    }
}
