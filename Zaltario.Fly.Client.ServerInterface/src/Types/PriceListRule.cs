/*
 * Defines when a price list applies: an id pair, name and code, an optional date range, seven
 * weekday flags, an optional time range, a priority and an active flag. Serialize and Deserialize
 * move these over the network in one shared order, with a boolean presence flag before each
 * optional DateTime.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
    public class PriceListRule : ITcpSerializable
    {
        public long Id { get; set; }
        public long PriceListId { get; set; }

        public string Name { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// Each nullable DateTime goes over the wire as a presence flag, followed by the value only
        /// when it is set; a false flag reads back as null.
        /// </summary>
        public DateTime? ValidFromDate { get; set; }
        public DateTime? ValidToDate { get; set; }

        /// <summary>
        /// The seven weekday flags are written and read Monday through Sunday; reordering them on
        /// one side would swap days.
        /// </summary>
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }

        public DateTime? TimeFrom { get; set; }
        public DateTime? TimeTo { get; set; }

        public int Priority { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// Declared before Serialize but follows the same order: ids, name and code, the two dates,
        /// the weekday flags, the two times, then Priority and Active.
        /// </summary>
        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            PriceListId = reader.ReadLong();
            Name = reader.ReadString();
            Code = reader.ReadString();
            ValidFromDate = reader.ReadBoolean() ? reader.ReadDateTime() : new DateTime?();
            ValidToDate = reader.ReadBoolean() ? reader.ReadDateTime() : new DateTime?();
            Monday = reader.ReadBoolean();
            Tuesday = reader.ReadBoolean();
            Wednesday = reader.ReadBoolean();
            Thursday = reader.ReadBoolean();
            Friday = reader.ReadBoolean();
            Saturday = reader.ReadBoolean();
            Sunday = reader.ReadBoolean();
            TimeFrom = reader.ReadBoolean() ? reader.ReadDateTime() : new DateTime?();
            TimeTo = reader.ReadBoolean() ? reader.ReadDateTime() : new DateTime?();
            Priority = reader.ReadInt();
            Active = reader.ReadBoolean();
        }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.Write(PriceListId);
            writer.WriteString(Name);
            writer.WriteString(Code);
            writer.Write(ValidFromDate.HasValue);
            if (ValidFromDate.HasValue)
                writer.Write(ValidFromDate.Value);
            writer.Write(ValidToDate.HasValue);
            if (ValidToDate.HasValue)
                writer.Write(ValidToDate.Value);
            writer.Write(Monday);
            writer.Write(Tuesday);
            writer.Write(Wednesday);
            writer.Write(Thursday);
            writer.Write(Friday);
            writer.Write(Saturday);
            writer.Write(Sunday);
            writer.Write(TimeFrom.HasValue);
            if (TimeFrom.HasValue)
                writer.Write(TimeFrom.Value);
            writer.Write(TimeTo.HasValue);
            if (TimeTo.HasValue)
                writer.Write(TimeTo.Value);
            writer.Write(Priority);
            writer.Write(Active);
        }
    }
}
