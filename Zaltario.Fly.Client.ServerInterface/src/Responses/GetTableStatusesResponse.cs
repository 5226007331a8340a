/*
 * Extends the cache-delta payload with table statuses and ready orders, written after every base
 * field in that order. The constructor creates only these two lists; the base constructor, which
 * runs first, creates the rest.
 */
using Zaltario.Fly.Server.Interface.Types;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetTableStatusesResponse : GetCacheDeltaResponse
    {
        public List<TableStatus> TableStatuses;
        public List<OrderReadyInfo> ReadyOrders;

        public GetTableStatusesResponse()
        {
            TableStatuses = new List<TableStatus>();
            ReadyOrders = new List<OrderReadyInfo>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(TableStatuses);
            writer.Write(ReadyOrders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            TableStatuses = reader.ReadList<TableStatus>();
            ReadyOrders = reader.ReadList<OrderReadyInfo>();
        }
    }
}
