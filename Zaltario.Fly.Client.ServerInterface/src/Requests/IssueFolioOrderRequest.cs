/*
 * Sends a batch of order items for a folio along with its name, an optional discount, three ids
 * and several flags. Serialize appends them after the base request's fields in a fixed order that
 * does not follow the declarations, and Deserialize must read that exact order.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class IssueFolioOrderRequest : ProtectedRequest
    {
        public long UserId;
        public List<OrderItem> OrderItems;
        public long? FolioId;
        public string FolioName;
        public bool ReturnOrdersAfterIssueOrder { get; set; }
        public double? Discount;
        public long RepresentId;
        public long CompanyId;
        public long ClientId;
        public bool Takeaway; 
        public bool PrintReceiptOnZaltarioFly;

        public IssueFolioOrderRequest(Guid requestId) : base(requestId) {
            // OrderItems starts as an empty list so callers can add to it; Deserialize replaces it
            // with the list read from the stream.
            OrderItems = new List<OrderItem>();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(OrderItems);
            writer.WriteString(FolioName);
            writer.Write(ReturnOrdersAfterIssueOrder);
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
            writer.Write(RepresentId);
            writer.Write(CompanyId);
            writer.Write(ClientId);
            writer.Write(PrintReceiptOnZaltarioFly);
            // FolioId, though declared early, is written near the end as a flag and an optional
            // long, just before Takeaway; this is the same flag-then-value layout as Discount,
            // spelled out longhand.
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
            OrderItems = reader.ReadList<OrderItem>();
            FolioName = reader.ReadString();
            ReturnOrdersAfterIssueOrder = reader.ReadBoolean();
            Discount = reader.ReadBoolean() ? reader.ReadDouble() : (double?)null;
            RepresentId = reader.ReadLong();
            CompanyId = reader.ReadLong();
            ClientId = reader.ReadLong();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
            // A false flag leaves FolioId null and moves straight on to reading Takeaway.
            if (reader.ReadBoolean())
                FolioId = reader.ReadLong();
            else
                FolioId = null;
            Takeaway = reader.ReadBoolean();
        }
    }
}
