/*
 * Carries a button group header and its optional Button.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
	public class GroupButton : ITcpSerializable
	{
		public long Id;
		public long Revision;
		public string Label;
		public int SubgroupColumns;
		public int SubgroupRows;

		public Button Button;

		#region ITcpSerializable implementation

		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.Write (Revision);
			writer.WriteString (Label);
			writer.Write (SubgroupColumns);
			writer.Write (SubgroupRows);
			// This flag runs opposite to the writer's own convention: true means no Button
			// follows, and false means a serialized Button comes next.
			if (Button == null)
				writer.Write (true);
			else {
				writer.Write (false);
				Button.Serialize (writer);
			}
		}

		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Revision = reader.ReadLong ();
			Label = reader.ReadString ();
			SubgroupColumns = reader.ReadInt ();
			SubgroupRows = reader.ReadInt ();
			// When the flag is true, Button is left as it was, which is null on a fresh instance.
			if (!reader.ReadBoolean ()) {
				Button = new Button ();
				Button.Deserialize (reader);
			}
		}

		#endregion
	}
}
