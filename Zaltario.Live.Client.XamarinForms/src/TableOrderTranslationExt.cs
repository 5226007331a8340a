/*
 * Supplies translated strings for the table order XAML by looking up the key in Text in the
 * selected language's resources when the markup is applied.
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
	public class TableOrderTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.TableOrder.Resx.TableOrderResources"; 

        public TableOrderTranslationExt()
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
            // The resources are loaded from the assembly that contains MainPageTranslationExt;
            // GetString returns null for a key with no entry, which leads to the key being shown
            // as is.
            String text = new System.Resources.ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, ci);
            if (text == null)
            {
                text = Text;
            }
            return text;
        }
	}
}
