/*
 * Names a user, table and group number after the base request's fields; the two ids go as longs
 * and the group number as an int, and Deserialize reads them in that same order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class FireAllForGroupRequest : ProtectedRequest
    {
        public long UserId;
        public long TableId;
        public int GroupNumber;

        public FireAllForGroupRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(TableId);
            writer.Write(GroupNumber);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            TableId = reader.ReadLong();
            GroupNumber = reader.ReadInt();
        }
    }
}
