/*
 * Result of issuing a table order: a success flag, failure text, an optional receipt JSON and the
 * groups' previous orders.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IssueTableOrderResponse : Response
    {
        public bool Success;
        public string FailureReason;
        public string ReceiptJson;
        public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(Success);
            writer.WriteString(FailureReason);

            // Null and empty both send false and skip the string, so the receiver leaves
            // ReceiptJson unset and cannot tell an empty receipt from a missing one.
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

            if (reader.ReadBoolean())
            {
                ReceiptJson = reader.ReadString();
            }

            // PreviousOrders comes last in both methods and replaces the list set by the property
            // initializer.
            PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
        }
    }
}
