/*
 * Sends a single int client version after the base request's fields; Deserialize reads it with
 * ReadInt, so the version must stay an int on both sides.
 */
namespace Zaltario.Fly.Server.Interface.Requests
{
    public class CheckVersionRequest : ProtectedRequest
    {
        public int ClientVersion { get; set; }

        public CheckVersionRequest(System.Guid requestId) : base(requestId) {
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(ClientVersion);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            ClientVersion = reader.ReadInt();
        }
    }
}
