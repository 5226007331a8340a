/*
 * Builds a two-pane order-entry panel from an inflated layout: an upper grid of a group's
 * subgroups and a lower grid of the active subgroup's items, split vertically by a screen ratio
 * stored per orientation. The constructor fills both grids from the model and subscribes to its
 * PropertyChanged, which UpdateFromModel then routes by property name. Split weights need the
 * view's measured height, so ResizeItems and the full-refresh weight update wait until the first
 * global layout pass sets _LayoutFinished. Vertical drags on the items grid become a new ratio
 * written to the parent order entry, while scrolls on the subgroups grid are passed out through
 * OnViewScroll.
 */
using System;
using System.ComponentModel;

using AndroidX.AppCompat.App;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Client.AndroidGui.Controls;
using Android.Widget;
using MobileFramework.UI.PresentationModels;
using Orientation = Android.Content.Res.Orientation;


namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class OrderEntryGroupView : IDisposable
    {
        /// <summary>
        /// Raised only when the subgroups grid scrolls, with both distances passed through
        /// unchanged; scrolls on the items grid resize the panes instead.
        /// </summary>
        public delegate void OnViewScrollEventHandler(float distanceX, float distanceY);
        public event OnViewScrollEventHandler OnViewScroll;

        private PmOrderEntry.PmGroups.PmGroup _Pm;

        private Activity _ParentActivity = null;
        private View _View = null;
        private TableGridView _ViewSubgroups = null;
        private TableGridView _ViewItems = null;

        /// <summary>
        /// Pixel height captured once at the first layout pass and never refreshed; it turns a
        /// ratio into weights and a drag distance into a ratio, and stays 0 until that pass.
        /// </summary>
        private int _ViewHeight = 0;
        private int _ViewWidth = 0;

        /// <summary>
        /// Set by the first global layout callback and never cleared; it keeps ResizeItems and the
        /// full-refresh weight update from running against an unmeasured view.
        /// </summary>
        private bool _LayoutFinished;

        public View View { get { return _View; } }

        public OrderEntryGroupView(Activity parentActivity, PmOrderEntry.PmGroups.PmGroup pm)
        {
            // Initialize
            Initialize(parentActivity, pm);
        }

        private void Initialize(Activity parentActivity, PmOrderEntry.PmGroups.PmGroup pm)
        {
            _ParentActivity = parentActivity;

            // Get the view
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.VSubgroup, null as ViewGroup);

            // Get grid view references
            _ViewSubgroups = _View.FindViewById<TableGridView>(Resource.Id.Subgroups);
            // The subgroups grid takes its column and row counts from the model here only; later
            // property changes do not resize it.
            _ViewSubgroups.SetNumColumnsAndRows(pm.Columns, pm.Rows);

            _ViewItems = _View.FindViewById<TableGridView>(Resource.Id.Items);
            _ViewItems.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            // Save state and attach
            _Pm = pm;
            // Subscribed before the first UpdateFromModel so model changes reach the view from
            // construction on; Dispose removes this handler.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            // Update
            UpdateFromModel(null);

            // WAITFORCONTROLREADY 
            _View.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout;
        }

        /// <summary>
        /// Converts a vertical drag into a new subgroups share of the height, stored on the parent
        /// order entry under the current orientation. After a weight update the two weights sum to
        /// _ViewHeight, so one pixel equals one weight unit: height 1000 with weights 300/700 and a
        /// 50-pixel drag give step 50 and ratio (300 - 50) / 1000 = 0.25. The grids' layout
        /// parameters are not changed here, and the result is not clamped to 0..1.
        /// </summary>
        private void ResizeItems(float distancePixels)
        {
            if (!_LayoutFinished)
                return;

            // Get params
            LinearLayout.LayoutParams layoutSubgroups = (LinearLayout.LayoutParams) _ViewSubgroups.LayoutParameters;
            LinearLayout.LayoutParams layoutItems = (LinearLayout.LayoutParams) _ViewItems.LayoutParameters;

            // Sum total
            float sumWeights = layoutSubgroups.Weight + layoutItems.Weight;

            // Ratio
            float oneGestureWeight = _ViewHeight / sumWeights;

            // Calculate coefficient
            float step = distancePixels / oneGestureWeight;

            // Calculate weights
            float w = (layoutSubgroups.Weight - step) / sumWeights;

            if (_ParentActivity.Resources.Configuration.Orientation == Orientation.Portrait)
                _Pm.ParentOrderEntry.SubgroupsScreenRatioPortrait = w;
            else
                _Pm.ParentOrderEntry.SubgroupsScreenRatioLandscape = w;
        }

        /// <summary>
        /// Runs on every layout pass but does its work once: the first call records the measured
        /// size and applies the stored ratio for the current orientation.
        /// </summary>
        private void ViewTreeObserver_GlobalLayout(object sender, EventArgs e)
        {
            if (_LayoutFinished)
                return;

            _LayoutFinished = true;

            _ViewHeight = _View.Height;
            _ViewWidth = _View.Width;

            // Init ratios
            UpdateWeightsFromModel();
        }

        private void UpdateFromModel(string propertyName)
        {
            // A null name means a full refresh of grid sizes, both adapters, scroll-or-scale mode
            // and scroll handlers; ActiveSubgroup and InputMode update only their part, and any
            // other name falls to the weight update, which ignores names other than the current
            // orientation's ratio.
            if (propertyName == null)
            {
                // Weights
                if (_LayoutFinished)
                    UpdateWeightsFromModel(null);

                // Render the edit panes
                _ViewItems.SetNumColumnsAndRows(_Pm.ActiveSubgroup.Columns, _Pm.ActiveSubgroup.Rows);

                // Subgroups
                _ViewSubgroups.Adapter = new OrderEntrySubgroupsGridAdapter(_ParentActivity, _Pm, _ViewSubgroups);

                // Items
                _ViewItems.Adapter = new OrderEntrySubgroupItemsGridAdapter(_ParentActivity, _Pm.ActiveSubgroup, _ViewItems);
                // The order-entry input mode lets both grids scroll; any other mode puts them into
                // scale mode.
                _ViewItems.ScrollScaleMode = _Pm.InputMode == PmOrderEntry.InputModeType.OrderEntry ? TableGridView.ViewScrollScaleMode.Scroll : TableGridView.ViewScrollScaleMode.Scale;
                _ViewSubgroups.ScrollScaleMode = _Pm.InputMode == PmOrderEntry.InputModeType.OrderEntry ? TableGridView.ViewScrollScaleMode.Scroll : TableGridView.ViewScrollScaleMode.Scale;

                // Scale listeners
                _ViewItems.Scrolled += _ViewItems_OnScroll;
                // Items-grid scrolls drive the pane split, while subgroups-grid scrolls are
                // re-raised as OnViewScroll.
                _ViewSubgroups.Scrolled += _ViewSubGroups_OnScroll;

            }
            else if (propertyName == nameof(PmOrderEntry.PmGroups.PmGroup.ActiveSubgroup))
            {
                // Render the edit panes
                _ViewItems.SetNumColumnsAndRows(_Pm.ActiveSubgroup.Columns, _Pm.ActiveSubgroup.Rows);

                // Items
                _ViewItems.Adapter = new OrderEntrySubgroupItemsGridAdapter(_ParentActivity, _Pm.ActiveSubgroup, _ViewItems);
            }
            else if (propertyName == nameof(PmOrderEntry.PmGroups.PmGroup.InputMode))
            {
                // Items
                _ViewItems.ScrollScaleMode = _Pm.InputMode == PmOrderEntry.InputModeType.OrderEntry ? TableGridView.ViewScrollScaleMode.Scroll : TableGridView.ViewScrollScaleMode.Scale;
                _ViewSubgroups.ScrollScaleMode = _Pm.InputMode == PmOrderEntry.InputModeType.OrderEntry ? TableGridView.ViewScrollScaleMode.Scroll : TableGridView.ViewScrollScaleMode.Scale;
            }
            else
            {
                // Weights
                UpdateWeightsFromModel(propertyName);
            }

        }

        /// <summary>
        /// Turns the stored ratio into LinearLayout weights measured in pixels: with _ViewHeight
        /// 1000 and ratio 0.3 the subgroups grid gets weight 300 and the items grid 700. New
        /// LayoutParams keep the existing width and height and are assigned back so the grids are
        /// laid out again.
        /// </summary>
        private void UpdateWeightsFromModel(string propertyName = null)
        {
            if (_ParentActivity.Resources.Configuration.Orientation == Orientation.Portrait)
            {
                if (propertyName == null || propertyName == nameof(_Pm.ParentOrderEntry.SubgroupsScreenRatioPortrait))
                {
                    // Get layout context
                    LinearLayout.LayoutParams layoutSubgroups = (LinearLayout.LayoutParams) _ViewSubgroups.LayoutParameters;
                    LinearLayout.LayoutParams layoutItems = (LinearLayout.LayoutParams) _ViewItems.LayoutParameters;

                    // Update weights
                    float wSubgroups = (float) _ViewHeight * _Pm.SubgroupsScreenRatioPortrait;
                    // The items weight is the remainder, so the two weights set here sum to
                    // _ViewHeight, which ResizeItems relies on.
                    float wItems = _ViewHeight - wSubgroups;

                    _ViewSubgroups.LayoutParameters = new LinearLayout.LayoutParams(layoutSubgroups.Width, layoutSubgroups.Height, wSubgroups);
                    _ViewItems.LayoutParameters = new LinearLayout.LayoutParams(layoutItems.Width, layoutItems.Height, wItems);
                }
            }
            else
            {
                // Same calculation as the portrait branch, driven by the landscape ratio.
                if (propertyName == null || propertyName == nameof(_Pm.ParentOrderEntry.SubgroupsScreenRatioLandscape))
                {
                    // Get layout context
                    LinearLayout.LayoutParams layoutSubgroups = (LinearLayout.LayoutParams) _ViewSubgroups.LayoutParameters;
                    LinearLayout.LayoutParams layoutItems = (LinearLayout.LayoutParams) _ViewItems.LayoutParameters;

                    // Update weights
                    float wSubgroups = (float) _ViewHeight * _Pm.SubgroupsScreenRatioLandscape;
                    float wItems = _ViewHeight - wSubgroups;

                    _ViewSubgroups.LayoutParameters = new LinearLayout.LayoutParams(layoutSubgroups.Width, layoutSubgroups.Height, wSubgroups);
                    _ViewItems.LayoutParameters = new LinearLayout.LayoutParams(layoutItems.Width, layoutItems.Height, wItems);
                }
            }
        }

        private void _ViewSubGroups_OnScroll(TableGridView sender, float distanceX, float distanceY)
        {
            OnViewScroll?.Invoke(distanceX, distanceY);
        }

        private void _ViewItems_OnScroll(TableGridView sender, float distanceX, float distanceY)
        {
            // Only the vertical distance affects the split.
            ResizeItems(distanceY);
        }

        #region Event handlers

        /// <summary>
        /// Forwards the changed property name, so each notification updates only the affected part
        /// of the panel.
        /// </summary>
        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Update view
            UpdateFromModel(e.PropertyName);
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            // Release
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _View.Dispose();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Makes the current items adapter redraw its cells without replacing it; the cast assumes
        /// the adapter set in UpdateFromModel.
        /// </summary>
        internal void RefreshItems()
        {
            (_ViewItems.Adapter as OrderEntrySubgroupItemsGridAdapter).NotifyDataSetChanged();
        }

        #endregion

    }
}
