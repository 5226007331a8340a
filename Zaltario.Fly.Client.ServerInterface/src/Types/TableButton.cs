/*
 * Describes a table button with its scheme, optional region, revision, code, kind and on-screen
 * rectangle. Serialize and Deserialize share one field order: two longs, the optional region,
 * revision, code, kind as a short, then four ints for top, left, width and height.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
    [Serializable]
    public class TableButton : ITcpSerializable
    {
        public long Id;
        public long SchemeId;
        /// <summary>
        /// Nullable. It is sent as a true flag plus the id, or as a lone false flag, and
        /// Deserialize sets it back to null in the second case.
        /// </summary>
        public long? RegionId;
        public long Revision;
        public string Code;
        /// <summary>
        /// Sent as a 16-bit short and cast back without checking that the value is a defined
        /// TableKind.
        /// </summary>
        public TableKind Kind;
        public int ButtonTop;
        public int ButtonLeft;
        public int ButtonWidth;
        public int ButtonHeight;

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(SchemeId);
            if (RegionId.HasValue)
            {
                writer.Write(true);
                writer.Write(RegionId.Value);
            }
            else
            {
                writer.Write(false);
            }
            writer.Write(Revision);
            writer.WriteString(Code);
            writer.Write((short)Kind);
            writer.Write(ButtonTop);
            writer.Write(ButtonLeft);
            writer.Write(ButtonWidth);
            writer.Write(ButtonHeight);
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            SchemeId = reader.ReadLong();
            if (reader.ReadBoolean()) RegionId = reader.ReadLong();
            else RegionId = null;
            Revision = reader.ReadLong();
            Code = reader.ReadString();
            Kind = (TableKind)reader.ReadShort();
            ButtonTop = reader.ReadInt();
            ButtonLeft = reader.ReadInt();
            ButtonWidth = reader.ReadInt();
            ButtonHeight = reader.ReadInt();
        }
    }
}
