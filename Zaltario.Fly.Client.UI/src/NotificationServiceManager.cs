/*
 * Keeps an in-memory list of pending table notifications and tells subscribers when entries are
 * added or removed. Initialize must be called once before Default is used. Add records an entry
 * and raises NotificationAdded. The two remove methods choose entries by table or by work order.
 * For each entry they report it as read to the server, drop it, and raise ClearNotification or
 * NotificationRemoved. DataLoaded only logs the outcome of each server call.
 */
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Server.Interface.Responses;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltario.Fly.Client.UI
{
    public class NotificationServiceManager
    {
        /// <summary>
        /// Set only by Initialize. Default throws while it is null, and Initialize throws once it
        /// is set.
        /// </summary>
        private static NotificationServiceManager _Default;

        /// <summary>
        /// Duplicates are allowed. Add never checks for an existing table or work order.
        /// </summary>
        private List<NotificationServiceItem> _Notifications;

        private static string TAG = typeof(NotificationServiceManager).Name;

        public static NotificationServiceManager Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("NotificationServiceManager not initialized. Call Initialize() first.");

                return _Default;
            }
        }

        public event NotificationAddedHandler NotificationAdded;

        public event NotificationRemovedHandler NotificationRemoved;

        public event ClearNotificationHandler ClearNotification;

        /// <summary>
        /// True while at least one pending entry exists for the table, no matter which work order
        /// it belongs to.
        /// </summary>
        public bool IsTableOrderReady(long tableId)
        {
            return _Notifications.Any(x => x.TableId == tableId);
        }

        public void Add(long tableId, long workOrderId, int notificationId)
        {
            PmLogger.Default.Log(TAG, $"Adding notification for table id: {tableId}; workOrderId: {workOrderId}");

            _Notifications.Add(new NotificationServiceItem(tableId, workOrderId, notificationId));
            PmLogger.Default.Log(TAG, $"Invoking NotificationAdded for table id: {tableId}; workOrderId: {workOrderId}");

            NotificationAdded?.Invoke(tableId, workOrderId);
        }

        public void RemoveFromTables(long tableId)
        {
            PmLogger.Default.Log(TAG, $"Removing notification for table id: {tableId}");
            // FindAll returns a separate list, so entries can be removed from _Notifications
            // inside the loop without upsetting the iteration.
            var itemsToRemove = _Notifications.FindAll(x => x.TableId == tableId);
            if (itemsToRemove != null && itemsToRemove.Count() != 0)
            {
                for (int i = 0; i < itemsToRemove.Count(); i++)
                {
                    NotificationServiceItem item = itemsToRemove[i];

                    PmLogger.Default.Log(TAG, $"NotificationRead call to server table id: {tableId}");

                    // A read notice goes to the server for each matching entry, so two entries for
                    // the same work order send two calls. Removal does not wait for the reply.
                    ServerProxy.Default.NotificationRead(new NotificationReadRequest(), item.WorkOrderId, DataLoaded);

                    _Notifications.Remove(item);

                    ClearNotification?.Invoke(item.NotificationId);
                }
            }
        }

        /// <summary>
        /// Same steps as RemoveFromTables, but matching by work order and raising
        /// NotificationRemoved with the table and work order instead of ClearNotification.
        /// </summary>
        public void RemoveFromNotificationsBar(long workOrderId)
        {
            PmLogger.Default.Log(TAG, $"Removing notification for work order id: {workOrderId}");
            var itemsToRemove = _Notifications.FindAll(x => x.WorkOrderId == workOrderId);
            if (itemsToRemove != null && itemsToRemove.Count() != 0)
            {
                for (int i = 0; i < itemsToRemove.Count(); i++)
                {
                    NotificationServiceItem item = itemsToRemove[i];

                    PmLogger.Default.Log(TAG, $"NotificationRead call to server table id: {item.TableId}");

                    ServerProxy.Default.NotificationRead(new NotificationReadRequest(), item.WorkOrderId, DataLoaded);

                    _Notifications.Remove(item);

                    NotificationRemoved?.Invoke(item.TableId, item.WorkOrderId);
                }
            }
        }

        /// <summary>
        /// Logs a success only when there is no error and a value is present. A result with neither
        /// is not logged.
        /// </summary>
        private void DataLoaded(Result<NotificationReadResponse> obj)
        {
            if (obj.Error == null && obj.Value != null)
            {
                PmLogger.Default.Log(TAG, $"Notification read for workOrderId: {obj.Value.WorkOrderId} successfuly posted to server");
            }
            else if (obj.Error != null)
            {
                PmLogger.Default.Log(TAG, "Notification read error: " + obj.Error);
            }
        }

        public class NotificationReadRequest : Request<NotificationReadResponse>
        {
        }

        private NotificationServiceManager()
        {
            _Notifications = new List<NotificationServiceItem>();
        }

        public static void Initialize()
        {
            PmLogger.Default.Log(TAG, "Initialize");

            if (_Default != null)
                throw new Exception("NotificationServiceManager already initialized");

            _Default = new NotificationServiceManager();
        }

        /// <summary>
        /// Remove(item) matches by reference, since Equals is not overridden, so only the exact
        /// instance found earlier is dropped.
        /// </summary>
        private class NotificationServiceItem
        {
            internal NotificationServiceItem(long tableId, long workOrderId, int notificationId)
            {
                TableId = tableId;
                WorkOrderId = workOrderId;
                NotificationId = notificationId;
            }

            public long WorkOrderId { get; set; }
            public long TableId { get; set; }
            public int NotificationId { get; set; }
        }

        public delegate void NotificationAddedHandler(long tableId, long workOrderId);
        public delegate void NotificationRemovedHandler(long tableId, long workOrderId);
        public delegate void ClearNotificationHandler(int notificationId);
    }
}
