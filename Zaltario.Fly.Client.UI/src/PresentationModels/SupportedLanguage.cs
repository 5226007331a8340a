/*
 * Offered languages, numbered by declaration order with English as 0 and the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum SupportedLanguage
    {
        English,
        Serbian,
        Chinese,
        Macedonian,
        Albanian
    }
}
