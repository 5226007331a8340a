/*
 * Turns a XAML key into text in the selected language from the turnover chart resources, and
 * returns the key unchanged if it has no entry.
 */
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    [ContentProperty ("Text")] 
	public class TotalTurnoverTimeChartTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.TotalTurnoverTimeChart.Resx.TotalTurnoverTimeChartResources"; 

        public TotalTurnoverTimeChartTranslationExt()
        {
            // new CultureInfo throws for a language code it does not recognize, so in that case
            // the extension fails to be created.
            ci = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
		}

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return "";
            }
            String text = new System.Resources.ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, ci);
            if (text == null)
            {
                text = Text;
            }
            return text;
        }
	}
}
