/*
 * Adds a password string after the inherited revision and cache mode, written with WriteString and
 * read back with ReadString once the base fields are consumed.
 */
using System;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class LoginRequest : GetCacheDeltaRequest
    {
        public string Password;

        public LoginRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.WriteString(Password);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            Password = reader.ReadString();
        }
    }
}
