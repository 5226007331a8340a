/*
 * Resolves period statistics keys written in XAML into resource strings for the preferred
 * language. A key that is missing shows as itself.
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
	public class PeriodStatisticsTranslationExt : IMarkupExtension
	{
		/// <summary>
		/// The culture is captured at construction, so the language in effect when the page's XAML
		/// is loaded decides every label.
		/// </summary>
		readonly CultureInfo ci;
		const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.PeriodStatistics.Resx.PeriodStatisticsResources";

		public PeriodStatisticsTranslationExt()
		{
            String languageCode = PmPreferences.Default.GetSelectedLanguageCode();

            ci =  new CultureInfo(languageCode);
    
		}

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Text == null)
				return "";

			// The resource set is loaded from the assembly that defines MainPageTranslationExt.
			// GetString returns null for a key not found in this culture or its fallbacks.
			var temp = new ResourceManager(ResourceId, typeof (MainPageTranslationExt).GetTypeInfo().Assembly).GetString(Text, ci);
			if (temp == null)
				temp = Text;
			return temp;
		}
	}

}
