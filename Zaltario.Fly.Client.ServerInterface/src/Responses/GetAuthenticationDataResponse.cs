/*
 * Returns an account name and an authentication token to the client as two strings, written and
 * read in that order after the base Response fields.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
	public class GetAuthenticationDataResponse : Response
	{
		public string AccountName { get; set; }
		public string AuthenticationToken { get; set; }

		public GetAuthenticationDataResponse() : base()
		{

		}
		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.WriteString(AccountName);
			writer.WriteString(AuthenticationToken);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			AccountName = reader.ReadString();
			AuthenticationToken = reader.ReadString();
		}
	}
}
