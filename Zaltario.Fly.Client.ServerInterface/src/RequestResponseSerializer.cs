using System;
using System.IO;
using System.Net.Sockets;

namespace Zaltario.Fly.Server.Interface
{
	/// <summary>
	/// Both ends must be built with the same isServer pairing: only frames a client sends carry
	/// version fields, and only the server side reads them.
	/// </summary>
	public class RequestResponseSerializer
	{
		int _Version;
		int _MinimumPeerVersion;
		bool _IsServer;

		public RequestResponseSerializer (bool isServer, int version, int minimumPeerVersion)
		{
			_IsServer = isServer;
			_Version = version;
			_MinimumPeerVersion = minimumPeerVersion;
		}

		/// <summary>
		/// Serialize the specified ITCPSerializable.
		/// </summary>
		/// <param name="serializable">Serializable.</param>
		public byte[] Serialize (ITcpSerializable serializable)
		{
			if (serializable == null)
				throw new Exception ("Command you want to serialize is null.\nPlease use 'EmptyCmd' instead.");
			
			var stream = new MemoryStream ();
			using (var writer = new NetworkWriter (stream)) {
				// Placeholder for the 4-byte frame length, patched once the full size is known.
				writer.Write (0);
				//If this is not a server then we need to write our version info.
				//Servers send serialized via UDP without connection
				if (!_IsServer) {
					writer.Write (_Version);
					writer.Write (_MinimumPeerVersion);
				}
				var typeName = serializable.GetType ().AssemblyQualifiedName;
				writer.WriteString (typeName);
				serializable.Serialize (writer);
			}
			
			// The frame length excludes its own 4 bytes and is stored little-endian; for example a
			// 300-byte array yields 296, written as 0x28, 0x01, 0x00, 0x00.
			stream.Position = 0;
			var bytes = stream.ToArray ();
			var length = bytes.Length - 4;
			bytes [0] = (byte)length;
			bytes [1] = (byte)(length >> 8);
			bytes [2] = (byte)(length >> 16);
			bytes [3] = (byte)(length >> 24);
			return bytes;
		}

		/// <summary>
		/// Deserialize the specified NetworkStream.
		/// </summary>
		/// <param name="stream">NetworkStream.</param>
		public ITcpSerializable Deserialize (NetworkStream stream, out long bytesRead, out long readDurationMilliseconds)
		{
			// MARK: DESERIALIZE_SENSOR
			//         MUST BE UPDATED WHENEVER THE STRING IS CHANGED IN REQUEST
			//         OR RESPONSE
			string TypeName;
			// The reader is not disposed, so the network stream stays open for the next frame.
			var Reader = new BinaryReader (stream);

			DateTime readStart = DateTime.Now;

			int Length = Reader.ReadInt32 ();
			byte[] bytes = ReadFrame (Reader, Length);

			// Counts the 4-byte length prefix as well, so a 296-byte body reports 300 bytes.
			bytesRead = Length + 4;

			var inputStream = new MemoryStream (bytes);
			inputStream.Position = 0;

			using (var reader = new NetworkReader (inputStream)) {

				if (_IsServer) {
					var peerVersion = reader.ReadInt ();
					var peerMinimumVersion = reader.ReadInt ();
					// A null type name would throw on the Contains calls below.
					TypeName = reader.ReadString ();

					//Only CheckVersionRequest (and subclasses) are to be tested against incompatibility
					if (!TypeName.Contains ("CheckVersionRequest") && !TypeName.Contains ("GetUpdateRequest") && !TypeName.Contains ("GetAuthenticationDataRequest")) {
						//Check if this version supports the requesting peer
						if (peerVersion < _MinimumPeerVersion)
							throw new IncompatibleVersionException (Responses.VersionIncompatibilityType.ClientTooOld, peerVersion, _MinimumPeerVersion);

						//Check if peer supports this version
						if (_Version < peerMinimumVersion)
							throw new IncompatibleVersionException (Responses.VersionIncompatibilityType.ServerTooOld, _Version, peerMinimumVersion);
					}
				} else {
					TypeName = reader.ReadString ();
				}

				//On this function the TypeName MUST be updated
				//to reflect whether we are deserializing a ClientInterface or a ServerInterface
				if (TypeName.Contains (", Zaltario.Fly.Client.ServerInterface")) {
					// The same types live under two assembly names, so the name is switched to the
					// side that is running before Type.GetType resolves it.
					TypeName = TypeName.Replace (", Zaltario.Fly.Client.ServerInterface", ", Zaltario.Fly.Server.Interface");
				} else {
					TypeName = TypeName.Replace (", Zaltario.Fly.Server.Interface", ", Zaltario.Fly.Client.ServerInterface");
				}

				var Type = System.Type.GetType (TypeName);
				ITcpSerializable TCPSerializableObject;

				if (Type != null && Type.IsSubclassOf (typeof(Requests.Request))) {
					// Requests are built through a constructor that takes a Guid, and responses
					// through a parameterless one; any other type is rejected.
					TCPSerializableObject = (ITcpSerializable)Activator.CreateInstance (Type, Guid.Empty);
				} else if (Type != null && Type.IsSubclassOf (typeof(Responses.Response))) {
					TCPSerializableObject = (ITcpSerializable)Activator.CreateInstance (Type);
				} else {
					throw new Exception ("Unknown Request/Response type");
				}

				TCPSerializableObject.Deserialize (reader);

				readDurationMilliseconds = (int)(DateTime.Now - readStart).TotalMilliseconds;

				return TCPSerializableObject;
			}
		}

		/// <summary>
		/// Reads in chunks of at most 81920 bytes so the declared length is not allocated up front;
		/// if the stream ends early, the returned array is shorter than length.
		/// </summary>
		private static byte[] ReadFrame (BinaryReader reader, int length)
		{
			if (length < 0)
				throw new InvalidDataException ("Invalid message length.");

			var buffer = new MemoryStream ();
			var chunk = new byte[Math.Min (length, 81920)];
			int remaining = length;
			while (remaining > 0) {
				int read = reader.Read (chunk, 0, Math.Min (remaining, chunk.Length));
				if (read <= 0)
					break;
				buffer.Write (chunk, 0, read);
				remaining -= read;
			}
			return buffer.ToArray ();
		}
	}
}
