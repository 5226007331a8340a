/*
 * Adds an optional region and a user id to the cache-delta fields; the region goes as a presence
 * flag and, only when set, a long, followed always by the user id.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetTableStatusesRequest : GetCacheDeltaRequest
    {
        public long? RegionId;
        public long UserId;
        public GetTableStatusesRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            if (RegionId.HasValue) {
                writer.Write(true);
                writer.Write(RegionId.Value);
            } else {
                writer.Write(false);
            }
            writer.Write(UserId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            // The user id is read after the optional region, so a false flag must skip straight to
            // it without reading a region value.
            if (reader.ReadBoolean()) {
                RegionId = reader.ReadLong();
            } else {
                RegionId = null;
            }
            UserId = reader.ReadLong();
        }
    }
}
