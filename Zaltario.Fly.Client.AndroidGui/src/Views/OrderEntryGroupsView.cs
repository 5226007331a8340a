/*
 * Shows the order groups of a PmGroups model as swipeable pages in a CustomViewPager, with one
 * OrderEntryGroupView per group. Initialize builds every group view up front, and the pager
 * adapter hands those same instances to the pager by position, so adapter positions and list
 * indexes must stay aligned. Page swipes write the active group into the model. Model
 * PropertyChanged notifications move the pager and switch paging on or off by input mode. Scroll
 * distances reported by each group view are re-raised through ViewScroll, and Dispose detaches
 * from the model and disposes the group views.
 */
using Android.Views;
using Android.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using System.Collections.Generic;
using Zaltario.Fly.Client.UI.PresentationModels;
using Android.Runtime;
using System;
using System.Numerics;
using Zaltario.Fly.Client.AndroidGui.Controls;
using AndroidX.ViewPager.Widget;
using MobileFramework.UI.PresentationModels;
using static Android.Views.GestureDetector;
using Math = System.Math;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class OrderEntryGroupsView : IDisposable
    {
        /// <summary>
        /// Raised with the same distances each child OrderEntryGroupView passes to its
        /// OnViewScroll.
        /// </summary>
        public delegate void ViewScrollEventHandler(float distanceX, float distanceY);
        public event ViewScrollEventHandler ViewScroll;

        private static string TAG = typeof(OrderEntryGroupsView).Name;

        private PmGroups _Pm;
        private Activity _ParentActivity;
        private View _View;
        private CustomViewPager _Pager;
        
        private List<OrderEntryGroupView> _OrderGroupViews;

        public View View
        {
            get { return _View; }
        }

        public OrderEntryGroupsView(Activity parentActivity, View view, PmGroups pm)
        {
            Initialize(parentActivity, view, pm);
        }
        /// <summary>
        /// Feeds each touch on the view it is attached to into a GestureDetector whose fling
        /// handling is HideShowOrderItemsListener. The detector's return value tells Android
        /// whether the touch was consumed.
        /// </summary>
        private class SimpleTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            private GestureDetector _Detector;

            public SimpleTouchListener(Activity parentActivity, PmGroups pm)
            {
                this._Detector = new GestureDetector(parentActivity, new HideShowOrderItemsListener(pm));
            }

            public bool OnTouch(View v, MotionEvent e)
            {
                return this._Detector.OnTouchEvent(e);
            }
        }
        private class HideShowOrderItemsListener : GestureDetector.SimpleOnGestureListener
        {
            public enum Direction
            {
                Up, Down, Left, Right
            }
            private PmGroups _Pm;

            /// <summary>
            /// Maps an angle in degrees to a direction using half-open ranges: [45,135) is Up,
            /// [225,315) is Down, and [0,45) and [315,360) are Right. Everything else, in practice
            /// [135,225), falls to Left. A boundary goes to the range that starts there, so exactly
            /// 45 is Up and exactly 135 is Left.
            /// </summary>
            public static Direction Get(double angle)
            {

                if (InRange(angle, 45f, 135f))
                {
                    return Direction.Up;
                }
                else if (InRange(angle, 0f, 45f) || InRange(angle, 315f, 360f))
                {
                    return Direction.Right;
                }
                else if (InRange(angle, 225f, 315f))
                {
                    return Direction.Down;
                }
                else
                {
                    return Direction.Left;
                }
            }

            private static bool InRange(double angle, float init, float end)
            {
                return (angle >= init) && (angle < end);
            }

            public Direction GetDirection(float x1, float y1, float x2, float y2)
            {
                return Get(GetAngle(x1, y1, x2, y2));
            }

            /// <summary>
            /// Returns the direction of travel from the first point to the second in degrees within
            /// [0,360), counterclockwise from the positive x axis. y is taken as y1 - y2 because
            /// screen y grows downward. Adding PI and then 180 degrees makes a full turn, so the %
            /// 360 leaves the plain atan2 angle made non-negative. Example: from (0,100) to (0,0),
            /// atan2(100,0) is PI/2; plus PI gives 270 degrees, plus 180 gives 450, and mod 360
            /// gives 90, which Get reports as Up.
            /// </summary>
            public double GetAngle(float x1, float y1, float x2, float y2)
            {
                double rad = Math.Atan2(y1 - y2, x2 - x1) + Math.PI;
                return (rad * 180 / Math.PI + 180) % 360;
            }

            public HideShowOrderItemsListener(PmGroups pm)
            {
                _Pm = pm;
            }
            /// <summary>
            /// Vertical flings return false (not handled). Horizontal flings, or a fling with a
            /// missing start or end event, return true. The result becomes the detector's answer
            /// and so SimpleTouchListener.OnTouch's answer.
            /// </summary>
            public override bool OnFling(MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY)
            {
                if (e1 != null && e2 != null)
                {
                    float x1 = e1.GetX();
                    float y1 = e1.GetY();
                    float x2 = e2.GetX();
                    float y2 = e2.GetY();

                    Direction direction = GetDirection(x1, y1, x2, y2);
                    if (direction == Direction.Up)
                    {
                        return false;
                    }
                    else if (direction == Direction.Down)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Group views are created and stored before the adapter is assigned, because the adapter's
        /// InstantiateItem indexes into _OrderGroupViews. GroupCount is read only here, so the list
        /// holds one view per group as of construction.
        /// </summary>
        private void Initialize(Activity parentActivity, View view, PmGroups pm)
        {
            _ParentActivity = parentActivity;
            _Pm = pm;
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            _View = view;
            _OrderGroupViews = new List<OrderEntryGroupView>();
            for (int i = 0; i < _Pm.GroupCount; i++)
            {
                OrderEntryGroupView orderGroupView = new OrderEntryGroupView(_ParentActivity, _Pm.GetGroupAt(i));
                orderGroupView.OnViewScroll += orderGroupView_OnViewScroll;
                _OrderGroupViews.Add(orderGroupView);
            }
            _Pager = (CustomViewPager)_View.FindViewById(Resource.Id.OrderGroupsView);
            _Pager.PagingEnabled = true;
            // Keeps up to 100 pages on each side of the current one attached, so with up to 101
            // groups every page stays attached once created.
            _Pager.OffscreenPageLimit = 100;
            _Pager.Adapter = new OrderGroupsPagerAdapter(_ParentActivity, _Pm, this);
            _Pager.HorizontalScrollBarEnabled = true;
            _Pager.PageMargin = Utils.DpToPx(_View, 10);
            _Pager.SetPageMarginDrawable(Resource.Drawable.grayBorder);
            _Pager.PageSelected += _Pager_PageSelected;
            // With a null name only the paging switch is applied; the current page stays where the
            // pager put it.
            UpdateFromModel(null);
        }

        private void orderGroupView_OnViewScroll(float distanceX, float distanceY)
        {
            if (ViewScroll != null)
            {
                ViewScroll(distanceX, distanceY);
            }
        }

        /// <summary>
        /// Writes the swiped-to group back to the model. If the model then reports ActiveGroup,
        /// UpdateFromModel sets CurrentItem to the index already shown.
        /// </summary>
        private void _Pager_PageSelected(object sender, CustomViewPager.PageSelectedEventArgs e)
        {
            _Pm.ActiveGroup = _Pm.GetGroupAt(e.Position);
        }
        private OrderEntryGroupView GetOrderGroupView(int index)
        {
            return _OrderGroupViews[index];
        }
        private int GetActiveGroupIndex()
        {
            return (_Pm.ActiveGroupIndex);
        }
        /// <summary>
        /// Paging is allowed only while InputMode is OrderEntry, so in any other mode the user
        /// cannot swipe between groups. This is reapplied on every model notification, whatever its
        /// name, while the pager is moved only for ActiveGroup.
        /// </summary>
        private void UpdateFromModel(string propertyName)
        {
            if (_Pm.InputMode == InputModeType.OrderEntry)
                _Pager.PagingEnabled = true;
            else
                _Pager.PagingEnabled = false;

            if (propertyName == nameof(_Pm.ActiveGroup))
            {
                _Pager.CurrentItem = _Pm.ActiveGroupIndex;
            }
        }
        private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        /// <summary>
        /// Serves the prebuilt group views to the pager. The view itself is the page key, which is
        /// why IsViewFromObject compares by reference.
        /// </summary>
        private class OrderGroupsPagerAdapter : PagerAdapter
        {
            private PmGroups _PmOrderGroups;
            private Activity _ParentActivity;
            private OrderEntryGroupsView _ParentView;

            public OrderGroupsPagerAdapter(Activity parentActivity, PmGroups pmOrderGroups, OrderEntryGroupsView parentView)
            {
                _PmOrderGroups = pmOrderGroups;
                _ParentActivity = parentActivity;
                _ParentView = parentView;
            }

            /// <summary>
            /// Makes the pager re-read Count and recheck its current pages.
            /// </summary>
            public void DummyRefresh()
            {
                NotifyDataSetChanged();
            }

            public override int Count
            {
                get { return _PmOrderGroups.GroupCount; }
            }

            public override bool IsViewFromObject(View v, Java.Lang.Object obj)
            {
                var x = (View)obj;
                return v == x;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                PmLogger.Default.Log(OrderEntryGroupsView.TAG, $"OrderGroupsPagerAdapter.InstantiateItem: position={position}");

                // Returns the view held in _OrderGroupViews rather than building one, so a
                // destroyed page is later re-added as the same instance with its state.
                View view = _ParentView.GetOrderGroupView(position).View;
                container.AddView(view);
                return view;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
            {
                PmLogger.Default.Log(OrderEntryGroupsView.TAG, $"OrderGroupsPagerAdapter.DestroyItem: position={position}");

                // Only detaches the view from the pager. The OrderEntryGroupView stays in the list
                // and is disposed in OrderEntryGroupsView.Dispose.
                container.RemoveView((View)obj);
            }
        }

        /// <summary>
        /// Asks each group view, in group order, to refresh its items.
        /// </summary>
        internal void Refresh()
        {
            foreach (var orderGroup in _OrderGroupViews)
            {
                orderGroup.RefreshItems();
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Unsubscribes from the model first, so later model changes no longer reach the pager,
        /// then disposes each group view.
        /// </summary>
        public void Dispose()
        {
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            foreach (var orderGroup in _OrderGroupViews)
            {
                orderGroup.Dispose();
            }
        }
        #endregion
    }
}
