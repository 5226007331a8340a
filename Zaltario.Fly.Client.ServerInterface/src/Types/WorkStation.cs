/*
 * Identifies a work station by id and name and says whether it works without tables; the three
 * values go out as long, string and boolean in that order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	[Serializable]
	public class WorkStation : ITcpSerializable
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public bool DoNotWorkWithTables { get; set; }
		public void Serialize(NetworkWriter writer)
		{
			writer.Write(Id); 
			writer.WriteString(Name);
			writer.Write(DoNotWorkWithTables);
		}

		public void Deserialize(NetworkReader reader)
		{
			Id = reader.ReadLong();
			Name = reader.ReadString();
			DoNotWorkWithTables = reader.ReadBoolean();
		}
	}
}
