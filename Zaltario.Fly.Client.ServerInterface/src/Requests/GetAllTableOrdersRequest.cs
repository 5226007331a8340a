/*
 * Extends the cache-delta request, so the inherited revision and mode go on the wire before
 * TableId, and Deserialize must read them first through the base call.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetAllTableOrdersRequest : GetCacheDeltaRequest
    {
        public long TableId;
        public GetAllTableOrdersRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(TableId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            TableId = reader.ReadLong();
        }
    }
}
