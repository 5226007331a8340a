/*
 * Shows a dialog listing users from the cash-register presentation model and reports the tapped
 * row back to that model. OnAttach takes PmUserSelect from the hosting CashRegisterStatusActivity,
 * so it has to run before OnCreateView, which subscribes to RequestClose and builds the list
 * adapter. OnDestroy removes that subscription. The nested adapter reads the user count and names
 * from the model on every bind and forwards item clicks to UserSelected as row positions. The
 * model, not the fragment, decides when the choice is finished and raises RequestClose to dismiss
 * the dialog.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using static Zaltario.Fly.Client.UI.PresentationModels.PmCashRegisterStatus;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class CashRegisterSelectUserDialogFragment : DialogFragment
    {
        PmSelectUser _Pm;
        private ListView _Users;
        private LayoutInflater _LayoutInflater;

        public CashRegisterSelectUserDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.select_cashregister_user_pos_fragment, container, false);

            _LayoutInflater = inflater;

            this._Pm.RequestClose += this._Pm_RequestClose;

            // Dialog is null when the fragment is hosted as an embedded view rather than shown as
            // a dialog, so the title is only set in dialog mode.
            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.users));
            }

            _Users = view.FindViewById<ListView>(Resource.Id.listBoxUsers);
            // The adapter subscribes itself to this ListView's ItemClick, so click handling lives
            // in the adapter and not in the fragment.
            _Users.Adapter = new SelectUserAdapter(inflater, _Pm, _Users);
            _Users.TextFilterEnabled = true;

            return view;
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            // The cast assumes the host is a CashRegisterStatusActivity. For any other host, `as`
            // yields null and the member access throws a NullReferenceException.
            this._Pm = (p0 as CashRegisterStatusActivity).GetPresentationModel().PmUserSelect;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribing stops the shared model from calling Dismiss on a fragment that has
            // already been destroyed.
            this._Pm.RequestClose -= this._Pm_RequestClose;

        }

        /// <summary>
        /// Binds the model's user list to rows without copying it, so Count and GetView always
        /// reflect the model's current state.
        /// </summary>
        public class SelectUserAdapter : BaseAdapter
        {
            protected readonly LayoutInflater _LayoutInflater;
            PmSelectUser _Pm;
            ListView _ListView;

            public SelectUserAdapter(LayoutInflater layoutInflater, PmSelectUser pmSelectUser, ListView listView)
            {
                this._LayoutInflater = layoutInflater;
                this._Pm = pmSelectUser;
                this._ListView = listView;
                _ListView.ItemClick += _ListView_ItemClick;

            }

            void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                // Only rows inflated by GetView carry a ViewHolderValue tag. e.Position is the
                // same row index that GetView used to read Users, so the model receives an index
                // into its own list.
                if (e.View.Tag is ViewHolderValue)
                {
                    this._Pm.UserSelected(e.Position);
                }
            }

            public override int Count
            {
                get
                {
                    return _Pm.UsersCount;
                }
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                ViewHolderValue holder;

                // A recycled view is reused only if it is one of this adapter's rows, which it
                // recognises by the holder in its tag. Otherwise a row is inflated and its
                // TextView is cached in the tag, so later binds skip FindViewById.
                if (convertView == null || !(convertView.Tag is ViewHolderValue))
                {
                    convertView = _LayoutInflater.Inflate(Resource.Layout.cashregisterlist_item_pos, parent, false);
                    holder = new ViewHolderValue();
                    holder.Username = convertView.FindViewById<TextView>(Resource.Id.txtName);
                    convertView.Tag = holder;
                }

                holder = (ViewHolderValue)convertView.Tag;
                // Users is indexed by row position, so UsersCount, which Count returns, must not
                // exceed the length of Users.
                holder.UserId = this._Pm.Users[position].Status.UserId;
                holder.Username.Text = _Pm.Users[position].Status.Username;

                return convertView;
            }

            enum ItemType
            {
                Value = 0,
            }

            /// <summary>
            /// The holder derives from Java.Lang.Object because View.Tag can only hold Java
            /// objects.
            /// </summary>
            class ViewHolderValue : Java.Lang.Object
            {
                public long UserId { get; set; }
                public TextView Username;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            /// <summary>
            /// Returns the boxed row index as the item; the adapter exposes no user object here.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {

                return position;
            }

            /// <summary>
            /// The item id equals the row index, so ids change whenever rows shift.
            /// </summary>
            public override long GetItemId(int position)
            {

                return position;
            }
        }
    }
}
