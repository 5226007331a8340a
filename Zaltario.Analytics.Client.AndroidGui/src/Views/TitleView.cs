/*
 * Wraps a caller-supplied view in a title bar. The bar layout is inflated, its text set, its
 * background switched to the history drawable when isHistory is true, and the inner view appended
 * to the wrapper layout. Both constructors lead into Init; one of them first resolves a string
 * resource id.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class TitleView : Java.Lang.Object,
        View.IOnClickListener
    {
        public View View { get { return _View; } }

        private View _View;

        public TitleView(Activity parentActivity, ViewGroup parentView,
            View innerView, bool isHistory, bool showHistoryButton, int titleStringId)
        {
            // The id is resolved through the activity's resources, so titleStringId must name a
            // string resource or GetString throws.
            Init(parentActivity, parentView, innerView, isHistory, showHistoryButton, 
                parentActivity.Resources.GetString(titleStringId));
        }
        public TitleView(Activity parentActivity, ViewGroup parentView,
            View innerView, bool isHistory, bool showHistoryButton, string titleString)
        {
            Init(parentActivity, parentView, innerView, isHistory, showHistoryButton, titleString);
        }

        private void Init(Activity parentActivity, ViewGroup parentView,
            View innerView, bool isHistory, bool showHistoryButton, string titleString)
        {
            // The inner view
            _View = parentActivity.LayoutInflater.Inflate(Resource.Layout.Generic_TitleBarContent,
                parentView, false);


            _View.FindViewById<TextView>(Resource.Id.TitleBarText).Text = titleString;

            var contentLayout = _View
                .FindViewById<RelativeLayout>(Resource.Id.TitleBarContentLayout);

            // History title bar?
            if (isHistory)
            {
                // When isHistory is false, the content layout keeps the background defined in the
                // layout file.
                contentLayout.SetBackgroundResource(Resource.Drawable.TitleBarHistory);
            }

            var wrapperLayout =
                _View.FindViewById<LinearLayout>(Resource.Id.TitleBarBackgroundWrapper);
            // innerView becomes a child of the wrapper, so it must not already have a parent;
            // AddView throws if it does.
            wrapperLayout.AddView(innerView);

            return;
        }

        public void OnClick(View v)
        {
        }
    }
}
