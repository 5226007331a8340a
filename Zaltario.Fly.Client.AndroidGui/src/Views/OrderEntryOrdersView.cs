/*
 * Binds a PmOrders model to an Android order-entry screen: a swipeable pager of order groups
 * ending in an extra "new group" page, a page indicator, and a row of action buttons. Construction
 * looks up the buttons, routes their clicks to the model or its parent, builds one cached group
 * view per existing order group plus one for the new group, and applies every visibility flag.
 * After that the model drives the screen: a property change updates one button or the selected
 * page, a previous-orders load rebuilds all group views, and a groups-changed request refreshes
 * the pager. Swipes flow back by setting the model's active group. Dispose detaches the model
 * handlers and disposes the group views and several buttons.
 */
using Android.App;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using System.Collections.Generic;
using System;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Zaltario.Fly.Client.AndroidGui.Controls;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
  /// <summary>
  /// Owns the cached group views that the nested pager adapter shows, so the adapter only positions
  /// them and never creates them.
  /// </summary>
  public class OrderEntryOrdersView: IDisposable
  {
    #region Private fields
    private PmOrders _Pm;
    private Activity _ParentActivity;
    private View _View;
    private CustomViewPager _Pager;
    /// <summary>
    /// Holds one view per model group, in model order; index i is the page at pager position i.
    /// </summary>
    private List<OrderEntryOrderGroupView> _OrderGroupViews;
    /// <summary>
    /// Backs the last pager page, the one past all existing groups.
    /// </summary>
    private OrderEntryOrderGroupView _NewGroupView;
    private SquarePageIndicator _PageIndicator;
    private Android.Views.View _Buttons;
    private Android.Views.View _BtnCloseOrder;
    private Android.Views.View _BtnFireAllForGroup;
    private Android.Views.View _BtnIssueOrder;
    private Android.Views.View _BtnIssueReceipt;
    private Android.Views.View _BtnQuickGang;
    private Android.Views.View _BtnApplyResize;
    private Android.Views.View _BtnCancelResize;
    private Android.Views.View _BtnActions;
    #endregion
    #region Public properties
    public View View 
    { 
      get
      {
        return _View;
      } 
    }
    #endregion
    #region Constructor
    public OrderEntryOrdersView(Activity parentActivity, View view, PmOrders pm)
    {
      Initialize(parentActivity, view, pm);
    }
    #endregion
    #region Private methods
    /// <summary>
    /// Buttons, pager and indicator must be found before ReloadOrderGroupViews and UpdateFromModel
    /// run, because both write to them.
    /// </summary>
    private void Initialize(Activity parentActivity, View view, PmOrders pm)
    {
      _Pm = pm;
      _ParentActivity = parentActivity;

      _View = view;
      _Pm = pm;

      _Pm.PropertyChanged += _Pm_PropertyChanged;
      _Pm.PreviousOrdersLoaded += pm_OnPreviousOrdersLoaded;

      _BtnCloseOrder = _View.FindViewById<View>(Resource.Id.BtnCloseOrder);
      _BtnCloseOrder.Click += (s, e) => _Pm.Parent.CloseOrderClick();
      _BtnIssueOrder = _View.FindViewById<View>(Resource.Id.BtnIssueOrder);
      _BtnIssueOrder.Click += (s, e) => _Pm.Parent.IssueOrderClick();
      _BtnIssueOrder.LongClick += (s, e) => _Pm.Parent.IssueOrderLongClick();
      _BtnFireAllForGroup = _View.FindViewById<View>(Resource.Id.BtnFireAllForGroup);
      _BtnFireAllForGroup.Click += (s, e) => _Pm.Parent.FireAllForGroupClick();
      _BtnIssueReceipt = _View.FindViewById<View>(Resource.Id.BtnIssueReceipt);
      _BtnIssueReceipt.Click += (s, e) => _Pm.Parent.IssueReceiptClick();
      _BtnQuickGang = _View.FindViewById<View>(Resource.Id.BtnQuickGang);
      // Passes one less than NextGangOrder(); for example a result of 3 sends 2 to NextGangClick.
      _BtnQuickGang.Click += (s, e) => _Pm.Parent.NextGangClick(_Pm.CurrentOrder.NextGangOrder() - 1);
      _BtnActions = _View.FindViewById<View>(Resource.Id.BtnActions);
      _BtnActions.Click += (s, e) => _Pm.ShowActions();
      _BtnApplyResize = _View.FindViewById<View>(Resource.Id.BtnApplyResize);
      _BtnApplyResize.Click += (s, e) => _Pm.Parent.ApplyResize();
      _BtnCancelResize = _View.FindViewById<View>(Resource.Id.BtnCancelResize);
      _BtnCancelResize.Click += (s, e) => _Pm.Parent.CancelResize();

      _Pager = _View.FindViewById<CustomViewPager>(Resource.Id.OrdersPager);
      _Pager.PagingEnabled = true;
      _Pager.HorizontalScrollBarEnabled = true;
      // Converts 10 dp to pixels for the current screen density.
      _Pager.PageMargin = Utils.DpToPx(_View, 10);
      _Pager.SetPageMarginDrawable(Resource.Drawable.page_margin_line);

      _Pager.PageSelected += _Pager_PageSelected;

      _PageIndicator = _View.FindViewById<SquarePageIndicator>(Resource.Id.OrdersIndicator);
      _Buttons = _View.FindViewById<View>(Resource.Id.Buttons);      

      ReloadOrderGroupViews();
      UpdateFromModel();
    }
    /// <summary>
    /// While the available-groups view is shown, the buttons and pager are hidden with Gone so they
    /// take no space; Hide restores both, and any other state changes nothing.
    /// </summary>
    public void AvailableGroupsViewStateChange(OrderedItemsViewState state)
    {
      switch (state)
      {
        case OrderedItemsViewState.Show:
          _Buttons.Visibility = ViewStates.Gone;
          _Pager.Visibility = ViewStates.Gone;
          break;
        case OrderedItemsViewState.Hide:
          _Buttons.Visibility = ViewStates.Visible;
          _Pager.Visibility = ViewStates.Visible;
          break;
      }
    }
    private void pm_OnPreviousOrdersLoaded(PmOrders sender)
    {
      ReloadOrderGroupViews();
    }
    /// <summary>
    /// Disposes every previous group view before building new ones, then replaces the adapter so
    /// the pager asks for all pages again.
    /// </summary>
    private void ReloadOrderGroupViews()
    {
      if (_OrderGroupViews != null)
      {
        foreach (OrderEntryOrderGroupView ogv in _OrderGroupViews)
        {
          ogv.Dispose();
        }
      }
      if (_NewGroupView != null)
        _NewGroupView.Dispose();

      _NewGroupView = new OrderEntryOrderGroupView(_ParentActivity, _Pm, _Pm.NewOrderGroup);

      _OrderGroupViews = new List<OrderEntryOrderGroupView>();
      // Builds views in model order so that pager position i and GetOrderGroupAt(i) stay aligned.
      for (int i = 0; i < _Pm.OrderGroupCount; i++)
      {
        OrderEntryOrderGroupView ogv = new OrderEntryOrderGroupView(_ParentActivity, _Pm, _Pm.GetOrderGroupAt(i));
        _OrderGroupViews.Add(ogv);
      }

      _Pager.Adapter = new OrderGroupsPagerAdapter(_ParentActivity, _Pm, this);
      _PageIndicator.SetViewPager(_Pager);
      // A full refresh is needed because the new adapter starts the pager at its first page, and
      // this moves it back to the active group.
      UpdateFromModel();

      // The handler is removed before it is added, so it stays hooked only once across reloads.
      _Pm.NotifyGroupsChangedRequested -= NotifyGroupsChanged;
      _Pm.NotifyGroupsChangedRequested += NotifyGroupsChanged;
    }
    /// <summary>
    /// Raised by the model when groups change without a full reload; the adapter re-reads Count and
    /// the page titles.
    /// </summary>
    private void NotifyGroupsChanged()
    {
      _Pager.Adapter.NotifyDataSetChanged();
    }
    private void _Pager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
    {
      // With 3 groups, positions 0 to 2 select those groups and position 3, the "+" page, selects
      // NewOrderGroup.
      if (e.Position < _Pm.OrderGroupCount)
        _Pm.ActiveOrderGroup = _Pm.GetOrderGroupAt(e.Position);
      else
        _Pm.ActiveOrderGroup = _Pm.NewOrderGroup;
    }
    /// <summary>
    /// A null name refreshes everything; any other name updates only the element tied to that
    /// property, and unknown names do nothing.
    /// </summary>
    private void UpdateFromModel(string propertyName = null)
    {
      if (propertyName == null || propertyName == "IsGroupSelectionVisible")
      {
        _PageIndicator.Visibility = _Pm.IsGroupSelectionVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "ActiveOrderGroup")
      {
        int ogIndex = 0;
        // An index of -1 means the active group is not in the list, so the pager goes to the
        // trailing new-group page; with 2 groups that is position 2.
        if (_Pm.ActiveOrderGroupIndex != -1)
          ogIndex = _Pm.ActiveOrderGroupIndex;
        else
          ogIndex = _Pm.OrderGroupCount;
        // Passing false jumps straight to the page without a smooth scroll.
        _Pager.SetCurrentItem(ogIndex, false);
      }
      if (propertyName == null || propertyName == "IsCloseOrderVisible")
      {
        _BtnCloseOrder.Visibility = _Pm.IsCloseOrderVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsIssueOrderVisible")
      {
        _BtnIssueOrder.Visibility = _Pm.IsIssueOrderVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsFireAllForGroupVisible")
      {
        _BtnFireAllForGroup.Visibility = _Pm.IsFireAllForGroupVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsActionsVisible")
      {
        _BtnActions.Visibility = _Pm.IsActionsVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsApplyResizeVisible")
      {
        _BtnApplyResize.Visibility = _Pm.IsApplyResizeVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsCancelResizeVisible")
      {
        _BtnCancelResize.Visibility = _Pm.IsCancelResizeVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsIssueReceiptVisible")
      {
        _BtnIssueReceipt.Visibility = _Pm.IsIssueReceiptVisible ? ViewStates.Visible : ViewStates.Gone;
      }
      if (propertyName == null || propertyName == "IsQuickGangVisible")
      {
        _BtnQuickGang.Visibility = _Pm.IsQuickGangVisible ? ViewStates.Visible : ViewStates.Gone;
      }
    }
    private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      UpdateFromModel(e.PropertyName);
    }
    /// <summary>
    /// Builds the cache on first use; any index at or beyond the cached count returns the new-group
    /// view.
    /// </summary>
    private OrderEntryOrderGroupView GetOrderGroupView(int index)
    {
      if (_OrderGroupViews == null)
        ReloadOrderGroupViews();

      if (index < _OrderGroupViews.Count)
        return _OrderGroupViews[index];
      else
        return _NewGroupView;
    }
    #endregion
    #region IDisposable
    /// <summary>
    /// Relies on _OrderGroupViews and _NewGroupView having been built during construction; null
    /// list entries are skipped.
    /// </summary>
    public void Dispose()
    {
      _Pm.PropertyChanged -= _Pm_PropertyChanged;
      _Pm.PreviousOrdersLoaded -= pm_OnPreviousOrdersLoaded;
      _Pm.NotifyGroupsChangedRequested -= NotifyGroupsChanged;

      foreach (OrderEntryOrderGroupView ogv in _OrderGroupViews)
      {
        if (ogv != null)
          (ogv).Dispose();
      }
      _NewGroupView.Dispose();
      _BtnCloseOrder.Dispose();
      _BtnIssueOrder.Dispose();
      _BtnFireAllForGroup.Dispose();
      _BtnIssueReceipt.Dispose();
      _BtnQuickGang.Dispose();
    }
    #endregion

    /// <summary>
    /// Scrolls the button container back to its top-left origin.
    /// </summary>
    internal void NewIntent(Intent intent)
    {
      _Buttons.ScrollTo(0, 0);
    }

    #region NestedClasses
    /// <summary>
    /// Serves the cached views of the enclosing class as pages, so no page view is ever created
    /// here.
    /// </summary>
    private class OrderGroupsPagerAdapter : PagerAdapter
    {
      #region Private fields
      private PmOrders _PmOrders;
      private Activity _ParentActivity;
      OrderEntryOrdersView _ParentView;
      #endregion
      #region Constructor
      public OrderGroupsPagerAdapter(Activity parentActivity, PmOrders pmOrders, OrderEntryOrdersView parentView)
      {
        _PmOrders = pmOrders;
        _ParentActivity = parentActivity;
        _ParentView = parentView;
      }
      #endregion
      #region Overriden methods
      public override int Count
      {
        get
        {
          // One page per existing group plus one for the new group; with no groups the pager still
          // shows the "+" page.
          return _PmOrders.OrderGroupCount + 1;
        }
      }
      /// <summary>
      /// InstantiateItem returns the page view itself as its key, so a reference comparison is
      /// enough.
      /// </summary>
      public override bool IsViewFromObject(View v, Java.Lang.Object obj)
      {
        View objV = (View)obj;
        return v == objV;
      }
      public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
      {
        View view = _ParentView.GetOrderGroupView(position).View;
        // A cached view can still be attached to an earlier container, for example after the
        // adapter is replaced, and Android refuses to add a child that already has a parent.
        if (view.Parent != null)
          (view.Parent as ViewGroup).RemoveView(view);
        container.AddView(view);
        return view;
      }
      public override Java.Lang.ICharSequence GetPageTitleFormatted(int p0)
      {
        // Titles existing groups by their Number and the trailing new-group page by "+".
        if (p0 < _ParentView._Pm.OrderGroupCount)
          return new Java.Lang.String(_ParentView._Pm.GetOrderGroupAt(p0).Number.ToString());
        else
          return new Java.Lang.String("+");
      }
      public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
      {
        // Only detaches the view; the cached group view is kept and can be shown again.
        container.RemoveView((View)obj);
      }
      #endregion

    }
    #endregion
  }
}
