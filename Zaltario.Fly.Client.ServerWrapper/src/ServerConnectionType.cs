/*
 * Lists server connection kinds: Standard is zero, the default for any unset value, and Radio
 * follows as one.
 */
namespace Zaltario.Fly.Client.ServerWrapper
{
	public enum ServerConnectionType
	{
		Standard = 0,
		Radio
	}
}
