/*
 * Answers a join of order groups with the previous orders list and then NewGroup as a long, both
 * after the base fields.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class JoinOrderGroupsResponse : Response
    {
        public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; } = new List<GetAllTableOrdersResponse.GroupOrders>();
        public long NewGroup { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(PreviousOrders);
            writer.Write(NewGroup);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            // The list is read first, matching Serialize; both methods must keep NewGroup after
            // it.
            PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
            NewGroup = reader.ReadLong();
        }
    }
}
