/*
 * Carries a server-side exception back as four strings, the exception name, message, stack trace
 * and inner exception, each written and read in that order after the base fields.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
	public class ErrorResponse : Response
	{
		public string ExceptionName { get; set; }
		public string ErrorMessage { get; set; }
		public string StackTrace { get; set; }
		public string InnerException { get; set; }

		public override void Serialize(NetworkWriter writer)
		{
			base.Serialize(writer);
			writer.WriteString(ExceptionName);
			writer.WriteString(ErrorMessage);
			writer.WriteString(StackTrace);
			writer.WriteString(InnerException);
		}

		public override void Deserialize(NetworkReader reader)
		{
			base.Deserialize(reader);
			ExceptionName = reader.ReadString();
			ErrorMessage = reader.ReadString();
			StackTrace = reader.ReadString();
			InnerException = reader.ReadString();
		}
	}
}
