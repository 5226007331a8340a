/*
 * Adds a GangId to the cache-delta payload; both methods put it after all base fields, even though
 * Deserialize is declared before Serialize.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetNextGangResponse : GetCacheDeltaResponse
    {
        public long GangId { get; set; }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            GangId = reader.ReadLong();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            writer.Write(GangId);
        }
    }
}
