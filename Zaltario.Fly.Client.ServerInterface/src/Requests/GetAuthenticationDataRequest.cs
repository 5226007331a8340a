/*
 * Derives from Request rather than ProtectedRequest and sends a request string, a device name and
 * the device type; the enum travels as its int value and is cast back on reading, so its members
 * must keep their numbers on both sides.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Requests
{
    public class GetAuthenticationDataRequest : Request
    {
        public string RequestString;
        public string DeviceName { get; set; }

        public DeviceType DeviceType { get; set; }

        public GetAuthenticationDataRequest(Guid requestId) : base(requestId) { }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.WriteString(RequestString);
            writer.WriteString(DeviceName);
            writer.Write((int) DeviceType);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            RequestString = reader.ReadString();
            DeviceName = reader.ReadString();
            DeviceType = (DeviceType) reader.ReadInt();
        }
    }
}
