/*
 * Identifies one item within a table group: user, table and item ids as longs, then the group
 * number as an int, appended after the base request's fields and read back in that order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class FireItemRequest : ProtectedRequest
    {
        public long UserId;
        public long TableId;
        public long ItemId;
        public int GroupNumber;

        public FireItemRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(TableId);
            writer.Write(ItemId);
            writer.Write(GroupNumber);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            TableId = reader.ReadLong();
            ItemId = reader.ReadLong();
            GroupNumber = reader.ReadInt();
        }
    }
}
