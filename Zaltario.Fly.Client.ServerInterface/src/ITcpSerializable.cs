namespace Zaltario.Fly.Server.Interface {

    /// <summary>
    /// Can be serialized to DataTcp Client
    /// </summary>
    public interface ITcpSerializable {
        /// <summary>
        /// Perform serialization to provided Writer
        /// </summary>
        /// <param name="writer"></param>
        void Serialize(NetworkWriter writer);

        /// <summary>
        /// Perform deserialization from provided reader
        /// </summary>
        /// <param name="reader"></param>
        void Deserialize(NetworkReader reader);
    }
}
