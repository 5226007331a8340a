/*
 * Opens the order-entry activity in one of four modes by passing string extras. Each public method
 * fills the same keys, leaving unused ones null, and the numeric entry mode is stored as text. All
 * calls use request code 0.
 */
using System.Collections.Generic;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI
{
    public class OrderManager
    {
        public void QuickOrder(object context)
        {
            var extras = new Dictionary<string, string>();

            // The enum is cast to short before ToString, so the extra holds the number rather than
            // the enum name.
            extras["orderEntryMode"] = ((short)PmOrderEntry.EntryMode.QuickOrder).ToString();
            extras["tableId"] = null;
            extras["folioId"] = null;
            extras["folioName"] = null;

            PmApplication.Default.BringActivityToFrontForResult(context, ActivityId.OrderEntry, extras, 0);
        }

        public void TableOrder(object context, long tableId, string tableName)
        {
            var extras = new Dictionary<string, string>();

            extras["orderEntryMode"] = ((short)PmOrderEntry.EntryMode.TableOrder).ToString();
            extras["tableId"] = tableId.ToString();
            // Only table orders set tableCode, and it receives the table name passed in.
            extras["tableCode"] = tableName;
            extras["folioId"] = null;
            extras["folioName"] = null;

            PmApplication.Default.BringActivityToFrontForResult(context, ActivityId.OrderEntry, extras, 0);
        }

        public void ClientFolioOrder(object context, long folioId)
        {
            var extras = new Dictionary<string, string>();

            extras["orderEntryMode"] = ((short)PmOrderEntry.EntryMode.ClientFolioOrder).ToString();
            extras["tableId"] = null;
            extras["folioId"] = folioId.ToString();
            extras["folioName"] = null;

            PmApplication.Default.BringActivityToFrontForResult(context, ActivityId.OrderEntry, extras, 0);
        }

        public void FreeFolioOrder(object context, long? folioId, string name, bool takeaway)
        {
            InternalFreeFolioOrder(context, folioId, name, takeaway);
        }

        /// <summary>
        /// Unlike the other modes, a missing folio id is sent as an empty string rather than null.
        /// Takeaway is encoded as "1" or "0".
        /// </summary>
        private void InternalFreeFolioOrder(object context, long? folioId, string folioName, bool takeaway)
        {
            var extras = new Dictionary<string, string>();

            extras["orderEntryMode"] = ((short)PmOrderEntry.EntryMode.FreeFolioOrder).ToString();
            extras["tableId"] = null;
            extras["folioId"] = folioId.HasValue ? folioId.Value.ToString() : string.Empty;
            extras["folioName"] = folioName;
            extras["takeaway"] = takeaway ? "1" : "0";

            PmApplication.Default.BringActivityToFrontForResult(context, ActivityId.OrderEntry, extras, 0);
        }
    }
}
