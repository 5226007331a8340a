/*
 * Reports whether a folio order change succeeded, why it failed, and an IdZaduzenja value, written
 * and read as boolean, string, then long in that order.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
	public class ChangeFolioOrderResponse : Response
	{
		public bool Success;
		public string FailureReason;
		public long IdZaduzenja;

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.Write(Success);
			writer.WriteString(FailureReason);
			writer.Write(IdZaduzenja);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			Success = reader.ReadBoolean();
			FailureReason = reader.ReadString();
			IdZaduzenja = reader.ReadLong();
		}
	}
}
