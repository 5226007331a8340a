/*
 * Result of issuing a folio order: a success flag, failure text, IdZaduzenja, an optional receipt
 * JSON and the folio orders afterwards.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IssueFolioOrderResponse : Response
    {
        public bool Success;
        public string FailureReason;
        public long IdZaduzenja;
        public string ReceiptJson;
        public List<GetFolioOrdersResponse.FolioOrders> PreviousOrders { get; set; } = new List<GetFolioOrdersResponse.FolioOrders>();

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(Success);
            writer.WriteString(FailureReason);
            writer.Write(IdZaduzenja);

            // Null and empty receipts both send a false flag with no string, so the receiver sees
            // ReceiptJson unset in both cases.
            bool hasReceiptBuilder = !string.IsNullOrEmpty(ReceiptJson);
            writer.Write(hasReceiptBuilder);
            if (hasReceiptBuilder)
            {
                writer.WriteString(ReceiptJson);
            }

            writer.Write(PreviousOrders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            Success = reader.ReadBoolean();
            FailureReason = reader.ReadString();
            // IdZaduzenja sits between the failure text and the receipt flag; moving it in only
            // one method would misread every field after it.
            IdZaduzenja = reader.ReadLong();

            if (reader.ReadBoolean())
            {
                ReceiptJson = reader.ReadString();
            }

            PreviousOrders = reader.ReadList<GetFolioOrdersResponse.FolioOrders>();
        }
    }
}
