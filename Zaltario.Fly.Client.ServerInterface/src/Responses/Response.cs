/*
 * Base of these responses: both methods are empty, so subclasses call them first and then append
 * their fields.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    public abstract class Response : ITcpSerializable
    {
        public virtual void Serialize(NetworkWriter writer)
        { }

        public virtual void Deserialize(NetworkReader reader)
        { }
    }
}
