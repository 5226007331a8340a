/*
 * Supplies a device identifier and a device name, both as strings.
 */
namespace MobileFramework.UI
{
    public interface IDeviceIdProvider
    {
        string GetDeviceId();
        string GetDeviceName();
    }
}
