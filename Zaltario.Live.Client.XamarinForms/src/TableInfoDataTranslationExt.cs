/*
 * Translates a text key written in XAML into the user's selected language using the table info
 * resource set, and shows the key itself when no entry exists.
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
	public class TableInfoDataTranslationExt : IMarkupExtension
	{
        private readonly CultureInfo ci;
        private const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.TableInfoData.Resx.TableInfoDataResources"; 

        public TableInfoDataTranslationExt()
        {
            // The culture is read once, when XAML creates the extension, so a later language
            // change affects only extensions created afterwards.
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
