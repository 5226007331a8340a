/*
 * Table unlock request with the same layout as the balance request. After the protected header it
 * writes UserId and TableId as longs, then GroupNumber as an int. Deserialize must keep this
 * order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class TableUnlockRequest : ProtectedRequest {
        public long UserId;
        public long TableId;
        public int GroupNumber;

        public TableUnlockRequest(Guid requestId) : base(requestId) { }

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
