/*
 * Device kinds, Standard as 0 and default, Orderman as 1.
 */
namespace Zaltario.Fly.Server.Interface
{
    public enum DeviceType
    {
        Standard = 0,
        Orderman = 1
    }
}
