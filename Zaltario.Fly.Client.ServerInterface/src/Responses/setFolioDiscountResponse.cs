/*
 * Result of setting a folio discount: an int error code followed by the folio orders list, after
 * the base fields.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class SetFolioDiscountResponse : Response
    {
        /// <summary>
        /// The codes Error carries.
        /// </summary>
        public enum ErrorType { no_error, system_error, not_allowed_operation, not_enough_privileges }

        /// <summary>
        /// Kept as an int rather than ErrorType, so callers cast it; by declaration order no_error
        /// is 0 and not_enough_privileges is 3.
        /// </summary>
        public int Error { get; set; }
        public List<GetFolioOrdersResponse.FolioOrders> PreviousOrders { get; set; }

        public SetFolioDiscountResponse()
        {
            PreviousOrders = new List<GetFolioOrdersResponse.FolioOrders>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            writer.Write(Error);
            writer.Write(PreviousOrders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            Error = reader.ReadInt();
            PreviousOrders = reader.ReadList<GetFolioOrdersResponse.FolioOrders>();
        }
    }
}
