/*
 * Represents an earlier order with its number, issue time, user and line items, plus the
 * serialization that moves it across the network. The order header writes its fields and then the
 * Items list through the writer's list overload. Each line is a nested Item carrying prices,
 * quantity, flags, discounts, an optional gang id and a list of nested Modifier entries. Every
 * level writes and reads in one fixed order, so a field added at any level must be added at the
 * same position in both methods.
 */
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
    public class PreviousOrder : ITcpSerializable
    {
        public long Id;
        public int OrderNumber;
        public DateTime IssuedAt;
        public long UserId;
        public string Username;
        /// <summary>
        /// Inside this class the name Item resolves to the nested PreviousOrder.Item, not to the
        /// top-level Types.Item class, so both this list and ReadList&lt;Item&gt; carry order
        /// lines.
        /// </summary>
        public List<Item> Items;

        /// <summary>
        /// Items starts empty, and Deserialize replaces it with whatever ReadList returns.
        /// </summary>
        public PreviousOrder()
        {
            Items = new List<Item>();
        }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(OrderNumber);
            // Uses the writer's DateTime overload and is paired with ReadDateTime in Deserialize.
            writer.Write(IssuedAt);
            writer.Write(UserId);
            writer.WriteString(Username);
            writer.Write(Items);
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            OrderNumber = reader.ReadInt();
            IssuedAt = reader.ReadDateTime();
            UserId = reader.ReadLong();
            Username = reader.ReadString();
            Items = reader.ReadList<Item>();
        }

        /// <summary>
        /// One line of a past order, holding unit prices with and without discount and tax,
        /// quantity, cancel and hold flags, discounts and its modifiers.
        /// </summary>
        public class Item : ITcpSerializable
        {
            public long Id;
            public long ItemId;
            public double UnitPrice;
            public double UnitDiscountPrice;
            public double UnitPriceWithoutTax;
            public double Quantity;
            public bool Cancelled;
            public bool IsOnHold;
            public List<Modifier> Modifiers;
            public string PreparationNote;
            public double Discount;
            public double DiscountOverride;
            public long? GangId;

            public void Serialize(NetworkWriter writer)
            {
                writer.Write(Id);
                writer.Write(ItemId);
                writer.Write(UnitPrice);
                writer.Write(UnitDiscountPrice);
                writer.Write(UnitPriceWithoutTax);
                writer.Write(Quantity);
                writer.Write(Cancelled);
                writer.Write(IsOnHold);
                writer.WriteString(PreparationNote);
                writer.Write(Discount);
                writer.Write(DiscountOverride);
                if (GangId.HasValue)
                {
                    writer.Write(true);
                    writer.Write(GangId.Value);
                }
                else
                {
                    writer.Write(false);
                }

                // Modifiers comes last, after the GangId flag and value, matching the read order
                // in Deserialize.
                writer.Write(Modifiers);
            }

            public void Deserialize(NetworkReader reader)
            {
                Id = reader.ReadLong();
                ItemId = reader.ReadLong();
                UnitPrice = reader.ReadDouble();
                UnitDiscountPrice = reader.ReadDouble();
                UnitPriceWithoutTax = reader.ReadDouble();
                Quantity = reader.ReadDouble();
                Cancelled = reader.ReadBoolean();
                IsOnHold = reader.ReadBoolean();
                PreparationNote = reader.ReadString();
                Discount = reader.ReadDouble();
                DiscountOverride = reader.ReadDouble();
                GangId = reader.ReadBoolean() ? reader.ReadLong() : new long?();
                Modifiers = reader.ReadList<Modifier>();
            }

            /// <summary>
            /// Within PreviousOrder.Item the name Modifier means this type, not
            /// Types.Item.Modifier. It holds quantity and totals instead of header and value lists.
            /// </summary>
            public class Modifier : ITcpSerializable
            {
                public long Id;
                public double Quantity;
                public string Name;
                public double TotalPrice;
                public double TotalDiscountPrice;
                public double TotalPriceWithoutTax;
                public bool SoldAsItem;

                /// <summary>
                /// Declared before Serialize but reads the same sequence: a long, a double, a
                /// string, three doubles and a boolean.
                /// </summary>
                public void Deserialize(NetworkReader reader)
                {
                    Id = reader.ReadLong();
                    Quantity = reader.ReadDouble();
                    Name = reader.ReadString();
                    TotalPrice = reader.ReadDouble();
                    TotalDiscountPrice = reader.ReadDouble();
                    TotalPriceWithoutTax = reader.ReadDouble();
                    SoldAsItem = reader.ReadBoolean();
                }

                public void Serialize(NetworkWriter writer)
                {
                    writer.Write(Id);
                    writer.Write(Quantity);
                    writer.WriteString(Name);
                    writer.Write(TotalPrice);
                    writer.Write(TotalDiscountPrice);
                    writer.Write(TotalPriceWithoutTax);
                    writer.Write(SoldAsItem);
                }
            }
        }
    }
}
