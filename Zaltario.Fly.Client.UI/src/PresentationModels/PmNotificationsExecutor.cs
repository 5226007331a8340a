/*
 * Removes a work order's notification from the notifications bar once it is read.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public class PmNotificationsExecutor
    {
        public void NotificationRead(long workOrderId)
        {
            NotificationServiceManager.Default.RemoveFromNotificationsBar(workOrderId);
        }
    }
}
