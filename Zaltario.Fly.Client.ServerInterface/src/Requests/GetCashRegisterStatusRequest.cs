/*
 * Sends a single workstation id as a long after the base request's fields, and Deserialize reads
 * it back with ReadLong from the same position.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetCashRegisterStatusRequest : ProtectedRequest
    {
        public long WorkStationId;

        public GetCashRegisterStatusRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(WorkStationId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            WorkStationId = reader.ReadLong();
        }
    }
}
