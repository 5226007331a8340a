/*
 * Holds a VIP guest's identity codes, discount terms, price list and group, and writes them in a
 * fixed order in which the per-group discounts travel as a list and GuestGroup as a nested object.
 */
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
	public class VipGuestInfo : ITcpSerializable
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public string BarCode { get; set; }
		public string PinCode { get; set; }
		public bool HasPriviledges { get; set; }
		public double Discount { get; set; }
		public long PricelistId { get; set; }
		public List<DiscountForItemGroup> DiscountsForItemGroups { get; set; }
		public bool UsesGroupsPriviledges { get; set; }
		public GuestGroup GuestGroup { get; set; }

		public void Serialize(NetworkWriter writer)
		{
			writer.Write(Id); 
			writer.WriteString(Name);
			writer.WriteString(BarCode); 
			writer.WriteString(PinCode);
			writer.Write(HasPriviledges); 
			// Discount is not nullable, so it is written with no presence flag.
			writer.Write(Discount);
			writer.Write(PricelistId);
			// The list and the nested object are handed to the writer's generic helpers, and
			// Deserialize uses ReadList and ReadObject at the matching positions.
			writer.Write(DiscountsForItemGroups);
			writer.Write(UsesGroupsPriviledges);
			writer.Write(GuestGroup);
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
			UsesGroupsPriviledges = reader.ReadBoolean();
			GuestGroup = reader.ReadObject<GuestGroup>();
		}
	}
}
