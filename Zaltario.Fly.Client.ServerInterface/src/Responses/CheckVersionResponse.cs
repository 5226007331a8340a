/*
 * Tells a client whether it must update, the latest client version code and name, and the list of
 * work stations; the list goes last on the wire, after the three version fields.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
	public class CheckVersionResponse : Response
	{
		public List<WorkStation> WorkStations;
		public bool UpdateRequired { get; set; }
		public int LatestClientVersionCode { get; set; }
		public string LatestClientVersionName { get; set; }

		public CheckVersionResponse()
		{
			// Starts empty so Serialize has a list to write when none is assigned.
			WorkStations = new List<WorkStation>();
		}

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(UpdateRequired);
			writer.Write(LatestClientVersionCode);
			writer.WriteString(LatestClientVersionName);
			writer.Write(WorkStations);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			UpdateRequired = reader.ReadBoolean();
			LatestClientVersionCode = reader.ReadInt();
			LatestClientVersionName = reader.ReadString();
			WorkStations = reader.ReadList<WorkStation>();
		}
	}
}
