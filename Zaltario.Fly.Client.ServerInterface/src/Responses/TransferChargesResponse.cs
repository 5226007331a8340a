/*
 * Returns a list of OrderReadyInfo after the base response's fields; the constructor starts it
 * empty and Deserialize replaces it with the list read from the stream in the same position.
 */
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Server.Interface.Responses
{
    public class TransferChargesResponse : Response
    {
        public List<OrderReadyInfo> ReadyOrders;

        public TransferChargesResponse() {
            ReadyOrders = new List<OrderReadyInfo>();
        }

        public override void Serialize(NetworkWriter writer) {
            base.Serialize(writer);
            writer.Write(ReadyOrders);
        }

        public override void Deserialize(NetworkReader reader) {
            base.Deserialize(reader);
            ReadyOrders = reader.ReadList<OrderReadyInfo>();
        }
    }
}
