/*
 * Returns earlier orders as a list of GetAllTableOrdersResponse.GroupOrders after the base
 * response's fields; the property starts as an empty list and Deserialize replaces it with the
 * list read from the stream.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
    public class TableUnlockResponse : Response
    {
        public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(PreviousOrders);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
        }
    }
}
