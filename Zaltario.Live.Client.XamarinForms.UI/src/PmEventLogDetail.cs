/*
 * Presentation model for the detail page of one event log entry. It holds the selected entry and
 * its sub-items in a collection that supports bulk adds, plus a list of unavailable adapters whose
 * every assignment raises UnavaliableAdaptersChanged.
 */
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmEventLogDetail : PmAsyncLoaderAppBase, IPmBase
    {
        public PmEventLogDetail(IContextProxy proxy, PmEventLogItem item, List<PmEventLogSubItem> items)
            : base(proxy)
        {
            EventLogItem = item;
            // The sub-items are copied into the new collection, so later changes to the passed
            // list do not show here; a null list throws.
            Items = new ObservableCollectionFast<PmEventLogSubItem>(items);
        }

        public ObservableCollectionFast<PmEventLogSubItem> Items { get; private set; }
        
        public PmEventLogItem EventLogItem { get; set; }


        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            set
            {
                _UnavaliableAdapters = value;
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }
        UnavaliableAdapter[] _UnavaliableAdapters;

        /// <summary>
        /// Forwards to the shared helper.
        /// </summary>
        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }


        public event EventHandler UnavaliableAdaptersChanged;
}
}
