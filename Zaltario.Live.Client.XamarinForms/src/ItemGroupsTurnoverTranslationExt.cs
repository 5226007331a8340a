/*
 * XAML markup extension that looks up its Text key in the item-groups turnover resources, in the
 * culture of the language chosen when the extension is created; a missing entry yields the key
 * itself and a null key an empty string.
 */
using System;
using System.Text;

using System.Reflection;

using System.Resources;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
	[ContentProperty ("Text")]
	public class ItemGroupsTurnoverTranslationExt : IMarkupExtension
	{
		readonly CultureInfo ci;
		const string ResourceId = "Zaltario.Live.Client.XamarinForms.Xaml.ItemGroupsTurnover.Resx.ItemGroupsTurnoverResources";

		public ItemGroupsTurnoverTranslationExt ()
		{
			ci = new CultureInfo (PmPreferences.Default.GetSelectedLanguageCode());
		}

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Text == null)
				return "";

			// The resources are located in the assembly that contains MainPageTranslationExt.
			ResourceManager temp = new ResourceManager (ResourceId, typeof (MainPageTranslationExt).GetTypeInfo ().Assembly);
				string translation = temp.GetString (Text, ci);

			if (translation == null) {
				translation = Text; // returns the key, which GETS DISPLAYED TO THE USER
			}
			return translation;
		}
	}
}
