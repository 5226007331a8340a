/*
 * Sends order items together with a payment spec, a print flag, an optional discount and an
 * optional guest count after the base request's fields, with no table or folio id. Deserialize
 * reads them back in the same sequence.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class IssueQuickOrderRequest : ProtectedRequest
    {
        public long UserId;
        public List<OrderItem> OrderItems;
        public int? GuestCount;
        public PaymentSpec PaymentSpec;
        public double? Discount;
        public bool PrintReceiptOnZaltarioFly;

        public IssueQuickOrderRequest(Guid requestId) : base(requestId) {
            // OrderItems starts empty so items can be added before sending; Deserialize overwrites
            // it with the list from the stream.
            OrderItems = new List<OrderItem>();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(OrderItems);
            writer.Write(PaymentSpec);
            writer.Write(PrintReceiptOnZaltarioFly);
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
            // GuestCount follows the discount; each optional value is a flag then, only when set,
            // the value, so a null writes just false.
            if (GuestCount.HasValue) {
                writer.Write(true);
                writer.Write(GuestCount.Value);
            } else {
                writer.Write(false);
            }
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            OrderItems = reader.ReadList<OrderItem>();
            PaymentSpec = reader.ReadObject<PaymentSpec>();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
            if (reader.ReadBoolean()) {
                Discount = reader.ReadDouble();
            } else {
                Discount = null;
            }
            if (reader.ReadBoolean()) {
                GuestCount = reader.ReadInt();
            } else {
                GuestCount = null;
            }
        }
    }
}
