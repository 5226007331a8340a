/*
 * Base for requests that carry a revision and a cache request mode; every subclass shown calls the
 * base Serialize and Deserialize first, so these two values precede their own fields.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{

    public class GetCacheDeltaRequest : ProtectedRequest
    {
        public long Revision;
        public CacheRequestMode CacheRequestMode;

        public GetCacheDeltaRequest(Guid requestId) : base(requestId) {
            // Revision starts at -1 and the mode at RequestCacheDelta unless the caller overwrites
            // them before sending.
            Revision = -1;
            CacheRequestMode = CacheRequestMode.RequestCacheDelta;
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(Revision);
            writer.Write((int)CacheRequestMode);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            Revision = reader.ReadLong();
            CacheRequestMode = (CacheRequestMode)reader.ReadInt();
        }
    }
}
