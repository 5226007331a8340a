/*
 * Placement choice for the quick-order icon; Menu equals zero and is the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum QuickOrderIconPosition
    {
        Menu,
        AlwaysVisible
    }
}
