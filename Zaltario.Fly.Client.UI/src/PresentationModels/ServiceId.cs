/*
 * Single-member enumeration; NotificationExecutorService is zero and therefore also the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum ServiceId
    {
        NotificationExecutorService
    }
}
