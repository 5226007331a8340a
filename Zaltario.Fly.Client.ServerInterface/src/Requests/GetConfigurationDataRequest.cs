/*
 * Adds a user id as a long after the inherited revision and cache mode, which are written and read
 * through the base calls first.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetConfigurationDataRequest : GetCacheDeltaRequest
    {
        public long UserId;

        public GetConfigurationDataRequest(Guid requestId) : base(requestId) { }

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
