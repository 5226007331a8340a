/*
 * Returns the checker orders for one workday: after the base fields it writes WorkdayId as an int
 * and then the CheckerOrders list, and reads them back in that order.
 */
using Zaltario.Fly.Server.Interface.Types;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetCheckerOrdersResponse : Response
    {
        /// <summary>
        /// Not set by the constructor, so it stays 0 until a handler or Deserialize assigns it.
        /// </summary>
        public int WorkdayId;
        public List<CheckerOrder> CheckerOrders;

        public GetCheckerOrdersResponse()
        {
            CheckerOrders = new List<CheckerOrder>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(WorkdayId);
            writer.Write(CheckerOrders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            WorkdayId = reader.ReadInt();
            CheckerOrders = reader.ReadList<CheckerOrder>();
        }
    }
}
