/*
 * Carries the same fields in the same wire order as the folio item cancellation: user, item and
 * folio ids, then ReturnOrders, CancellationReason and PrintReceiptOnZaltarioFly, all written and
 * read after the base request's fields.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class CancelFolioOrderRequest : ProtectedRequest
    {
        public long UserId;
        public long ItemId;
        public long FolioId;
        public bool ReturnOrders { get; set; }
        public string CancellationReason { get; set; }
        public bool PrintReceiptOnZaltarioFly;

        public CancelFolioOrderRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(ItemId);
            writer.Write(FolioId);
            writer.Write(ReturnOrders);
            // Both booleans are bare values with nothing to tell them apart on the wire, so their
            // places before and after the reason string are what keep them separate.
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
