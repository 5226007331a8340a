/*
 * Fetches period statistics for a time range from the server and exposes them for binding. The
 * constructor stores the range and loads at once only when asked. Changing TimeRange or calling
 * Reload builds a fresh request, whose OnLoaded assigns Statistics.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmPeriodStatistics : PmAsyncLoaderBase
    {
        public PmPeriodStatistics(IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            this._TimeRange = timeRange;

            if(loadImmediately) {
                 this.ExecuteRequest(this.CreateLoadDataRequest());
            }
        }

        private TimeRange _TimeRange;
        private PeriodStatisticsData _Statistics;

        public PeriodStatisticsData Statistics
        {
            get
            {
                return this._Statistics;
            }
            set
            {
                // Compares references, so a new result object always notifies, even when its
                // contents match the old one.
                if (!Object.ReferenceEquals(this._Statistics, value)) {
                    this._Statistics = value;
                    NotifyPropertyChanged("Statistics");
                }
            }
        }

        public TimeRange TimeRange
        {
            get
            {
                return this._TimeRange;
            }
            set {
                // A range with equal values but a different instance still counts as a change and
                // starts a reload.
                if (!Object.ReferenceEquals(this._TimeRange, value)) {
                    this._TimeRange = value;
                    NotifyPropertyChanged("TimeRange");
                    this.ExecuteRequest(this.CreateLoadDataRequest());
                }                
            }
        }

        #region Requests

        private class LoadDataRequest : Request<PeriodStatisticsData>
        {
        }

        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            // The lambda reads TimeRange when the request runs, not when it was built.
            request.OnExecute = () => ServerProxy.Default.GetPeriodStatistics(request, this.TimeRange, DataLoaded);
            request.OnLoaded = result => this.Statistics = result;
            return request;
        }

        #endregion

        internal void Reload()
        {
            this.ExecuteRequest(this.CreateLoadDataRequest());
        }
    }
}
