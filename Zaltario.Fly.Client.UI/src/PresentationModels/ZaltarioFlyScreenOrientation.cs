/*
 * Orientation modes with explicit numbers from -1 to 10. default(ZaltarioFlyScreenOrientation) is
 * Landscape rather than Unspecified, because Landscape holds 0.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum ZaltarioFlyScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
        FullSensor = 10,
    }
}
