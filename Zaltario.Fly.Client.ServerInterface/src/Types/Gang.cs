using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Gang.
	/// </summary>
	[Serializable]
	public class Gang : ITcpSerializable
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public long Id {	get; set; }

		/// <summary>
		/// Gets or sets the code.
		/// </summary>
		/// <value>The code.</value>
		public string Code { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the order.
		/// </summary>
		/// <value>The order.</value>
		public int Order { get; set; }

		#region ITcpSerializable implementation

		/// <summary>
		/// Deserialize comes first in the source, but the wire order is set by the statements: Id,
		/// Code, Name, Order, the same as in Serialize.
		/// </summary>
		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Code = reader.ReadString ();
			Name = reader.ReadString ();
			Order = reader.ReadInt ();
		}

		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.WriteString (Code);
			writer.WriteString (Name);
			writer.Write (Order);
		}

		#endregion
	}
}
