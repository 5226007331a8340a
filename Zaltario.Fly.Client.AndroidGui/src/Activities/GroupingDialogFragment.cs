/*
 * Lets the user toggle group numbers in a grid and confirm the grouping through the PmGrouping
 * model of the hosting OrderEntryActivity. OnAttach fetches the model. OnCreateView wires OK to
 * Group and Cancel to CancelClick, subscribes to RequestClose, and calls UpdateFromModel.
 * UpdateFromModel builds a fresh GroupingGridAdapter from the model's SelectedGroups and
 * GroupNumbers and syncs the OK button's enabled state. Every grid tap goes to the model's
 * ItemClick and then to UpdateFromModel again, so the grid is redrawn from model state rather than
 * edited in place. GroupingGridAdapter only renders, highlighting a cell when its number is in the
 * selected list.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class GroupingDialogFragment : DialogFragment, Android.Widget.AdapterView.IOnItemClickListener
    {
        PmGrouping _Pm;
        private GridView _Groups;
        private LayoutInflater _LayoutInflater;
        private Button _BtnOk;

        public GroupingDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.grouping_fragment, container, false);

            _Pm.RequestClose += this._Pm_RequestClose;

            _Groups = view.FindViewById<GridView>(Resource.Id.groups);
      
            _BtnOk = view.FindViewById<Button>(Resource.Id.btnOK);
            _BtnOk.Click += _BtnOk_Click;

            view.FindViewById<Button>(Resource.Id.btnCancel).Click += (s, e) => { 
                this._Pm.CancelClick(); 
            };

            // UpdateFromModel passes _LayoutInflater to the adapter and reads _BtnOk, so both must
            // be set before the call below.
            _LayoutInflater = inflater;
            
            UpdateFromModel();

            // The fragment itself is the click listener, and each tap reaches OnItemClick.
            _Groups.OnItemClickListener = this;

            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.grouping));
            }

            return view;
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            this._Pm.Group();
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            this._Pm = (p0 as OrderEntryActivity).GetPresentationModel().Grouping;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this._Pm.RequestClose -= this._Pm_RequestClose;

        }

        /// <summary>
        /// The tap is sent to the model first, so that the rebuilt adapter and OK state reflect the
        /// toggle. Building a new adapter redraws every cell with the updated selection.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            _Pm.ItemClick(position);
            UpdateFromModel();
        }

        private void UpdateFromModel()
        {
            // The adapter receives the model's own List instances rather than copies, so it sees
            // their contents as they are at bind time.
            _Groups.Adapter = new GroupingGridAdapter(_LayoutInflater, _Pm.SelectedGroups, _Pm.GroupNumbers);
            _BtnOk.Enabled = _Pm.OkButtonEnabled;

        }
    }
    public class GroupingGridAdapter : BaseAdapter
    {
        protected readonly LayoutInflater _LayoutInflater;
        /// <summary>
        /// Selected groups are stored as long while group numbers are int. Contains in GetView
        /// widens the int, so group 3 matches a stored 3L.
        /// </summary>
        private List<long> _SelectedGroups;
        private ViewGroup _Parent;
        private List<int> _GroupNumbers;

        public GroupingGridAdapter(LayoutInflater inflater, List<long> selectedGroups, List<int> groupNumbers)
        {
            this._LayoutInflater = inflater;
            this._SelectedGroups = selectedGroups;
            this._GroupNumbers = groupNumbers;
        }

        public override int Count
        {
            get
            {
                return _GroupNumbers.Count;
            }
        }
        public override Java.Lang.Object GetItem(int position)
        {

            return position;
        }

        public override long GetItemId(int position)
        {

            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            _Parent = parent;

            // A recycled cell is reused whatever it showed before. The background is set on both
            // branches below so that it never keeps a stale highlight.
            if (convertView == null)
            {
                convertView = _LayoutInflater.Inflate(Resource.Layout.grouping_item, parent, false);
            }

            if (_SelectedGroups.Contains(_GroupNumbers[position]))
            {
                convertView.SetBackgroundResource(Resource.Drawable.item_selected_background);
            }
            else
            {
                convertView.SetBackgroundResource(Resource.Drawable.item_background);
            }

            string name = string.Empty;

            // The cell shows the group number itself, not the position. For GroupNumbers [1, 2,
            // 5], position 2 shows "5".
            name = _GroupNumbers[position].ToString();

            TextView txtName = convertView.FindViewById<TextView>(Resource.Id.txtName);
            txtName.Text = name;

            return convertView;
        }

    }
}
