/*
 * Discount change keyed by FolioId instead of table and group. It writes the protected header,
 * then UserId, FolioId and PreviousOrderItemId, then a flag with the optional Discount, then
 * IdReprezenta, IdKomitenta and IdClanaKluba. Deserialize reads in the same order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class SetFolioDiscountRequest : ProtectedRequest {
        public long UserId { get; set; }
        public long FolioId { get; set; }
        public long PreviousOrderItemId { get; set; }
        public double? Discount { get; set; }
        public long IdReprezenta { get; set; }
        public long IdKomitenta { get; set; }
        public long IdClanaKluba { get; set; }

        public SetFolioDiscountRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(FolioId);
            writer.Write(PreviousOrderItemId);
            writer.Write(Discount.HasValue);
            // The double is written only when a value exists, so a null Discount adds just the
            // false flag.
            if (Discount.HasValue)
                writer.Write(Discount.Value);
            writer.Write(IdReprezenta);
            writer.Write(IdKomitenta);
            writer.Write(IdClanaKluba);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            FolioId = reader.ReadLong();
            PreviousOrderItemId = reader.ReadLong();
            Discount = reader.ReadBoolean() ? (double?)reader.ReadDouble() : null;
            IdReprezenta = reader.ReadLong();
            IdKomitenta = reader.ReadLong();
            IdClanaKluba = reader.ReadLong();
        }
    }
}
