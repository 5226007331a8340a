/*
 * Answers a login with the cache-delta payload, a LoginStatus and an optional user record.
 */
using Zaltario.Fly.Server.Interface.Types;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class LoginResponse : GetCacheDeltaResponse
    {
        public enum LoginStatus
        {
            LoginSuccess,
            AlreadyLoggedIn,
            WrongPassword,
            AccessDenied,
        }

        public LoginStatus Status { get; set; }
        public UserInfo User { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            // Status goes out as a short and is cast back from ReadShort, so the declaration order
            // of LoginStatus (LoginSuccess = 0 to AccessDenied = 3) is the wire value.
            writer.Write((short)Status);

            // The flag is true when there is no user; User is the last field, so returning early
            // leaves nothing else unwritten.
            if (User == null)
            {
                writer.Write(true);
                return;
            }

            writer.Write(false);
            User.Serialize(writer);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            Status = (LoginStatus)reader.ReadShort();

            bool userIsNull = reader.ReadBoolean();
            if (userIsNull)
            {
                User = null;
                return;
            }

            // UserInfo reads its own fields, so its part of the layout is defined in that type.
            User = new UserInfo();
            User.Deserialize(reader);
        }
    }
}
