/*
 * XAML markup extension that translates its Text key from the items sales resources in the
 * language chosen in preferences, falling back to the key when no entry is found and to an empty
 * string when no key is set.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Globalization;

namespace Zaltario.Live.Client
{
    [ContentProperty("Text")]
    public class ItemsSalesTranslationExt : IMarkupExtension
    {
        readonly CultureInfo ci;
        const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.ItemsSales.Resx.ItemsSalesResources";

        public ItemsSalesTranslationExt()
        {
            // The culture is captured once, when the extension is constructed, not on each
            // ProvideValue call.
            ci = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
        }

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";

            ResourceManager temp = new ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly);
            string translation = temp.GetString(Text, ci);

            if (translation == null)
            {
                translation = Text; // returns the key, which GETS DISPLAYED TO THE USER
            }
            return translation;
        }
    }
}
