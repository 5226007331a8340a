/*
 * Carries a profile with id, name, bar code, PIN code, privilege flag, general discount, price
 * list id and per-item-group discounts. Serialize and Deserialize use the same fixed order, ending
 * with the list of group discounts.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
    public class RepresentInfo : ITcpSerializable
    {
        // ReSharper disable once InconsistentNaming
        public long Id { get; set; }
        public string Name { get; set; }
        public string BarCode { get; set; }
        public string PinCode { get; set; }
        public bool HasPriviledges { get; set; }
        public double Discount { get; set; }
        public long PricelistId { get; set; }
        /// <summary>
        /// Not initialized here. Deserialize fills it through ReadList&lt;DiscountForItemGroup&gt;,
        /// and Serialize writes it with the writer's list overload, so both sides depend on that
        /// shared list encoding.
        /// </summary>
        public List<DiscountForItemGroup> DiscountsForItemGroups { get; set; }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(Id);
            writer.WriteString(Name);
            writer.WriteString(BarCode);
            writer.WriteString(PinCode);
            writer.Write(HasPriviledges);
            writer.Write(Discount);
            writer.Write(PricelistId);
            writer.Write(DiscountsForItemGroups);
        }

        public void Deserialize(NetworkReader reader)
        {
            Id = reader.ReadLong();
            Name = reader.ReadString();
            BarCode = reader.ReadString();
            PinCode = reader.ReadString();
            HasPriviledges = reader.ReadBoolean();
            Discount = reader.ReadDouble();
            PricelistId = reader.ReadLong();
            DiscountsForItemGroups = reader.ReadList<DiscountForItemGroup>();
        }
    }
}
