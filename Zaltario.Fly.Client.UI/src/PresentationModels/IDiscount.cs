/*
 * Interface with default internal access, exposing a read-only nullable Value.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    interface IDiscount
    {
        double? Value { get; }
    }
}
