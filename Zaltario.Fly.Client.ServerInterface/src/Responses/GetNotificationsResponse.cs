/*
 * Delivers a list of OrderReadyInfo notifications after the base Response fields; the constructor
 * makes an empty list for handlers to fill, and Deserialize replaces it with the list it reads.
 */
using Zaltario.Fly.Server.Interface.Types;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetNotificationsResponse : Response
    {
        public List<OrderReadyInfo> Notifications;

        public GetNotificationsResponse()
        {
            Notifications = new List<OrderReadyInfo>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(Notifications);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            Notifications = reader.ReadList<OrderReadyInfo>();
        }
    }
}
