/*
 * Looks up localized strings for the waiter totals XAML, using the key given in Text and the
 * culture of the selected language.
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
	public class TotalByWaitersTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.TotalByWaiters.Resx.TotalByWaiters"; 

        public TotalByWaitersTranslationExt()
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
            // GetString searches ci, then its parent cultures, then the neutral resources, so a
            // code such as "de-AT" can still find an entry stored only for "de".
            String text = new System.Resources.ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, ci);
            if (text == null)
            {
                text = Text;
            }
            return text;
        }
	}
}
