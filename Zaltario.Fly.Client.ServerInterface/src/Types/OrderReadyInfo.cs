/*
 * Carries a user id, revision, work order and table ids, and the table code and department name.
 * They are written and read as four longs followed by two strings, in one fixed order that both
 * methods share.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class OrderReadyInfo : ITcpSerializable
    {
        // ReSharper disable once InconsistentNaming
        public long UserId { get; set; }
        public long Revision { get; set; }
        public long WorkOrderId { get; set; }
        public long TableId { get; set; }
        public string TableCode { get; set; }
        public string DepartmentName { get; set; }

        /// <summary>
        /// Changing this order without changing Deserialize would shift every later field.
        /// </summary>
        public void Serialize(NetworkWriter writer)
        {
            writer.Write(UserId);
            writer.Write(Revision);
            writer.Write(WorkOrderId);
            writer.Write(TableId);
            writer.WriteString(TableCode);
            writer.WriteString(DepartmentName);
        }

        public void Deserialize(NetworkReader reader)
        {
            UserId = reader.ReadLong();
            Revision = reader.ReadLong();
            WorkOrderId = reader.ReadLong();
            TableId = reader.ReadLong();
            TableCode = reader.ReadString();
            DepartmentName = reader.ReadString();
        }
    }
}
