/*
 * Holds a user, table, group number, three odd-named ids and an optional discount, and moves them
 * across the connection: Serialize appends them after the base request's fields and Deserialize
 * reads them back in the same order, so both methods must change together.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class AddTableGuestRequest : ProtectedRequest
    {
        public long UserId { get; set; }

        public long TableId { get; set; }

        public int  GroupNumber { get; set; }

        public long IdReprezenta { get; set; }

        public long IdKomitenta { get; set; }

        public long IdClanaKluba { get; set; }

        public double? Discount { get; set; }

        public AddTableGuestRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(TableId);
            writer.Write(GroupNumber);
            writer.Write(IdReprezenta);
            writer.Write(IdKomitenta);
            writer.Write(IdClanaKluba);
            // Discount travels as a presence flag, followed by the double only when it is set.
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            TableId = reader.ReadLong();
            GroupNumber = reader.ReadInt();
            IdReprezenta = reader.ReadLong();
            IdKomitenta = reader.ReadLong();
            IdClanaKluba = reader.ReadLong();
            // Reading the flag first keeps a null discount from consuming bytes that belong to
            // whatever follows.
            Discount = reader.ReadBoolean() ? reader.ReadDouble() : (double?)null;
        } 
    }
}
