/*
 * Keeps the support action bar title in step with the navigation drawer. When a drawer whose view
 * tag is 0 opens, the title shows the opened string resource; when it closes, the title returns to
 * the text last passed to ChangeActionBarTitle. Drawers with any other tag get neither the base
 * toggle handling nor title changes.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    public class MainActionBarDrawerToggle : ActionBarDrawerToggle
    {
        AppCompatActivity mHostActivity;

        int mOpenedResource;
        int mClosedResource;

        /// <summary>
        /// Title restored when the drawer closes; null until ChangeActionBarTitle is first called.
        /// </summary>
        string closedText;

        public void ChangeActionBarTitle(string text)
        {
            // Stored as well as shown so that OnDrawerClosed can put this text back after the
            // drawer's own title.
            closedText = text;

            mHostActivity.SupportActionBar.Title = closedText;
        }

        public MainActionBarDrawerToggle(AppCompatActivity host, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, AndroidX.AppCompat.Widget.Toolbar toolbar, int openedResource, int closedResource)
            : base(host, drawerLayout, toolbar, openedResource, closedResource)
        {
            mHostActivity = host;

            mOpenedResource = openedResource;
            mClosedResource = closedResource;
        }

        public override void OnDrawerOpened(View drawerView)
        {
            // Don't swith label if it is picker block
            int tag = (int)drawerView.Tag;
            // Only tag 0 reaches the base handling; for any other tag the title is left as it is.
            if (tag == 0)
            {
                base.OnDrawerOpened(drawerView);
                mHostActivity.SupportActionBar.SetTitle(mOpenedResource);
            }
        }

        public override void OnDrawerClosed(View drawerView)
        {
            // Don't swith label if it is picker block
            int tag = (int)drawerView.Tag;
            if (tag == 0)
            {
                base.OnDrawerClosed(drawerView);
                mHostActivity.SupportActionBar.Title = closedText;
            }
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            // Don't swith label if it is picker block
            int tag = (int)drawerView.Tag;
            if (tag == 0)
            {
                // Forwarding the offset lets the base toggle animate its icon; drawers with other
                // tags leave the icon still.
                base.OnDrawerSlide(drawerView, slideOffset);
            }
        }
    }
}
