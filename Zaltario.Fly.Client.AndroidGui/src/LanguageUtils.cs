/*
 * Switches the app language. It sets the Android resource locale, which picks the strings, and the
 * current thread's .NET culture, which formats numbers and dates. The public overload maps each
 * SupportedLanguage to a resource locale string and a culture name. The private overload turns
 * that string into a Java Locale, makes it the JVM default and applies it to the context's
 * resources. A language value that matches no branch changes nothing. Only the calling thread's
 * culture is set, so code formatting on other threads keeps its old culture.
 */
using Android.Content;
using Zaltario.Fly.Client.UI.PresentationModels;
using Java.Util;
using System;
using System.Threading;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class LanguageUtils
    {
        public static void ChangeLanguage(Context context, SupportedLanguage language)
        {
            if (language == SupportedLanguage.English)
            {
                LanguageUtils.ChangeLanguage(context, "en_US");
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            }
            else if (language == SupportedLanguage.Serbian)
            {
                // The Serbian option uses the resource locale "sr_RS" but the number and date
                // culture "de-DE".
                LanguageUtils.ChangeLanguage(context, "sr_RS");
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            }
            else if (language == SupportedLanguage.Chinese)
            {
                LanguageUtils.ChangeLanguage(context, "zh_CN");
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else if (language == SupportedLanguage.Macedonian)
            {
                LanguageUtils.ChangeLanguage(context, "mk_MK");
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("mk-MK");
            }
            else if (language == SupportedLanguage.Albanian)
            {
                LanguageUtils.ChangeLanguage(context, "sq");
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sq");
            }
        }

        /// <summary>
        /// A null or empty string returns without any change. The string is split on underscores:
        /// "en_US" becomes language "en" and country "US", and "sq" becomes a language-only locale.
        /// A string with three or more parts throws before any state changes.
        /// </summary>
        private static void ChangeLanguage(Context context, string idioma)
        {
            if (!String.IsNullOrEmpty(idioma))
            {
                String[] splitLanguage = idioma.Split('_');
                Java.Util.Locale locale;

                if (splitLanguage.Length == 1) {
                    locale = new Java.Util.Locale(splitLanguage[0]);
                } else if (splitLanguage.Length == 2) {
                    locale = new Java.Util.Locale(splitLanguage[0], splitLanguage[1]);
                } else {
                    throw new Exception("Invalid locale");
                }

                // A new Configuration is used rather than a copy of the current one, so only its
                // locale is set before it is passed to UpdateConfiguration.
                Java.Util.Locale.Default = locale;
                var config = new Android.Content.Res.Configuration();
                config.Locale = locale;
                context.Resources.UpdateConfiguration(config, null);
            }
        }
    }
}
