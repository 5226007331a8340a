/*
 * Extends the cache-delta payload with ready orders, free folio statuses and client folio
 * statuses. Serialize writes the three lists after every base field, and Deserialize reads them
 * back in the same order, replacing the empty lists the constructor made. A change to the order in
 * one method must be mirrored in the other.
 */
using Zaltario.Fly.Server.Interface.Types;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetFolioStatusesResponse : GetCacheDeltaResponse
    {
        public List<OrderReadyInfo> ReadyOrders;
        public List<FreeFolioStatus> FreeFolioStatuses;
        public List<ClientFolioStatus> ClientFolioStatuses;

        public GetFolioStatusesResponse()
        {
            ReadyOrders = new List<OrderReadyInfo>();
            FreeFolioStatuses = new List<FreeFolioStatus>();
            ClientFolioStatuses = new List<ClientFolioStatus>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(ReadyOrders);
            writer.Write(FreeFolioStatuses);
            writer.Write(ClientFolioStatuses);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            ReadyOrders = reader.ReadList<OrderReadyInfo>();
            FreeFolioStatuses = reader.ReadList<FreeFolioStatus>();
            ClientFolioStatuses = reader.ReadList<ClientFolioStatus>();
        }
    }
}
