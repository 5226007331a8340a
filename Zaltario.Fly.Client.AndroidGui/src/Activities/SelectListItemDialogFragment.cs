/*
 * A generic picker that shows any list with caller-supplied row text and a click callback, using
 * no presentation model. The constructor stores the items, display function and action.
 * OnCreateView hands them to SelectListItemAdapter<T>, wrapping the action so that it runs and
 * then dismisses the dialog, which means every item pick closes it. Cancel dismisses without
 * calling the action.
 */
using System;
using Android.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.AndroidGui.Views;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using System.Collections.Generic;


namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class SelectListItemDialogFragment<T>: DialogFragment
    {
        private ListView _ListView;
        private IList<T> _Items;
        private LayoutInflater _LayoutInflater;
        private Func<T,string> _DisplayFunc;
        private Action<T> _ClickAction;

        /// <summary>
        /// The items list is kept by reference, so changes the caller makes to it before
        /// OnCreateView are what the adapter receives.
        /// </summary>
        public SelectListItemDialogFragment(IList<T> items, Action<T> clickAction, Func<T,string> displayFunc)
            : base()
        {
            this._Items = items;
            this._DisplayFunc = displayFunc;
            this._ClickAction = clickAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.selectlistitem_pos_fragment, container, false);
            
            _LayoutInflater = inflater;

            _ListView = view.FindViewById<ListView>(Resource.Id.list);
            _ListView.Adapter = new SelectListItemAdapter<T>(_ListView, _LayoutInflater, _Items, (item) => {
                // With a null clickAction, the ?. skips the call, but the dialog still closes
                // after a pick.
                this._ClickAction?.Invoke(item);
                Close();
            }, _DisplayFunc);

            view.FindViewById<Button>(Resource.Id.btnCancel).Click += (s, e) => 
            { 
                Close(); 
            };

            return view;
        }
        /// <summary>
        /// The only path out of this dialog, shared by item picks and Cancel.
        /// </summary>
        private void Close()
        {
            this.Dismiss();
        }

    }
}
