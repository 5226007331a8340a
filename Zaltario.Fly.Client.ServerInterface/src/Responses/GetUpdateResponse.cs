/*
 * Carries an update package as one byte array, written after the base response fields.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    /// <summary>
    /// Update package bytes carried as a single array.
    /// </summary>
    public class GetUpdateResponse : Response
    {
        public byte[] Data { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            // Data goes after the base fields, so Deserialize must read them back in this same
            // order.
            writer.Write(Data);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            Data = reader.ReadByteArray();
        }
    }
}
