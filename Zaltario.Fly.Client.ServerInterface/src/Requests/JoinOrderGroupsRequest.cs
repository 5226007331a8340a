/*
 * Sends a user id, a list of order groups to merge, a table id and a ReturnOrders flag after the
 * base request's fields; the list is written before TableId even though TableId is declared first.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class JoinOrderGroupsRequest: ProtectedRequest
    {
        public long UserId;
        public long TableId { get; set; }
        public List<OrderGroup> OrderGroupsToMerge { get; set; }
        public bool ReturnOrders { get; set; }

        public JoinOrderGroupsRequest(Guid requestId) : base(requestId) {
            // The list starts empty, and Deserialize swaps in the one read from the stream.
            OrderGroupsToMerge = new List<OrderGroup>();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(OrderGroupsToMerge);
            writer.Write(TableId);
            writer.Write(ReturnOrders);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            OrderGroupsToMerge = reader.ReadList<OrderGroup>();
            TableId = reader.ReadLong();
            ReturnOrders = reader.ReadBoolean();
        }

        /// <summary>
        /// Each list entry carries only a long GroupId, written and read by its own Serialize and
        /// Deserialize.
        /// </summary>
        public class OrderGroup : ITcpSerializable
        {
            public long GroupId { get; set; }

            public void Serialize(NetworkWriter writer) {
                writer.Write(GroupId);
            }

            public void Deserialize(NetworkReader reader) {
                GroupId = reader.ReadLong();
            }
        }            
    }
}
