/*
 * Builds the folios region of a screen from a PmFolios presentation model. The constructor
 * inflates the layout, binds the list to a FoliosListAdapter over the model's Folios, and routes
 * list clicks and the add button to the model. Model property changes go through UpdateFromModel,
 * which refreshes visibility and, for Folios, the list. When the model raises
 * ShowNewFreeFolioDialogRequested, a dialog fragment collects a name and a takeaway flag and
 * passes them back through NewFolio. The nested adapter has two row kinds, free and client folios,
 * each with its own row view class that updates fields by property name.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Zaltario.Fly.Client.AndroidGui;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.UI;
using Google.Android.Material.FloatingActionButton;
using MobileFramework.AndroidGUI;
using MobileFramework.AndroidGUI.List;
using System;
using System.Collections.Generic;


namespace Zaltario.Fly.Client
{
    public class FoliosView : Zaltario.Fly.Client.AndroidGui.Views.IRegionView
    {
        public View View
        {
            get { return _View; }
        }

        /// <summary>
        /// Model events are subscribed before the views exist. The final UpdateFromModel(null) does
        /// a full refresh and must run last, because it reads the list and button fields set above.
        /// </summary>
        public FoliosView(AppCompatActivity parentActivity, ViewGroup parentView, PmFolios pm)
        {
            _Pm = pm;
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            _Pm.ShowNewFreeFolioDialogRequested += _Pm_ShowNewFreeFolioDialogRequested;

            _ParentActivity = parentActivity;

            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.View_Folios, parentView, false);

            _FoliosListView = _View.FindViewById<ListView>(Resource.Id.FoliosList);
            _FoliosListView.Adapter = new FoliosListAdapter(_ParentActivity, _Pm.Folios);
            _FoliosListView.ItemClick += _FoliosListView_ItemClick;

            _BtnNewFolio = _View.FindViewById<FloatingActionButton>(Resource.Id.BtnAddFloatingActionButton);
            _BtnNewFolio.Click += delegate { _Pm.ShowNewFreeFolioDialog(); };

            // The progress dialog is indeterminate and not cancelable, so the user cannot dismiss
            // it while it is shown.
            _ProgressDialog = new ProgressDialog(_ParentActivity);
            _ProgressDialog.Indeterminate = true;
            _ProgressDialog.SetCancelable(false);

            UpdateFromModel(null);
        }

        /// <summary>
        /// Detaches the model and list item handlers so model events stop reaching this view.
        /// </summary>
        public void Dispose()
        {
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _FoliosListView.ItemClick -= _FoliosListView_ItemClick;
            _BtnNewFolio.Click -= delegate { _Pm.ShowNewFreeFolioDialog(); };
            _Pm.ShowNewFreeFolioDialogRequested -= _Pm_ShowNewFreeFolioDialogRequested;
        }

        /// <summary>
        /// A null or empty propertyName means refresh everything. Progress bar and button
        /// visibility are recomputed on every change, while the list is told to redraw only on a
        /// full refresh or a "Folios" change.
        /// </summary>
        private void UpdateFromModel(string propertyName)
        {
            _View.FindViewById(Resource.Id.FolioViewProgressBar).Visibility = _Pm.IsProgressVisible ? ViewStates.Visible : ViewStates.Gone;
            _View.Visibility = ViewStates.Visible;

            if (string.IsNullOrEmpty(propertyName) || propertyName == "Folios")
            {
                (_FoliosListView.Adapter as BaseAdapter).NotifyDataSetChanged();
            }

            _BtnNewFolio.Visibility = _Pm.CanCreateFolios ? ViewStates.Visible : ViewStates.Gone;

        }

        /// <summary>
        /// Shows the dialog with the model's current message while progress is visible. It hides
        /// the dialog only if it is showing.
        /// </summary>
        private void UpdateProgress()
        {
            if (_Pm.IsProgressVisible)
            {
                _ProgressDialog.SetMessage(_Pm.ProgressMessage);
                _ProgressDialog.Show();
            }
            else
            {
                if (_ProgressDialog.IsShowing)
                {
                    _ProgressDialog.Hide();
                }
            }
        }

        private AppCompatActivity _ParentActivity;
        private PmFolios _Pm;
        private View _View;
        private ListView _FoliosListView;
        private FloatingActionButton _BtnNewFolio;
        private ProgressDialog _ProgressDialog;

        private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        /// <summary>
        /// The clicked position indexes the model's Folios directly, because the adapter was built
        /// over that same list.
        /// </summary>
        private void _FoliosListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            _Pm.ShowFolioOrder(e.Position);
        }

        /// <summary>
        /// Adapter for mixed folio rows. The row kind decides both the view type and which row view
        /// class renders it.
        /// </summary>
        public class FoliosListAdapter: BaseListAdapter<PmFolios.PmFolioItem>
        {
            private string TAG = typeof(FoliosListAdapter).Name;

            public FoliosListAdapter(Activity parentActivity, IList<PmFolios.PmFolioItem> items): base (parentActivity, items)
            {
                Android.Util.Log.Info(TAG, "FoliosListAdapter constructor");
            }

            /// <summary>
            /// Free folios are type 0 and client folios are type 1, and any other item throws. Both
            /// values must stay below ViewTypeCount so that the ListView hands back a recycled row
            /// of the same kind.
            /// </summary>
            public override int GetItemViewType(int position)
            {
                var item = Items[position];

                {
                    var typedModel = item as PmFolios.PmFreeFolioItem;
                    if (typedModel != null)
                    {
                        return 0;
                    }
                }
                {
                    var typedModel = item as PmFolios.PmClientFolioItem;
                    if (typedModel != null)
                    {
                        return 1;
                    }
                }
                
                throw new NotImplementedException(string.Format("Unrecognized item type {0}", item.GetType()));
            }

            public override int ViewTypeCount
            {
                get { return 2; }
            }

            /// <summary>
            /// Checks types in the same order as GetItemViewType. ListItemView.GetView receives the
            /// model, any recycled row and a factory that builds a new row view for this kind.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var item = Items[position];

                {
                    var model = item as PmFolios.PmFreeFolioItem;
                    if (model != null)
                    {
                        var view = ListItemView<PmFolios.PmFreeFolioItem>.GetView(model, convertView, () =>
                        {
                            return new FreeFolioView(ParentActivity, model);
                        });
                        return view.View;
                    }
                }
                {
                    var model = item as PmFolios.PmClientFolioItem;
                    if (model != null)
                    {
                        var view = ListItemView<PmFolios.PmClientFolioItem>.GetView(model, convertView, () =>
                        {
                            return new ClientFolioView(ParentActivity, model);
                        });
                        return view.View;
                    }
                }

                throw new NotImplementedException(string.Format("Unrecognized presentation model type {0}", item.GetType()));
            }

            public class FreeFolioView : ListItemView<PmFolios.PmFreeFolioItem>
            {
                private TextView _TxtName;
                private TextView _TxtWaiterTime;
                private TextView _TxtPrice;

                public FreeFolioView(Activity parentActivity, PmFolios.PmFreeFolioItem pm) : base(parentActivity, pm)
                {
                }

                /// <summary>
                /// Inflated with no parent, and the text views are cached here for UpdateFromModel.
                /// </summary>
                protected override View InflateView()
                {
                    var view = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.View_Folios_ListItem_FreeFolio, null, false);
                    _TxtName = view.FindViewById<TextView>(Resource.Id.TxtName);
                    _TxtWaiterTime = view.FindViewById<TextView>(Resource.Id.TxtWaiterTime);
                    _TxtPrice = view.FindViewById<TextView>(Resource.Id.TxtPrice);
                    return view;
                }

                /// <summary>
                /// Each field updates on its own property name or on a full refresh. Price uses
                /// "N2" with the thread culture set by LanguageUtils: 1234.5 gives "1,234.50" under
                /// en-US and "1.234,50" under de-DE.
                /// </summary>
                protected override void UpdateFromModel(string propertyName)
                {
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "Name")
                    {
                        _TxtName.Text = Pm.Name;
                    }
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "WaiterTime")
                    {
                        _TxtWaiterTime.Text = Pm.WaiterTime;
                    }
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "Price")
                    {
                        _TxtPrice.Text = Pm.Price.ToString("N2");
                    }
                }
            }

            public class ClientFolioView : ListItemView<PmFolios.PmClientFolioItem>
            {
                private TextView _TxtName;
                private TextView _TxtWaiterTime;
                private TextView _TxtPrice;

                public ClientFolioView(Activity parentActivity, PmFolios.PmClientFolioItem pm) : base(parentActivity, pm)
                {
                }

                protected override View InflateView()
                {
                    var view = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.View_Folios_ListItem_ClientFolio, null, false);
                    _TxtName = view.FindViewById<TextView>(Resource.Id.TxtName);
                    _TxtWaiterTime = view.FindViewById<TextView>(Resource.Id.TxtWaiterTime);
                    _TxtPrice = view.FindViewById<TextView>(Resource.Id.TxtPrice);
                    return view;
                }

                /// <summary>
                /// Same as the free folio row, except that TxtName shows ClientName rather than
                /// Name.
                /// </summary>
                protected override void UpdateFromModel(string propertyName)
                {
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "ClientName")
                    {
                        _TxtName.Text = Pm.ClientName;
                    }
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "WaiterTime")
                    {
                        _TxtWaiterTime.Text = Pm.WaiterTime;
                    }
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "Price")
                    {
                        _TxtPrice.Text = Pm.Price.ToString("N2");
                    }
                }
            }
        }

        /// <summary>
        /// Takeaway visibility is taken from the model each time the dialog opens. The title comes
        /// from a string resource, and the style hides the window title. OK passes the entered name
        /// and takeaway flag to NewFolio, and the fragment is shown with an empty tag.
        /// </summary>
        private void _Pm_ShowNewFreeFolioDialogRequested()
        {
            var dlg = new NewFreeFolioDialogFragment();
            dlg.SetTakeawayVisible(_Pm.TakeawayVisible);
            dlg.SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNoTitle, 0);
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.name_folio);
            dlg.OkClicked += delegate (object sender, System.EventArgs e)
            {
                _Pm.NewFolio(dlg.FolioName, dlg.Takeaway);
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, string.Empty);
        }
    }
}
