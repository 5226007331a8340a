/*
 * Encodes a cancellation addressed by table and group number rather than by folio: Serialize
 * writes user, item, table, group, ReturnOrders, CancellationReason and PrintReceiptOnZaltarioFly
 * after the base fields, and Deserialize reads the same sequence.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class CancelItemRequest : ProtectedRequest
    {
        public long UserId;
        public long ItemId;
        public long TableId;
        public int  GroupNumber;
        public bool ReturnOrders { get; set; }
        public string CancellationReason { get; set; }
        public bool PrintReceiptOnZaltarioFly;

        public CancelItemRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(ItemId);
            writer.Write(TableId);
            // GroupNumber is an int and is read back with ReadInt, unlike the three long ids;
            // changing its type on one side only would misalign every later field.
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
            CancellationReason = reader.ReadString();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
        }
    }
}
