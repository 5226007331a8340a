/*
 * Tabbed-page counterpart of the base content page, with the same unavailable-adapter warning: a
 * toolbar icon kept in step with the page model's change event, and an action sheet that lets the
 * user pick one adapter and has the model show its details. The icon is added only while the
 * model's array holds at least one entry.
 */
using Zaltario.Live.Client.XamarinForms.Resx;
using Zaltario.Live.Client.XamarinForms.UI;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Zaltario.Live.Client
{
    public class BaseTabbedPage : TabbedPage
    {
        private IPmBase _Pm;

        private ToolbarItem _TbiUnavaliableAdapters;

        public BaseTabbedPage(IPmBase pm)
        {
            _Pm = pm;
            // RefreshData is reached only through this subscription, so nothing is shown until the
            // model first signals a change.
            _Pm.UnavaliableAdaptersChanged += Pm_UnavaliableAdaptersChanged;
            // The same ToolbarItem object is kept for the page's life so RefreshData can test for
            // it and add or remove it without duplicates.
            _TbiUnavaliableAdapters = new ToolbarItem("tbiUnavaliableAdapters", "ic_warning.png", ShowUnavaliableAdapters, order: ToolbarItemOrder.Primary);
        }

        private void Pm_UnavaliableAdaptersChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            // A null array is treated like an empty one: the icon is removed if present.
            if (_Pm.UnavaliableAdapters != null && _Pm.UnavaliableAdapters.Length > 0)
            {
                if (!ToolbarItems.Contains(_TbiUnavaliableAdapters))
                    ToolbarItems.Add(_TbiUnavaliableAdapters);
            }
            else
            {
                if (ToolbarItems.Contains(_TbiUnavaliableAdapters))
                    ToolbarItems.Remove(_TbiUnavaliableAdapters);
            }
        }

        private async void ShowUnavaliableAdapters()
        {
            // The array may be empty again by the time the icon is tapped; then no sheet is shown.
            if (_Pm.UnavaliableAdapters != null && _Pm.UnavaliableAdapters.Length > 0)
            {
                ApplicationViewResources.Culture = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
                String name = String.Empty;
                Dictionary<String, UnavaliableAdapter> aux = new Dictionary<String, UnavaliableAdapter>();
                for (int i = 0; i < _Pm.UnavaliableAdapters.Length; i++)
                {
                    UnavaliableAdapter ad = _Pm.UnavaliableAdapters[i];
                    String key = String.Format("{0} ({1})", ad.Description, ad.PosId);
                    // Labels combine Description and PosId; a repeated label keeps the adapter
                    // that came first, so the sheet lists each label once.
                    if (!aux.ContainsKey(key)) aux.Add(key, ad);
                }

                var items = aux.Keys;
                name = await DisplayActionSheet(ApplicationViewResources.ApplicationView_UnavaliableAdapters, ApplicationViewResources.ApplicationView_Back, null, items.ToArray());
                // Back or a dismissed sheet (null) returns without opening details; any other
                // answer is one of the dictionary keys.
                if (String.IsNullOrEmpty(name) || name == ApplicationViewResources.ApplicationView_Back) return;

                UnavaliableAdapter ua = aux[name];
                _Pm.ShowUnavaliableAdapterDetails(ua);

                aux = null;
            }
        }
    }
}
