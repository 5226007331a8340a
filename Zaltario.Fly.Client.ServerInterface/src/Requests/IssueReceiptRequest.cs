/*
 * Sends a receipt request for one table order group: user and table ids, the group number, a
 * payment spec, the current items, two flags, an optional discount and an optional guest count,
 * appended after the base request's fields and read back in that order.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class IssueReceiptRequest : ProtectedRequest
    {
        public long UserId;
        public long TableId;
        public short OrderGroupNumber;
        public PaymentSpec PaymentSpec;
        public List<OrderItem> CurrentOrderItems;
        public bool ReturnOrdersAfterIssueReceipt { get; set; }
        public int? GuestCount;
        public double? Discount;
        public bool PrintReceiptOnZaltarioFly;

        public IssueReceiptRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(TableId);
            // OrderGroupNumber is a short, so it is written at that width and must be read with
            // ReadShort; the cancellation and fire requests send their group number as an int
            // instead.
            writer.Write(OrderGroupNumber);
            writer.Write(PaymentSpec);
            writer.Write(CurrentOrderItems);
            writer.Write(ReturnOrdersAfterIssueReceipt);
            writer.Write(PrintReceiptOnZaltarioFly);
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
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
            TableId = reader.ReadLong();
            OrderGroupNumber = reader.ReadShort();
            PaymentSpec = reader.ReadObject<PaymentSpec>();
            CurrentOrderItems = reader.ReadList<OrderItem>();
            ReturnOrdersAfterIssueReceipt = reader.ReadBoolean();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
            // Discount uses a compact conditional read while GuestCount below uses an if block;
            // both read a flag first and the value only if it is true.
            Discount = reader.ReadBoolean() ? reader.ReadDouble() : (double?) null;
            if (reader.ReadBoolean()) {
                GuestCount = reader.ReadInt();
            } else {
                GuestCount = null;
            }
        } 
    }
}
