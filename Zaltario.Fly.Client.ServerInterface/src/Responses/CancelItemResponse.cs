/*
 * Returns the outcome of cancelling a table item, an optional JSON receipt and the table's group
 * orders after the change; the wire order is base data, success, reason, receipt flag, receipt,
 * orders.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class CancelItemResponse : Response
	{
		public bool SuccessfulCancelation { get; set; }
		public string FailureReason { get; set; }
		public string ReceiptJson;
		public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(SuccessfulCancelation);
			writer.WriteString(FailureReason);

			var hasReceipt = !string.IsNullOrEmpty(ReceiptJson);
			writer.Write(hasReceipt);
			if (hasReceipt)
			{
				writer.WriteString(ReceiptJson);
			}
			writer.Write(PreviousOrders);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			SuccessfulCancelation = reader.ReadBoolean();
			FailureReason = reader.ReadString();

			// This boolean decides whether a receipt string follows; reading it out of step with
			// the writer would shift every later field.
			var hasReceipt = reader.ReadBoolean();
			if (hasReceipt)
			{
				ReceiptJson = reader.ReadString();
			}
			PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
		}
	}
}
