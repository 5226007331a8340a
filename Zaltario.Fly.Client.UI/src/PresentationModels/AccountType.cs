/*
 * Three kinds of account; Standard equals zero and is therefore the default value.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum AccountType
    {
        Standard,
        Orderman,
        Piccolo
    }
}
