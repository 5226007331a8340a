/*
 * Appends a user id to the revision and cache mode written by the base request, reading it back
 * only after the base fields are consumed.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetFolioStatusesRequest : GetCacheDeltaRequest
    {
        public long UserId;
        public GetFolioStatusesRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
        }
    }
}
