/*
 * Asks for orders with an optional cutoff time; the DateTime is preceded by a boolean flag, so a
 * missing value writes only false and reads back as null.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetCheckerOrdersRequest : ProtectedRequest
    {
        public DateTime? ReturnOrdersSince;

        public GetCheckerOrdersRequest(Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            if (ReturnOrdersSince.HasValue) {
                writer.Write(true);
                writer.Write(ReturnOrdersSince.Value);
            } else {
                writer.Write(false);
            }
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            if (reader.ReadBoolean()) {
                // The timestamp is read only when the flag was true, mirroring Serialize so the
                // stream stays aligned.
                ReturnOrdersSince = reader.ReadDateTime();
            } else {
                ReturnOrdersSince = null;
            }
        }
    }
}
