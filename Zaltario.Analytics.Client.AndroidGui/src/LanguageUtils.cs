/*
 * Switches the app's display language. A supported-language value is mapped to a locale code, and
 * the code is split into a language and an optional country. The resulting Java locale becomes the
 * process default and is applied to the context's resource configuration.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Zaltario.Analytics.Client.UI.PresentationModels;
using System;

namespace Zaltario.Analytics.Client.AndroidGui
{
    public class LanguageUtils
    {
        public static void ChangeLanguage(Context context, SupportedLanguage language)
        {
            // A value that matches none of these branches leaves the current locale unchanged.
            if (language == SupportedLanguage.English)
                ChangeLanguage(context, "en_US");
            else if (language == SupportedLanguage.Serbian)
                ChangeLanguage(context, "sr_RS");
            else if (language == SupportedLanguage.Macedonian)
                ChangeLanguage(context, "mk_MK");
            else if (language == SupportedLanguage.Albanian)
                ChangeLanguage(context, "sq");
        }

        private static void ChangeLanguage(Context context, string idioma)
        {
            if (!String.IsNullOrEmpty(idioma))
            {
                // For example, "sr_RS" gives language "sr" and country "RS", while "sq" gives a
                // locale with only a language.
                var languageSplit = idioma.Split('_');
                Java.Util.Locale locale;
                if (languageSplit.Length == 1)
                    locale = new Java.Util.Locale(languageSplit[0]);
                else if (languageSplit.Length == 2)
                    locale = new Java.Util.Locale(languageSplit[0], languageSplit[1]);
                else
                    throw new Exception("Invalid locale");

                Java.Util.Locale.Default = locale;
                var config = new Configuration();
                config.Locale = locale;
                // Updating the resources makes later resource lookups through this context use the
                // new locale.
                context.Resources.UpdateConfiguration(config, null);
            }
        }
    }
}
