/*
 * Sends a work order id as a long after the base request's fields; Deserialize reads it back from
 * the same position.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class NotificationReadRequest : ProtectedRequest
    {
        public long WorkOrderId;

        public NotificationReadRequest(Guid requestId) : base(requestId) { }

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
