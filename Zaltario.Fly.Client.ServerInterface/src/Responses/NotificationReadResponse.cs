/*
 * Acknowledges a read notification by sending back its WorkOrderId as a long after the base
 * Response fields.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    public class NotificationReadResponse : Response
    {
        public long WorkOrderId { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            writer.Write(WorkOrderId);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            WorkOrderId = reader.ReadLong();
        }
    }
}
