/*
 * Holds an item record with per-price-list prices, tax data, modifier groups and availability
 * flags, and converts it to and from a NetworkWriter/NetworkReader stream. Item, its nested
 * Modifier, Modifier.Value and PricelistPrice each implement ITcpSerializable by writing fields in
 * a fixed order that Deserialize reads back by position, so each pair of methods must change
 * together. Lists of nested types go out through the writer's list overload and come back through
 * ReadList<T>, and nullable values use a boolean presence flag. GetPrice picks one price out of
 * the Prices list for a given price list id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltario.Fly.Server.Interface.Types
{
    [Serializable]
    public class Item : ITcpSerializable
    {
        // ReSharper disable once InconsistentNaming
        public long Id { get; set; }

        public long Revision { get; set; }

        public string Name { get; set; }

        public long ItemGroupId { get; set; }

        /// <summary>
        /// The constructor leaves this null, so it stays null until it is assigned or filled by
        /// Deserialize; GetPrice treats null and empty the same way.
        /// </summary>
        public List<PricelistPrice> Prices { get; set; }

        public double TaxPercent { get; set; }

        public long TaxRateId { get; set; }

        public List<Modifier> Modifiers { get; set; }

        /// <summary>
        /// Sent as its int value and cast back without a range check, so an unknown number arrives
        /// as an unnamed enum value.
        /// </summary>
        public QuantityConstraintType QuantityConstraint { get; set; }

        public bool IsTemporarilyUnavailable { get; set; }

        public bool MandatoryPriceChange { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// Optional. On the wire a true flag comes before the value, and a lone false flag means
        /// null.
        /// </summary>
        public long? GangId { get; set; }

        public Item()
        {
            Modifiers = new List<Modifier>();
        }

        /// <summary>
        /// Returns the Price of the first entry whose PricelistId equals priceListId, converted
        /// from double to decimal. Example: Prices [{PricelistId 3, Price 2.5}] gives 2.5 for id 3
        /// and 0 for id 7; null or empty Prices give 0 without searching. The double-to-decimal
        /// cast throws OverflowException for NaN, infinity or values outside decimal's range.
        /// </summary>
        public decimal GetPrice(long priceListId)
        {
            if (Prices == null || Prices.Count == 0) return decimal.Zero;

            var priceInPrimaryPricelist = Prices.FirstOrDefault(x => x.PricelistId == priceListId);

            return (decimal)(priceInPrimaryPricelist?.Price ?? 0);
        }

        /// <summary>
        /// The reader has no field tags and reads each value by position, so this order must match
        /// Deserialize exactly; a new field has to go at the same place in both methods.
        /// </summary>
        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(Revision);
            writer.WriteString(Name);
            writer.Write(ItemGroupId);
            writer.Write(Prices);
            writer.Write(TaxPercent);
            writer.Write(TaxRateId);
            writer.Write(Modifiers);
            writer.Write((int) QuantityConstraint);
            writer.Write(IsTemporarilyUnavailable);
            writer.Write(MandatoryPriceChange);
            writer.Write(Active);
            if (GangId.HasValue)
            {
                writer.Write(true);
                writer.Write(GangId.Value);
            }
            else
            {
                writer.Write(false);
            }
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            Revision = reader.ReadLong();
            Name = reader.ReadString();
            ItemGroupId = reader.ReadLong();
            Prices = reader.ReadList<PricelistPrice>();
            TaxPercent = reader.ReadDouble();
            TaxRateId = reader.ReadLong();
            Modifiers = reader.ReadList<Modifier>();
            QuantityConstraint = (QuantityConstraintType) reader.ReadInt();
            IsTemporarilyUnavailable = reader.ReadBoolean();
            MandatoryPriceChange = reader.ReadBoolean();
            Active = reader.ReadBoolean();
            GangId = reader.ReadBoolean() ? reader.ReadLong() : new long?();
        }

        public override string ToString() => Name;

        /// <summary>
        /// The numeric values are what crosses the wire, so renumbering them changes the meaning of
        /// data coming from the other side.
        /// </summary>
        public enum QuantityConstraintType
        {
            Decimal = 0,
            Integer = 1,
            IntegerAndHalf = 2
        }

        [Serializable]
        public class Modifier : ITcpSerializable
        {
            // ReSharper disable once InconsistentNaming
            public long Id { get; set; }
            public string HeaderName { get; set; }
            public string Name { get; set; }
            public bool IsMandatory { get; set; }
            public bool IsMultiselect { get; set; }
            public bool IsUniversal { get; set; }
            public List<Value> Values { get; set; }

            /// <summary>
            /// Values is written as a list and read back with ReadList&lt;Value&gt;, the same way
            /// as the Item-level lists.
            /// </summary>
            public void Serialize(NetworkWriter writer)
            {
                writer.Write(Id);
                writer.WriteString(HeaderName);
                writer.WriteString(Name);
                writer.Write(IsMandatory);
                writer.Write(IsMultiselect);
                writer.Write(IsUniversal);
                writer.Write(Values);
            }

            public void Deserialize(NetworkReader reader)
            {
                Id = reader.ReadLong();
                HeaderName = reader.ReadString();
                Name = reader.ReadString();
                IsMandatory = reader.ReadBoolean();
                IsMultiselect = reader.ReadBoolean();
                IsUniversal = reader.ReadBoolean();
                Values = reader.ReadList<Value>();
            }

            [Serializable]
            public class Value : ITcpSerializable
            {
                // ReSharper disable once InconsistentNaming
                public long Id { get; set; }
                public string Code { get; set; }
                public string Name { get; set; }
                public bool IsQuantityAllowed { get; set; }
                public long? ItemId { get; set; }
                public double? ItemQuantity { get; set; }

                /// <summary>
                /// ItemId and ItemQuantity each go out as a presence flag, followed by the value
                /// only when it is present.
                /// </summary>
                public void Serialize(NetworkWriter writer)
                {
                    writer.Write(Id);
                    writer.WriteString(Code);
                    writer.WriteString(Name);
                    writer.Write(IsQuantityAllowed);
                    writer.Write(ItemId.HasValue);

                    if (ItemId.HasValue)
                        writer.Write(ItemId.Value);

                    if (ItemQuantity.HasValue)
                    {
                        writer.Write(true);
                        writer.Write(ItemQuantity.Value);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }

                public void Deserialize(NetworkReader reader)
                {
                    Id = reader.ReadLong();
                    Code = reader.ReadString();
                    Name = reader.ReadString();
                    IsQuantityAllowed = reader.ReadBoolean();
                    // When the flag is false, ItemId is not assigned and keeps its earlier value,
                    // which is null on a new instance.
                    if (reader.ReadBoolean()) ItemId = reader.ReadLong();
                    ItemQuantity = reader.ReadBoolean() ? reader.ReadDouble() : new double?();
                }
            }
        }

        [Serializable]
        public class PricelistPrice : ITcpSerializable
        {
            /// <summary>
            /// Compared against the argument of GetPrice. The type does not prevent duplicate ids,
            /// but only the first match is used.
            /// </summary>
            public long PricelistId { get; set; }
            public double Price { get; set; }

            public void Serialize(NetworkWriter writer)
            {
                writer.Write(PricelistId);
                writer.Write(Price);
            }

            public void Deserialize(NetworkReader reader)
            {
                PricelistId = reader.ReadLong();
                Price = reader.ReadDouble();
            }
        }
    }
}
