namespace Zaltario.Analytics.Client.UI.AnalyticsWS
{
    using System;

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public enum TimeRangeType
    {
        Hour,
        Day,
        Week,
        Month,
        Year
    }
}
