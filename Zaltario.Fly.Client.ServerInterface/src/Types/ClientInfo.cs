using System.Collections.Generic;
using Zaltario.Fly.Server.Interface;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Client info.
	/// </summary>
	public class ClientInfo : ITcpSerializable
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public long Id {	get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name {	get; set; }

		/// <summary>
		/// Gets or sets the bar code.
		/// </summary>
		/// <value>The bar code.</value>
		public string BarCode { get; set; }

		/// <summary>
		/// Gets or sets the pin code.
		/// </summary>
		/// <value>The pin code.</value>
		public string PinCode { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ClientInfo"/> has priviledges.
		/// </summary>
		/// <value><c>true</c> if has priviledges; otherwise, <c>false</c>.</value>
		public bool HasPriviledges { get; set; }

		/// <summary>
		/// Gets or sets the discount.
		/// </summary>
		/// <value>The discount.</value>
		public double Discount { get; set; }

		/// <summary>
		/// Gets or sets the pricelist identifier.
		/// </summary>
		/// <value>The pricelist identifier.</value>
		public long PricelistId { get; set; }

		/// <summary>
		/// Gets or sets the discounts for item groups.
		/// </summary>
		/// <value>The discounts for item groups.</value>
		public List<DiscountForItemGroup> DiscountsForItemGroups{ get; set; }

		#region ITcpSerializable implementation

		/// <summary>
		/// The layout matches GuestGroup field for field, so the two produce the same bytes for
		/// equal data.
		/// </summary>
		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.WriteString (Name);
			writer.WriteString (BarCode);
			writer.WriteString (PinCode);
			writer.Write (HasPriviledges);
			writer.Write (Discount);
			writer.Write (PricelistId);
			// A null DiscountsForItemGroups is sent as a false flag and reads back as null.
			writer.Write (DiscountsForItemGroups);
		}

		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Name = reader.ReadString ();
			BarCode = reader.ReadString ();
			PinCode = reader.ReadString ();
			HasPriviledges = reader.ReadBoolean ();
			Discount = reader.ReadDouble ();
			PricelistId = reader.ReadLong ();
			DiscountsForItemGroups = reader.ReadList<DiscountForItemGroup> ();
		}

		#endregion

		#region Constructors

	
		public ClientInfo ()
		{
		}

		#endregion
	}
}
