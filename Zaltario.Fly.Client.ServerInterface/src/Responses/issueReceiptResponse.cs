/*
 * Result of issuing a table receipt: an IssuedStatus, error and warning texts, an optional receipt
 * JSON and RemainingOrders as GetAllTableOrdersResponse.GroupOrders records.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IssueReceiptResponse : Response
    {
        public enum IssuedStatus
        {
            Issued,
            IssuedWithWarning,
            OnlyOrderIssued,
            NotIssued,
        }

        public IssuedStatus Status;
        public string Error;
        public string Warning;
        public string ReceiptJson;
        public List<GetAllTableOrdersResponse.GroupOrders> RemainingOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            // Status travels as its int position, from Issued = 0 to NotIssued = 3, so reordering
            // IssuedStatus changes what the receiver decodes.
            writer.Write((int)Status);
            writer.WriteString(Error);
            writer.WriteString(Warning);

            // Null and empty receipts both send false with no string, so the receiver cannot tell
            // the two apart.
            bool hasReceiptBuilder = !string.IsNullOrEmpty(ReceiptJson);
            writer.Write(hasReceiptBuilder);
            if (hasReceiptBuilder)
            {
                writer.WriteString(ReceiptJson);
            }

            writer.Write(RemainingOrders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            // Any int read here casts without error, including values outside the four declared
            // ones.
            Status = (IssuedStatus)reader.ReadInt();
            Error = reader.ReadString();
            Warning = reader.ReadString();

            if (reader.ReadBoolean())
            {
                ReceiptJson = reader.ReadString();
            }

            RemainingOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
        }
    }
}
