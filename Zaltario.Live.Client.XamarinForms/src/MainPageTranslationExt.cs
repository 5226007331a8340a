/*
 * Looks up each XAML key in the main page's string resources, in the language the user selected in
 * preferences. It returns the key itself when no entry is found.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.UI;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Zaltario.Live.Client")]
namespace Zaltario.Live.Client {

	[ContentProperty("Text")]
	public class MainPageTranslationExt : IMarkupExtension
	{
		/// <summary>
		/// The culture is fixed when the extension is built, so a later language change only
		/// reaches extensions created after it.
		/// </summary>
		readonly CultureInfo ci;
		const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.MainPage.Resx.MainPageResources";

		public MainPageTranslationExt()
		{
            String languageCode = PmPreferences.Default.GetSelectedLanguageCode();

            ci =  new CultureInfo(languageCode);
    
		}

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			// A missing key gives an empty string. A key with no resource entry anywhere in the
			// fallback chain makes GetString return null and comes back unchanged.
			if (Text == null)
				return "";

			var temp = new ResourceManager(ResourceId, typeof(MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, ci);
			if (temp == null)
				temp = Text;
			return temp;
		}
	}

}
