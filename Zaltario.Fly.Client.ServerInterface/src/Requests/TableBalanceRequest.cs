/*
 * Table balance query for a user. After the protected header it writes UserId and TableId as longs
 * and GroupNumber as an int. The members are public fields, not properties, and Deserialize reads
 * them in the same order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests {
    public class TableBalanceRequest : ProtectedRequest {
        public long UserId;
        public long TableId;
        public int GroupNumber;

        public TableBalanceRequest(Guid requestId) : base(requestId) { }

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
