/*
 * Adds the device, authentication and workstation header to every request derived from it.
 * Serialize writes the base request id first, then three strings and the device type as an int,
 * and Deserialize must read them back in exactly that order. Every derived request appends its own
 * fields after this header.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests {
    public class ProtectedRequest : Request {
        public string DeviceId { get; set; }
        public string AuthenticationToken { get; set; }
        public string WorkStationId { get; set; }
        /// <summary>
        /// Starts as Standard (0), so a request that never sets it sends 0.
        /// </summary>
        public DeviceType DeviceType { get; set; } = DeviceType.Standard;

        public ProtectedRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.WriteString(DeviceId);
            writer.WriteString(AuthenticationToken);
            writer.WriteString(WorkStationId);
            writer.Write((int)DeviceType);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            DeviceId = reader.ReadString();
            AuthenticationToken = reader.ReadString();
            WorkStationId = reader.ReadString();
            DeviceType = (DeviceType)reader.ReadInt();
        }
    }
}
