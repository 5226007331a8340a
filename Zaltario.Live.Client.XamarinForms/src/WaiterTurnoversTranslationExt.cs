/*
 * Resolves XAML text keys against the waiter turnover resources in the selected language, giving
 * an empty string when no key is set and the key itself when it has no entry.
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
	public class WaiterTurnoversTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.WaiterTurnovers.Resx.WaiterTurnoversResources"; 

        public WaiterTurnoversTranslationExt()
        {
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
            // XAML uses the returned object as the property value, and here it is always a string.
            return text;
        }
	}
}
