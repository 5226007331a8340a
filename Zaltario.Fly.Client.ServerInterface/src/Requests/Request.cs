/*
 * The base request, which carries only its id as the Guid's 16-byte array. Serialize and
 * Deserialize are virtual so that subclasses can append their own fields after the base ones.
 */
using System;
using Zaltario.Fly.Server.Interface;

namespace Zaltario.Fly.Server.Interface.Requests {
    public class Request : ITcpSerializable {
        public Guid RequestId { get; private set; }

        public Request(Guid requestId) {
            RequestId = requestId;
        }

        public virtual void Serialize(NetworkWriter writer) {
            writer.Write(RequestId.ToByteArray());

        }

        public virtual void Deserialize(NetworkReader reader) {
            byte[] bytes = reader.ReadByteArray();
            // The Guid constructor throws unless exactly 16 bytes were read.
            RequestId = new Guid(bytes);

        }
    }
}
