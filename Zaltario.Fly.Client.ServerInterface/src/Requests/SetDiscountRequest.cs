/*
 * Discount change for an order item on a table's order group. After the protected header it writes
 * UserId, TableId, the int OrderGroupNumber and PreviousOrderItemId, then the optional Discount,
 * then IdReprezenta, IdKomitenta and IdClanaKluba. Deserialize mirrors this order field for field.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests {
    public class SetDiscountRequest : ProtectedRequest {
        public long UserId { get; set; }
        public long TableId { get; set; }
        public int OrderGroupNumber { get; set; }
        public long PreviousOrderItemId { get; set; }
        public double? Discount { get; set; }
        public long IdReprezenta { get; set; }
        public long IdKomitenta { get; set; }
        public long IdClanaKluba { get; set; }

        public SetDiscountRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(TableId);
            writer.Write(OrderGroupNumber);
            writer.Write(PreviousOrderItemId);
            // The nullable discount goes out as a presence flag, and the double follows only when
            // the flag is true. For example, a null discount writes false and goes straight to
            // IdReprezenta.
            writer.Write(Discount.HasValue);
            if (Discount.HasValue)
                writer.Write(Discount.Value);

            writer.Write(IdReprezenta);
            writer.Write(IdKomitenta);
            writer.Write(IdClanaKluba);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            TableId = reader.ReadLong();
            OrderGroupNumber = reader.ReadInt();
            PreviousOrderItemId = reader.ReadLong();
            // The double is read only when the flag is true; otherwise no bytes are used for it.
            Discount = reader.ReadBoolean() ? (double?)reader.ReadDouble() : null;
            IdReprezenta = reader.ReadLong();
            IdKomitenta = reader.ReadLong();
            IdClanaKluba = reader.ReadLong();
        }
    }
}
