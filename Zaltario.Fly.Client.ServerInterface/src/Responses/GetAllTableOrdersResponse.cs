/*
 * Sends every order group of a table, extending GetCacheDeltaResponse so its base fields precede
 * the list of groups. Each GroupOrders writes its scalars first and its own order list last, and
 * reads them in the same sequence, so adding or moving a field means changing both methods
 * together. Other responses here reuse GroupOrders for their PreviousOrders lists.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class GetAllTableOrdersResponse : GetCacheDeltaResponse
	{
		/// <summary>
		/// Private setter: only the constructor and Deserialize replace this list.
		/// </summary>
		public List<GroupOrders> Groups { get; private set; }

		public GetAllTableOrdersResponse()
		{
			Groups = new List<GroupOrders>();
		}
		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(Groups);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			Groups = reader.ReadList<GroupOrders>();
		}

		/// <summary>
		/// One order group of a table with its discount, link ids, creator, table and guest count,
		/// plus the orders placed in it.
		/// </summary>
		public class GroupOrders : ITcpSerializable
		{
			public int GroupNumber { get; set; }
			public double? Discount { get; set; }
			public long IdClana { get; set; }
			public long IdReprezenta { get; set; }
			public long IdKomitenta { get; set; }
			public bool HasTableBalanceBeenIssued { get; set; }
			public bool HasServiceChargeBeenAdded { get; set; }
			public List<PreviousOrder> Orders { get; set; } = new List<PreviousOrder>();

			public long IdKorisnikaKreiranja { get; set; }
			public string UsernameKorisnikaKreiranja { get; set; }
			public DateTime VremeKreiranja { get; set; }

			public long IdStola { get; set; }
			public string SifraStola { get; set; }
			public int? NumberOfGuests { get; set; }

			public void Serialize(NetworkWriter writer)
			{
				writer.Write(GroupNumber);
				// Nullable values go out as a presence flag followed by the value only when
				// present; a null Discount costs one boolean, while 2.5 costs a boolean and a
				// double.
				writer.Write(Discount.HasValue);
				if (Discount.HasValue)
				{
					writer.Write(Discount.Value);
				}
				writer.Write(IdClana);
				writer.Write(IdReprezenta);
				writer.Write(IdKomitenta);
				writer.Write(HasTableBalanceBeenIssued);
				writer.Write(HasServiceChargeBeenAdded);
				writer.Write(IdKorisnikaKreiranja);
				writer.WriteString(UsernameKorisnikaKreiranja);
				writer.Write(VremeKreiranja);
				writer.Write(IdStola);
				writer.WriteString(SifraStola);
				if (NumberOfGuests.HasValue)
				{
					writer.Write(true);
					writer.Write(NumberOfGuests.Value);
				}
				else
				{
					writer.Write(false);
				}
				writer.Write(Orders);
			}

			public void Deserialize(NetworkReader reader)
			{
				GroupNumber = reader.ReadInt();
				Discount = reader.ReadBoolean() ? (double?)reader.ReadDouble() : null;
				IdClana = reader.ReadLong();
				IdReprezenta = reader.ReadLong();
				IdKomitenta = reader.ReadLong();
				HasTableBalanceBeenIssued = reader.ReadBoolean();
				HasServiceChargeBeenAdded = reader.ReadBoolean();
				IdKorisnikaKreiranja = reader.ReadLong();
				UsernameKorisnikaKreiranja = reader.ReadString();
				VremeKreiranja = reader.ReadDateTime();
				IdStola = reader.ReadLong();
				SifraStola = reader.ReadString();
				// When the flag is false nothing is assigned, so a freshly created group keeps
				// NumberOfGuests null.
				if (reader.ReadBoolean())
				{
					NumberOfGuests = reader.ReadInt();
				}
				Orders = reader.ReadList<PreviousOrder>();
			}
		}
	}
}
