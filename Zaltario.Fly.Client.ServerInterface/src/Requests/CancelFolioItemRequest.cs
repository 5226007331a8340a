/*
 * Encodes a cancellation aimed at an item within a folio: Serialize writes the base request's
 * fields, then user, item, folio, ReturnOrders, CancellationReason and PrintReceiptOnZaltarioFly,
 * and Deserialize must read them in exactly that order.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class CancelFolioItemRequest : ProtectedRequest
    {
        public long UserId;
        public long ItemId;
        public long FolioId;
        public bool ReturnOrders { get; set; }
        public string CancellationReason { get; set; }
        public bool PrintReceiptOnZaltarioFly;

        public CancelFolioItemRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(ItemId);
            writer.Write(FolioId);
            writer.Write(ReturnOrders);
            // The reason is the only string here and goes through WriteString, matched by
            // ReadString when reading; swapping the booleans around it would silently misassign
            // them.
            writer.WriteString(CancellationReason);
            writer.Write(PrintReceiptOnZaltarioFly);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            ItemId = reader.ReadLong();
            FolioId = reader.ReadLong();
            ReturnOrders = reader.ReadBoolean();
            CancellationReason = reader.ReadString();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
        }
    }
}
