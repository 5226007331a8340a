/*
 * Returns whether firing all items for a group succeeded together with the table's group orders,
 * written as a boolean followed by the list and read back in the same order.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class FireAllForGroupResponse : Response
	{
		public bool Success { get; set; }
		public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(Success);
			writer.Write(PreviousOrders);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			Success = reader.ReadBoolean();
			PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
		}
	}
}
