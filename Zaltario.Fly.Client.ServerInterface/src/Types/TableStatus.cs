/*
 * Describes one table's state within a scheme and optional region, plus whether the user may open
 * it, in a fixed wire layout.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
	public class TableStatus : ITcpSerializable
	{
		public long SchemeId;
		public long? RegionId;
		public long TableId;
		
		public TableState State;

		public bool HasOpenTableRights;
		public void Serialize(NetworkWriter writer)
		{
			writer.Write(this.SchemeId);
			if (this.RegionId != null)
			{
				writer.Write(true);
				writer.Write(this.RegionId.Value);
			}
			else
			{
				writer.Write(false);
			}
			writer.Write(this.TableId);
			// The enum goes out as a short, so Free travels as 1 and Balance as 4; Deserialize
			// casts the short straight back to TableState.
			writer.Write((short)this.State);
			writer.Write(this.HasOpenTableRights);
		}

		public void Deserialize(NetworkReader reader)
		{
			this.SchemeId = reader.ReadLong();
			if (reader.ReadBoolean())
			{
				this.RegionId = reader.ReadLong();
			}
			else
			{
				this.RegionId = null;
			}
			this.TableId = reader.ReadLong();
			this.State = (TableState)reader.ReadShort();
			this.HasOpenTableRights = reader.ReadBoolean();
		}

		public enum TableState
		{
			Free = 1,
			Occupied,
			Inactive,
			Balance
		}
	}
}
