/*
 * An attribute for enum fields that holds one translation per language in settable properties;
 * GetValue returns the one for the requested language.
 */
using System;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// The text of a StringId member in each SupportedLanguage.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string English { get; set; }
        public string Serbian { get; set; }
        public string Chinese { get; set; }
        public string Macedonian { get; set; }
        public string Albanian { get; set; }

        public string GetValue(SupportedLanguage language)
        {
            switch (language)
            {
                case SupportedLanguage.Serbian:
                    return Serbian;
                case SupportedLanguage.Chinese:
                    return Chinese;
                case SupportedLanguage.Macedonian:
                    return Macedonian;
                case SupportedLanguage.Albanian:
                    return Albanian;
                // Any language without its own case, English included, ends here. A property left
                // unset returns null, with no fallback to the English text.
                default:
                    return English;
            }
        }
    }
}
