/*
 * Shares its field list and wire order with the table item cancellation: user, item and table ids
 * as longs, the group number as an int, then ReturnOrders, CancellationReason and
 * PrintReceiptOnZaltarioFly, all after the base request's fields.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class CancelOrderRequest : ProtectedRequest
    {
        public long UserId;
        public long ItemId;
        public long TableId;
        public int GroupNumber;
        public bool ReturnOrders { get; set; }
        public string CancellationReason { get; set; }
        public bool PrintReceiptOnZaltarioFly;

        public CancelOrderRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(ItemId);
            writer.Write(TableId);
            writer.Write(GroupNumber);
            writer.Write(ReturnOrders);
            writer.WriteString(CancellationReason);
            writer.Write(PrintReceiptOnZaltarioFly);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            ItemId = reader.ReadLong();
            TableId = reader.ReadLong();
            GroupNumber = reader.ReadInt();
            ReturnOrders = reader.ReadBoolean();
            // The reason string sits between the two booleans, so Deserialize must read
            // ReturnOrders before it and the print flag after it.
            CancellationReason = reader.ReadString();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
        }
    }
}
