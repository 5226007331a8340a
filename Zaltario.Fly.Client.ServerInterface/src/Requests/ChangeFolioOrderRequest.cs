/*
 * Sends a user, folio id, folio name, three further ids and a takeaway flag after the base
 * request's fields, and reads them back in the same order.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class ChangeFolioOrderRequest : ProtectedRequest
    {
        public long UserId;
        public long FolioId;
        public string FolioName;
        public long RepresentId;
        public long CompanyId;
        public long ClientId;
        public bool Takeaway;

        public ChangeFolioOrderRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            // The wire order differs from the field declarations: FolioName comes second and
            // FolioId is written after ClientId, so Deserialize follows this sequence, not the
            // declaration order.
            writer.WriteString(FolioName);
            writer.Write(RepresentId);
            writer.Write(CompanyId);
            writer.Write(ClientId);
            writer.Write(FolioId);
            writer.Write(Takeaway);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            FolioName = reader.ReadString();
            RepresentId = reader.ReadLong();
            CompanyId = reader.ReadLong();
            ClientId = reader.ReadLong();
            FolioId = reader.ReadLong();
            Takeaway = reader.ReadBoolean();
        }
    }
}
