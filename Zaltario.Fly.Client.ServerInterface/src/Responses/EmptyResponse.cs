/*
 * A reply with no payload of its own; both methods only pass through to the base Response.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
	public class EmptyResponse : Response
	{
		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
		}
	}
}
