/*
 * Result of a quick order: a success flag, failure text and an optional receipt JSON, with no
 * order list.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IssueQuickOrderResponse : Response
    {
        public bool Success;
        public string FailureReason;
        public string ReceiptJson;

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(Success);
            writer.WriteString(FailureReason);

            // A flag comes before the receipt; when the flag is false nothing follows, and the
            // receiver's ReceiptJson stays null on a fresh instance.
            bool hasReceiptBuilder = !string.IsNullOrEmpty(ReceiptJson);
            writer.Write(hasReceiptBuilder);
            if (hasReceiptBuilder)
                writer.WriteString(ReceiptJson);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            Success = reader.ReadBoolean();
            FailureReason = reader.ReadString();

            if (reader.ReadBoolean())
                ReceiptJson = reader.ReadString();
           
        }
    }
}
