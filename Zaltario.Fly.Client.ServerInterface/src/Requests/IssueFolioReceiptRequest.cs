/*
 * Sends a receipt request for a folio: user, name, payment spec, current order items, two flags,
 * an optional discount, an optional guest count, an optional folio id and a takeaway flag. Each
 * optional value is a boolean flag followed by the value only when set, and Deserialize reads
 * every field in the order Serialize wrote it.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class IssueFolioReceiptRequest : ProtectedRequest
    {
        public long UserId;
        public long? FolioId;
        public string FolioName;
        public PaymentSpec PaymentSpec;
        public List<OrderItem> CurrentOrderItems;
        public bool ReturnOrdersAfterIssueReceipt { get; set; }
        public int? GuestCount;
        public double? Discount;
        public bool PrintReceiptOnZaltarioFly;
        public bool Takeaway;

        public IssueFolioReceiptRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.WriteString(FolioName);
            // PaymentSpec is written as one object and read back through ReadObject<PaymentSpec>,
            // while the item list uses ReadList<OrderItem>; the two must keep these positions.
            writer.Write(PaymentSpec);
            writer.Write(CurrentOrderItems);
            writer.Write(ReturnOrdersAfterIssueReceipt);
            writer.Write(PrintReceiptOnZaltarioFly);
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
            // Worked example: with a discount of 10 and no guest count or folio id, the tail is
            // true, 10, false, false, then Takeaway.
            if (GuestCount.HasValue) {
                writer.Write(true);
                writer.Write(GuestCount.Value);
            } else {
                writer.Write(false);
            }
            if (FolioId.HasValue) {
                writer.Write(true);
                writer.Write(FolioId.Value);
            } else {
                writer.Write(false);
            }
            writer.Write(Takeaway);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            FolioName = reader.ReadString();
            PaymentSpec = reader.ReadObject<PaymentSpec>();
            CurrentOrderItems = reader.ReadList<OrderItem>();
            ReturnOrdersAfterIssueReceipt = reader.ReadBoolean();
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
            // FolioId is read after GuestCount and before Takeaway, matching Serialize.
            if (reader.ReadBoolean())
                FolioId = reader.ReadLong();
            else
                FolioId = null;
            
            Takeaway = reader.ReadBoolean();
        }
    }
}
