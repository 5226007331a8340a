/*
 * Polls the server for order-ready notifications on a background thread and hands each one to a
 * subscriber that creates the visible notification. StartPolling with a positive user id
 * interrupts any earlier thread and starts a loop that requests notifications every 20 seconds,
 * passing the highest revision seen so far. StopPolling interrupts that loop, which logs and exits
 * once the interrupt reaches it. DataLoaded raises CreateNotification per item, gets the
 * notification id back through the out parameter and registers it with NotificationServiceManager
 * by table and work order.
 */
using System;
using System.Threading;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public class NotificationsEventArgs : EventArgs
    {
        public long UserId
        {
            get;
            set;
        }

        public long Revision
        {
            get;
            set;
        }

        public long WorkOrderId
        {
            get;
            set;
        }

        public string TableCode
        {
            get;
            set;
        }

        public string DepartmentName
        {
            get;
            set;
        }
    }

    public class PmNotificationsService
    {
        /// <summary>
        /// The handler must assign notificationId; it is stored with the work order so the
        /// notification can be removed later.
        /// </summary>
        public delegate void CreateNotificationEventHandler(NotificationsEventArgs eventArgs, out int notificationId);
        public event CreateNotificationEventHandler CreateNotification;
        private string TAG = typeof(PmNotificationsService).Name;
        /// <summary>
        /// Highest revision seen in any response, sent with each following poll.
        /// </summary>
        private long _Revision;

        private Thread _PollingThread;

        /// <summary>
        /// Ids of zero or below start nothing. Each call stops the earlier polling thread and
        /// starts a new one.
        /// </summary>
        public void StartPolling(long userId)
        {
            if(userId > 0)
            {
                StopPolling();
                _PollingThread = new Thread(Polling);
                _PollingThread.Start(userId);
            }
        }

        /// <summary>
        /// The thread argument is the boxed long passed by StartPolling; the loop ends only through
        /// ThreadInterruptedException.
        /// </summary>
        private void Polling(object obj)
        {
            long userId = (long)obj;
            PmLogger.Default.Log(TAG, "Polling started.");
            try
            {
                while(true)
                {
                    CheckNotificationsRequest request = new CheckNotificationsRequest();
                    ServerProxy.Default.GetNotifications(request, userId, _Revision, DataLoaded);
                    // 20000 ms is 20 seconds between successive requests.
                    Thread.Sleep(20000);
                }
            }
            catch(ThreadInterruptedException)
            {
                PmLogger.Default.Log(TAG, "Polling stopped.");
            }
        }

        /// <summary>
        /// A null result or value is ignored. The revision advances even with no subscriber, but
        /// then nothing is registered with the manager.
        /// </summary>
        private void DataLoaded(Result<GetNotificationsResponse> obj)
        {
            if(obj != null && obj.Value != null)
            {
                foreach(OrderReadyInfo orderReadyInfo in obj.Value.Notifications)
                {
                    _Revision = Math.Max(_Revision, orderReadyInfo.Revision);

                    if (CreateNotification != null)
                    {
                        int notificationId = -1;
                        CreateNotification(new NotificationsEventArgs 
                            { 
                                UserId = orderReadyInfo.UserId, 
                                Revision = orderReadyInfo.Revision, 
                                WorkOrderId = orderReadyInfo.WorkOrderId,
                                TableCode = orderReadyInfo.TableCode,
                                DepartmentName = orderReadyInfo.DepartmentName
                            }, out notificationId);
                        NotificationServiceManager.Default.Add(orderReadyInfo.TableId, orderReadyInfo.WorkOrderId, notificationId);
                    }
                }
            }
        }

        public void StopPolling()
        {
            if (_PollingThread != null)
                _PollingThread.Interrupt();
        }

        public class CheckNotificationsRequest : Request<GetNotificationsResponse>
        {
            public CheckNotificationsRequest()
                : base()
            {
            }
        }
    }
}
