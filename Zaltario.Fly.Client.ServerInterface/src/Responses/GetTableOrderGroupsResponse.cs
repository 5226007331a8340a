/*
 * Sends a table's order group numbers as a flag, then a count, then the numbers themselves.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetTableOrderGroupsResponse : Response
    {
        public List<short> OrderGroupNumbers;

        public GetTableOrderGroupsResponse()
        {
            OrderGroupNumbers = new List<short>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            // A null list and an empty list are both sent as a single true flag with nothing after
            // it; for example, the list [3, 5] goes out as false, 2, 3, 5.
            if (OrderGroupNumbers == null || OrderGroupNumbers.Count == 0)
            {
                writer.Write(true);
                return;
            }

            writer.Write(false);
            writer.Write(OrderGroupNumbers.Count);

            for (int i = 0; i < OrderGroupNumbers.Count; i++)
            {
                writer.Write(OrderGroupNumbers[i]);
            }
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            if (reader.ReadBoolean()) // noOrderGroups
            {
                return;
            }

            // The numbers are added to the existing list rather than replacing it, so after a true
            // flag the receiver keeps whatever list it already had, which is empty for a fresh
            // instance.
            int count = reader.ReadInt();
            for (int i = 0; i < count; i++)
            {
                OrderGroupNumbers.Add(reader.ReadShort());
            }
        }
    }
}
