/*
 * XAML markup extension that returns strings from the event-log resources for the culture saved
 * when it is created, falling back to the key itself when no string exists.
 */
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    [ContentProperty("Text")]
    public class EventLogTranslationExt : IMarkupExtension
    {

        readonly CultureInfo ci;
        const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.EventLog.Resx.EventLogResources";

        public EventLogTranslationExt()
        {
            // Read once per instance; later language changes do not affect this extension.
            String lang = PmPreferences.Default.GetSelectedLanguageCode();
            this.ci = new System.Globalization.CultureInfo(lang);
        }

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return "";
            }

            // A missing key gives null, and the key text is shown instead.
            var translation = new System.Resources.ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, this.ci);
            if (translation == null)
            {
                translation = Text; 
            }
            

            return translation;
        }
    }
}
