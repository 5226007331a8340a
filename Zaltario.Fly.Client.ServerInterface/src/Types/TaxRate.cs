/*
 * Holds one tax rate, its id, code, description, percentage and tax number, and writes them as
 * long, string, string, double and int, reading them back in the same order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	[Serializable]
	public class TaxRate : ITcpSerializable
	{
		public long Id { get; set; }
		public string Code { get; set; }
		public string Description { get; set; }
		public double Percent { get; set; }
		public int TaxNumber { get; set; }
		public void Serialize(NetworkWriter writer)
		{
			writer.Write(Id); 
			writer.WriteString(Code);
			writer.WriteString(Description);
			writer.Write(Percent);
			writer.Write(TaxNumber);
		}

		public void Deserialize(NetworkReader reader)
		{
			Id = reader.ReadLong();
			Code = reader.ReadString();
			Description = reader.ReadString();
			Percent = reader.ReadDouble();
			TaxNumber = reader.ReadInt();
		}

	}
}
