using System;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// One stored string per SupportedLanguage on a StringId member. The values are kept and
    /// returned exactly as they are written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string English { get; set; }
        public string Serbian { get; set; }
        public string Macedonian { get; set; }
        public string Albanian { get; set; }

        public string GetValue(SupportedLanguage language)
        {
            switch (language)
            {
                case SupportedLanguage.Serbian:
                    return Serbian;
                case SupportedLanguage.Macedonian:
                    return Macedonian;
                case SupportedLanguage.Albanian:
                    return Albanian;
                default:
                    return English;
            }
        }
    }
}
