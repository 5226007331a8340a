/*
 * Carries a free folio's status over the wire, with the same leading fields as ClientFolioStatus
 * but ending in a Name string instead of optional ids.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	public class FreeFolioStatus : ITcpSerializable
	{
		public long Id;
		public long UserId;
		public string UserName;
		public int OrderingType;
		public long SubOrderingType;
		public double Balance;
		public DateTime Time;
		public string Name;

		#region ITcpSerializable implementation

		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.Write (UserId);
			writer.WriteString (UserName);
			writer.Write (OrderingType);
			writer.Write (SubOrderingType);
			writer.Write (Balance);
			// Time is sent as ticks, so its DateTimeKind does not survive the trip.
			writer.Write (Time);
			writer.WriteString (Name);
		}

		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			UserId = reader.ReadLong ();
			UserName = reader.ReadString ();
			OrderingType = reader.ReadInt ();
			SubOrderingType = reader.ReadLong ();
			Balance = reader.ReadDouble ();
			Time = reader.ReadDateTime ();
			// Name is read last and comes back null when the sender wrote none.
			Name = reader.ReadString ();
		}

		#endregion
	}
}
