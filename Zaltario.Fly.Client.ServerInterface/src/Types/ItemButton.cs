/*
 * Holds the ids and optional Button for an item's grid button. Serialize writes them in the order
 * Deserialize reads them, and SubgroupId comes before Revision in both.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class ItemButton : ITcpSerializable
    {
        public long Id;
        public long Revision;
        public long SubgroupId;
        public long ItemId;

        public Button Button;

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(SubgroupId);
            writer.Write(Revision);
            writer.Write(ItemId);
            // Here the flag is true when there is no Button, which is the reverse of the presence
            // flags used for nullable ids; only a false flag is followed by the Button's own data.
            if (Button == null)
            {
                writer.Write(true);
            }
            else
            {
                writer.Write(false);
                Button.Serialize(writer);
            }
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            SubgroupId = reader.ReadLong();
            Revision = reader.ReadLong();
            ItemId = reader.ReadLong();
            if (reader.ReadBoolean())
            {
                Button = null;
            }
            else
            {
                Button = new Button();
                Button.Deserialize(reader);
            }
        }
    }
}
