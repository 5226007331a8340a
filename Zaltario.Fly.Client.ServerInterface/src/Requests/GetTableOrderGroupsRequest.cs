/*
 * Sends only a table id, as a long, after the base request's fields, without the revision and
 * cache mode that the cache-delta requests add.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetTableOrderGroupsRequest : ProtectedRequest
    {
        public long TableId;

        public GetTableOrderGroupsRequest(Guid requestId) : base(requestId) {
        }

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
