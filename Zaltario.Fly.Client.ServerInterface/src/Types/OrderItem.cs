/*
 * Describes one ordered line: item id, quantity, prices, discount, hold flag, note, optional gang
 * id and the chosen modifier values. It writes itself to a NetworkWriter, and Deserialize reads
 * the same sequence back. The modifier list is encoded field by field here rather than through the
 * writer's list overload.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
    public class OrderItem : ITcpSerializable
    {
        public long ItemId;
        public double Quantity;
        public double Price;
        public double UnitPrice;
        public double Discount;
        public bool IsOnHold;
        /// <summary>
        /// The constructor sets this to an empty list, but null is still allowed and travels as its
        /// own flag.
        /// </summary>
        public List<ModifierValueReference> ModifierValues;
        public string PreparationNote;
        /// <summary>
        /// Sent as a true flag plus the value, or as a lone false flag when null.
        /// </summary>
        public long? GangId;

        public OrderItem()
        {
            ModifierValues = new List<ModifierValueReference>();
        }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(ItemId);
            writer.Write(Quantity);
            writer.Write(Price);
            writer.Write(UnitPrice);
            writer.Write(Discount);
            writer.Write(IsOnHold);
            writer.WriteString(PreparationNote);
            if (GangId.HasValue)
            {
                writer.Write(true);
                writer.Write(GangId.Value);
            }
            else
            {
                writer.Write(false);
            }

            // Layout: a null flag, then the int count, then each entry's fields back to back, with
            // no separators between entries.
            if (ModifierValues == null)
            {
                writer.Write(true); // value list is null
            }
            else
            {
                writer.Write(false); // value list is not null
                writer.Write(ModifierValues.Count);
                for (int i = 0; i < ModifierValues.Count; i++)
                {
                    ModifierValues[i].Serialize(writer);
                }
            }
        }

        public void Deserialize(NetworkReader reader)
        {
            ItemId = reader.ReadLong();
            Quantity = reader.ReadDouble();
            Price = reader.ReadDouble();
            UnitPrice = reader.ReadDouble();
            Discount = reader.ReadDouble();
            IsOnHold = reader.ReadBoolean();
            PreparationNote = reader.ReadString();
            GangId = reader.ReadBoolean() ? reader.ReadLong() : new long?();

            if (reader.ReadBoolean()) // value list is null
            {
                ModifierValues = null;
            }
            else // value list is not null
            {
                // Any existing list is replaced, and exactly count entries are read in order; a
                // count of 0 gives an empty, non-null list.
                ModifierValues = new List<ModifierValueReference>();
                var count = reader.ReadInt();
                for (int i = 0; i < count; i++)
                {
                    var modifier = new ModifierValueReference();
                    modifier.Deserialize(reader);
                    ModifierValues.Add(modifier);
                }
            }
        }
    }
}
