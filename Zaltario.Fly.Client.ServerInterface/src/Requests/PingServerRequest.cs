/*
 * A protected request that adds no fields, so its payload is only the request id followed by the
 * protected header fields.
 */
using System;
using Zaltario.Fly.Server.Interface;

namespace Zaltario.Fly.Server.Interface.Requests {
    public class PingServerRequest : ProtectedRequest {
        public PingServerRequest(Guid requestId) : base(requestId) { }
        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
        }
        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
        }
    }
}
