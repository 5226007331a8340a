/*
 * Describes a named region with a sort order, revision, background image bytes and the ids of its
 * tables. Both methods use the sequence Id, Order, Name, Background, Revision, then an optional
 * list of table ids encoded by hand.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
    public class Region : ITcpSerializable
    {
        // ReSharper disable once InconsistentNaming
        public long Id;
        public int Order;
        public long Revision;
        public string Name;
        public byte[] Background;
        public List<long> TableIds;

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(Order);
            writer.WriteString(Name);
            writer.Write(Background);
            writer.Write(Revision);
            // The flag is true when TableIds is null, and only a false flag is followed by the
            // count and the ids.
            writer.Write(TableIds == null);
            if (TableIds != null)
            {
                writer.Write(TableIds.Count);
                for (int i = 0; i < TableIds.Count; i++)
                {
                    writer.Write(TableIds[i]);
                }
            }
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            Order = reader.ReadInt();
            Name = reader.ReadString();
            Background = reader.ReadByteArray();
            Revision = reader.ReadLong();
            // When the flag says null, TableIds is not assigned and keeps its earlier value, which
            // is null on a new instance because no constructor sets it.
            if (!reader.ReadBoolean())
            {
                var count = reader.ReadInt();
                TableIds = new List<long>();
                for (int i = 0; i < count; i++)
                {
                    var id = reader.ReadLong();
                    TableIds.Add(id);
                }
            }
        }
    }
}
