namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// One row of the period statistics: which statistic, the name it is about and its value as
    /// text.
    /// </summary>
    public class PmPeriodStatisticsItem
    {
        public PeriodStatisticsType Type { get; set; }
        public string ItemName { get; set; }
        public string Amount { get; set; }
    }
}
