using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Discount for item group.
	/// </summary>
	[Serializable]
	public class DiscountForItemGroup : ITcpSerializable
	{
		/// <summary>
		/// Gets or sets the item group identifier.
		/// </summary>
		/// <value>The item group identifier.</value>
		public long ItemGroupId { get; set; }

		/// <summary>
		/// Gets or sets the discount.
		/// </summary>
		/// <value>The discount.</value>
		public double Discount { get; set; }

		/// <summary>
		/// Gets or sets the pricelist identifier.
		/// </summary>
		/// <value>The pricelist identifier.</value>
		public long PricelistId	 {	get; set; }

		#region ITcpSerializable implementation

		/// <summary>
		/// Fixed size of 24 bytes: two 8-byte longs around an 8-byte double.
		/// </summary>
		public void Serialize (NetworkWriter writer)
		{
			writer.Write (ItemGroupId);
			writer.Write (Discount);
			writer.Write (PricelistId);
		}

		public void Deserialize (NetworkReader reader)
		{
			ItemGroupId = reader.ReadLong ();
			Discount = reader.ReadDouble ();
			PricelistId = reader.ReadLong ();
		}

		#endregion
	}
}
