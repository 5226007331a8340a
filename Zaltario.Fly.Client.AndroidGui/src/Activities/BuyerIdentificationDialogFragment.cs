/*
 * Dialog that edits the buyer identification of the active order group's presentation model: an ID
 * type, the ID, an optional field type and value, and name, address, city and authorized person.
 * OnAttach fetches the model from the host OrderEntryActivity, OnCreateView subscribes to its
 * RequestClose and PropertyChanged events, and OnDestroy removes both handlers. Data goes from
 * model to view through _Pm_PropertyChanged, which fills the fields and the two type buttons. It
 * goes from view to model only on OK, when SetPmBuyerIdentification copies the fields into one
 * BuyerIdentification value. Both type lists are picked through SelectListItemDialogFragment,
 * whose callbacks update the chosen code and the button caption.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using static Zaltario.Fly.Server.Interface.Types.PaymentSpec;
using Java.Lang;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class BuyerIdentificationDialogFragment : DialogFragment
    {
        /// <summary>
        /// Set in OnAttach; OnCreateView and everything it wires up rely on OnAttach having run
        /// first.
        /// </summary>
        PmBuyerIdentification _Pm;

        EditText _EditId;
        /// <summary>
        /// Id of the chosen IdTypeItem, e.g. "10", or null when none is chosen; SetIdType keeps it
        /// and the button caption in step.
        /// </summary>
        string _IdType;
        /// <summary>
        /// Id of the chosen OptionalFieldTypeItem or null, kept in step with its button by
        /// SetOptionalFieldType.
        /// </summary>
        string _OptionalFieldType;
        Button _BtnOptionalFieldType, _BtnShowMore;
        EditText _EditOptionalField;
        EditText _EditName;
        EditText _EditAddress;
        EditText _EditCity;
        EditText _EditAuthorizedPerson;
        LinearLayout _PanelMore;
        Button _BtnIdType, _BtnOk, _BtnBack;

        /// <summary>
        /// Built by InitLists in OnCreateView. The first entry is the default when the model holds
        /// no identification, and stored IdType values must match one of these Ids.
        /// </summary>
        List<IdTypeItem> _IdTypeList;
        List<OptionalFieldTypeItem> _OptionalFieldTypeList;

        public BuyerIdentificationDialogFragment()
        {
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.BuyerIdentificationDialogLayout, container, false);

            // _Pm must already be set by OnAttach; both handlers are removed again in OnDestroy.
            _Pm.RequestClose += _Pm_RequestClose;
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            _PanelMore = view.FindViewById<LinearLayout>(Resource.Id.PanelMore);
            _BtnIdType = view.FindViewById<Button>(Resource.Id.BtnIdType);
            _EditId = view.FindViewById<EditText>(Resource.Id.EditId);
            _BtnOptionalFieldType = view.FindViewById<Button>(Resource.Id.BtnOptionalFieldType);
            _EditOptionalField = view.FindViewById<EditText>(Resource.Id.EditOptionalField);
            _BtnShowMore = view.FindViewById<Button>(Resource.Id.BtnShowMore);
            _EditName = view.FindViewById<EditText>(Resource.Id.EditName);
            _EditAddress = view.FindViewById<EditText>(Resource.Id.EditAddress);
            _EditCity = view.FindViewById<EditText>(Resource.Id.EditCity);
            _EditAuthorizedPerson = view.FindViewById<EditText>(Resource.Id.EditAuthorizedPerson);
            _BtnOk = view.FindViewById<Button>(Resource.Id.BtnOk);
            _BtnBack = view.FindViewById<Button>(Resource.Id.BtnBack);

            // Fields are copied into the model before OkClick so the model acts on what was typed;
            // Back and Show more do not copy the fields.
            _BtnOk.Click += (s, e) => { SetPmBuyerIdentification(); _Pm.OkClick(); };
            _BtnBack.Click += (s, e) => { _Pm.CancelClick(); };
            _BtnShowMore.Click += (s, e) => { _Pm.ShowMoreClick(); };

            // Must run before the refresh below, which reads _IdTypeList[0] and searches both
            // lists.
            InitLists();
            _BtnIdType.Click += _BtnIdType_Click;
            _BtnOptionalFieldType.Click += _BtnOptionalFieldType_Click;

            // Resizes the dialog window when the soft keyboard opens, instead of letting the
            // keyboard cover the lower fields.
            Dialog.Window.SetSoftInputMode(SoftInput.AdjustResize);

            // A null property name makes the handler refresh every section, so the view starts
            // from the model's current state.
            _Pm_PropertyChanged(_Pm, new PropertyChangedEventArgs(null));
            return view;
        }
        /// <summary>
        /// Fixed code lists for the two pickers; each item's Id is the value the model stores,
        /// while Code and Name only build captions and row labels.
        /// </summary>
        void InitLists()
        {
            #region _IdTypeList
            _IdTypeList = new List<IdTypeItem>
            {
                new IdTypeItem { Id = "10", Code = "PIB", Name = "PIB kupca", Description = "Domaće pravno lice identifikovano PIB-om" },
                new IdTypeItem { Id = "11", Code = "JMBG", Name = "JMBG", Description = "Domaće fizičko lice koje obavlja samostalnu delatnost identifikovano JMBG-om" },
                new IdTypeItem { Id = "20", Code = "LK", Name = "Broj lične karte", Description = "Domaće fizičko lice" },
                new IdTypeItem { Id = "21", Code = "IL", Name = "Broj izbegličke legitimacije", Description = "Domaće fizičko lice" },
                new IdTypeItem { Id = "22", Code = "EBS", Name = "EBS stranog fizičkog lica", Description = "Strano fizičko lice koje ima prijavljeni boravak u Srbiji" },
                new IdTypeItem { Id = "23", Code = "PD", Name = "Broj pasoša domaćeg fizičkog lica", Description = "Domaće fizičko lice" },
                new IdTypeItem { Id = "30", Code = "PS", Name = "Broj pasoša stranog fizičkog lica", Description = "Strano fizičko lice koje se identifikuje pasošem" },
                new IdTypeItem { Id = "31", Code = "DL", Name = "Broj diplomatske legitimacije - LK", Description = "Strano fizičko lice-diplomata" },
                new IdTypeItem { Id = "32", Code = "MKD", Name = "Broj lične karte MKD", Description = "Strano fizičko lice koje se identifikuje ličnom kartom iz Makedonije" },
                new IdTypeItem { Id = "33", Code = "MNE", Name = "Broj lične karte MNE", Description = "Strano fizičko lice koje se identifikuje ličnom kartom iz Crne Gore" },
                new IdTypeItem { Id = "34", Code = "ALB", Name = "Broj lične karte ALB", Description = "Strano fizičko lice koje se identifikuje ličnom kartom iz Albanije" },
                new IdTypeItem { Id = "35", Code = "BIH", Name = "Broj lične karte BIH", Description = "Strano fizičko lice koje se identifikuje ličnom kartom iz Bosne i Hercegovine" },
                new IdTypeItem { Id = "40", Code = "TIN", Name = "Poreski ID iz strane države (TIN)", Description = "Poreski identifikacioni broj izdat u instranstvu" },
                new IdTypeItem { Id = "12", Code = "PIBJ", Name = "PIB i JBKJS kupca", Description = "Domaće pravno lice koje je identifikovano sa PIB i Jedinstvenim brojem korisnika javnih sredstava iz Evidencije korisnika javnih sredstava Uprave za trezor" },
                new IdTypeItem { Id = "36", Code = "LKO", Name = "Broj lične karte po Odluci", Description = "Strano fizičko lice koje se identifikuje ličnom kartom zemalja članica Evropske unije, Kraljevine Norveške i Republike Island" },
                new IdTypeItem { Id = "13", Code = "BPK", Name = "Kod (broj) penzionerske kartice", Description = "Fizičko lice – imalac penzionerske kartice" },
                new IdTypeItem { Id = "14", Code = "PPG", Name = "PIB - PG", Description = "Pravno lice ili preduzetnik koji je identifikovan Poreskim identifikacionim brojem (PIB) i ima poljoprivredno gazdinstvo" },
                new IdTypeItem { Id = "15", Code = "JPG", Name = "JMBG - PG", Description = "Domaće fizičko lice–preduzetnik poljoprivrednik odnosno preduzetnik, koje je identifikovano JMBG-om i ima poljoprivredno gazdinstvo" },
                new IdTypeItem { Id = "16", Code = "BPG", Name = "BPG", Description = "Fizičko lice – nosilac porodičnog poljoprivrednog gazdinstva i koje je identifikovano jedinstvenim brojem poljoprivrednog gazdinstva (BPG)" },
            };
            #endregion
            #region _OptionalFieldTypeList
            _OptionalFieldTypeList = new List<OptionalFieldTypeItem>
            {
                new OptionalFieldTypeItem { Id = "10", Code = "ZPPPDV", Name = "Broj ZPPPDV" },
                new OptionalFieldTypeItem { Id = "11", Code = "REFAKC", Name = "Broj obrasca operatera za refakciju" },
                new OptionalFieldTypeItem { Id = "20", Code = "SNPDV", Name = "Broj SNPDV" },
                new OptionalFieldTypeItem { Id = "21", Code = "LNPDV", Name = "Broj LNPDV" },
                new OptionalFieldTypeItem { Id = "30", Code = "PPO", Name = "Broj PPO-PDV" },
                new OptionalFieldTypeItem { Id = "31", Code = "ZPPO", Name = "Broj ZPPO-PDV" },
                new OptionalFieldTypeItem { Id = "32", Code = "MPPO", Name = "Broj MPPO-PDV" },
                new OptionalFieldTypeItem { Id = "33", Code = "IPPO", Name = "Broj IPPO-PDV" },
                new OptionalFieldTypeItem { Id = "40", Code = "VAUCER", Name = "Broj jednonamenskog vaučera" },
                new OptionalFieldTypeItem { Id = "50", Code = "KORP", Name = "Broj korporacijske kartice" },
                new OptionalFieldTypeItem { Id = "60", Code = "PERIOD", Name = "Vremenski period - kalendarski mesec za koji se refundiraju svi prethodno evidentirani prometi" },
            };
            #endregion
        }
        private void _BtnOptionalFieldType_Click(object sender, EventArgs e)
        {
            // The picked item goes to SetOptionalFieldType; the label lambda builds rows such as
            // "10 - Broj ZPPPDV".
            var dialog = new SelectListItemDialogFragment<OptionalFieldTypeItem>(_OptionalFieldTypeList, (item) => SetOptionalFieldType(item), (item) => item.Id + " - " + item.Name);
            // StyleNoTitle with theme 0 drops the title bar and keeps the default dialog theme.
            dialog.SetStyle(DialogFragment.StyleNoTitle, 0);
            dialog.Show(FragmentManager, null);
        }
        private void _BtnIdType_Click(object sender, EventArgs e)
        {
            // Same picker pattern for ID types, with labels such as "11 - JMBG".
            var dialog = new SelectListItemDialogFragment<IdTypeItem>(_IdTypeList, (item) => SetIdType(item), (item) => item.Id + " - " + item.Name);
            dialog.SetStyle(DialogFragment.StyleNoTitle, 0);
            dialog.Show(FragmentManager, null);
        }
        /// <summary>
        /// A null item clears the choice and shows "..." as the caption; otherwise the caption
        /// joins Id and Code, e.g. "10 (PIB)".
        /// </summary>
        private void SetIdType(IdTypeItem item)
        {
            if (item == null)
            {
                _IdType = null;
                _BtnIdType.Text = "...";
            }
            else
            {
                _IdType = item.Id;
                _BtnIdType.Text = item.Id + " (" + item.Code + ")";
                // Only type "10" switches the ID field to a numeric keyboard; any other type, e.g.
                // "20" (LK), uses text input. Clearing the choice leaves the input type as it was.
                _EditId.InputType = _IdType == "10" ? Android.Text.InputTypes.ClassNumber : Android.Text.InputTypes.ClassText;
            }
        }
        /// <summary>
        /// Mirrors SetIdType for the optional field, without touching any input type.
        /// </summary>
        private void SetOptionalFieldType(OptionalFieldTypeItem item)
        {
            if (item == null)
            {
                _OptionalFieldType = null;
                _BtnOptionalFieldType.Text = "...";
            }
            else
            {
                _OptionalFieldType = item.Id;
                _BtnOptionalFieldType.Text = item.Id + " (" + item.Code + ")";
            }
        }
        /// <summary>
        /// Called only from OK. With no ID type or an empty ID the model gets null and all other
        /// fields are dropped; e.g. type "20" with empty ID text stores null even if name and
        /// address are filled. Otherwise every field is copied as typed, and OptionalFieldType may
        /// be null.
        /// </summary>
        private void SetPmBuyerIdentification()
        {
            if (string.IsNullOrEmpty(_IdType) || string.IsNullOrEmpty(_EditId.Text))
            {
                _Pm.BuyerIdentification = null;
            }
            else
            {
                _Pm.BuyerIdentification = new BuyerIdentification
                {
                    IdType = _IdType,
                    Id = _EditId.Text,
                    OptionalFieldType = _OptionalFieldType,
                    OptionalField = _EditOptionalField.Text,
                    Name = _EditName.Text,
                    Address = _EditAddress.Text,
                    City = _EditCity.Text,
                    AuthorizedPerson = _EditAuthorizedPerson.Text,
                };
            }
        }
        /// <summary>
        /// Refreshes the view from the model for the property named in e, or for all properties
        /// when the name is null.
        /// </summary>
        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null || e.PropertyName == nameof(_Pm.BuyerIdentification))
            {
                // View from _Pm
                if (!_Pm.BuyerIdentification.HasValue)
                {
                    // With no identification the picker defaults to the first list entry, "10"
                    // (PIB), and the optional type is cleared; the text fields are not changed
                    // here.
                    SetIdType(_IdTypeList[0]);
                    SetOptionalFieldType(null);
                }
                else
                {
                    // An empty stored type leaves the current picker choice as it is. First throws
                    // InvalidOperationException when the stored Id is not in _IdTypeList, so the
                    // model may only hold Ids from that list.
                    if (!string.IsNullOrEmpty(_Pm.BuyerIdentification.Value.IdType))
                        SetIdType(_IdTypeList.First(item => item.Id == _Pm.BuyerIdentification.Value.IdType));

                    _EditId.Text = _Pm.BuyerIdentification.Value.Id;

                    // Same rule for the optional type: empty keeps the current choice, and an Id
                    // not in the list throws.
                    if (!string.IsNullOrEmpty(_Pm.BuyerIdentification.Value.OptionalFieldType))
                        SetOptionalFieldType(_OptionalFieldTypeList.First(item => item.Id == _Pm.BuyerIdentification.Value.OptionalFieldType));

                    _EditOptionalField.Text = _Pm.BuyerIdentification.Value.OptionalField;
                    _EditName.Text = _Pm.BuyerIdentification.Value.Name;
                    _EditAddress.Text = _Pm.BuyerIdentification.Value.Address;
                    _EditCity.Text = _Pm.BuyerIdentification.Value.City;
                    _EditAuthorizedPerson.Text = _Pm.BuyerIdentification.Value.AuthorizedPerson;
                }
            }

            if (e.PropertyName == null || e.PropertyName == nameof(_Pm.IsCompactView))
            {
                // Compact view hides the extra panel and shows the Show more button; the full view
                // does the opposite, so exactly one of the two is visible.
                _PanelMore.Visibility = (_Pm.IsCompactView ? ViewStates.Gone : ViewStates.Visible);
                _BtnShowMore.Visibility = (_Pm.IsCompactView ? ViewStates.Visible : ViewStates.Gone);
            }
        }
        void _Pm_RequestClose()
        {
            // Dismiss removes the fragment; the model handlers are dropped later, in OnDestroy.
            Dismiss();
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);
            // The host must be an OrderEntryActivity: with any other activity the as-cast yields
            // null and this line throws. The model taken belongs to the order group active at
            // attach time.
            _Pm = (p0 as OrderEntryActivity).GetPresentationModel().Orders.ActiveOrderGroup.BuyerIdentification;
        }
        public override void OnDestroy()
        {
            base.OnDestroy();

            // Undoes the subscriptions made in OnCreateView, so the model keeps no reference to
            // this fragment once it is destroyed.
            _Pm.RequestClose -= _Pm_RequestClose;
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
        }

        /// <summary>
        /// Entry of the ID type list; Id is the stored value, and Code and Name build captions and
        /// labels.
        /// </summary>
        class IdTypeItem
        {
            public string Id { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }
        class OptionalFieldTypeItem
        {
            public string Id { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// List adapter that shows each item's ToString in a SelectListItemDialogRow row and calls
        /// clickAction with the item when a row is tapped.
        /// </summary>
        public class SimpleListAdapter<T> : BaseAdapter
        {
            protected readonly Android.App.Activity _Context;
            protected readonly IList<T> _Items;
            private readonly Action<T> _ClickAction;

            public SimpleListAdapter(Android.App.Activity context, IList<T> items, Action<T> clickAction)
            {
                _Context = context;
                _Items = items;
                _ClickAction = clickAction;
            }

            public override int Count
            {
                get { return _Items.Count; }
            }
            public override Java.Lang.Object GetItem(int position)
            {
                // Returns the position itself, not the item; code that needs the item must index
                // the list it passed in.
                return position;
            }
            public override long GetItemId(int position)
            {
                return position;
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                T item = _Items[position];
                // Recycled rows are reused as they are; the Click handler is attached once, when the
                // row is inflated, and reads the current position from the row's tag.
                bool isNewRow = convertView == null;
                // The row layout's root must be a LinearLayout, otherwise the as-cast leaves
                // rowView null.
                LinearLayout rowView = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.SelectListItemDialogRow, parent, false)) as LinearLayout;
                // Row text is item.ToString(), so a T without an override shows its type name.
                SetTextView(rowView, Resource.Id.TextView, item.ToString());
                rowView.Tag = position;
                if (isNewRow)
                    rowView.Click += (s, e) => _ClickAction(_Items[(int)rowView.Tag]);
                return rowView;
            }
            /// <summary>
            /// The row must contain a TextView with the given id; otherwise the as-cast gives null
            /// and SetText throws.
            /// </summary>
            protected void SetTextView(LinearLayout view, int id, string text)
            {
                (view.FindViewById(id) as TextView).SetText(text, TextView.BufferType.Normal);
            }
        }
    }
}
