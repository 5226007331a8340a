/*
 * Carries the result of cancelling a whole folio order: a success flag, a failure reason, an
 * optional JSON receipt and the refreshed folio orders, encoded in the same layout as the folio
 * item cancellation reply.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class CancelFolioOrderResponse : Response
	{
		public bool SuccessfulCancelation { get; set; }
		public string FailureReason { get; set; }
		public string ReceiptJson;
		public List<GetFolioOrdersResponse.FolioOrders> PreviousOrders { get; set; } = new List<GetFolioOrdersResponse.FolioOrders>();

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(SuccessfulCancelation);
			writer.WriteString(FailureReason);

			// An empty string is treated like null here: only the false flag goes out, so empty
			// and missing receipts both arrive as null.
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
			PreviousOrders = reader.ReadList<GetFolioOrdersResponse.FolioOrders>();
		}
	}
}
