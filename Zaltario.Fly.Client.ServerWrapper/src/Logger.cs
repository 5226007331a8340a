/*
 * LogString accepts a string and does nothing with it.
 */
namespace Zaltario.Fly.Client.ServerWrapper
{
	public class Logger
	{
		public static void LogString(string p)
		{
		}
	}
}
