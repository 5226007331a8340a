/*
 * Sends order items for a table group together with two flags, an optional discount, three ids and
 * a guest count. Serialize appends them after the base request's fields and Deserialize reads them
 * back in the same fixed order.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class IssueTableOrderRequest : ProtectedRequest
    {
        public long UserId;
        public List<OrderItem> OrderItems;
        public long TableId;
        public short OrderGroupNumber;
        public bool ReturnOrdersAfterIssueOrder { get; set; }
        public double? Discount;
        public long RepresentId;
        public long CompanyId;
        public long ClientId;
        public int NumberOfGuests;
        public bool PrintReceiptOnZaltarioFly;

        public IssueTableOrderRequest(Guid requestId) : base(requestId) {
            // OrderItems starts as an empty list; Deserialize replaces it with the one read from
            // the stream.
            OrderItems = new List<OrderItem>();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(OrderItems);
            writer.Write(TableId);
            // The group number is a short here, read with ReadShort, so widening it on one side
            // only would shift all later fields.
            writer.Write(OrderGroupNumber);
            writer.Write(ReturnOrdersAfterIssueOrder);
            writer.Write(PrintReceiptOnZaltarioFly);
            writer.Write(Discount.HasValue);
            if (Discount.HasValue) {
                writer.Write(Discount.Value);
            }
            writer.Write(RepresentId);
            writer.Write(CompanyId);
            writer.Write(ClientId);
            // NumberOfGuests is a plain int that is always sent, unlike the nullable guest counts
            // of the receipt requests.
            writer.Write(NumberOfGuests);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            OrderItems = reader.ReadList<OrderItem>();
            TableId = reader.ReadLong();
            OrderGroupNumber = reader.ReadShort();
            ReturnOrdersAfterIssueOrder = reader.ReadBoolean();
            PrintReceiptOnZaltarioFly = reader.ReadBoolean();
            Discount = reader.ReadBoolean() ? reader.ReadDouble() : (double?)null;
            RepresentId = reader.ReadLong();
            CompanyId = reader.ReadLong();
            ClientId = reader.ReadLong();
            NumberOfGuests = reader.ReadInt();
        }
    }
}
