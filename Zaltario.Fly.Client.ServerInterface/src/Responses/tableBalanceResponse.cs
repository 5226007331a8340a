/*
 * Result of a table balance request: a success flag followed by the previous orders list. Both
 * methods keep that order, and Deserialize replaces the list set by the property initializer.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class TableBalanceResponse : Response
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
