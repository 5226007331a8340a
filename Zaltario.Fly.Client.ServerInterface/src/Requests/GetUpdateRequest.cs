/*
 * Sends only the fields of the base request; both overrides just delegate to it and add nothing to
 * the stream.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetUpdateRequest : ProtectedRequest
    {
        public GetUpdateRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
        }
    }
}
