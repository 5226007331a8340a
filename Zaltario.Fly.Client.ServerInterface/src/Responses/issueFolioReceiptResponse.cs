/*
 * Result of issuing a folio receipt: an IssuedStatus, error and warning texts, an optional receipt
 * JSON and the RemainingOrders list of folio records.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IssueFolioReceiptResponse : Response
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
        public List<GetFolioOrdersResponse.FolioOrders> RemainingOrders { get; set; } = new List<GetFolioOrdersResponse.FolioOrders>();

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            // Status is cast to int and back, so IssuedStatus values are numbered by position,
            // from Issued = 0 to NotIssued = 3, and reordering them changes what the receiver
            // decodes.
            writer.Write((int)Status);
            writer.WriteString(Error);
            writer.WriteString(Warning);

            // The receipt is sent only when it is non-empty; null and empty look the same to the
            // receiver.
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

            // An int outside 0 to 3 still casts without error and leaves Status holding an unnamed
            // enum value.
            Status = (IssuedStatus)reader.ReadInt();
            Error = reader.ReadString();
            Warning = reader.ReadString();

            if (reader.ReadBoolean())
            {
                ReceiptJson = reader.ReadString();
            }

            RemainingOrders = reader.ReadList<GetFolioOrdersResponse.FolioOrders>();
        }
    }
}
