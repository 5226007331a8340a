/*
 * A dialog listing the actions available for a previously ordered item: cancel item or order,
 * repeat item or order, discount, and fire. OnAttach takes the PreviousOrderActions model from the
 * host order entry screen before OnCreateView uses it. Each button calls the matching model
 * method. Button visibility is set once from the model's flags when the view is created. The
 * quantity, name and price texts refresh on every model property change. The model's RequestClose
 * dismisses the dialog.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using MobileFramework.AndroidGUI;
using System.ComponentModel;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
	public class PreviousOrderActionsMenuDialogFragment : DialogFragment
	{
		private OrderEntryActivity _ParentActivity;
		/// <summary>
		/// Shared with the host screen's model; this dialog only subscribes to it and calls its
		/// methods.
		/// </summary>
		private PmPreviousOrderActions _Pm;
		private TextView _TxtQuantity;
		private TextView _TxtTotalPrice;
		private TextView _TxtName;

		private View _BtnCancelItem;
		private View _BtnCancelOrder;
		private View _BtnRepeatItem;
		private View _BtnRepeatOrder;
		private View _BtnDiscountItem;
		private View _BtnFireItem;

		
		public PreviousOrderActionsMenuDialogFragment()
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.a_previous_order_actions, container, false);
			_TxtQuantity = view.FindViewById<TextView>(Resource.Id.txt_previous_item_qty);
			_TxtTotalPrice = view.FindViewById<TextView>(Resource.Id.txt_previous_item_price);
			_TxtName = view.FindViewById<TextView>(Resource.Id.txt_previous_item_name);
			_BtnCancelItem = view.FindViewById<View>(Resource.Id.btn_cancel_item);
			_BtnCancelOrder = view.FindViewById<View>(Resource.Id.btn_cancel_order);
			_BtnRepeatItem = view.FindViewById<View>(Resource.Id.btn_repeat_item);
			_BtnRepeatOrder = view.FindViewById<View>(Resource.Id.btn_repeat_order);
			_BtnDiscountItem = view.FindViewById<View>(Resource.Id.btn_discount_item);
			_BtnFireItem = view.FindViewById<View>(Resource.Id.btn_fire_item);
		
			_Pm.PropertyChanged += _Pm_PropertyChanged;

			_BtnCancelItem.Click += (sender, e) => _Pm.CancelItem();
			_BtnCancelOrder.Click += (sender, e) => _Pm.CancelOrder();
			_BtnRepeatItem.Click += (sender, e) => _Pm.RepeatItem();
			_BtnRepeatOrder.Click += (sender, e) => _Pm.RepeatOrder();
			_BtnDiscountItem.Click += (sender, e) => _Pm.DiscountItem();
			_BtnFireItem.Click += (sender, e) => _Pm.FireItem();

			// Visibility is read only here. Later changes to the Can flags do not show or hide
			// buttons, because UpdateFromModel only sets the texts.
			_BtnCancelItem.Visibility = _Pm.CanCancelItem ? ViewStates.Visible : ViewStates.Gone;
			_BtnCancelOrder.Visibility = _Pm.CanCancelOrder ? ViewStates.Visible : ViewStates.Gone;
			_BtnRepeatItem.Visibility = _Pm.CanRepeatItem ? ViewStates.Visible : ViewStates.Gone;
			_BtnRepeatOrder.Visibility = _Pm.CanRepeatOrder ? ViewStates.Visible : ViewStates.Gone;
			_BtnDiscountItem.Visibility = _Pm.CanIssueDiscount ? ViewStates.Visible : ViewStates.Gone;
			_BtnFireItem.Visibility = _Pm.IsFireItemVisible ? ViewStates.Visible : ViewStates.Gone;
			
			// Fills the texts before the view is shown, since PropertyChanged only fires on later
			// changes.
			UpdateFromModel();
			_Pm.RequestClose += _Pm_RequestClose;
			return view;
		}

		private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateFromModel();
		}
		
		private void UpdateFromModel()
		{
			// The quantity and price are shown as text already formatted by the model.
			_TxtQuantity.Text = _Pm.QuantityText;
			_TxtName.Text = _Pm.Name;
			_TxtTotalPrice.Text = _Pm.TotalPriceText;
		}

		private void _Pm_RequestClose()
		{
			Dismiss();
		}

		public override void OnAttach(Android.App.Activity p0)
		{
			base.OnAttach(p0);
			_ParentActivity = p0 as OrderEntryActivity;
			// Requires an OrderEntryActivity host; any other host makes this line throw, because
			// _ParentActivity is null.
			_Pm = _ParentActivity.GetPresentationModel().PreviousOrderActions;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Unhooking PropertyChanged stops the model from updating views of a destroyed dialog.
			// The RequestClose handler is detached as well.
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			_Pm.RequestClose -= _Pm_RequestClose;
			// Only the text views are disposed; the button views are not.
			_TxtQuantity.Dispose();
			_TxtTotalPrice.Dispose();
			_TxtName.Dispose();
		}

	}
}
