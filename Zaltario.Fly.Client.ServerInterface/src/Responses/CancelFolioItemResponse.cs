/*
 * Reports whether a folio item was cancelled, with a failure reason, an optional receipt as JSON
 * text and the folio's orders afterward; Deserialize reads the fields back in the exact order
 * Serialize writes them.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class CancelFolioItemResponse : Response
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

			// A null or empty receipt is sent only as a false flag, so the reader leaves
			// ReceiptJson null on a new instance.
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
