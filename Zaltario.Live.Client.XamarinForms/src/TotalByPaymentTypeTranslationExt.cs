/*
 * Provides localized text for the payment-type totals XAML by looking up Text in an embedded
 * resource set for the language chosen in preferences.
 */
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// ContentProperty lets XAML give the key as the extension's unnamed argument, and that
    /// argument lands in Text.
    /// </summary>
    [ContentProperty ("Text")] 
	public class TotalByPaymentTypeTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.TotalByPaymentType.Resx.TotalByPaymentType"; 

        public TotalByPaymentTypeTranslationExt()
        {
            ci = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
		}

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                // An extension used without a key yields an empty string.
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
