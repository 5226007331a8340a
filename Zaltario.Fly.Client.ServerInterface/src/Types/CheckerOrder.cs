/*
 * Describes an order and its line items for network transfer. CheckerOrder writes its header
 * fields first and then the Items list, and each Item goes out through its own Serialize.
 */
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
	public class CheckerOrder : ITcpSerializable
	{
		public class Item : ITcpSerializable
		{
			public int OrderItemId;
			public int ItemId;
			public double Quantity;
			public double Price;
			public bool Cancelled;

			public Item ()
			{
			}

			#region ITCPSerializable implementation

			public void Serialize (NetworkWriter writer)
			{
				// After the element's presence flag, the five fields take 4+4+8+8+1 = 25 bytes.
				writer.Write (OrderItemId);
				writer.Write (ItemId);
				writer.Write (Quantity);
				writer.Write (Price);
				writer.Write (Cancelled);
			}

			public void Deserialize (NetworkReader reader)
			{
				OrderItemId = reader.ReadInt ();
				ItemId = reader.ReadInt ();
				Quantity = reader.ReadDouble ();
				Price = reader.ReadDouble ();
				Cancelled = reader.ReadBoolean ();
			}

			#endregion
		}

		public int Id;
		public DateTime EditedAt;
		public string WaiterName;
		public double TotalAmount;
		public string TableLabel;
		public List<Item> Items = new List<Item> ();

		#region ITcpSerializable implementation

		public void Serialize (NetworkWriter writer)
		{
			// WaiterName is written before EditedAt, unlike the field declarations, and
			// Deserialize follows this wire order.
			writer.Write (Id);
			writer.WriteString (WaiterName);
			writer.Write (EditedAt);
			writer.Write (TotalAmount);
			writer.WriteString (TableLabel);
			writer.Write (Items);
		}

		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadInt ();
			WaiterName = reader.ReadString ();
			EditedAt = reader.ReadDateTime ();
			TotalAmount = reader.ReadDouble ();
			TableLabel = reader.ReadString ();
			// This replaces the initialized list, so Items becomes null when the sender wrote a
			// null list, and a non-null list may hold null entries.
			Items = reader.ReadList<Item> ();
		}

		#endregion
	}
}
