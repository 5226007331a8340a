/*
 * Encodes the reply to cancelling a table order, pairing the success flag and failure reason with
 * an optional JSON receipt and the table's group orders as they stand afterward.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class CancelOrderResponse : Response
	{
		public bool SuccessfulCancelation { get; set; }
		public string FailureReason { get; set; }
		public string ReceiptJson;
		/// <summary>
		/// Starts as an empty list so a response built on the server can be serialized without
		/// setting it; Deserialize replaces it with the list it reads.
		/// </summary>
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

			var hasReceipt = reader.ReadBoolean();
			if (hasReceipt)
			{
				ReceiptJson = reader.ReadString();
			}
			PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
		}
	}
}
