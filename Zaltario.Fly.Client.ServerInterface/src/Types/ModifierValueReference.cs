/*
 * Packs an id, a double quantity, a code and a name. Serialize and Deserialize use the same fixed
 * order, so they must change together.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class ModifierValueReference : ITcpSerializable
    {
        public long Id;
        public double Quantity;
        public string Code;
        public string Name;

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(Quantity);
            writer.WriteString(Code);
            writer.WriteString(Name);
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            Quantity = reader.ReadDouble();
            Code = reader.ReadString();
            Name = reader.ReadString();
        }
    }
}
