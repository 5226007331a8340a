using Zaltario.Fly.Server.Interface;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Cancellation reason.
	/// </summary>
	public class CancellationReason : ITcpSerializable
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public long Id{ get; set; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description{ get; set; }

		/// <summary>
		/// Gets or sets the type of the cancellation reason.
		/// </summary>
		/// <value>The type of the cancellation reason.</value>
		public CancellationReasonTypeEnum CancellationReasonType{ get; set; }

		#region ITCPSerializable implementation

		/// <summary>
		/// Serialize the specified writer.
		/// </summary>
		/// <param name="writer">Writer.</param>
		public void Serialize (NetworkWriter writer)
		{
			// The reason type is sent as a short, so its enum values must fit in 16 bits.
			writer.Write (Id);
			writer.WriteString (Description);
			writer.Write ((short)CancellationReasonType);
		}

		/// <summary>
		/// Deserialize the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Description = reader.ReadString ();
			CancellationReasonType = (CancellationReasonTypeEnum)reader.ReadShort ();
		}

		#endregion

		public CancellationReason ()
		{
		}
	}
}
