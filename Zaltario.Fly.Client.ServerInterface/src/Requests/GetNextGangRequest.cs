/*
 * Adds a gang order and a user id to the cache-delta fields, int then long, in the same order in
 * both methods even though Deserialize is declared first.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetNextGangRequest : GetCacheDeltaRequest
    {
        public int  GangOrder { get; set; }
        public long UserId    { get; set; }

        /// <summary>
        /// The deviceId parameter is passed on as the base constructor's request id.
        /// </summary>
        public GetNextGangRequest(Guid deviceId) : base(deviceId) { }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            GangOrder = reader.ReadInt();
            UserId = reader.ReadLong();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(GangOrder);
            writer.Write(UserId);
        }
    }
}
