/*
 * Checks a serialized request frame field by field with a BinaryReader, then feeds its body back
 * through the request's own deserializer. The frame is a 4-byte length, two int32 numbers, a
 * boolean, the type name as a length-prefixed UTF-8 string, and the body.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;

namespace Fly.Tests
{
    public class FrameFormatTests
    {
        [Fact]
        public void ClientFrameCarriesLengthVersionsTypeNameAndFields()
        {
            var id = Guid.NewGuid();
            var request = new CheckVersionRequest(id) { DeviceId = "D", WorkStationId = "3", ClientVersion = 1040 };

            byte[] frame = new RequestResponseSerializer(false, 1040, 1036).Serialize(request);

            var reader = new BinaryReader(new MemoryStream(frame), Encoding.UTF8);
            // The length prefix counts everything after its own 4 bytes.
            Assert.Equal(frame.Length - 4, reader.ReadInt32());
            // The serializer's two numbers appear in constructor order: 1040, then 1036.
            Assert.Equal(1040, reader.ReadInt32());
            Assert.Equal(1036, reader.ReadInt32());
            Assert.True(reader.ReadBoolean());
            string typeName = reader.ReadString();
            // The body's offset is kept so the same bytes can be deserialized afterwards.
            int bodyStart = (int)reader.BaseStream.Position;
            Assert.StartsWith("Zaltario.Fly.Server.Interface.Requests.CheckVersionRequest, Zaltario.Fly.Client.ServerInterface, Version=1.0.0.0", typeName);

            // The body: request id as a byte array, then the protected fields, then the version.
            Assert.True(reader.ReadBoolean());
            // A present value is preceded by true; a null one is written as false alone, as the
            // missing token below shows.
            Assert.Equal(16, reader.ReadInt32());
            Assert.Equal(id.ToByteArray(), reader.ReadBytes(16));
            Assert.True(reader.ReadBoolean());
            Assert.Equal("D", reader.ReadString());
            Assert.False(reader.ReadBoolean());
            Assert.True(reader.ReadBoolean());
            Assert.Equal("3", reader.ReadString());
            Assert.Equal(0, reader.ReadInt32());
            Assert.Equal(1040, reader.ReadInt32());
            // Reaching exactly the end shows nothing follows the version.
            Assert.Equal(frame.Length, reader.BaseStream.Position);

            // The same body reads back through 006's own reader.
            var body = new MemoryStream(frame, bodyStart, frame.Length - bodyStart);
            // Starting from Guid.Empty proves the matching id came from the body.
            var copy = new CheckVersionRequest(Guid.Empty);
            copy.Deserialize(new NetworkReader(body));
            Assert.Equal(id, copy.RequestId);
            Assert.Equal("D", copy.DeviceId);
            Assert.Null(copy.AuthenticationToken);
            Assert.Equal(1040, copy.ClientVersion);
        }
    }
}
