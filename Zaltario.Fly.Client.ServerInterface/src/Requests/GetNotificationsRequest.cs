/*
 * Carries its own user id and revision as longs after the base request's fields; it derives from
 * ProtectedRequest, not from the cache-delta request, so no cache mode is sent.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetNotificationsRequest : ProtectedRequest
    {
        public long UserId;
        public long Revision;

        public GetNotificationsRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(Revision);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            Revision = reader.ReadLong();
        }
    }
}
