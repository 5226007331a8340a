/*
 * Result of setting a discount: an int error code followed by the previous orders list, after the
 * base fields.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class SetDiscountResponse : Response
    {
        /// <summary>
        /// The codes Error carries.
        /// </summary>
        public enum ErrorType { no_error, unknown_error, table_locked, privileges_missing }

        /// <summary>
        /// Kept as an int rather than ErrorType, so callers cast it; by the enum's declaration
        /// order no_error is 0 and privileges_missing is 3.
        /// </summary>
        public int Error { get; set; }
        public List<GetAllTableOrdersResponse.GroupOrders> PreviousOrders { get; set; }

        public SetDiscountResponse()
        {
            PreviousOrders = new List<GetAllTableOrdersResponse.GroupOrders>();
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
            PreviousOrders = reader.ReadList<GetAllTableOrdersResponse.GroupOrders>();
        }
    }
}
