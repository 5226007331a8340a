/*
 * Carries the server's reply to adding a guest to a table: an error code, an optional buyer
 * identification and the table's group orders. Serialize writes them in one fixed order, and
 * Deserialize reads them back in the same order.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class AddTableGuestResponse : Response
	{
		/// <summary>
		/// The codes Error carries.
		/// </summary>
		public enum ErrorType { no_error, unknown_error, table_locked, privileges_missing }

		/// <summary>
		/// Holds an ErrorType value as an int, so no_error is 0, unknown_error 1, table_locked 2
		/// and privileges_missing 3.
		/// </summary>
		public int Error { get; set; }
		public PaymentSpec.BuyerIdentification? BuyerId { get; set; }
		public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; }

		public AddTableGuestResponse() :base()
		{
			PreviousOrders = new List<GetAllTableOrdersResponse.GroupOrders>();
		}

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(Error);
			PaymentSpec.BuyerIdentification.Serialize(writer, BuyerId);
			writer.Write(PreviousOrders);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			Error = reader.ReadInt();
			BuyerId = PaymentSpec.BuyerIdentification.Deserialize(reader);
			PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
		}
	}
}
