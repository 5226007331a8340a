/*
 * Sends a work order id as a long after the base request's fields and reads it back from the same
 * position with ReadLong.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetWorkOrderStatusRequest : ProtectedRequest
    {
        public long WorkOrderId;

        public GetWorkOrderStatusRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(WorkOrderId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            WorkOrderId = reader.ReadLong();
        }
    }
}
