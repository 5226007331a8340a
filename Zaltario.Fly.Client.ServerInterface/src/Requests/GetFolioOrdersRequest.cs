/*
 * Adds a folio id after the inherited revision and cache mode; the base call must come first on
 * both sides so the long lands in the same position.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetFolioOrdersRequest : GetCacheDeltaRequest
    {
        public long FolioId;

        public GetFolioOrdersRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(FolioId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            FolioId = reader.ReadLong();
        }
    }
}
