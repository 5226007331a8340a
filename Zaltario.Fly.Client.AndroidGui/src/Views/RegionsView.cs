/*
 * Hosts the region pages of a PmRegions model in a CustomViewPager and keeps the surrounding
 * screen elements in step with the model. GetRegionView creates region page views lazily, one slot
 * per region index, choosing the view class from each region model's runtime type. The whole set
 * is discarded and rebuilt when the model raises WorkStationChangedRequested. Model
 * PropertyChanged notifications drive the current page, the connection error indicator, the
 * transfer charges panel and a blocking progress dialog, while page swipes write the active region
 * back to the model. From construction until Dispose the view holds a Wi-Fi lock and a partial
 * wake lock. An orientation listener shows a button that rotates the screen when the device turns
 * away from the stored orientation.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views.Animations;
using Android.Widget;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using Android.Views;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Zaltario.Fly.Client.AndroidGui.Controls;
using MobileFramework.UI.PresentationModels;
using Android.Content.PM;
using System.Linq;
using Android.Graphics;
using Android.Content.Res;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using Byte = System.Byte;
using Math = System.Math;
using ZXing;
using System.Net.NetworkInformation;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class RegionsView : IDisposable
    {
        private string TAG = typeof(RegionsView).Name;

        private PmRegions _Pm;
        private AppCompatActivity _ParentActivity;
        private View _View;
        private CustomViewPager _Pager;
        private ProgressDialog _ProgressDialog;
        private ImageView _ConnectionErrorView;
        private Animation _ConnectionErrorAnimation;
        /// <summary>
        /// Holds one slot per region index, filled with null placeholders and replaced by a real
        /// view the first time GetRegionView is asked for that index. Its length must match
        /// RegionCount whenever the pager adapter is in use.
        /// </summary>
        private List<IRegionView> _RegionViews;
        private View _TransferChargesMode;
        private View _BtnExitInfoDialog;
        private Android.Net.Wifi.WifiManager.WifiLock _WifiLock;
        private PowerManager.WakeLock _WakeLock;
        private View _Progress;
        private ImageView _BtnOrientation;
        private ZaltarioOrientationEventListener _OrientationEventListener;
        /// <summary>
        /// Holds the last device orientation reported as different from the stored one; it is
        /// applied only when the orientation button is clicked.
        /// </summary>
        private ScreenOrientation _RequestedOrientation;

        public View View
        {
            get { return _View; }
        }

        /// <summary>
        /// Pages are the region views themselves, obtained through GetRegionView so they are built
        /// on first display. IsViewFromObject therefore compares the page key with the view by
        /// reference.
        /// </summary>
        private class RegionsPagerAdapter : PagerAdapter
        {
            private PmRegions _PmRegions;
            private Activity _ParentActivity;
            private RegionsView _ParentView;

            public RegionsPagerAdapter(Activity parentActivity, PmRegions pmRegions, RegionsView parentView)
            {
                _PmRegions = pmRegions;
                _ParentActivity = parentActivity;
                _ParentView = parentView;
            }

            public override int Count
            {
                get { return _PmRegions.RegionCount; }
            }

            public override bool IsViewFromObject(View v, Java.Lang.Object obj)
            {
                var x = (View)obj;
                return v == x;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                IRegionView regionView = _ParentView.GetRegionView(position);
                // This second call returns the view cached by the first, so no duplicate region
                // view is created.
                View view = _ParentView.GetRegionView(position).View;
                container.AddView(view);

                return view;
            }

            /// <summary>
            /// Only detaches the page. The cached region view stays in _RegionViews until a
            /// workstation change or Dispose disposes it.
            /// </summary>
            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
            {
                container.RemoveView((View)obj);
            }
        }
        /// <summary>
        /// Order matters here: slots are filled with nulls before the adapter is attached, because
        /// the adapter indexes into _RegionViews whenever the pager asks for pages.
        /// </summary>
        public RegionsView(AppCompatActivity parentActivity, PmRegions pm)
        {
            _ParentActivity = parentActivity;
            _Pm = pm;
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            _Pm.WorkStationChangedRequested += _Pm_WorkStationChangedRequested;

            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.RegionsView, null, false);
            _ConnectionErrorView = _View.FindViewById<ImageView>(Resource.Id.ConnectionError);
            _TransferChargesMode = _View.FindViewById<View>(Resource.Id.TransferChargesMode);
            _BtnExitInfoDialog = _View.FindViewById<View>(Resource.Id.BtnExitInfoDialog);
            _BtnExitInfoDialog.Click += _BtnExitInfoDialog_Click;
            View btnQuickOrder = _View.FindViewById<View>(Resource.Id.BtnQuickOrder);
            btnQuickOrder.Click += (s, e) => _Pm.QuickOrderClick();
            // The quick order button's visibility is read from preferences once, at construction,
            // and not updated later.
            btnQuickOrder.Visibility = PmPreferences.Default.QuickOrderIconPosition == QuickOrderIconPosition.AlwaysVisible ? ViewStates.Visible : ViewStates.Gone;
            _ProgressDialog = new ProgressDialog(_ParentActivity);
            _ProgressDialog.Window.AddFlags(WindowManagerFlags.DimBehind);
            _ProgressDialog.Indeterminate = true;
            // Because the dialog cannot be cancelled, only a LoadState notification while not
            // loading, or Dispose, closes it.
            _ProgressDialog.SetCancelable(false);
            _RegionViews = new List<IRegionView>();
            for (int i = 0; i < pm.RegionCount; i++)
            {
                _RegionViews.Add(null);
            }
            _Pager = (CustomViewPager)_View.FindViewById(Resource.Id.RegionsView);
            _Pager.PagingEnabled = true;
            _Pager.Adapter = new RegionsPagerAdapter(_ParentActivity, _Pm, this);

            _Pager.HorizontalScrollBarEnabled = true;
            _Pager.PageSelected += _Pager_PageSelected;
            // Keeps up to 20 pages on each side attached, so regions already shown stay inflated
            // while swiping nearby.
            _Pager.OffscreenPageLimit = 20;
            // The pager moves to the active region at construction only when folios are in use and
            // the index is not -1; otherwise it stays on its first page.
            if (_Pm.UsesFolios)
            {
                int index = _Pm.ActiveRegionIndex;
                if (index != -1)
                {
                    _Pager.CurrentItem = index;
                }
            }
            _ConnectionErrorAnimation = AnimationUtils.LoadAnimation(_ParentActivity, Resource.Animation.connection_error);
            // A full-mode Wi-Fi lock and a partial wake lock are acquired here for the lifetime of
            // this view. Dispose releases each only if it is still held.
            var wifi = (Android.Net.Wifi.WifiManager)_ParentActivity.ApplicationContext.GetSystemService(Android.Content.Context.WifiService);
            _WifiLock = wifi.CreateWifiLock(Android.Net.WifiMode.Full, "ZaltarioFlyWifiLock");
            _WifiLock.Acquire();
            PowerManager powerManager = (PowerManager)_ParentActivity.ApplicationContext.GetSystemService(Android.Content.Context.PowerService);
            _WakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, "ZaltarioFlyWakeLock");
            _WakeLock.Acquire();

            // The stored ZaltarioFlyScreenOrientation is cast straight to Android's
            // ScreenOrientation here and in OnNewIntent, cast back in btnOrientation_Click, and
            // compared as integers in the orientation handler. The two enums' numeric values must
            // therefore match.
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
            _BtnOrientation = _View.FindViewById<ImageView>(Resource.Id.BtnOrientation);
            _BtnOrientation.Click += btnOrientation_Click;
            _BtnOrientation.Visibility = ViewStates.Invisible;
            // The listener starts from the orientation just requested, and its events feed
            // _OrientationEventListener_OrientationChanged.
            _OrientationEventListener = new ZaltarioOrientationEventListener(_ParentActivity.RequestedOrientation, _ParentActivity);
            _OrientationEventListener.OrientationChanged += _OrientationEventListener_OrientationChanged;
            _OrientationEventListener.Enable();

            // A null name only hides the connection error view.
            UpdateFromModel(null);
        }

        /// <summary>
        /// Disposes every region view built so far and resizes the slot list to the model's new
        /// RegionCount. It then installs a fresh adapter, so the pager drops its old pages and asks
        /// for new ones; the slots must be resized first because the new adapter reads them. Last,
        /// the model's SetActiveRegionOnFirst is called.
        /// </summary>
        private void _Pm_WorkStationChangedRequested()
        {
            PmLogger.Default.Log(TAG, "_Pm_WorkStationChangedRequested starting to execute");
            foreach (var rv in _RegionViews)
            {
                if (rv != null)
                {
                    rv.Dispose();
                }
            }
            PmLogger.Default.Log(TAG, string.Format("Old regions view count: " + _RegionViews.Count));
            _RegionViews.Clear();
            for (int i = 0; i < _Pm.RegionCount; i++)
            {
                _RegionViews.Add(null);
            }
            PmLogger.Default.Log(TAG, string.Format("New regions view count: " + _RegionViews.Count));
            _Pager.Adapter = new RegionsPagerAdapter(_ParentActivity, _Pm, this);
            _Pm.SetActiveRegionOnFirst();
            PmLogger.Default.Log(TAG, string.Format("_Pm_WorkStationChangedRequested end successful"));
        }

        /// <summary>
        /// Passes the clicked position straight to the model.
        /// </summary>
        public void WorkStationClicked(int position)
        {
            _Pm.WorkStationClicked(position);
        }

        /// <summary>
        /// Shows the orientation button and remembers the reported orientation only while it
        /// differs from the stored one. Turning back to the stored orientation hides the button
        /// again.
        /// </summary>
        private void _OrientationEventListener_OrientationChanged(object sender, ZaltarioOrientationEventListener.OrientationChangedEventArgs e)
        {
            if ((int)e.Orientation != (int)PmApplication.Default.CurrentOrientation)
            {
                SetOrientationButtonPosition(PmApplication.Default.CurrentOrientation, e.Orientation, _BtnOrientation);
                _RequestedOrientation = e.Orientation;
                _BtnOrientation.Visibility = ViewStates.Visible;
            }
            else
            {
                _BtnOrientation.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Moves the button by setting its margins (left, top, right, bottom) from the current and
        /// new orientation. Each pattern puts the root view's free width (View.Width minus the
        /// button width) and free height on two sides, pushing the button toward a corner. Example:
        /// with a 1080x1920 root and a 120x120 button, Portrait to Landscape gives left 960 and top
        /// 1800. Pairs not listed, including same-to-same, keep the existing margins, and sizes
        /// read before layout are zero.
        /// </summary>
        private void SetOrientationButtonPosition(ZaltarioFlyScreenOrientation currentOrientation, ScreenOrientation newOrientation, ImageView btnOrientation)
        {
            var layoutParams = (RelativeLayout.LayoutParams)btnOrientation.LayoutParameters;

            if (currentOrientation == ZaltarioFlyScreenOrientation.Portrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                    layoutParams.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                    layoutParams.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                    layoutParams.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.Landscape)
            {
                if (newOrientation == ScreenOrientation.ReverseLandscape)
                    layoutParams.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                    layoutParams.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                else if (newOrientation == ScreenOrientation.Portrait)
                    layoutParams.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReversePortrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                    layoutParams.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                    layoutParams.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                else if (newOrientation == ScreenOrientation.Portrait)
                    layoutParams.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);

            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReverseLandscape)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                    layoutParams.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                    layoutParams.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                else if (newOrientation == ScreenOrientation.Portrait)
                    layoutParams.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
            }
            // Reassigning the parameters is what makes the new margins take effect in layout.
            btnOrientation.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Applies the remembered orientation to the activity and stores it as the application-wide
        /// orientation, which later OnNewIntent calls and orientation comparisons then use.
        /// </summary>
        private void btnOrientation_Click(object sender, EventArgs e)
        {
            _ParentActivity.RequestedOrientation = _RequestedOrientation;
            PmApplication.Default.CurrentOrientation = (ZaltarioFlyScreenOrientation)_RequestedOrientation;
            _BtnOrientation.Visibility = ViewStates.Invisible;
        }

        private void _BtnExitInfoDialog_Click(object sender, EventArgs e)
        {
            _Pm.ExitInfoDialogClick();
        }

        /// <summary>
        /// Writes the swiped-to index to the model. If the model then reports ActiveRegion,
        /// UpdateFromModel sets CurrentItem to the same index.
        /// </summary>
        private void _Pager_PageSelected(object sender, CustomViewPager.PageSelectedEventArgs e)
        {
            _Pm.SetActiveRegion(e.Position);
        }

        /// <summary>
        /// Builds the view for a slot on first request: PmRegion gets a RegionView, PmRegionEmpty a
        /// RegionEmptyView and PmFolios a FoliosView. A region of any other type leaves the slot
        /// null, and null is returned. An index outside the slot list throws.
        /// </summary>
        private IRegionView GetRegionView(int index)
        {
            if (_RegionViews[index] == null)
            {
                PmAsyncLoaderAppBase reg = _Pm.GetRegionAt(index);
                if (reg is PmRegion)
                {
                    PmRegion pmRegion = (PmRegion)reg;
                    _RegionViews[index] = new RegionView(_ParentActivity, null, pmRegion);
                }
                else if (reg is PmRegionEmpty)
                {
                    PmRegionEmpty emptyPmRegion = (PmRegionEmpty)reg;
                    _RegionViews[index] = new RegionEmptyView(_ParentActivity, null, emptyPmRegion);
                }
                else if (reg is PmFolios)
                {
                    PmFolios pmFolios = (PmFolios)reg;
                    _RegionViews[index] = new FoliosView(_ParentActivity, null, pmFolios);
                }
            }
            return _RegionViews[index];
        }

        /// <summary>
        /// Handles one property name at a time, matched with nameof, and unrelated names fall
        /// through to the invalidate. A null name, as passed from the constructor, hides the
        /// connection error and returns before invalidating.
        /// </summary>
        private void UpdateFromModel(string propertyName)
        {
            if (propertyName == null)
            {
                _ConnectionErrorView.Visibility = ViewStates.Gone;
                return;
            }
            if (propertyName == nameof(_Pm.ActiveRegion))
            {
                _Pager.CurrentItem = _Pm.ActiveRegionIndex;
            }
            else if (propertyName == nameof(_Pm.IsConnectionErrorShown))
            {
                // The animation runs only while the error is shown and is cleared when it is
                // hidden.
                _ConnectionErrorView.Visibility = _Pm.IsConnectionErrorShown ? ViewStates.Visible : ViewStates.Gone;
                if (_Pm.IsConnectionErrorShown)
                    _ConnectionErrorView.StartAnimation(_ConnectionErrorAnimation);
                else
                    _ConnectionErrorView.ClearAnimation();
            }
            else if (propertyName == nameof(_Pm.IsInfoDialogVisible))
            {
                if (_Pm.IsInfoDialogVisible)
                    _TransferChargesMode.Visibility = ViewStates.Visible;
                else
                    _TransferChargesMode.Visibility = ViewStates.Gone;
            }
            else if (propertyName == nameof(_Pm.LoadState))
            {
                // The dialog is shown only if not already showing, so the progress message is read
                // once per show. Message changes during the same load are not displayed.
                if (_Pm.IsLoading)
                {
                    if (!_ProgressDialog.IsShowing)
                    {
                        _ProgressDialog.SetMessage(_Pm.ProgressMessage);
                        _ProgressDialog.Show();
                    }
                }
                else
                {
                    if (_ProgressDialog.IsShowing)
                    {
                        _ProgressDialog.Dismiss();
                    }
                }
            }
            _View.Invalidate();
        }
        private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        #region IDisposable Support
        /// <summary>
        /// Unhooks the orientation listener and the model events before tearing down the dialog and
        /// region views, so no callback reaches objects being disposed. The locks are released
        /// last, and only if still held.
        /// </summary>
        public void Dispose()
        {
            _OrientationEventListener.OrientationChanged -= _OrientationEventListener_OrientationChanged;
            _OrientationEventListener.Disable();
            _Pm.WorkStationChangedRequested -= _Pm_WorkStationChangedRequested;
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _ProgressDialog.Dismiss();
            _ProgressDialog.Dispose();
            _ConnectionErrorView.Dispose();
            _ConnectionErrorAnimation.Dispose();
            foreach (var rv in _RegionViews)
            {
                if (rv != null)
                {
                    rv.Dispose();
                }
            }
            _RegionViews.Clear();
            if (_WifiLock.IsHeld)
            {
                _WifiLock.Release();
            }
            if (_WakeLock.IsHeld)
            {
                _WakeLock.Release();
            }
        }
        #endregion

        /// <summary>
        /// Reapplies the stored application orientation to the activity when a new intent arrives.
        /// </summary>
        internal void OnNewIntent(Android.Content.Intent intent)
        {
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
        }
    }
}
