/*
 * Carries a folio's status, including three optional ids. Each id is written with a presence flag
 * of its own because the writer has no nullable-long overload.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	public class ClientFolioStatus : ITcpSerializable
	{
		public long Id;
		public long UserId;
		public string UserName;
		public int OrderingType;
		public long SubOrderingType;
		public double Balance;
		public DateTime Time;
		public long? ClientId;
		public long? RepresentId;
		public long? VipGuestId;

		#region ITCPSerializable implementation

		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.Write (UserId);
			writer.WriteString (UserName);
			writer.Write (OrderingType);
			writer.Write (SubOrderingType);
			writer.Write (Balance);
			writer.Write (Time);

			// A present id writes true and then 8 bytes, while an absent id writes only false, so
			// ClientId = 5 takes 9 bytes and null takes 1.
			if (ClientId != null) {
				writer.Write (true);
				writer.Write (ClientId.Value);
			} else
				writer.Write (false);

			if (RepresentId != null) {
				writer.Write (true);
				writer.Write (RepresentId.Value);
			} else
				writer.Write (false);

			if (VipGuestId != null) {
				writer.Write (true);
				writer.Write (VipGuestId.Value);
			} else
				writer.Write (false);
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
			// The long is read only when the flag is true, and the three ids must be read in the
			// order they were written.
			ClientId = reader.ReadBoolean () ? new long?(reader.ReadLong ()) : null;
			RepresentId = reader.ReadBoolean () ? new long?(reader.ReadLong ()) : null;
			VipGuestId = reader.ReadBoolean () ? new long?(reader.ReadLong ()) : null;
		}

		#endregion
	}
}
