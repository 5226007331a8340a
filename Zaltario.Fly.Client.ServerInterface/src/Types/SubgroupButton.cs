/*
 * Describes a subgroup button with its group, revision, label, the item grid size it opens, and an
 * optional Button. Both methods follow one field order, ending with a null flag and the Button
 * data.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class SubgroupButton : ITcpSerializable
    {
        public long Id;
        public long GroupId;
        public long Revision;
        public string Label;
        public int ItemsColumns;
        public int ItemsRows;

        public Button Button;

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(GroupId);
            writer.Write(Revision);
            writer.WriteString(Label);
            writer.Write(ItemsColumns);
            writer.Write(ItemsRows);
            // True here means there is no Button. The Button's own data follows only a false flag,
            // and Deserialize creates a new Button before reading into it.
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
            GroupId = reader.ReadLong();
            Revision = reader.ReadLong();
            Label = reader.ReadString();
            ItemsColumns = reader.ReadInt();
            ItemsRows = reader.ReadInt();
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
