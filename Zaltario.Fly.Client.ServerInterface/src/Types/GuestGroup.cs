using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Guest group.
	/// </summary>
	[Serializable]
	public class GuestGroup : ITcpSerializable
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
		/// Gets or sets a value indicating whether this <see cref="GuestGroup"/> has priviledges.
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
		/// Serialize the specified writer.
		/// </summary>
		/// <param name="writer">Writer.</param>
		public void Serialize (NetworkWriter writer)
		{
			// Same byte layout as ClientInfo; the two types are interchangeable on the wire, but
			// each type name still picks the class.
			writer.Write (Id);
			writer.WriteString (Name);
			writer.WriteString (BarCode);
			writer.WriteString (PinCode);
			writer.Write (HasPriviledges);
			writer.Write (Discount);
			writer.Write (PricelistId);
			// The list goes last and may be null; each entry is written with its own presence
			// flag.
			writer.Write (DiscountsForItemGroups);
		}

		/// <summary>
		/// Deserialize the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Name = reader.ReadString ();
			BarCode = reader.ReadString ();
			PinCode = reader.ReadString ();
			HasPriviledges = reader.ReadBoolean ();
			Discount = reader.ReadDouble ();
			PricelistId = reader.ReadLong ();
			// A false list flag gives null rather than an empty list, so callers must handle null.
			DiscountsForItemGroups = reader.ReadList<DiscountForItemGroup> ();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GuestGroup"/> class.
		/// </summary>
		public GuestGroup ()
		{
		}

		#endregion
	}
}
