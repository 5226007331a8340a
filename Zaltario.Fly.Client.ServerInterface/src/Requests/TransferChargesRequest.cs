/*
 * Charge transfer between two tables. After the protected header it writes three longs in order:
 * UserId, FromTableId and ToTableId. Deserialize reads them back in that same order, and the
 * members are public fields.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class TransferChargesRequest : ProtectedRequest {
        public long UserId;
        public long FromTableId;
        public long ToTableId;

        public TransferChargesRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(UserId);
            writer.Write(FromTableId);
            writer.Write(ToTableId);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            UserId = reader.ReadLong();
            FromTableId = reader.ReadLong();
            ToTableId = reader.ReadLong();
        }
    }
}
